/*
 * Provides the data containers and helpers around the XML export and import. The export takes an
 * exportXmlInput, and an import hands an importedXmlData, wrapped in xmlDb, to its continuation.
 * The lazy IEnumerable classes turn a tag's AdLibrary and common_data into XElements only when the
 * export enumerates them, reading the library at that moment. The record comparers all go through
 * cmpFields, hashFields and eqFields over object arrays built by the rest and all overloads, so
 * the array order is the comparison order. ImportTabbleStep is applied to a tabblesEntities
 * context and writes one tabble through createTabble.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using Db;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class dbImportExport
{
    /// <summary>An optional value as an attribute list: none when the value is absent, else one attribute named name holding f of the value.</summary>
    internal static FSharpList<XAttribute> optionalAttribute<T, U>(FSharpOption<T> v, string name, FSharpFunc<T, U> f)
    {
        // A null option is None, so the result is the empty list and f is never invoked.
        if (v == null)
            return FSharpList<XAttribute>.Empty;
        // Some(v) gives a one-element list whose attribute content is f's result, for example Some
        // 3 with name "id" and f = x => x * 2 gives [id="6"]; a null result makes the XAttribute
        // constructor throw.
        return FSharpList<XAttribute>.Cons(new XAttribute(XName.Get(name), f.Invoke(v.Value)), FSharpList<XAttribute>.Empty);
    }

    /// <summary>A tabble of a file, URL or generic: a "tabble" element whose name attribute holds the converted label, as rules write theirs.</summary>
    internal static XElement xmlTabbleOfLabel(FSharpFunc<string, string> convert, string label)
    {
        // The label goes through convert before it is written, so the attribute holds the
        // converted form, never the raw label.
        return new XElement(XName.Get("tabble"), new XAttribute(XName.Get("name"), convert.Invoke(label)));
    }

    /// <summary>What the export writes: the data of each tabble, of each content item, and the rules.</summary>
    [Serializable]
    public sealed class exportXmlInput
    {
        /// <summary>
        /// Each key is one tabble and its value is the atom_data written for it.
        /// </summary>
        internal readonly Dictionary<xTabble, atom_data> tabbles;
        internal readonly Dictionary<Category, ct_data> cts;
        internal readonly FSharpList<Tabbles_decl.logicalRule> logicalRules;
        /// <summary>
        /// Only the references are stored, so later changes the caller makes to these dictionaries
        /// are seen by the export.
        /// </summary>
        public exportXmlInput(Dictionary<xTabble, atom_data> exiTabbles, Dictionary<Category, ct_data> exiCts, FSharpList<Tabbles_decl.logicalRule> exiRules)
        {
            tabbles = exiTabbles;
            cts = exiCts;
            logicalRules = exiRules;
        }
    }

    /// <summary>Names of the special tabbles (favorites, hotlist, special) found in an imported file.</summary>
    [Serializable]
    public sealed class xSpecialTabbles
    {
        /// <summary>
        /// Each name is an F# option, so null means the file names no such tabble.
        /// </summary>
        internal readonly FSharpOption<string> favoritesName, hotlistName, specialName;
        public xSpecialTabbles(FSharpOption<string> favoritesName, FSharpOption<string> hotlistName, FSharpOption<string> specialName)
        {
            this.favoritesName = favoritesName;
            this.hotlistName = hotlistName;
            this.specialName = specialName;
        }
    }

    /// <summary>A successfully read import file: its tabbles, its files and URLs with their tags, its rules.</summary>
    [Serializable]
    public sealed class importedXmlData : IStructuralEquatable
    {
        internal readonly xSpecialTabbles specialTabbles;
        internal readonly Dictionary<xTabble, atom_data> tabbles;
        internal readonly Dictionary<Category, ct_data> cts;
        internal readonly FSharpList<Tabbles_decl.xmlRule> rules;
        internal readonly FSharpList<Tuple<int, byte, byte, byte, string>> colors;
        public importedXmlData(xSpecialTabbles specialTabbles, Dictionary<xTabble, atom_data> tabbles, Dictionary<Category, ct_data> cts, FSharpList<Tabbles_decl.xmlRule> rules, FSharpList<Tuple<int, byte, byte, byte, string>> colors)
        {
            this.specialTabbles = specialTabbles; this.tabbles = tabbles; this.cts = cts; this.rules = rules; this.colors = colors;
        }
        /// <summary>
        /// The special tabbles, rules and colors are compared through the supplied comparer. The
        /// two dictionaries are compared by count and then by key lookup with the values' own
        /// Equals, so insertion order does not matter: two maps holding the same two entries, added
        /// in opposite orders, are equal.
        /// </summary>
        public bool Equals(object o, IEqualityComparer comp)
        {
            return o is importedXmlData x && eqFields(comp, new object[] { specialTabbles, rules, colors }, new object[] { x.specialTabbles, x.rules, x.colors })
                && tabbles.Count == x.tabbles.Count && tabbles.All(kv => x.tabbles.TryGetValue(kv.Key, out atom_data v) && kv.Value.Equals(v))
                && cts.Count == x.cts.Count && cts.All(kv => x.cts.TryGetValue(kv.Key, out ct_data v) && kv.Value.Equals(v));
        }
        /// <summary>
        /// Only the dictionary sizes enter the hash, not their entries, and colors are left out.
        /// Equal values have equal counts, so the hash agrees with Equals, but different imports of
        /// the same size collide.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) { return hashFields(comp, new object[] { specialTabbles, rules, tabbles.Count, cts.Count }); }
    }

    /// <summary>What an import hands to its continuation: the data read from the file.</summary>
    [Serializable]
    public sealed class xmlDb
    {
        internal readonly importedXmlData data;
        public xmlDb(importedXmlData data) { this.data = data; }
    }

    /// <summary>How to read a file that does not say whether it is encrypted.</summary>
    [Serializable]
    public sealed class assumeEnc
    {
        /// <summary>
        /// Tag 0 means assume encrypted and 1 means assume unencrypted; compare Tag rather than
        /// references, since a deserialised value is a separate object.
        /// </summary>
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
        /// <summary>
        /// One shared instance of the corrupt-zip case, created when the class is first
        /// initialised.
        /// </summary>
        internal static readonly xml_import_result _unique_XirErrorCorruptZip = new _XirErrorCorruptZip();
    }

    public abstract partial class atom_data
    {
        [Serializable]
        public class Ad_used : atom_data
        {
            internal readonly UsageRecord item;
            /// <summary>
            /// The base receives case number 3; Ad_url and AdDesktop pass 4 and 5, so each of these
            /// subclasses carries its own number.
            /// </summary>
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

        /// <summary>
        /// These debugger views take the object but expose no members, so the debugger shows
        /// nothing inside these cases.
        /// </summary>
        internal class AdLabelDebugView { public AdLabelDebugView(AdLabel obj) { } }
        internal class AdFolderDebugView { public AdFolderDebugView(AdFolder obj) { } }
        internal class AdExtensionDebugView { public AdExtensionDebugView(AdExtension obj) { } }
    }

    // Structural comparison, hashing and equality of the records' remaining fields, in declaration
    // order. A comparison already decided (prev > 0) is kept.
    static int cmpFields(IComparer comp, int prev, object[] a, object[] b)
    {
        if (prev > 0) return prev;
        // A null comparer falls back to the F# generic comparer.
        comp = comp ?? LanguagePrimitives.GenericComparer;
        // a and b are compared pairwise by index; both arrays come from the same rest or all
        // overload, so their lengths match.
        for (int i = 0; i < a.Length; i++)
        {
            // The first nonzero result decides: with first fields equal and second fields 3 and 7,
            // the result is negative and later fields are not looked at.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
            if (c != 0) return c;
        }
        return 0;
    }

    static int hashFields(IEqualityComparer comp, object[] a)
    {
        int h = 0;
        // Fields are folded from last to first; with one field of hash 7 the result is -1640531527
        // + 7 = -1640531520.
        for (int i = a.Length - 1; i >= 0; i--)
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a[i]) + ((h << 6) + (h >> 2)));
        return h;
    }

    static bool eqFields(IEqualityComparer comp, object[] a, object[] b)
    {
        // Stops at the first unequal pair; two empty arrays are equal.
        for (int i = 0; i < a.Length; i++)
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i])) return false;
        return true;
    }

    /// <summary>
    /// The array order is the comparison order, so usageCount decides before lastUsageTime.
    /// </summary>
    static object[] rest(gen_data x) { return new object[] { x.usageCount, x.lastUsageTime, x.tabbles3, x.lastModificationDate, x.dateAddedLatestTabble }; }
    /// <summary>
    /// The last parameter is not read, and the comparison starts from 0, so these five fields alone
    /// decide.
    /// </summary>
    internal static int compareGenDataTail(gen_data a, gen_data b, object u) { return cmpFields(null, 0, rest(a), rest(b)); }
    internal static int compareGenDataTailWithComparer(IComparer comp, gen_data a, gen_data b, object u) { return cmpFields(comp, 0, rest(a), rest(b)); }

    static object[] rest(file_data x) { return new object[] { x.lastUsageTime, x.tabbles2, x.isDirectory, x.dateAddedLatestTabble }; }
    /// <summary>
    /// The caller's result so far is passed as prev and is returned unchanged when it is above
    /// zero.
    /// </summary>
    internal static int compareFileDataTail(file_data a, file_data b, int prev, object u) { return cmpFields(null, prev, rest(a), rest(b)); }
    internal static int compareFileDataTailWithComparer(IComparer comp, file_data a, file_data b, int prev, object u) { return cmpFields(comp, prev, rest(a), rest(b)); }

    /// <summary>
    /// inWorkspace is compared before any date or count.
    /// </summary>
    static object[] rest(common_data x) { return new object[] { x.inWorkspace, x.lastUsageTime, x.usageCount, x.creationDate }; }
    internal static int compareCommonDataTail(common_data a, common_data b, int prev, object u) { return cmpFields(null, prev, rest(a), rest(b)); }
    internal static int compareCommonDataTailWithComparer(IComparer comp, common_data a, common_data b, int prev, object u) { return cmpFields(comp, prev, rest(a), rest(b)); }

    /// <summary>
    /// UsedDate decides before ContentList, CategoryId and ShortLabel.
    /// </summary>
    static object[] rest(AdLibrary x) { return new object[] { x.UsedDate, x.ContentList, x.CategoryId, x.ShortLabel }; }
    internal static int compareAdLibraryTail(AdLibrary a, AdLibrary b, int prev, object u) { return cmpFields(null, prev, rest(a), rest(b)); }
    internal static int compareAdLibraryTailWithComparer(IComparer comp, AdLibrary a, AdLibrary b, int prev, object u) { return cmpFields(comp, prev, rest(a), rest(b)); }

    /// <summary>
    /// FirstDate decides first, so two records with the same FirstDate fall through to LastDate.
    /// </summary>
    static object[] rest(AddRecord x) { return new object[] { x.FirstDate, x.LastDate, x.Items, x.CategoryValue }; }
    internal static int compareAddRecordTail(AddRecord a, AddRecord b, int prev, object u) { return cmpFields(null, prev, rest(a), rest(b)); }
    internal static int compareAddRecordTailWithComparer(IComparer comp, AddRecord a, AddRecord b, int prev, object u) { return cmpFields(comp, prev, rest(a), rest(b)); }

    /// <summary>
    /// UsageRecord and RecentUsageRecord read the same four fields in different orders, so a pair
    /// differing in both LastComboStamp and LastUsageStamp can sort differently under the two.
    /// </summary>
    static object[] rest(UsageRecord x) { return new object[] { x.LastUsageStamp, x.UsageTally, x.CategoryCode, x.LastComboStamp }; }
    internal static int compareUsageRecordTail(UsageRecord a, UsageRecord b, int prev, object u) { return cmpFields(null, prev, rest(a), rest(b)); }
    internal static int compareUsageRecordTailWithComparer(IComparer comp, UsageRecord a, UsageRecord b, int prev, object u) { return cmpFields(comp, prev, rest(a), rest(b)); }

    static object[] rest(RecentUsageRecord x) { return new object[] { x.LastComboStamp, x.LastUsageStamp, x.UsageTally, x.CategoryCode }; }
    internal static int compareRecentUsageRecordTail(RecentUsageRecord a, RecentUsageRecord b, int prev, object u) { return cmpFields(null, prev, rest(a), rest(b)); }
    internal static int compareRecentUsageRecordTailWithComparer(IComparer comp, RecentUsageRecord a, RecentUsageRecord b, int prev, object u) { return cmpFields(comp, prev, rest(a), rest(b)); }

    /// <summary>
    /// tableName comes first, so compareXmlTabble orders by name before the other eight fields;
    /// hashing and equality use the same nine fields.
    /// </summary>
    static object[] all(xml_tabble x) { return new object[] { x.tableName, x.category, x.shortName, x.translationCandidates, x.lastAddedToFile, x.children, x.sharedNames, x.lastUsedInCombo, x.commonData }; }
    internal static int compareXmlTabble(xml_tabble a, xml_tabble b, object u) { return cmpFields(null, 0, all(a), all(b)); }
    internal static int compareXmlTabbleWithComparer(IComparer comp, xml_tabble a, xml_tabble b, object u) { return cmpFields(comp, 0, all(a), all(b)); }
    /// <summary>
    /// Hash and equality cover the same array, so records that are equal here always hash equal.
    /// </summary>
    internal static int hashXmlTabble(IEqualityComparer comp, xml_tabble a, object u) { return hashFields(comp, all(a)); }
    internal static bool equalsXmlTabbleWithComparer(xml_tabble a, xml_tabble b, IEqualityComparer comp, object u) { return eqFields(comp, all(a), all(b)); }
    /// <summary>
    /// A null b gives false before any field is read.
    /// </summary>
    internal static bool equalsXmlTabble(xml_tabble a, xml_tabble b, object u) { return b != null && eqFields(LanguagePrimitives.GenericEqualityERComparer, all(a), all(b)); }

    /// <summary>
    /// The name is left out because xml_favorite_folder.CompareTo compares names ordinally before
    /// calling these, and only equal names reach the tail.
    /// </summary>
    static object[] rest(xml_favorite_folder x) { return new object[] { x.category, x.lastUsedInCombo, x.pathInDbFormat, x.diskId, x.commonData }; }
    internal static int compareXmlFavoriteFolderTail(xml_favorite_folder a, xml_favorite_folder b, object u) { return cmpFields(null, 0, rest(a), rest(b)); }
    internal static int compareXmlFavoriteFolderTailWithComparer(IComparer comp, xml_favorite_folder a, xml_favorite_folder b, object u) { return cmpFields(comp, 0, rest(a), rest(b)); }

    // --- element builders of the export ---

    [Serializable]
    internal class ShortNameFormatter : FSharpFunc<string, string> { public override string Invoke(string s) { return s; } }

    /// <summary>Dates of the export are written with the invariant culture, as everywhere in the format.</summary>
    [Serializable]
    internal class LastAddedDateFormatter : FSharpFunc<DateTime, string> { public override string Invoke(DateTime d) { return d.ToString(Misc.date_culture_invariant); } }
    /// <summary>
    /// Both subclasses inherit the invariant-culture formatting unchanged.
    /// </summary>
    [Serializable] internal class LastUsedDateFormatter : LastAddedDateFormatter { }
    [Serializable] internal class FolderLastUsedFormatter : LastAddedDateFormatter { }

    [Serializable]
    internal class CategoryUrlSelector : FSharpFunc<Category, FSharpOption<string>>
    {
        /// <summary>
        /// Only a URL category yields Some of its string; any other category gives null, which is
        /// None.
        /// </summary>
        public override FSharpOption<string> Invoke(Category c) { return c is Category.XctUrl u ? FSharpOption<string>.Some(u.item) : null; }
    }

    [Serializable]
    internal class CategoryGenSelector : FSharpFunc<Category, FSharpOption<string>>
    {
        /// <summary>
        /// Only a generic category yields Some of its genName; any other category gives None.
        /// </summary>
        public override FSharpOption<string> Invoke(Category c) { return c is Category.XctGen g ? FSharpOption<string>.Some(g.genName) : null; }
    }

    /// <summary>A URL or generic of a tag's library: the element holds its converted path, as "url" and "gen" do.</summary>
    [Serializable]
    internal class AdlUrlMapper : FSharpFunc<string, XElement>
    {
        /// <summary>
        /// A public field read on each Invoke, so changing it affects later calls.
        /// </summary>
        public FSharpFunc<string, string> convert_path;
        internal AdlUrlMapper(FSharpFunc<string, string> convert_path) { this.convert_path = convert_path; }
        /// <summary>
        /// The element name comes from the virtual ElementName, so the same code writes "adl_url"
        /// here and "adl_gen" in AdlGenMapper; with an identity convert, "x" gives &lt;adl_url
        /// path="x"/&gt;.
        /// </summary>
        public override XElement Invoke(string u) { return new XElement(XName.Get(ElementName), new XAttribute(XName.Get("path"), convert_path.Invoke(u))); }
        internal virtual string ElementName => "adl_url";
    }

    [Serializable]
    internal class AdlGenMapper : AdlUrlMapper
    {
        internal AdlGenMapper(FSharpFunc<string, string> convert_path) : base(convert_path) { }
        internal override string ElementName => "adl_gen";
    }

    /// <summary>The files of a tag's library, with the attributes of "file" (f_path, disk_id, f_is_dir).</summary>
    internal sealed class AdlFileElements : IEnumerable<XElement>
    {
        readonly FSharpFunc<string, string> convert_path;
        readonly AdLibrary adl;
        internal AdlFileElements(FSharpFunc<string, string> convert_path, AdLibrary adl, object ct, Category.XctFile uc, object fi, object e, int pc, XElement current)
        {
            this.convert_path = convert_path;
            this.adl = adl;
        }
        /// <summary>
        /// Runs lazily: ContentList is read again on each enumeration, not when the object is
        /// built.
        /// </summary>
        public IEnumerator<XElement> GetEnumerator()
        {
            // Only file categories produce elements; URLs and generics in the list are skipped
            // here, and an empty list gives no elements.
            foreach (Category c in adl.ContentList)
                if (c is Category.XctFile f)
                    yield return new XElement(XName.Get("adl_file"), new XAttribute(XName.Get("f_path"), convert_path.Invoke(f.item.pathInDbFormat)),
                        new XAttribute(XName.Get("disk_id"), convert_path.Invoke(f.item.diskId)), new XAttribute(XName.Get("f_is_dir"), f.item.isDirectory));
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// The children of a tag: a tag by name, a folder shortcut by path and disk, a file type by
    /// extension; the built-in tabbles by kind.
    /// </summary>
    internal sealed class TabbleElements : IEnumerable<XElement>
    {
        readonly AdLibrary adl;
        internal TabbleElements(AdLibrary adl, object a1, xTabble.Xtag a2, object a3, object a4, xTabble.Xfolder a5, object a6, object a7, object a8, xTabble.Xext a9, object a10, object a11, object a12, object a13, object a14, object a15, object a16, int pc, XElement current)
        {
            this.adl = adl;
        }
        public IEnumerator<XElement> GetEnumerator()
        {
            // Children are written in list order. Anything that is not a tag, folder or extension
            // becomes child_special carrying its numeric Tag.
            foreach (xTabble ch in adl.ChildList)
            {
                if (ch is xTabble.Xtag t)
                    yield return new XElement(XName.Get("child_tag"), new XAttribute(XName.Get("name"), t.item.tagName));
                else if (ch is xTabble.Xfolder f)
                    yield return new XElement(XName.Get("child_folder"), new XAttribute(XName.Get("adf_watched_dir"), f.item.pathInDb), new XAttribute(XName.Get("disk_id"), f.item.diskId));
                else if (ch is xTabble.Xext e)
                    yield return new XElement(XName.Get("child_extension"), new XAttribute(XName.Get("ade_ext"), e.item));
                else
                    yield return new XElement(XName.Get("child_special"), new XAttribute(XName.Get("kind"), ch.Tag));
            }
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The users a tag is shared with.</summary>
    internal sealed class AdlElements : IEnumerable<XElement>
    {
        readonly AdLibrary adl;
        internal AdlElements(AdLibrary adl, object a1, object a2, object a3, int pc, XElement current) { this.adl = adl; }
        public IEnumerator<XElement> GetEnumerator()
        {
            // One element per shared user, in list order; an empty list gives none.
            foreach (string u in adl.SharedList)
                yield return new XElement(XName.Get("adl_shared"), new XAttribute(XName.Get("name"), u));
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The parents of a tabble, one "cd_parent" element each.</summary>
    internal sealed class CommonDataElementSequence : IEnumerable<XElement>
    {
        readonly common_data cd;
        internal CommonDataElementSequence(common_data cd, object p, object e, int pc, XElement current) { this.cd = cd; }
        public IEnumerator<XElement> GetEnumerator()
        {
            // Reads cd.parents each time the sequence is enumerated.
            foreach (string p in cd.parents)
                yield return new XElement(XName.Get("cd_parent"), new XAttribute(XName.Get("name"), p));
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Writes one imported tabble: createTabble with the user's credentials; a tabble that exists already is left as it is.</summary>
    [Serializable]
    internal class ImportTabbleStep : FSharpFunc<tabblesEntities, Unit>
    {
        /// <summary>
        /// Public fields, read only when Invoke runs.
        /// </summary>
        public string tagName, fshPath, fshName, fshDiskId, extExt;
        public FSharpOption<int> tagIdOwner, idColor, fshIdOwner, extIdOwner;
        internal ImportTabbleStep(string tagName, FSharpOption<int> tagIdOwner, FSharpOption<int> idColor, string fshPath, string fshName, FSharpOption<int> fshIdOwner, string fshDiskId, FSharpOption<int> extIdOwner, string extExt)
        {
            this.tagName = tagName; this.tagIdOwner = tagIdOwner; this.idColor = idColor; this.fshPath = fshPath; this.fshName = fshName;
            this.fshIdOwner = fshIdOwner; this.fshDiskId = fshDiskId; this.extIdOwner = extIdOwner; this.extExt = extExt;
        }
        /// <summary>
        /// None (null) becomes a null int?, and Some 7 becomes 7.
        /// </summary>
        static int? toNullable(FSharpOption<int> o) { return o == null ? (int?)null : o.Value; }
        public override Unit Invoke(tabblesEntities dd)
        {
            // The user name and password passed to createTabble come from this user data.
            Tabbles_decl.userData uid = Misc.getUid();
            byte? r = null, g = null, b = null;
            int? err = null, noAuth = null;
            string vheName = null;
            // ToList enumerates the whole result of createTabble before noAuth is examined.
            dd.createTabble(tagName, toNullable(tagIdOwner), fshName, toNullable(fshIdOwner), fshPath, fshDiskId, extExt, toNullable(extIdOwner), toNullable(idColor), false, ref r, ref g, ref b, ref err, ref vheName, uid.udUserName, uid.udPassword, ref noAuth, null, null).ToList();
            // noAuth, set through ref by the call above, is handed to Misc.failIfNoAuth.
            Misc.failIfNoAuth(noAuth);
            // F# represents Unit as null, so null is the unit result.
            return null;
        }
    }

    public abstract partial class xml_import_result
    {
        internal static readonly xml_import_result _unique_XirErrorNoAccessRights = new _XirErrorNoAccessRights();
        /// <summary>
        /// Each read returns the same shared instance.
        /// </summary>
        public static xml_import_result XirErrorNoAccessRights => _unique_XirErrorNoAccessRights;
    }

    /// <summary>The name attribute of each element, in order.</summary>
    internal sealed partial class ElementNameSequence
    {
        public ElementNameSequence(IEnumerable<XElement> elements, XElement element, IEnumerator<XElement> e, int state, string current)
        {
            Elements2 = elements; Element2 = element; @enum = e; State = state; this.current = current;
        }
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            // The inner enumerator is created on the first step, not in the constructor.
            if (State == 0) { @enum = Elements2.GetEnumerator(); State = 1; }
            // Each element yields its name attribute, and the return value 1 tells the caller a
            // value is ready in LastGenerated.
            if (State == 1 && @enum.MoveNext())
            {
                Element2 = @enum.Current;
                current = new NameAttributeReader().Invoke(Element2);
                return 1;
            }
            // At the end Close sets State to 2, so later calls return 0 without restarting.
            Close();
            return 0;
        }
        public override void Close()
        {
            // Disposes only while an inner enumerator is open; a sequence closed before it started
            // or after it ended disposes nothing.
            if (State == 1) @enum.Dispose();
            State = 2;
            current = null;
        }
        /// <summary>
        /// Reports true while the inner enumerator is open.
        /// </summary>
        public override bool CheckClose => State == 1;
        public override string LastGenerated => current;
        /// <summary>
        /// Starts from State 0 on the same source, so each enumeration restarts from the first
        /// element.
        /// </summary>
        public override IEnumerator<string> GetFreshEnumerator() { return new ElementNameSequence(Elements2, null, null, 0, null); }
    }

    /// <summary>The icon of a generic item: e-mail, contact, document or other.</summary>
    [Serializable]
    public sealed class genericIcon : IStructuralEquatable, IStructuralComparable, IComparable
    {
        public readonly int Tag;
        private genericIcon(int tag) { Tag = tag; }
        /// <summary>
        /// Tags 0 to 3 in this order; the private constructor keeps these four as the only values
        /// built here.
        /// </summary>
        public static readonly genericIcon EMail = new genericIcon(0), Contact = new genericIcon(1), Document = new genericIcon(2), Other = new genericIcon(3);
        public bool IsEMail => Tag == 0;
        public bool IsContact => Tag == 1;
        public bool IsDocument => Tag == 2;
        public bool IsOther => Tag == 3;
        /// <summary>
        /// Orders by Tag, so EMail &lt; Contact &lt; Document &lt; Other; a non-genericIcon
        /// argument throws InvalidCastException and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object o) { return Tag.CompareTo(((genericIcon)o).Tag); }
        public int CompareTo(object o, IComparer comp) { return CompareTo(o); }
        /// <summary>
        /// The comparer is not consulted; equality is the tag alone.
        /// </summary>
        public bool Equals(object o, IEqualityComparer comp) { return o is genericIcon g && g.Tag == Tag; }
        /// <summary>
        /// The tag is the hash, so EMail hashes to 0 and Other to 3.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) { return Tag; }
        public override bool Equals(object o) { return Equals(o, null); }
        public override int GetHashCode() { return Tag; }
    }
}
