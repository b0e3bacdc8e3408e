/*
 * Defines the value types for folder and category data used in database import and export: xFolder
 * pairs a path in database format with a disk id, Category is a three-case union of a file, a URL
 * string or a generated name, and xctMaybeUntranslatable wraps either an untranslatable
 * old-version file or a Category. Each type follows the F# record and union pattern, with
 * structural equality, hashing and ordering. Union values are compared by case tag first and then
 * by payload. Strings are compared ordinally, and Category's file case hands comparison, hashing
 * and equality to xFile's own members.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public static partial class dbImportExport
{
    /// <summary>
    /// Immutable record of two strings. Two instances are equal when both fields match, and they
    /// sort by path first and disk id second.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class xFolder : IEquatable<xFolder>, IStructuralEquatable, IComparable<xFolder>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for xfoPathInDbFormat and the primary sort key; it is set only in the
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string pathInDb;

        /// <summary>
        /// Backing field for xfoDiskId. It breaks ties in ordering only when the paths are equal,
        /// but it is mixed into the hash first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string diskId;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string xfoPathInDbFormat
        {
            get
            {
                return this.pathInDb;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string xfoDiskId
        {
            get
            {
                return this.diskId;
            }
        }

        /// <summary>
        /// Stores both arguments as given, with no validation, so either field may be null.
        /// </summary>
        public xFolder(string xfoPathInDbFormat, string xfoDiskId)
        {
            this.pathInDb = xfoPathInDbFormat;
            this.diskId = xfoDiskId;
        }

        /// <summary>
        /// Orders by pathInDb and then by diskId, using ordinal comparison for both. For ("a","9")
        /// vs ("b","1") the path comparison is already negative, so the disk ids are never read. A
        /// null argument sorts before any instance, so the result is 1.
        /// </summary>
        public int CompareTo(xFolder obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // CompareOrdinal compares UTF-16 code units, so "B" sorts before "a", and a
                    // null string sorts before any non-null string.
                    int num = string.CompareOrdinal(this.pathInDb, obj.pathInDb);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // Reached only when the paths compare equal, so the disk id alone decides the
                    // result.
                    return string.CompareOrdinal(this.diskId, obj.diskId);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an xFolder. A null
        /// argument casts to null and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((xFolder)obj);
        }

        /// <summary>
        /// Gives the same field order and ordinal string comparison as the typed overload, so
        /// sorting results agree across both entry points.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            xFolder other = (xFolder)obj;
            if (this != null)
            {
                if (((xFolder)obj) != null)
                {
                    int num = string.CompareOrdinal(this.pathInDb, other.pathInDb);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return string.CompareOrdinal(this.diskId, other.diskId);
                }
                return 1;
            }
            if (((xFolder)obj) != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Each step sets num = C + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), first over
        /// diskId and then over pathInDb, with wrapping int arithmetic. A null field adds 0.
        /// Because the order is fixed, swapping the two field values usually changes the hash.
        /// Equal records hash the same, since string hashing agrees with string equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                string str = this.diskId;
                int num2 = (str != null) ? str.GetHashCode() : 0;
                // With num starting at 0 the shift terms vanish, so this first step is simply the
                // constant plus the diskId hash.
                num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
                str = this.pathInDb;
                int num3 = (str != null) ? str.GetHashCode() : 0;
                return (-1640531527 + (num3 + ((num << 6) + (num >> 2))));
            }
            return 0;
        }

        /// <summary>
        /// Routes the default hash through the comparer overload so that both paths give one value
        /// for the same record.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for any object that is not an xFolder. Fields are matched with
        /// object.Equals, which is ordinal for strings and treats two nulls as equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                xFolder folder = obj as xFolder;
                if (folder != null)
                {
                    // The path is checked first, so unequal paths return before the disk id is
                    // looked at.
                    if (!object.Equals(this.pathInDb, folder.pathInDb))
                    {
                        return false;
                    }
                    return object.Equals(this.diskId, folder.diskId);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Same field rules as the comparer overload, but with no type test because the argument is
        /// already typed.
        /// </summary>
        public bool Equals(xFolder obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (!object.Equals(this.pathInDb, obj.pathInDb))
                    {
                        return false;
                    }
                    return object.Equals(this.diskId, obj.diskId);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Returns false for null or any other type before the typed Equals runs.
        /// </summary>
        public override bool Equals(object obj)
        {
            xFolder obj2 = obj as xFolder;
            return (obj2 != null) && this.Equals(obj2);
        }
    }

    /// <summary>
    /// Closed union whose Tag is 0 for a file, 1 for a URL and 2 for a generated name. The
    /// constructor is internal, so only the nested case classes can derive from it, and values are
    /// created through the New* factories.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Category : IEquatable<Category>, IStructuralEquatable, IComparable<Category>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Wraps the xFile without checking it. Hashing and equality later call members on this
        /// item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Category NewXctFile(xFile item)
        {
            return new XctFile(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXctFile
        {
            [DebuggerNonUserCode]
            get
            {
                return (this is XctFile);
            }
        }

        /// <summary>
        /// URL case. The string is kept as given and later compared ordinally.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Category NewXctUrl(string item)
        {
            return new XctUrl(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXctUrl
        {
            [DebuggerNonUserCode]
            get
            {
                return (this is XctUrl);
            }
        }

        /// <summary>
        /// Generated-name case. Its payload is stored in the genName field of XctGen.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Category NewXctGen(string item)
        {
            return new XctGen(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXctGen
        {
            [DebuggerNonUserCode]
            get
            {
                return (this is XctGen);
            }
        }

        /// <summary>
        /// Worked out by type tests. Anything that is neither XctGen nor XctUrl reports 0, the file
        /// case.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                if (this is XctGen)
                {
                    return 2;
                }
                if (this is XctUrl)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attributes. It renders the value with F# structured "%A"
        /// formatting.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Category, string>>(new PrintfFormat<FSharpFunc<Category, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        [DebuggerNonUserCode]
        internal Category()
        {
        }

        /// <summary>
        /// Orders by case first, file &lt; url &lt; gen, and then by payload. For example,
        /// XctUrl("z") vs XctGen("a") gives 1 - 2 = -1 without reading either string. Within the
        /// same case, strings are compared ordinally and files go to xFile.CompareTo with the
        /// generic comparer.
        /// </summary>
        public int CompareTo(Category obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Gives the same tag numbers as the Tag property, computed inline for both
                    // sides.
                    int num = (this is XctGen) ? 2 : ((this is XctUrl) ? 1 : 0);
                    int num2 = (obj is XctGen) ? 2 : ((obj is XctUrl) ? 1 : 0);
                    if (num == num2)
                    {
                        if (this is XctUrl)
                        {
                            XctUrl url = (XctUrl)this;
                            XctUrl url2 = (XctUrl)obj;
                            return string.CompareOrdinal(url.item, url2.item);
                        }
                        if (this is XctGen)
                        {
                            XctGen gen = (XctGen)this;
                            XctGen gen2 = (XctGen)obj;
                            return string.CompareOrdinal(gen.genName, gen2.genName);
                        }
                        // Equal tags that are neither URL nor generated name can only mean both
                        // values are files, so both casts succeed.
                        XctFile file = (XctFile)this;
                        XctFile file2 = (XctFile)obj;
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        xFile item = file.item;
                        xFile objB = file2.item;
                        return item.CompareTo((object)objB, comparer);
                    }
                    // The tag difference falls in -2..2, and only its sign carries meaning for
                    // callers.
                    return (num - num2);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((Category)obj);
        }

        /// <summary>
        /// Unlike the typed overload, this passes the caller's comparer through to xFile, so
        /// structural comparisons keep their comparer all the way down.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Category other = (Category)obj;
            if (this != null)
            {
                if (((Category)obj) != null)
                {
                    int num = (this is XctGen) ? 2 : ((this is XctUrl) ? 1 : 0);
                    int num2 = (other is XctGen) ? 2 : ((other is XctUrl) ? 1 : 0);
                    if (num == num2)
                    {
                        if (this is XctUrl)
                        {
                            XctUrl url = (XctUrl)this;
                            XctUrl url2 = (XctUrl)other;
                            return string.CompareOrdinal(url.item, url2.item);
                        }
                        if (this is XctGen)
                        {
                            XctGen gen = (XctGen)this;
                            XctGen gen2 = (XctGen)other;
                            return string.CompareOrdinal(gen.genName, gen2.genName);
                        }
                        XctFile file = (XctFile)this;
                        XctFile file2 = (XctFile)other;
                        xFile item = file.item;
                        xFile objB = file2.item;
                        return item.CompareTo((object)objB, comp);
                    }
                    return (num - num2);
                }
                return 1;
            }
            if (((Category)obj) != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Seeds num with the case tag before mixing in the payload hash. For a URL, num = 1 adds
        /// (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, and for a generated name num = 2 adds 128. As a
        /// result the same string usually hashes differently in the two cases. The file case seeds
        /// 0 and mixes in the xFile hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is XctUrl)
                {
                    XctUrl url = (XctUrl)this;
                    num = 1;
                    string str = url.item;
                    int num2 = (str != null) ? str.GetHashCode() : 0;
                    // A null URL string adds 0, so every XctUrl(null) hashes alike.
                    return (-1640531527 + (num2 + ((num << 6) + (num >> 2))));
                }
                if (this is XctGen)
                {
                    XctGen gen = (XctGen)this;
                    num = 2;
                    string item = gen.genName;
                    int num3 = (item != null) ? item.GetHashCode() : 0;
                    return (-1640531527 + (num3 + ((num << 6) + (num >> 2))));
                }
                XctFile file = (XctFile)this;
                num = 0;
                // Calls GetHashCode(comp) directly on the xFile, so a file case built with a null
                // item cannot be hashed.
                return (-1640531527 + (file.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values of different cases are never equal. Within a case, strings are matched with
        /// object.Equals, and files with xFile.Equals(object, comp), which keeps the given
        /// comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                Category other = obj as Category;
                if (other != null)
                {
                    int num = (this is XctGen) ? 2 : ((this is XctUrl) ? 1 : 0);
                    int num2 = (other is XctGen) ? 2 : ((other is XctUrl) ? 1 : 0);
                    if (num != num2)
                    {
                        return false;
                    }
                    if (this is XctUrl)
                    {
                        XctUrl url = (XctUrl)this;
                        XctUrl url2 = (XctUrl)other;
                        return object.Equals(url.item, url2.item);
                    }
                    if (this is XctGen)
                    {
                        XctGen gen = (XctGen)this;
                        XctGen gen2 = (XctGen)other;
                        return object.Equals(gen.genName, gen2.genName);
                    }
                    XctFile file = (XctFile)this;
                    XctFile file2 = (XctFile)other;
                    xFile item = file.item;
                    xFile objB = file2.item;
                    // Carries the comparer into the nested record so that structural equality
                    // stays consistent.
                    return item.Equals((object)objB, comp);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Same tag-then-payload rule, except that files are matched with the typed xFile.Equals.
        /// </summary>
        public bool Equals(Category obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = (this is XctGen) ? 2 : ((this is XctUrl) ? 1 : 0);
                    int num2 = (obj is XctGen) ? 2 : ((obj is XctUrl) ? 1 : 0);
                    if (num != num2)
                    {
                        return false;
                    }
                    if (this is XctUrl)
                    {
                        XctUrl url = (XctUrl)this;
                        XctUrl url2 = (XctUrl)obj;
                        return object.Equals(url.item, url2.item);
                    }
                    if (this is XctGen)
                    {
                        XctGen gen = (XctGen)this;
                        XctGen gen2 = (XctGen)obj;
                        return object.Equals(gen.genName, gen2.genName);
                    }
                    XctFile file = (XctFile)this;
                    XctFile file2 = (XctFile)obj;
                    return file.item.Equals(file2.item);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Sealed, so no case class can change the equality that the hash members rely on.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Category obj2 = obj as Category;
            return (obj2 != null) && this.Equals(obj2);
        }

        /// <summary>
        /// File case. Its item is readonly, so a value's hash and ordering cannot change after
        /// construction.
        /// </summary>
        [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(XctFileProxy))]
        public class XctFile : Category
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly xFile item;

            [DebuggerNonUserCode]
            internal XctFile(xFile item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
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
        /// URL case holding a single string, which may be null.
        /// </summary>
        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(XctUrlProxy))]
        public class XctUrl : Category
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal XctUrl(string item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Stores its payload in genName, while the public Item property keeps the uniform name
        /// shared by all cases.
        /// </summary>
        [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(XctGenProxy))]
        public class XctGen : Category
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string genName;

            [DebuggerNonUserCode]
            internal XctGen(string item)
            {
                this.genName = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.genName;
                }
            }
        }

        /// <summary>
        /// The debugger shows this proxy in place of XctFile, exposing Item while the raw field
        /// stays hidden.
        /// </summary>
        [SpecialName]
        internal class XctFileProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal XctFile _obj;

            [DebuggerNonUserCode]
            public XctFileProxy(XctFile obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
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
        /// Debugger view for XctUrl. It reads the internal string directly.
        /// </summary>
        [SpecialName]
        internal class XctUrlProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal XctUrl _obj;

            [DebuggerNonUserCode]
            public XctUrlProxy(XctUrl obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for XctGen. It maps Item to genName.
        /// </summary>
        [SpecialName]
        internal class XctGenProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal XctGen _obj;

            [DebuggerNonUserCode]
            public XctGenProxy(XctGen obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.genName;
                }
            }
        }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class xctMaybeUntranslatable : IEquatable<xctMaybeUntranslatable>, IStructuralEquatable, IComparable<xctMaybeUntranslatable>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case 0, for an old-version file that cannot be turned into a Category. The item is
        /// passed on without checks.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static xctMaybeUntranslatable NewXctmUntranslatable(xFileOldVersionUntranslatable item)
        {
            return new XctmUntranslatable(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXctmUntranslatable
        {
            [DebuggerNonUserCode]
            get
            {
                return (this is XctmUntranslatable);
            }
        }

        /// <summary>
        /// Case 1, which wraps an existing Category value unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static xctMaybeUntranslatable NewXctmTranslatable(Category item)
        {
            return new XctmTranslatable(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXctmTranslatable
        {
            [DebuggerNonUserCode]
            get
            {
                return (this is XctmTranslatable);
            }
        }

        /// <summary>
        /// Returns 1 only for the translatable case; every other instance reports 0.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                if (this is XctmTranslatable)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Renders the value for the debugger display with the same "%A" formatting as Category.
        /// </summary>
        [DebuggerNonUserCode, SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<xctMaybeUntranslatable, string>>(new PrintfFormat<FSharpFunc<xctMaybeUntranslatable, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// The internal constructor means only types in this assembly can derive from it, which
        /// keeps the set of cases closed.
        /// </summary>
        [DebuggerNonUserCode]
        internal xctMaybeUntranslatable()
        {
        }
    }
}
