/*
 * Defines three immutable value types for file entries and their structural equality, hashing and
 * ordering. xFile holds a path string, a directory flag and a disk id string.
 * xFileOldVersionUntranslatable holds a full path string and a directory flag.
 * xfileMaybeUntranslatable is a closed two-case wrapper holding exactly one of those records. In
 * each type, Equals, GetHashCode and CompareTo use the same fields in a fixed order, so equal
 * values hash alike and compare as zero. The wrapper first decides by which case it holds and then
 * passes the work to the wrapped record's own methods.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class dbImportExport
{
    public sealed partial class xTag : IEquatable<xTag>
    { public sealed override bool Equals(object obj)
    {
        // The as cast gives null both for a null argument and for an object of another type, so
        // either returns false without reaching the typed Equals.
        xTag x = obj as xTag;
        return x != null ? Equals(x) : false;
    }
    }


    /// <summary>
    /// Record of three fields that only the constructor sets; every equality, hash and ordering
    /// method below reads all three.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class xFile : IEquatable<xFile>, IStructuralEquatable, IComparable<xFile>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are internal and hidden from the debugger; outside code reads them
        /// through the read-only properties below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string pathInDbFormat;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isDirectory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string diskId;
        /// <summary>
        /// The field indexes 0, 1 and 2 give the record's field order to FSharp.Core reflection,
        /// and the comparison methods below use that same order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string xfiPathInDbFormat { get { return this.pathInDbFormat; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool xfiIsDir { get { return this.isDirectory; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string xfiDiskId { get { return this.diskId; } }
        /// <summary>
        /// Values are stored as given with no null checks; null strings are allowed, since
        /// String.CompareOrdinal and String.Equals accept null and the hash uses 0 for a null
        /// string.
        /// </summary>
        public xFile(string xfiPathInDbFormat, bool xfiIsDir, string xfiDiskId)
        {
            this.pathInDbFormat = xfiPathInDbFormat;
            this.isDirectory = xfiIsDir;
            this.diskId = xfiDiskId;
        }
        /// <summary>
        /// Orders by path (ordinal), then by directory flag, then by disk id (ordinal), stopping at
        /// the first field that differs. Example: paths "a/b" and "a/c" differ at the last
        /// character, so the result is negative no matter what the other two fields hold.
        /// </summary>
        public int CompareTo(xFile obj)
        {
            if (this == null)
            {
                if (obj == null) { return 0; } else { return -1; };
            }
            else
            {
                // A null argument compares as less than this instance, so nulls sort first.
                if (obj == null) { return 1; } else
                {
                    {
                        int num;
                        System.Collections.IComparer genericComparer;
                        genericComparer = LanguagePrimitives.GenericComparer;
                        // CompareOrdinal compares UTF-16 code units with no culture rules and may
                        // return any negative or positive number, not only -1 or 1; callers should
                        // test only the sign.
                        num = String.CompareOrdinal(this.pathInDbFormat, obj.pathInDbFormat);
                        if (num < 0) { return num; }
                        else
                        {
                            if (num > 0) { return num; }
                            else
                            {
                                genericComparer = LanguagePrimitives.GenericComparer;
                                int num2;
                                bool flag = this.isDirectory;
                                bool flag2 = obj.isDirectory;
                                int final;
                                // The flags are mapped to 0 and 1, so false sorts before true. An
                                // entry that is not a directory comes before a directory entry
                                // with the same path. final is always -1, 0 or 1.
                                if (((flag) ? 1 : 0) < ((flag2) ? 1 : 0)) { final = -1; } else { final = ((flag) ? 1 : 0) > ((flag2) ? 1 : 0) ? 1 : 0; };
                                num2 = final;
                                if (num2 < 0) { return num2; }
                                else
                                {
                                    if (num2 > 0) { return num2; }
                                    else
                                    {
                                        genericComparer = LanguagePrimitives.GenericComparer;
                                        // Last tiebreak: zero is returned only when path, flag and
                                        // disk id all match, which agrees with Equals.
                                        return String.CompareOrdinal(this.diskId, obj.diskId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        public int CompareTo(object obj)
        {
            // The direct cast throws InvalidCastException for an object of another type; null
            // casts to null and then compares as less than this instance.
            return CompareTo((xFile)obj);
        }
        /// <summary>
        /// Structural version for IStructuralComparable: it gives the same order as
        /// CompareTo(xFile), whatever comparer is passed in.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast happens before any null test, so an argument of the wrong type throws here.
            var other = (xFile)obj;
            if (this == null)
            {
                if ((xFile)obj == null) { return 0; } else { return -1; };
            }
            else
            {
                if ((xFile)obj == null) { return 1; } else
                {
                    {
                        int num;
                        num = String.CompareOrdinal(this.pathInDbFormat, other.pathInDbFormat);
                        if (num < 0) { return num; }
                        else
                        {
                            if (num > 0) { return num; }
                            else
                            {
                                int num2;
                                bool flag = this.isDirectory;
                                bool flag2 = other.isDirectory;
                                int final;
                                if (((flag) ? 1 : 0) < ((flag2) ? 1 : 0)) { final = -1; } else { final = ((flag) ? 1 : 0) > ((flag2) ? 1 : 0) ? 1 : 0; };
                                num2 = final;
                                if (num2 < 0) { return num2; }
                                else
                                {
                                    if (num2 > 0) { return num2; }
                                    else
                                    {
                                        return String.CompareOrdinal(this.diskId, other.diskId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds the fields in the order disk id, directory flag, path. Each step computes num =
        /// -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), and overflow wraps
        /// because of unchecked. Example: a null disk id starts from num = 0 and gives -1640531527
        /// after the first step.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int num = 0;
                // A null string adds 0, so a null disk id and a field hash of 0 mix in the same
                // way.
                num = unchecked(-1640531527 + (((this.diskId != null) ? this.diskId.GetHashCode() : 0) + (unchecked((num << 6) + (num >> 2)))));
                num = unchecked(-1640531527 + (((this.isDirectory) ? 1 : 0) + (unchecked((num << 6) + (num >> 2)))));
                num = unchecked(-1640531527 + (((this.pathInDbFormat != null) ? this.pathInDbFormat.GetHashCode() : 0) + (unchecked((num << 6) + (num >> 2)))));
                return num;
            }
        }
        /// <summary>
        /// The parameterless hash passes the FSharp generic equality comparer; records that are
        /// equal under Equals have the same three field values and so the same hash.
        /// </summary>
        public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Needs the same type and then an ordinal match of the path strings, equal flags and an
        /// ordinal match of the disk ids, stopping at the first mismatch. Any other object type or
        /// null returns false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            else
            {
                var other = obj as xFile;
                if (other != null)
                {
                    if (String.Equals(this.pathInDbFormat, other.pathInDbFormat)) { if (this.isDirectory == other.isDirectory) { return String.Equals(this.diskId, other.diskId); } else { return false; }; } else { return false; };
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Same field checks as the structural Equals; a null argument returns false.
        /// </summary>
        public bool Equals(xFile obj)
        {
            if (this == null)
            {
                return obj == null;
            }
            else
            {
                if (obj != null)
                {
                    if (String.Equals(this.pathInDbFormat, obj.pathInDbFormat)) { if (this.isDirectory == obj.isDirectory) { return String.Equals(this.diskId, obj.diskId); } else { return false; }; } else { return false; };
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Sends any xFile on to the typed Equals; all other values return false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            xFile x = obj as xFile;
            return x != null ? Equals(x) : false;
        }
    }

    /// <summary>
    /// Two-field record holding a full path and a directory flag, with no disk id; equality,
    /// hashing and ordering use both fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class xFileOldVersionUntranslatable : IEquatable<xFileOldVersionUntranslatable>, IStructuralEquatable, IComparable<xFileOldVersionUntranslatable>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string pathFullUntranslatable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isDirectory;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string xfioPathFullUntranslatable { get { return this.pathFullUntranslatable; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool xfioIsDir { get { return this.isDirectory; } }
        public xFileOldVersionUntranslatable(string xfioPathFullUntranslatable, bool xfioIsDir)
        {
            this.pathFullUntranslatable = xfioPathFullUntranslatable;
            this.isDirectory = xfioIsDir;
        }
        /// <summary>
        /// Orders by full path (ordinal) and then by directory flag. The result has the sign of the
        /// string difference, or is -1, 0 or 1 from the flag.
        /// </summary>
        public int CompareTo(xFileOldVersionUntranslatable obj)
        {
            if (this == null)
            {
                if (obj == null) { return 0; } else { return -1; };
            }
            else
            {
                // A null argument compares as less than this instance.
                if (obj == null) { return 1; } else
                {
                    {
                        int num;
                        System.Collections.IComparer genericComparer;
                        genericComparer = LanguagePrimitives.GenericComparer;
                        num = String.CompareOrdinal(this.pathFullUntranslatable, obj.pathFullUntranslatable);
                        if (num < 0) { return num; }
                        else
                        {
                            if (num > 0) { return num; }
                            else
                            {
                                genericComparer = LanguagePrimitives.GenericComparer;
                                bool flag = this.isDirectory;
                                bool flag2 = obj.isDirectory;
                                // false before true: an entry that is not a directory sorts before
                                // a directory entry with the same full path.
                                if (((flag) ? 1 : 0) < ((flag2) ? 1 : 0))
                                {
                                    return -1;
                                }
                                else
                                {
                                    return ((flag) ? 1 : 0) > ((flag2) ? 1 : 0) ? 1 : 0;
                                };
                            }
                        }
                    }
                }
            }
        }
        public int CompareTo(object obj)
        {
            // The direct cast throws for a foreign type; null compares as less than this instance.
            return CompareTo((xFileOldVersionUntranslatable)obj);
        }
        /// <summary>
        /// Gives the same order as the typed CompareTo; the comparer argument does not change the
        /// result.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            var other = (xFileOldVersionUntranslatable)obj;
            if (this == null)
            {
                if ((xFileOldVersionUntranslatable)obj == null) { return 0; } else { return -1; };
            }
            else
            {
                if ((xFileOldVersionUntranslatable)obj == null) { return 1; } else
                {
                    {
                        int num;
                        num = String.CompareOrdinal(this.pathFullUntranslatable, other.pathFullUntranslatable);
                        if (num < 0) { return num; }
                        else
                        {
                            if (num > 0) { return num; }
                            else
                            {
                                bool flag = this.isDirectory;
                                bool flag2 = other.isDirectory;
                                if (((flag) ? 1 : 0) < ((flag2) ? 1 : 0))
                                {
                                    return -1;
                                }
                                else
                                {
                                    return ((flag) ? 1 : 0) > ((flag2) ? 1 : 0) ? 1 : 0;
                                };
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds the directory flag first and then the path, using the same mixing step as xFile.
        /// Example: a flag of false gives num = -1640531527 after the first step, and the path hash
        /// is then mixed into that value.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int num = 0;
                num = unchecked(-1640531527 + (((this.isDirectory) ? 1 : 0) + (unchecked((num << 6) + (num >> 2)))));
                num = unchecked(-1640531527 + (((this.pathFullUntranslatable != null) ? this.pathFullUntranslatable.GetHashCode() : 0) + (unchecked((num << 6) + (num >> 2)))));
                return num;
            }
        }
        public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// True only for another record of this type whose full path matches ordinally and whose
        /// flag is equal; null and other types give false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            else
            {
                var other = obj as xFileOldVersionUntranslatable;
                if (other != null)
                {
                    if (String.Equals(this.pathFullUntranslatable, other.pathFullUntranslatable)) { return this.isDirectory == other.isDirectory; } else { return false; }
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Typed version of the same two-field check; a null argument gives false.
        /// </summary>
        public bool Equals(xFileOldVersionUntranslatable obj)
        {
            if (this == null)
            {
                return obj == null;
            }
            else
            {
                if (obj != null)
                {
                    if (String.Equals(this.pathFullUntranslatable, obj.pathFullUntranslatable)) { return this.isDirectory == obj.isDirectory; } else { return false; }
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Non-records and null give false; anything else goes to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            xFileOldVersionUntranslatable x = obj as xFileOldVersionUntranslatable;
            return x != null ? Equals(x) : false;
        }
    }
    /// <summary>
    /// Abstract base with exactly two nested case classes. Its internal constructor keeps code
    /// outside this assembly from adding cases. Every instance is either XfimUntranslatable (tag 0)
    /// or XfimTranslatable (tag 1).
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class xfileMaybeUntranslatable : IEquatable<xfileMaybeUntranslatable>, IStructuralEquatable, IComparable<xfileMaybeUntranslatable>, IComparable, IStructuralComparable
    {
        [DebuggerNonUserCode]
        internal xfileMaybeUntranslatable() { }
        /// <summary>
        /// Case 0 holds an xFileOldVersionUntranslatable. Its item is readonly and set only when
        /// the case is built.
        /// </summary>
        [System.Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(UntranslatableDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class XfimUntranslatable : xfileMaybeUntranslatable
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly xFileOldVersionUntranslatable item;
            /// <summary>
            /// Internal constructor; outside this assembly, instances come from
            /// NewXfimUntranslatable.
            /// </summary>
            [DebuggerNonUserCode]
            internal XfimUntranslatable(xFileOldVersionUntranslatable item)
            { this.item = item; }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public xFileOldVersionUntranslatable Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// Case 1 holds an xFile, stored readonly in the same way as the other case.
        /// </summary>
        [System.Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TranslatableDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class XfimTranslatable : xfileMaybeUntranslatable
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly xFile item;
            [DebuggerNonUserCode]
            internal XfimTranslatable(xFile item)
            { this.item = item; }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public xFile Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows the wrapped record of an XfimUntranslatable as Item, in place
        /// of the hidden item field.
        /// </summary>
        [SpecialName]
        internal class UntranslatableDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal XfimUntranslatable _obj;
            [DebuggerNonUserCode]
            public UntranslatableDebugView(XfimUntranslatable obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public xFileOldVersionUntranslatable Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for XfimTranslatable that shows its xFile as Item.
        /// </summary>
        [SpecialName]
        internal class TranslatableDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal XfimTranslatable _obj;
            [DebuggerNonUserCode]
            public TranslatableDebugView(XfimTranslatable obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public xFile Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Factory that returns the base type; the item should be non-null, since comparison,
        /// equality and hashing call methods on it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static xfileMaybeUntranslatable NewXfimUntranslatable(xFileOldVersionUntranslatable item) { return new XfimUntranslatable(item); }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXfimUntranslatable { [DebuggerNonUserCode] get { return this is XfimUntranslatable; } }
        /// <summary>
        /// Factory for case 1; the same non-null need holds for the xFile passed in.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static xfileMaybeUntranslatable NewXfimTranslatable(xFile item) { return new XfimTranslatable(item); }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXfimTranslatable { [DebuggerNonUserCode] get { return this is XfimTranslatable; } }
        /// <summary>
        /// Tag is 0 for the untranslatable case and 1 for the translatable case, the same as the
        /// UnionCase indexes on the factories.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag { [DebuggerNonUserCode] get { return (this is XfimTranslatable) ? 1 : 0; } }
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Formats the whole value with the FSharp.Core %A structured printer; the
            // DebuggerDisplay attributes call this method to build the debugger's summary line.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<xfileMaybeUntranslatable
            , string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Compares the case tags first: every XfimUntranslatable sorts before every
        /// XfimTranslatable, and v1 - v2 gives -1 or 1. When the cases match, the wrapped records
        /// are compared with their structural CompareTo, using the FSharp generic comparer.
        /// </summary>
        public int CompareTo(xfileMaybeUntranslatable obj) { if (this == null) { if (obj == null) { return 0; } else { return -1; } } else { if (obj == null) { return 1; } else { { var v1 = this is XfimTranslatable ? 1 : 0; var v2 = obj is XfimTranslatable ? 1 : 0; if (v1 == v2) { if (this is XfimUntranslatable) { var xtmp0 = (XfimUntranslatable)this; var ytmp0 = (XfimUntranslatable)obj; var comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer; var x = xtmp0.item; var y = ytmp0.item; return (x.CompareTo(y, comp)); } else { var xtmp0 = (XfimTranslatable)this; var ytmp0 = (XfimTranslatable)obj; var comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer; var x = xtmp0.item; var y = ytmp0.item; return (x.CompareTo(y, comp)); } } else { return v1 - v2; } } }; } }
        public int CompareTo(object obj) { return CompareTo((xfileMaybeUntranslatable)obj); }
        /// <summary>
        /// Same rules as the typed CompareTo, but the caller's comparer is passed down to the
        /// wrapped record; a foreign object type throws at the first cast.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) { var other = (xfileMaybeUntranslatable)obj; if (this == null) { if ((xfileMaybeUntranslatable)obj == null) { return 0; } else { return -1; } } else { if ((xfileMaybeUntranslatable)obj == null) { return 1; } else { { var v1 = this is XfimTranslatable ? 1 : 0; var v2 = other is XfimTranslatable ? 1 : 0; if (v1 == v2) { if (this is XfimUntranslatable) { var xtmp0 = (XfimUntranslatable)this; var ytmp0 = (XfimUntranslatable)other; var x = xtmp0.item; var y = ytmp0.item; return (x.CompareTo(y, comp)); } else { var xtmp0 = (XfimTranslatable)this; var ytmp0 = (XfimTranslatable)other; var x = xtmp0.item; var y = ytmp0.item; return (x.CompareTo(y, comp)); } } else { return v1 - v2; } } }; } }

        /// <summary>
        /// Seeds num with the case tag and runs one mixing step with the item's hash. Example: tag
        /// 1 gives (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the hash is -1640531527 + itemHash +
        /// 64; tag 0 gives -1640531527 + itemHash.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) { if (this == null) { return 0; } else { var num = 0; if (this is XfimUntranslatable) { var tmp0 = (XfimUntranslatable)this; num = 0; num = unchecked(-1640531527 + (tmp0.item.GetHashCode(comp) + (unchecked((num << 6) + (num >> 2))))); return num; } else { var tmp0 = (XfimTranslatable)this; num = 1; num = unchecked(-1640531527 + (tmp0.item.GetHashCode(comp) + (unchecked((num << 6) + (num >> 2))))); return num; } } }
        /// <summary>
        /// Parameterless hash that uses the FSharp generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Values holding different cases are never equal. For the same case, the wrapped records
        /// decide with their structural Equals, using the comparer passed in.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { if (this == null) { return obj == null; } else { var other = obj as xfileMaybeUntranslatable; if (other != null) { { var v1 = this is XfimTranslatable ? 1 : 0; var v2 = other is XfimTranslatable ? 1 : 0; if (v1 == v2) { if (this is XfimUntranslatable) { var xtmp0 = (XfimUntranslatable)this; var ytmp0 = (XfimUntranslatable)other; var x = xtmp0.item; var y = ytmp0.item; return (x.Equals(y, comp)); } else { var xtmp0 = (XfimTranslatable)this; var ytmp0 = (XfimTranslatable)other; var x = xtmp0.item; var y = ytmp0.item; return (x.Equals(y, comp)); } } else { return false; } } } else { return false; } } }
        /// <summary>
        /// Typed equality: the case tags must match, and then the wrapped records' typed Equals
        /// decides; a null argument returns false.
        /// </summary>
        public bool Equals(xfileMaybeUntranslatable obj) { if (this == null) { return obj == null; } else { if (obj != null) { { var v1 = this is XfimTranslatable ? 1 : 0; var v2 = obj is XfimTranslatable ? 1 : 0; if (v1 == v2) { if (this is XfimUntranslatable) { var xtmp0 = (XfimUntranslatable)this; var ytmp0 = (XfimUntranslatable)obj; return (xtmp0.item.Equals(ytmp0.item)); } else { var xtmp0 = (XfimTranslatable)this; var ytmp0 = (XfimTranslatable)obj; return (xtmp0.item.Equals(ytmp0.item)); } } else { return false; } } } else { return false; } } }
        /// <summary>
        /// Values that are not a xfileMaybeUntranslatable, and null, give false; all others go to
        /// the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj) { xfileMaybeUntranslatable x = obj as xfileMaybeUntranslatable; return x != null ? Equals(x) : false; }
    }
}
