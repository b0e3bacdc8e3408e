/*
 * Holds the result of an XML import and two records for tables and favorite folders, all nested in
 * the static dbImportExport class. xml_import_result has an ImportOk case that carries
 * importedXmlData and two error cases with no data, one for missing access rights and one for a
 * corrupt zip. Type tests tell the cases apart and give the integer Tag 0, 1 or 2. Its equality
 * and hashing match tags first and compare payloads only for ImportOk. xml_tabble and
 * xml_favorite_folder are records whose constructors set every field once; their ordering,
 * equality and hashing look at the name field first, then compare the remaining fields in
 * declaration order or hand them to dbImportExport helpers. NameAttributeReader and
 * ElementNameSequence are small function and sequence objects over XElement values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Transactions;
using System.Data.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using Db;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

public static partial class dbImportExport
{
    public abstract partial class xml_import_result : IEquatable<dbImportExport.xml_import_result>, IStructuralEquatable
    {
        /// <summary>
        /// True only for _XirErrorNoAccessRights instances. Because it is a type test, any subclass
        /// of that case also counts. DebuggerBrowsable Never keeps it out of debugger variable
        /// windows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXirErrorNoAccessRights
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is xml_import_result._XirErrorNoAccessRights;
            }
        }
        /// <summary>
        /// Returns the instance stored in _unique_XirErrorCorruptZip instead of creating a new one.
        /// Callers therefore share that object, and IsXirErrorCorruptZip and Tag recognise it by
        /// its type. The mapping index 2 matches the value Tag returns for this case.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static dbImportExport.xml_import_result XirErrorCorruptZip
        {
            [Microsoft.FSharp.Core.CompilationMapping(
              Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 
              2)]
            get
            {
                return dbImportExport.xml_import_result._unique_XirErrorCorruptZip;
            }
        }
        /// <summary>
        /// Type test on _XirErrorCorruptZip, so the shared instance from XirErrorCorruptZip and any
        /// other instance of that case both give true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXirErrorCorruptZip
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is dbImportExport.xml_import_result._XirErrorCorruptZip;
            }
        }
        /// <summary>
        /// Checks the corrupt-zip case first and the no-access case second; anything else falls
        /// through to 0. For example, ImportOk gives 0, _XirErrorNoAccessRights gives 1 and
        /// _XirErrorCorruptZip gives 2. Equals and GetHashCode repeat the same mapping inline, so
        /// changing the numbers here means changing them there too.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                dbImportExport.xml_import_result tmp = this;
                if (tmp is xml_import_result._XirErrorCorruptZip)
                {
                    return 2;
                }
                else if (tmp is _XirErrorNoAccessRights)
                {
                    return 1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Called through the "{__DebugDisplay(),nq}" DebuggerDisplay on each case, where nq drops
        /// the surrounding quotes. Formats this value with the F# "%A" structured printer, so the
        /// debugger shows the case name and its payload.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.SpecialName]
        internal
          object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
              new PrintfFormat<FSharpFunc<dbImportExport.xml_import_result,
              string>, Unit, string, string>("%+0.8A")).Invoke(
              this);
        }
        /// <summary>
        /// ImportOk mixes its payload hash into an accumulator that starts at 0; the two error
        /// cases return their tag numbers. A null this gives 0.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (!object.ReferenceEquals(this, null))
            {
                int tmp = 0;
                if (this is dbImportExport.xml_import_result.ImportOk)
                {
                    dbImportExport.xml_import_result.ImportOk tmp2 =
                      (dbImportExport.xml_import_result.ImportOk)this;
                    int item = tmp2.item.GetHashCode(comp);
                    // With tmp at 0 both shift terms vanish, so the result is -1640531527 plus the
                    // payload hash. For example, a payload hash of 10 gives -1640531517. C#
                    // arithmetic is unchecked by default, so large payload hashes wrap around
                    // instead of throwing.
                    tmp = tmp + (-1640531527 + (item + ((tmp << 6) + (tmp >> 2))));
                    return tmp;
                }
                else if (this is _XirErrorNoAccessRights)
                {
                    // The error cases carry no data, so a fixed 1 or 2 is enough. This matches
                    // Equals, which treats any two values with the same error tag as equal.
                    tmp = 1;
                }
                else if (this is _XirErrorCorruptZip)
                {
                    tmp = 2;
                }
                return tmp;
            }
            return 0;
        }
        /// <summary>
        /// Uses the F# generic equality comparer, so the importedXmlData payload is hashed
        /// structurally and not by reference.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// An obj that is null or not an xml_import_result gives false. Otherwise the tags decide
        /// the result, and only an ImportOk pair goes on to compare payloads.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (!object.ReferenceEquals(this, null))
            {
                xml_import_result tmp = obj as xml_import_result;
                if (!object.ReferenceEquals(tmp, null))
                {
                    // Same tag mapping as the Tag property, computed inline for both sides: 2 for
                    // corrupt zip, 1 for no access rights, 0 otherwise.
                    int tag = 0;
                    if (this is _XirErrorCorruptZip)
                    {
                        tag = 2;
                    }
                    else if (this is _XirErrorNoAccessRights)
                    {
                        tag = 1;
                    }
                    int tag2 = 0;
                    if (tmp is _XirErrorCorruptZip)
                    {
                        tag2 = 2;
                    }
                    else if (tmp is _XirErrorNoAccessRights)
                    {
                        tag2 = 1;
                    }
                    // Equal tags mean both values are the same case. Data-less cases need nothing
                    // more, so they return true at the end of this block.
                    if (tag == tag2)
                    {
                        if (this is ImportOk)
                        {
                            dbImportExport.xml_import_result.ImportOk tmp2 =
                              (dbImportExport.xml_import_result.ImportOk)this;
                            dbImportExport.xml_import_result.ImportOk tmp3 =
                              (dbImportExport.xml_import_result.ImportOk)tmp;
                            dbImportExport.importedXmlData item = tmp2.item;
                            dbImportExport.importedXmlData item2 = tmp3.item;
                            // Compares the payloads with the same comparer that was passed in, so
                            // structural rules reach all the way down into the imported data.
                            return item.Equals(item2, comp);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            // Reached only when this is null; it is then equal only to a null obj.
            return object.ReferenceEquals(obj, null);
        }
        /// <summary>
        /// Same tag-then-payload check as the comparer overload. The payloads here are compared
        /// with their own typed Equals, with no comparer. A null obj gives false.
        /// </summary>
        public bool Equals(dbImportExport.xml_import_result obj)
        {
            if (!object.ReferenceEquals(this, null))
            {
                if (!object.ReferenceEquals(obj, null))
                {
                    int tag = 0;
                    if (this is _XirErrorCorruptZip)
                    {
                        tag = 2;
                    }
                    else if (this is _XirErrorNoAccessRights)
                    {
                        tag = 1;
                    }
                    int tag2 = 0;
                    if (obj is _XirErrorCorruptZip)
                    {
                        tag2 = 2;
                    }
                    else if (obj is _XirErrorNoAccessRights)
                    {
                        tag2 = 1;
                    }
                    if (tag == tag2)
                    {
                        if (this is ImportOk)
                        {
                            dbImportExport.xml_import_result.ImportOk tmp =
                              (dbImportExport.xml_import_result.ImportOk)this;
                            dbImportExport.xml_import_result.ImportOk tmp2 =
                              (dbImportExport.xml_import_result.ImportOk)obj;
                            return tmp.item.Equals(tmp2.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return object.ReferenceEquals(obj, null);
        }
        /// <summary>
        /// Returns false for null and for any object that is not an xml_import_result; otherwise it
        /// uses the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            xml_import_result tmp = obj as xml_import_result;
            if (!object.ReferenceEquals(tmp, null))
            {
                return this.Equals(tmp);
            }
            return false;
        }
        /// <summary>
        /// The success case. The constructor is internal, so code outside this assembly can only
        /// receive instances, not create them.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [DebuggerTypeProxy(typeof(OkDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ImportOk
          : xml_import_result
        {
            /// <summary>
            /// Set once by the constructor and never reassigned, so the payload of a given ImportOk
            /// cannot change after creation.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly dbImportExport.importedXmlData item;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ImportOk(dbImportExport.importedXmlData item)
            {
                this.item = item;
            }
            /// <summary>
            /// Public read access to the payload; the mapping marks it as field 0 of the case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public dbImportExport.importedXmlData Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// Has no fields, so every instance is equal to every other under Equals and hashes to 1.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [DebuggerTypeProxy(typeof(NoAccessRightsDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _XirErrorNoAccessRights
          : xml_import_result
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal _XirErrorNoAccessRights()
            {
            }
        }
        /// <summary>
        /// Has no fields. It is normally reached through the instance returned by the static
        /// XirErrorCorruptZip property, and it hashes to 2.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [DebuggerTypeProxy(typeof(CorruptZipDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _XirErrorCorruptZip
          : xml_import_result
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal _XirErrorCorruptZip()
            {
            }
        }
        /// <summary>
        /// Debugger proxy for ImportOk. It shows the payload as Item and hides the raw reference
        /// field.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class OkDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal dbImportExport.xml_import_result.ImportOk _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public OkDebugView(dbImportExport.xml_import_result.ImportOk obj)
            {
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public dbImportExport.importedXmlData Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Debugger proxy for the no-access case. It keeps the instance in a hidden field and
        /// exposes no data, since the case carries none.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class NoAccessRightsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal dbImportExport.xml_import_result._XirErrorNoAccessRights _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public NoAccessRightsDebugView(dbImportExport.xml_import_result._XirErrorNoAccessRights obj)
            {
                this._obj = obj;
            }
        }
        /// <summary>
        /// Debugger proxy for the corrupt-zip case; like the no-access proxy, it has nothing to
        /// display beyond the case itself.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class CorruptZipDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal dbImportExport.xml_import_result._XirErrorCorruptZip _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public CorruptZipDebugView(dbImportExport.xml_import_result._XirErrorCorruptZip obj)
            {
                this._obj = obj;
            }
        }
    }

    /// <summary>
    /// F# function object that maps an element to the text of its "name" attribute, so it can be
    /// passed wherever FSharpFunc&lt;XElement, string&gt; is expected.
    /// </summary>
    [Serializable]
    internal class NameAttributeReader
      : FSharpFunc<XElement, string>
    {
        internal NameAttributeReader()
        {
        }
        public override string Invoke(XElement xelParent)
        {
            // XName.Get("name") has no namespace, so only an unqualified name attribute matches.
            // If the element lacks one, attribute is null and reading Value throws
            // NullReferenceException; callers must pass elements that have the attribute.
            XAttribute attribute = xelParent.Attribute(XName.Get("name"));
            // Value is already a string, so ToString returns the same text. An empty attribute
            // gives an empty string.
            return ((object)attribute.Value).ToString();
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class ElementNameSequence
      : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// State for a string sequence built on the F# GeneratedSequenceBase. Elements2 and
        /// Element2 hold the XElement input it is built from.
        /// </summary>
        public IEnumerable<XElement> Elements2;

        public XElement Element2;

        /// <summary>
        /// Enumerator over XElement values, kept in a field so iteration can resume across calls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<XElement> @enum;

        /// <summary>
        /// Integer step marker for the sequence, hidden from the debugger together with the
        /// enumerator and the current value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        /// <summary>
        /// The string most recently produced by the sequence.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;
    }

    /// <summary>
    /// Record describing one table. Every field is set by the constructor and only read afterwards.
    /// Ordering, hashing and most of equality are handed to dbImportExport helpers, and only Equals
    /// with a comparer checks the table name itself first.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class xml_tabble : IEquatable<dbImportExport.xml_tabble>, IStructuralEquatable, IComparable<dbImportExport.xml_tabble>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string tableName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int category;

        /// <summary>
        /// None when the table has no short name; a Some value carries it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> shortName;

        /// <summary>
        /// F# immutable list; an empty list is a value, not null, when built from F#.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<xctMaybeUntranslatable> translationCandidates;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<System.DateTime> lastAddedToFile;

        /// <summary>
        /// Nested child tables held as xTabble values, not xml_tabble.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<xTabble> children;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> sharedNames;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<System.DateTime> lastUsedInCombo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<common_data> commonData;

        /// <summary>
        /// Read-only view of tableName. The mapping index 0 gives its place in the record's field
        /// order, and the other properties follow through index 8.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string xt_name
        {
            get
            {
                return this.tableName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Category
        {
            get
            {
                return this.category;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> xt_short_name
        {
            get
            {
                return this.shortName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<xctMaybeUntranslatable> TranslationCandidates
        {
            get
            {
                return this.translationCandidates;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<System.DateTime> xt_last_added_to_file
        {
            get
            {
                return this.lastAddedToFile;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpList<xTabble> xtChildren
        {
            get
            {
                return this.children;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpList<string> xtShared
        {
            get
            {
                return this.sharedNames;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<System.DateTime> xt_last_used_in_combo
        {
            get
            {
                return this.lastUsedInCombo;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpOption<common_data> CommonData
        {
            get
            {
                return this.commonData;
            }
        }

        /// <summary>
        /// Stores each argument as given, with no checks. Null strings and lists are kept as they
        /// are and reach the equality and ordering helpers unchanged.
        /// </summary>
        public xml_tabble(string xt_name, int xt_cat, FSharpOption<string> xt_short_name, FSharpList<xctMaybeUntranslatable> xt_cts, FSharpOption<System.DateTime> xt_last_added_to_file, FSharpList<xTabble> xtChildren, FSharpList<string> xtShared, FSharpOption<System.DateTime> xt_last_used_in_combo, FSharpOption<common_data> xt_cd)
        {
            this.tableName = xt_name;
            this.category = xt_cat;
            this.shortName = xt_short_name;
            this.translationCandidates = xt_cts;
            this.lastAddedToFile = xt_last_added_to_file;
            this.children = xtChildren;
            this.sharedNames = xtShared;
            this.lastUsedInCombo = xt_last_used_in_combo;
            this.commonData = xt_cd;
        }

        /// <summary>
        /// A non-null argument goes to compareXmlTabble. A null argument orders this instance after
        /// it, giving 1.
        /// </summary>
        public int CompareTo(dbImportExport.xml_tabble obj)
        {
            int result;
            if (this != null)
            {
                if (obj != null)
                {
                    result = dbImportExport.compareXmlTabble(this, obj, null);
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any object that is not an xml_tabble; null
        /// casts to null and therefore gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((dbImportExport.xml_tabble)obj);
        }

        /// <summary>
        /// Same null rules as the typed CompareTo, but the comparer passed in is forwarded so
        /// nested values are ordered under it. The cast at the top throws for objects of other
        /// types.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            dbImportExport.xml_tabble tabble = (dbImportExport.xml_tabble)obj;
            int result;
            if (this != null)
            {
                if ((dbImportExport.xml_tabble)obj != null)
                {
                    result = dbImportExport.compareXmlTabbleWithComparer(comp, this, tabble, null);
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if ((dbImportExport.xml_tabble)obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Hashing is delegated to hashXmlTabble with the given comparer.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int result;
            if (this != null)
            {
                result = dbImportExport.hashXmlTabble(comp, this, null);
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Uses the F# generic equality comparer, matching the default used by xml_import_result.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares tableName ordinally first, so records with different names are rejected without
        /// calling equalsXmlTabbleWithComparer. A non-xml_tabble obj gives false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                dbImportExport.xml_tabble tabble = obj as dbImportExport.xml_tabble;
                if (tabble != null)
                {
                    if (string.Equals(this.tableName, tabble.tableName))
                    {
                        result = dbImportExport.equalsXmlTabbleWithComparer(this, tabble, comp, null);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (null == obj);
            }
            return result;
        }

        /// <summary>
        /// Passes obj straight to equalsXmlTabble, null included; unlike the comparer overload, it
        /// does not check the name first here.
        /// </summary>
        public bool Equals(dbImportExport.xml_tabble obj)
        {
            bool result;
            if (this != null)
            {
                result = dbImportExport.equalsXmlTabble(this, obj, null);
            }
            else
            {
                result = (null == obj);
            }
            return result;
        }

        /// <summary>
        /// Null or any other type gives false before the typed Equals is reached.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            dbImportExport.xml_tabble tabble = obj as dbImportExport.xml_tabble;
            bool result;
            if (tabble != null)
            {
                result = this.Equals(tabble);
            }
            else
            {
                result = false;
            }
            return result;
        }
    }

    /// <summary>
    /// Record for a favorite folder, holding its name, category, last-used time, stored path, disk
    /// id and optional common data. Ordering looks at the name first; equality and hashing use
    /// every field.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class xml_favorite_folder : IEquatable<dbImportExport.xml_favorite_folder>, IStructuralEquatable, IComparable<dbImportExport.xml_favorite_folder>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int category;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<System.DateTime> lastUsedInCombo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string pathInDbFormat;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string diskId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<common_data> commonData;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string xf_name
        {
            get
            {
                return this.name;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int xf_cat
        {
            get
            {
                return this.category;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<System.DateTime> xf_last_used_in_combo
        {
            get
            {
                return this.lastUsedInCombo;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string xfPathInDbFormat
        {
            get
            {
                return this.pathInDbFormat;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string xfDiskId
        {
            get
            {
                return this.diskId;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<common_data> xf_cd
        {
            get
            {
                return this.commonData;
            }
        }

        /// <summary>
        /// Copies each argument into its field without validation; null strings are allowed and
        /// hash to 0.
        /// </summary>
        public xml_favorite_folder(string xf_name, int xf_cat, FSharpOption<System.DateTime> xf_last_used_in_combo, string xfPathInDbFormat, string xfDiskId, FSharpOption<common_data> xf_cd)
        {
            this.name = xf_name;
            this.category = xf_cat;
            this.lastUsedInCombo = xf_last_used_in_combo;
            this.pathInDbFormat = xfPathInDbFormat;
            this.diskId = xfDiskId;
            this.commonData = xf_cd;
        }

        /// <summary>
        /// Orders by name first with an ordinal, culture-independent comparison, and only ties move
        /// on to compareXmlFavoriteFolderTail. For example, "Alpha" against "Beta" is negative
        /// because 'A' sorts before 'B', and the tail helper is never called.
        /// </summary>
        public int CompareTo(dbImportExport.xml_favorite_folder obj)
        {
            int result;
            if (this != null)
            {
                if (obj != null)
                {
                    // string.CompareOrdinal orders a null name before any non-null name and treats
                    // two null names as equal.
                    int num = string.CompareOrdinal(
                      this.name, 
                      obj.name);
                    if (num < 0)
                    {
                        result = num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            result = num;
                        }
                        else
                        {
                            // Names are equal here, so the remaining fields decide the order.
                            result = dbImportExport.compareXmlFavoriteFolderTail(this, obj, null);
                        }
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((dbImportExport.xml_favorite_folder)obj);
        }

        /// <summary>
        /// The name is still compared ordinally, whatever comparer is given; comp only affects the
        /// tail comparison. The cast throws InvalidCastException for objects of other types.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            dbImportExport.xml_favorite_folder folder = (dbImportExport.xml_favorite_folder)obj;
            int result;
            if (this != null)
            {
                if ((dbImportExport.xml_favorite_folder)obj != null)
                {
                    int num = string.CompareOrdinal(
                      this.name, 
                      folder.name);
                    if (num < 0)
                    {
                        result = num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            result = num;
                        }
                        else
                        {
                            result = dbImportExport.compareXmlFavoriteFolderTailWithComparer(comp, this, folder, null);
                        }
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if ((dbImportExport.xml_favorite_folder)obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Folds the fields into one accumulator in reverse declaration order: commonData, diskId,
        /// pathInDbFormat, lastUsedInCombo, category, then name. Each step is num = -1640531527 +
        /// (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Equal records give equal hashes
        /// because Equals uses the same six fields.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int result;
            if (this != null)
            {
                int num = 0;
                int item = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<common_data>>(
                  comp, 
                  this.commonData);
                // The accumulator starts at 0, so this first step is just -1640531527 plus the
                // commonData hash.
                num = -1640531527 + (item + ((num << 6) + (num >> 2)));
                int num2 = -1640531527;
                string text = this.diskId;
                int result2;
                if (text != null)
                {
                    // string.GetHashCode does not use comp, so string fields hash the same under
                    // every comparer; a null string contributes 0.
                    result2 = text.GetHashCode();
                }
                else
                {
                    result2 = 0;
                }
                num = num2 + (result2 + ((num << 6) + (num >> 2)));
                int num3 = -1640531527;
                text = this.pathInDbFormat;
                int result3;
                if (text != null)
                {
                    result3 = text.GetHashCode();
                }
                else
                {
                    result3 = 0;
                }
                num = num3 + (result3 + ((num << 6) + (num >> 2)));
                int item2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<System.DateTime>>(
                  comp, 
                  this.lastUsedInCombo);
                num = -1640531527 + (item2 + ((num << 6) + (num >> 2)));
                // category is added as its own int value. For example, with num at 0 and category
                // 3, this step would give -1640531524.
                num = -1640531527 + (this.category + ((num << 6) + (num >> 2)));
                int num4 = -1640531527;
                text = this.name;
                int result4;
                if (text != null)
                {
                    result4 = text.GetHashCode();
                }
                else
                {
                    result4 = 0;
                }
                num = num4 + (result4 + ((num << 6) + (num >> 2)));
                result = num;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks fields in declaration order and stops at the first mismatch: name, category,
        /// lastUsedInCombo, pathInDbFormat, diskId, commonData. A null or non-folder obj gives
        /// false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                dbImportExport.xml_favorite_folder folder = obj as dbImportExport.xml_favorite_folder;
                if (folder != null)
                {
                    if (string.Equals(this.name, folder.name))
                    {
                        if (this.category == folder.category)
                        {
                            // The option fields go through the given comparer, while the strings
                            // are compared ordinally with string.Equals whatever comp is.
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<System.DateTime>>(
                              comp, 
                              this.lastUsedInCombo, 
                              folder.lastUsedInCombo))
                            {
                                if (string.Equals(this.pathInDbFormat, folder.pathInDbFormat))
                                {
                                    if (string.Equals(this.diskId, folder.diskId))
                                    {
                                        result = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<common_data>>(
                                          comp, 
                                          this.commonData, 
                                          folder.commonData);
                                    }
                                    else
                                    {
                                        result = false;
                                    }
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (null == obj);
            }
            return result;
        }

        /// <summary>
        /// Same field order and early exit as the comparer overload, but the option fields use F#
        /// generic equality with no caller-supplied comparer. A null obj gives false.
        /// </summary>
        public bool Equals(dbImportExport.xml_favorite_folder obj)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(this.name, obj.name))
                    {
                        if (this.category == obj.category)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<System.DateTime>>(
                              this.lastUsedInCombo, 
                              obj.lastUsedInCombo))
                            {
                                if (string.Equals(this.pathInDbFormat, obj.pathInDbFormat))
                                {
                                    if (string.Equals(this.diskId, obj.diskId))
                                    {
                                        result = LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<common_data>>(
                                          this.commonData, 
                                          obj.commonData);
                                    }
                                    else
                                    {
                                        result = false;
                                    }
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (null == obj);
            }
            return result;
        }

        /// <summary>
        /// Null or any other type gives false; otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            dbImportExport.xml_favorite_folder folder = obj as dbImportExport.xml_favorite_folder;
            bool result;
            if (folder != null)
            {
                result = this.Equals(folder);
            }
            else
            {
                result = false;
            }
            return result;
        }
    }
}
