using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class dbImportExport
{
    /// <summary>An optional value as an attribute list: none when the value is absent, else one attribute named name holding f of the value.</summary>
    internal static FSharpList<XAttribute> ivt<T, U>(FSharpOption<T> v, string name, FSharpFunc<T, U> f)
    {
        if (v == null)
            return FSharpList<XAttribute>.Empty;
        return FSharpList<XAttribute>.Cons(new XAttribute(XName.Get(name), f.Invoke(v.Value)), FSharpList<XAttribute>.Empty);
    }

    /// <summary>A tabble of a file, URL or generic: a "tabble" element whose name attribute holds the converted label, as rules write theirs.</summary>
    internal static XElement xmlTabbleOfLabel(FSharpFunc<string, string> convert, string label)
    {
        return new XElement(XName.Get("tabble"), new XAttribute(XName.Get("name"), convert.Invoke(label)));
    }

    /// <summary>What the export writes: the data of each tabble, of each content item, and the rules.</summary>
    [Serializable]
    public sealed class exportXmlInput
    {
        internal readonly Dictionary<xTabble, atom_data> izs;
        internal readonly Dictionary<Category, ct_data> targetRules;
        internal readonly FSharpList<Tabbles_decl.logicalRule> logicalRules;
        public exportXmlInput(Dictionary<xTabble, atom_data> exiTabbles, Dictionary<Category, ct_data> exiCts, FSharpList<Tabbles_decl.logicalRule> exiRules)
        {
            izs = exiTabbles;
            targetRules = exiCts;
            logicalRules = exiRules;
        }
    }

    /// <summary>Names of the special tabbles (favorites, hotlist, special) found in an imported file.</summary>
    [Serializable]
    public sealed class xSpecialTabbles
    {
        internal readonly FSharpOption<string> favoritesName, hotlistName, specialName;
        public xSpecialTabbles(FSharpOption<string> favoritesName, FSharpOption<string> hotlistName, FSharpOption<string> specialName)
        {
            this.favoritesName = favoritesName;
            this.hotlistName = hotlistName;
            this.specialName = specialName;
        }
    }

    /// <summary>A successfully read import file.</summary>
    [Serializable]
    public sealed class xok : IStructuralEquatable
    {
        internal readonly xSpecialTabbles specialTabbles;
        public xok(xSpecialTabbles specialTabbles) { this.specialTabbles = specialTabbles; }
        public bool Equals(object o, IEqualityComparer comp)
        {
            return o is xok x && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, specialTabbles, x.specialTabbles);
        }
        public int GetHashCode(IEqualityComparer comp) { return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, specialTabbles); }
    }

    /// <summary>How to read a file that does not say whether it is encrypted.</summary>
    [Serializable]
    public sealed class assumeEnc
    {
        public readonly int Tag;
        private assumeEnc(int tag) { Tag = tag; }
        public static readonly assumeEnc AssumeEncryptedIfNotSpecified = new assumeEnc(0);
        public static readonly assumeEnc AssumeUnencryptedIfNotSpecified = new assumeEnc(1);
    }

    /// <summary>Raised when the user stops an import.</summary>
    [Serializable]
    public class UserAskedToAbortImportXml : Exception { }

    public abstract partial class xml_import_result
    {
        internal static readonly xml_import_result _unique_XirErrorCorruptZip = new _XirErrorCorruptZip();
    }

    public abstract partial class atom_data
    {
        [Serializable]
        public class Ad_used : atom_data
        {
            internal readonly UsageRecord item;
            internal Ad_used(UsageRecord item) : base(3) { this.item = item; }
            public UsageRecord Item => item;
        }

        [Serializable]
        public class Ad_url : atom_data
        {
            internal readonly RecentUsageRecord item;
            internal Ad_url(RecentUsageRecord item) : base(4) { this.item = item; }
            public RecentUsageRecord Item => item;
        }

        [Serializable]
        public class AdDesktop : atom_data
        {
            internal readonly AddRecord item;
            internal AdDesktop(AddRecord item) : base(5) { this.item = item; }
            public AddRecord Item => item;
        }

        internal class AdLabelDebugView { public AdLabelDebugView(AdLabel obj) { } }
        internal class AdFolderDebugView { public AdFolderDebugView(AdFolder obj) { } }
        internal class AdExtensionDebugView { public AdExtensionDebugView(AdExtension obj) { } }
    }
}
