/*
 * Defines the result of creating a tabble, plus two function objects that each run one database
 * procedure against a tabblesEntities context passed to Invoke. createTabbleRes holds one of
 * several cases, told apart by an integer tag, and each comparison, hash and equality method
 * switches on that tag before comparing payloads. CreateTabbleFunction flattens a logical tabble
 * description into the procedure's argument slots and calls createTabble. It then checks
 * authorization and the error outputs before turning the first result row and the color outputs
 * into a CtrOk. LastColorQuery asks for the last color used for a new tabble and returns it as an
 * option.
 */
using System;
using System.Collections;
using System.Data.Linq;
using System.Diagnostics;
using System.Linq;
using Db;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    public partial class createTabbleRes : IEquatable<createTabbleRes>, IStructuralEquatable, IComparable<createTabbleRes>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Orders first by case tag and only then by payload, so values of different cases never
        /// reach the payload comparison; reference-equal values short-circuit to 0 and any non-null
        /// value sorts after null.
        /// </summary>
        public int CompareTo(createTabbleRes obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return 0;
            }
            if ((object)obj == null)
            {
                return 1;
            }
            int num = this._tag;
            int num2 = obj._tag;
            if (num == num2)
            {
                switch (this.Tag)
                {
                    // CtrErr payloads are plain ints, compared three-way: for example 2 against 7
                    // gives -1, 7 against 7 gives 0.
                    case 1:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)obj;
                            int item = ctrErr.item;
                            int item2 = ctrErr2.item;
                            if (item < item2)
                            {
                                return -1;
                            }
                            return (item <= item2) ? 0 : 1;
                        }
                    case 2:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)obj;
                            // CompareOrdinal orders strings by character code with no culture
                            // rules, and a null name sorts before any non-null one.
                            return string.CompareOrdinal(ctrErrFolderShortcutEquivalentExists.item, ctrErrFolderShortcutEquivalentExists2.item);
                        }
                    case 3:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk2 = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)obj;
                            // This overload has no comparer argument, so the tuple parts are
                            // compared with F#'s generic comparer; the three-argument overload
                            // passes its caller's comparer instead.
                            IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
                            Tuple<phTabble, color> item3 = ctrOk.item;
                            Tuple<phTabble, color> item4 = ctrOk2.item;
                            if (object.ReferenceEquals(item3, item4))
                            {
                                return 0;
                            }
                            // The tabble part decides the order; the color part is consulted only
                            // when the tabbles compare equal.
                            int num3 = item3.Item1.CompareTo(item4.Item1, genericComparer3);
                            if (num3 != 0)
                            {
                                return num3;
                            }
                            return item3.Item2.CompareTo(item4.Item2, genericComparer3);
                        }
                    // Tags other than 1 to 3 carry no payload here, so two values with the same
                    // such tag are equal.
                    default:
                        return 0;
                }
            }
            // Different tags order by their difference: CtrErr (tag 1) against CtrOk (tag 3) gives
            // 1 - 3 = -2, so cases sort in tag order.
            return num - num2;
        }

        /// <summary>
        /// Casts without a type check, so a non-createTabbleRes argument throws
        /// InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((createTabbleRes)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, except the supplied comparer is threaded into the
        /// tuple comparison for CtrOk.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before the reference and null checks; a null argument casts to null
            // and then returns 1 further down.
            dbFunctionsWithTransactions.createTabbleRes ctrErr = (dbFunctionsWithTransactions.createTabbleRes)obj;
            if (object.ReferenceEquals(this, obj))
            {
                return 0;
            }
            if (obj == null)
            {
                return 1;
            }
            int num = this._tag;
            int num2 = ctrErr._tag;
            if (num == num2)
            {
                switch (this.Tag)
                {
                    case 1:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr3 = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr4 = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)ctrErr;
                            int item3 = ctrErr3.item;
                            int item4 = ctrErr4.item;
                            if (item3 < item4)
                            {
                                return -1;
                            }
                            return (item3 <= item4) ? 0 : 1;
                        }
                    case 2:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)ctrErr;
                            return string.CompareOrdinal(ctrErrFolderShortcutEquivalentExists.item, ctrErrFolderShortcutEquivalentExists2.item);
                        }
                    case 3:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk2 = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)ctrErr;
                            Tuple<phTabble, color> item = ctrOk.item;
                            Tuple<phTabble, color> item2 = ctrOk2.item;
                            if (object.ReferenceEquals(item, item2))
                            {
                                return 0;
                            }
                            int num3 = item.Item1.CompareTo(item2.Item1, comp);
                            if (num3 != 0)
                            {
                                return num3;
                            }
                            return item.Item2.CompareTo(item2.Item2, comp);
                        }
                    default:
                        return 0;
                }
            }
            return num - num2;
        }

        /// <summary>
        /// Starts from the case tag, then mixes in the payload hash by adding a shifted copy of the
        /// running value and a fixed constant. For CtrErr with item 5: num = 1, (1 &lt;&lt; 6) + (1
        /// &gt;&gt; 2) = 64, result = -1640531527 + 5 + 64 = -1640531458.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int num = 0;
            switch (this.Tag)
            {
                case 1:
                    {
                        dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)this;
                        num = 1;
                        num = -1640531527 + (ctrErr.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                case 2:
                    {
                        dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)this;
                        num = 2;
                        // A null name contributes 0, so it hashes the same as any name whose hash
                        // is 0; equality still tells them apart.
                        num = -1640531527 + (((ctrErrFolderShortcutEquivalentExists.item != null) ? ctrErrFolderShortcutEquivalentExists.item.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                        break;
                    }
                case 3:
                    {
                        dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)this;
                        num = 3;
                        Tuple<phTabble, color> item = ctrOk.item;
                        // Operator precedence makes this ((h1 << 5) + h1) ^ h2 for the tabble hash
                        // h1 and color hash h2. The tag term then adds (3 << 6) + (3 >> 2) = 192.
                        num = -1640531527 + ((item.Item1.GetHashCode(comp) << 5) + item.Item1.GetHashCode(comp) ^ item.Item2.GetHashCode(comp)) + ((num << 6) + (num >> 2));
                        break;
                    }
            }
            return num;
        }

        /// <summary>
        /// Routes through the comparer overload with F#'s generic equality comparer, so the plain
        /// hash agrees with Equals(object).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for any object that is not a createTabbleRes, then requires equal tags
        /// before comparing payloads with the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            dbFunctionsWithTransactions.createTabbleRes ctrErr = obj as dbFunctionsWithTransactions.createTabbleRes;
            if (ctrErr == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            int num = this._tag;
            int num2 = ctrErr._tag;
            if (num == num2)
            {
                switch (this.Tag)
                {
                    case 1:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr3 = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)ctrErr;
                            // Tag equality was checked just above, so both casts to the same case
                            // cannot fail.
                            return ctrErr2.item == ctrErr3.item;
                        }
                    case 2:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)ctrErr;
                            // string.Equals compares ordinally and treats two nulls as equal.
                            return string.Equals(ctrErrFolderShortcutEquivalentExists.item, ctrErrFolderShortcutEquivalentExists2.item);
                        }
                    case 3:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk2 = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)ctrErr;
                            Tuple<phTabble, color> item = ctrOk.item;
                            Tuple<phTabble, color> item2 = ctrOk2.item;
                            if (object.ReferenceEquals(item, item2))
                            {
                                return true;
                            }
                            // Both the tabble and the color must match; the color is not checked
                            // once the tabbles differ.
                            return item.Item1.Equals(item2.Item1, comp) && item.Item2.Equals(item2.Item2, comp);
                        }
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Typed equality used by Equals(object). It tests reference identity before null, so an
        /// instance always equals itself.
        /// </summary>
        public bool Equals(createTabbleRes obj)
        {
            if (this == null)
            {
                return obj == null;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            int num = this._tag;
            int num2 = obj._tag;
            if (num == num2)
            {
                switch (this.Tag)
                {
                    case 1:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErr ctrErr2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErr)obj;
                            return ctrErr.item == ctrErr2.item;
                        }
                    case 2:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists ctrErrFolderShortcutEquivalentExists2 = (dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists)obj;
                            return string.Equals(ctrErrFolderShortcutEquivalentExists.item, ctrErrFolderShortcutEquivalentExists2.item);
                        }
                    case 3:
                        {
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)this;
                            dbFunctionsWithTransactions.createTabbleRes.CtrOk ctrOk2 = (dbFunctionsWithTransactions.createTabbleRes.CtrOk)obj;
                            // Hands the whole tuple to F#'s generic equality instead of comparing
                            // the two parts one by one as the comparer overload does.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<phTabble, color>>(ctrOk.item, ctrOk2.item);
                        }
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Anything that is not a createTabbleRes, including null, is unequal; otherwise the typed
        /// Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            dbFunctionsWithTransactions.createTabbleRes ctrErr = obj as dbFunctionsWithTransactions.createTabbleRes;
            return ctrErr != null && this.Equals(ctrErr);
        }

        /// <summary>
        /// Error case with tag 1, carrying an integer error code taken from the procedure's error
        /// output.
        /// </summary>
        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(dbFunctionsWithTransactions.createTabbleRes.ErrorDebugView))]
        public class CtrErr : dbFunctionsWithTransactions.createTabbleRes
        {
            /// <summary>
            /// Hidden from the debugger, which shows this case through ErrorDebugView instead.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly int item;
            [DebuggerNonUserCode]
            internal CtrErr(int item) : base(1)
            {
                this.item = item;
            }
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case with tag 2, carrying the name the procedure reported in its name output when
        /// creation failed.
        /// </summary>
        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(dbFunctionsWithTransactions.createTabbleRes.FolderExistsDebugView))]
        public class CtrErrFolderShortcutEquivalentExists : dbFunctionsWithTransactions.createTabbleRes
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode]
            internal CtrErrFolderShortcutEquivalentExists(string item) : base(2)
            {
                this.item = item;
            }
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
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
        /// Success case with tag 3, pairing the physical tabble the procedure created with its
        /// color.
        /// </summary>
        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(dbFunctionsWithTransactions.createTabbleRes.SuccessDebugView))]
        public class CtrOk : dbFunctionsWithTransactions.createTabbleRes
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Tuple<phTabble, color> item;
            [DebuggerNonUserCode]
            internal CtrOk(Tuple<phTabble, color> item) : base(3)
            {
                this.item = item;
            }
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Tuple<phTabble, color> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows CtrErr's error code as a single Item property.
        /// </summary>
        internal class ErrorDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal dbFunctionsWithTransactions.createTabbleRes.CtrErr _obj;
            [DebuggerNonUserCode]
            public ErrorDebugView(dbFunctionsWithTransactions.createTabbleRes.CtrErr obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows the name carried by the folder-exists case as its Item.
        /// </summary>
        internal class FolderExistsDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists _obj;
            [DebuggerNonUserCode]
            public FolderExistsDebugView(dbFunctionsWithTransactions.createTabbleRes.CtrErrFolderShortcutEquivalentExists obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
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
        /// The debugger shows this view in place of the CtrOk fields.
        /// </summary>
        internal class SuccessDebugView
        {
            /// <summary>
            /// The wrapped value; the proxy reads its internal field directly.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal dbFunctionsWithTransactions.createTabbleRes.CtrOk _obj;
            [DebuggerNonUserCode]
            public SuccessDebugView(dbFunctionsWithTransactions.createTabbleRes.CtrOk obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Tuple<phTabble, color> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }

    /// <summary>
    /// Holds the creation arguments until Invoke receives a context; Invoke reads these fields but
    /// never writes them.
    /// </summary>
    [Serializable]
    internal class CreateTabbleFunction : FSharpFunc<tabblesEntities, createTabbleRes>
    {
        /// <summary>
        /// Must be an Lts or an Ltw case; Invoke casts any non-Lts value to Ltw, which throws for
        /// anything else.
        /// </summary>
        public logiTabble tabbleDescription;

        /// <summary>
        /// Passed to the procedure unchanged; null lets the procedure decide the color.
        /// </summary>
        public int? idColor;

        /// <summary>
        /// Only whether its tag equals 1 reaches the procedure, as a boolean argument.
        /// </summary>
        public parent parent;

        internal CreateTabbleFunction(logiTabble tabbleDescription, int? idColor, parent parent)
        {
            this.tabbleDescription = tabbleDescription;
            this.idColor = idColor;
            this.parent = parent;
        }

        /// <summary>
        /// Builds the argument tuple, runs createTabble, checks authorization, maps error outputs
        /// to error cases, and otherwise builds CtrOk from the first result row and the three color
        /// outputs.
        /// </summary>
        public override createTabbleRes Invoke(tabblesEntities dd)
        {
            // These locals start as null and are filled by the procedure through ref: three color
            // components, an error code and a name.
            byte? obj = default(byte?);
            byte? obj2 = default(byte?);
            byte? obj3 = default(byte?);
            int? obj4 = default(int?);
            string vheName = null;
            // Eight slots in the procedure's argument order: tag name, tag owner, folder name,
            // folder owner, folder path, disk id, extension, with the extension owner in Rest.
            // Each description fills only its own slots and leaves the rest null.
            Tuple<string, int?, string, int?, string, string, string, Tuple<int?>> tuple = null;
            logiTabble.Lts lts = this.tabbleDescription as logiTabble.Lts;
            if (lts != null)
            {
                logicalTabbleSet.LtsTag ltsTag = lts.Item as logicalTabbleSet.LtsTag;
                logicalTabbleSet.LtsFolder ltsFolder = lts.Item as logicalTabbleSet.LtsFolder;
                if (ltsTag != null)
                {
                    logiTag tag = ltsTag.Item;
                    // A tag fills only the tag name and its owner.
                    tuple = new Tuple<string, int?, string, int?, string, string, string, Tuple<int?>>(tag.lgName, new int?(tag.lgIdOwner), null, null, null, null, null, new Tuple<int?>(null));
                }
                else if (ltsFolder != null)
                {
                    logicalFolderShortcut folder = ltsFolder.Item;
                    // A folder shortcut fills its name, owner, database-format path and disk id.
                    tuple = new Tuple<string, int?, string, int?, string, string, string, Tuple<int?>>(null, null, folder.lfName, new int?(folder.lfIdUserOwner), folder.lfPathInDbFormat, folder.lfDiskId, null, new Tuple<int?>(null));
                }
            }
            else
            {
                logiTabble.Ltw ltw = (logiTabble.Ltw)this.tabbleDescription;
                logicalTabbleWhere.LtwExtensionIs extensionIs = ltw.Item as logicalTabbleWhere.LtwExtensionIs;
                // Only an extension rule whose file type is LftFile is handled; any other
                // where-rule leaves the tuple null.
                logicalFileType.LftFile lftFile = (extensionIs != null) ? extensionIs.Item as logicalFileType.LftFile : null;
                if (lftFile != null)
                {
                    logicalExt ext = lftFile.Item;
                    tuple = new Tuple<string, int?, string, int?, string, string, string, Tuple<int?>>(null, null, null, null, null, null, ext.lfeExt, new Tuple<int?>(new int?(ext.lfeIdUserOwner)));
                }
            }
            if (tuple == null)
            {
                // Reached when the description matches no supported shape; fail2 gets an
                // identifying string and its result stands in for the tuple.
                tuple = fail2<Tuple<string, int?, string, int?, string, string, string, Tuple<int?>>>("fv5454m32f_f__bfmfmnj3b");
            }
            // The tuple slots are unpacked out of order so that the call below can list them in
            // the procedure's positional order.
            string item = tuple.Item1;
            int? item2 = tuple.Item2;
            string item3 = tuple.Item5;
            string item4 = tuple.Item3;
            int? item5 = tuple.Item4;
            string item6 = tuple.Item6;
            int? item7 = tuple.Rest.Item1;
            string item8 = tuple.Item7;
            userData uid = Misc.getUid();
            int? owner = default(int?);
            // The user's name and password from Misc.getUid go with every call, and the procedure
            // reports through owner whether they were accepted. The last two arguments are always
            // null.
            ISingleResult<createTabbleResult> results = dd.createTabble(item, item2, item4, item5, item3, item6, item8, item7, this.idColor, this.parent.Tag == 1, ref obj, ref obj2, ref obj3, ref obj4, ref vheName, uid.udUserName, uid.udPassword, ref owner, null, null);
            // The authorization check comes before any output or result is read, so a rejected
            // call never reaches the error mapping or the row.
            Misc.failIfNoAuth(owner);
            if (obj4.HasValue)
            {
                // Any error code wins over the result rows. Code 4 maps to CtrErrDenyCreate; any
                // other code becomes the folder-exists case when a name came back, otherwise
                // CtrErr with the code. For example code 2 with a null name gives CtrErr(2).
                return (obj4.Value != 4) ? ((!string.Equals(vheName, null)) ? createTabbleRes.NewCtrErrFolderShortcutEquivalentExists(vheName) : createTabbleRes.NewCtrErr(obj4.Value)) : createTabbleRes.CtrErrDenyCreate;
            }
            // First throws InvalidOperationException if the procedure returns no row even though
            // it set no error code.
            createTabbleResult num = results.First<createTabbleResult>();
            phTabble pt2 = null;
            // The result is rebuilt by the same shape test as the input, so a tag yields a tag
            // tabble, a folder a folder tabble and an extension an extension tabble.
            if (lts != null)
            {
                logicalTabbleSet.LtsTag ltsTag = lts.Item as logicalTabbleSet.LtsTag;
                logicalTabbleSet.LtsFolder ltsFolder = lts.Item as logicalTabbleSet.LtsFolder;
                if (ltsTag != null)
                {
                    // Name and owner come from the returned row, not the input; a null owner
                    // column makes Value throw.
                    pt2 = phTabble.NewPts(physicalTabbleSet.NewPtsTag(new phTag(num.tagName, num.tagIdOwner.Value)));
                }
                else if (ltsFolder != null)
                {
                    // Disk id, owner and name come from the row, but the path is the caller's own
                    // input value.
                    pt2 = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(num.fshDiskId, ltsFolder.Item.lfPathInDbFormat, num.fshIdOwner.Value, num.fshName)));
                }
            }
            else
            {
                logiTabble.Ltw ltw = (logiTabble.Ltw)this.tabbleDescription;
                logicalTabbleWhere.LtwExtensionIs extensionIs = ltw.Item as logicalTabbleWhere.LtwExtensionIs;
                if (extensionIs != null && extensionIs.Item is logicalFileType.LftFile)
                {
                    pt2 = phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIs(logicalFileType.NewLftFile(new logicalExt(num.extExt, num.extIdOwner.Value))));
                }
            }
            if (pt2 == null)
            {
                // Reached only if the description matched no supported shape, which the earlier
                // tuple check also hits.
                pt2 = fail2<phTabble>("fvm32f7676_f__bfmfmnj3b");
            }
            // The color is built from the three byte outputs with null as its fourth argument; if
            // the procedure left any of them null, Value throws.
            return createTabbleRes.NewCtrOk(new Tuple<phTabble, color>(pt2, new color(obj.Value, obj2.Value, obj3.Value, null)));
        }
    }

    /// <summary>
    /// Takes no state; every Invoke runs the same query for the current user.
    /// </summary>
    [Serializable]
    internal class LastColorQuery : FSharpFunc<tabblesEntities, FSharpOption<int>>
    {
        internal LastColorQuery()
        {
        }

        /// <summary>
        /// Passes the user's credentials, checks the authorization output, and only then turns the
        /// nullable color into an option.
        /// </summary>
        public override FSharpOption<int> Invoke(tabblesEntities dd)
        {
            userData uid = Misc.getUid();
            int? colorUsed = default(int?);
            int? num = default(int?);
            dd.getLastColorUsedForNewTabble(ref colorUsed, uid.udUserName, uid.udPassword, ref num);
            Misc.failIfNoAuth(num);
            // Misc.optionOfNullable converts the nullable output, so callers receive an option
            // rather than a nullable int.
            return Misc.optionOfNullable<int>(colorUsed);
        }
    }
}
