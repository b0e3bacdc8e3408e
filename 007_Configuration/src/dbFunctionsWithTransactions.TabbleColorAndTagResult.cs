/*
 * Defines function objects that read or set colors through tabblesEntities, an exception type, and
 * the tagResult union that describes the outcome of tagging. TagColorFunc and ExtColorFunc each
 * call a tabblesEntities method that fills nullable bytes through ref parameters, and build a
 * Color from those bytes. ColorChangeFunc matches a phTabble target to choose between setting a
 * tag color and an extension color, and returns whether the id that comes back differs from the
 * requested color id. tagResult stores its case as the integer _tag, with subclasses for the cases
 * that carry data and shared instances for the two that do not; its comparison, hashing and
 * equality all branch on that tag first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;

using Db;

public static partial class dbFunctionsWithTransactions
{
    [Serializable]
    internal partial class TagColorFunc : FSharpFunc<tabblesEntities, Color>
    {
        /// <summary>
        /// Reads the color of the tag given by Tag3.pgName and Tag3.pgIdOwner through
        /// dd.getColorOfTag and turns it into a WPF Color.
        /// </summary>
        public override Color Invoke(tabblesEntities dd)
        {
            // All three components start null and are filled by ref by getColorOfTag; each must
            // come back set, because .Value on a null one throws InvalidOperationException.
            byte? bgCol = default(byte?), bCol = default(byte?), rCol = default(byte?);
            string colErrMsg = default(string); int? colErrNo = default(int?);
            dd.getColorOfTag(Tag3.pgName, Tag3.pgIdOwner, ref rCol, ref bCol, ref bgCol, ref colErrMsg, ref colErrNo);
            // rCol, bCol and bgCol go into FromRgb as red, green and blue in that order, so
            // returned bytes 10, 20 and 30 give a Color with R=10, G=20 and B=30.
            return System.Windows.Media.Color.FromRgb(rCol.Value, bCol.Value, bgCol.Value);
        }
    }

    /// <summary>
    /// Function object bound to one logicalExt, so the color lookup for that extension can be
    /// passed around and run later against a tabblesEntities instance.
    /// </summary>
    [Serializable]
    internal class ExtColorFunc : FSharpFunc<tabblesEntities, Color>
    {
        /// <summary>
        /// Extension whose lfeExt and lfeIdUserOwner key the color lookup; the constructor sets it.
        /// </summary>
        public logicalExt extension;
        internal ExtColorFunc(logicalExt extension) { this.extension = extension; }
        public override Color Invoke(tabblesEntities dd)
        {
            // Same shape as the tag lookup: getColorOfExt fills the three nullable bytes by ref,
            // and all three must be non-null before the Color can be built.
            byte? bgCol = default(byte?), bCol = default(byte?), rCol = default(byte?); string colErrMsg = default(string); int? colErrNo = default(int?);
            dd.getColorOfExt(extension.lfeExt, extension.lfeIdUserOwner, ref rCol, ref bCol, ref bgCol, ref colErrMsg, ref colErrNo);
            return System.Windows.Media.Color.FromRgb(rCol.Value, bCol.Value, bgCol.Value);
        }
    }

    /// <summary>
    /// Function object that applies color id colId to the tag or extension that target stands for,
    /// using the current user's credentials, and reports a bool.
    /// </summary>
    [Serializable]
    internal class ColorChangeFunc : FSharpFunc<tabblesEntities, bool>
    {
        public phTabble target; public int colId;
        internal ColorChangeFunc(phTabble target, int colId) { this.target = target; this.colId = colId; }
        /// <summary>
        /// Returns true only when the id handed back by the database call differs from colId; for
        /// example, setting colId 5 and getting back 5 yields false, while getting back 7 yields
        /// true. Every target shape not matched below falls through to false without touching the
        /// database.
        /// </summary>
        public override bool Invoke(tabblesEntities dd)
        {
            // Credentials are fetched once up front and passed as user name and password to
            // whichever setter runs.
            var uid = Misc.getUid();
            if (target is phTabble.Pts)
            {
                var pht = ((phTabble.Pts)target).Item;
                // Only a Pts wrapping a PtsTag changes anything; other Pts contents skip to the
                // final false.
                if (pht is physicalTabbleSet.PtsTag)
                {
                    phTag lt = ((physicalTabbleSet.PtsTag)pht).Item;
                    int? pgId = default(int?);
                    int? errNo = default(int?);
                    // pgId and errNo are outputs. errNo is handed to Misc.failIfNoAuth before pgId
                    // is read, so that check sits between the call and the use of its result.
                    dd.setColorOfTag(lt.pgName, colId, ref pgId, uid.udUserName, uid.udPassword, ref errNo);
                    Misc.failIfNoAuth(errNo);
                    // pgId.Value requires the setter to have filled pgId; a null here throws
                    // InvalidOperationException.
                    return (pgId.Value != colId);
                }
            }
            else
            {

                // Any target that is not a Pts is cast to Ptw without a check, so a target
                // of any other case throws InvalidCastException here.
                var p2 = (phTabble.Ptw)target;
                // Only an extension condition on a plain file type leads to setColorOfExt; other
                // Ptw conditions and other logicalFileType cases return false.
                if (p2.Item is physicalTabbleWhere.PtwExtensionIs)
                {
                    var p3 = (physicalTabbleWhere.PtwExtensionIs)p2.Item;
                    if (p3.Item is logicalFileType.LftFile)
                    {
                        logicalExt le = ((logicalFileType.LftFile)p3.Item).Item;
                        int? lfeId = default(int?);
                        int? errNo = default(int?);
                        // This call is keyed only by the extension text le.lfeExt, while the read
                        // path in ExtColorFunc also passes the owner id.
                        dd.setColorOfExt(le.lfeExt, colId, ref lfeId, uid.udUserName, uid.udPassword, ref errNo);
                        Misc.failIfNoAuth(errNo);
                        // Same rule as for tags: true when the returned lfeId differs from the
                        // requested colId, and a null lfeId throws.
                        return (lfeId.Value != colId);
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Exception with no payload. Its equality treats every instance as equal to every other
    /// instance of this type, and it hashes all of them to 0, which keeps Equals and GetHashCode
    /// consistent.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Exception)]
    public class UserTriedToTagFileOnNetworkDrive : Exception, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// The protected constructor takes SerializationInfo and StreamingContext so that, together
        /// with [Serializable], the exception can be rebuilt by serialization.
        /// </summary>
        public UserTriedToTagFileOnNetworkDrive() { } protected UserTriedToTagFileOnNetworkDrive(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public int GetHashCode(System.Collections.IEqualityComparer comp) { return 0; }
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// The comparer argument is ignored; equality goes through Equals(Exception).
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { return Equals(obj as Exception); }
        /// <summary>
        /// Returns false for null and for any other exception type, and true for any instance of
        /// this type regardless of message or stack trace.
        /// </summary>
        public bool Equals(Exception obj)
        {
            if ((object)obj == null)
            {
                return false;
            }
            return obj is UserTriedToTagFileOnNetworkDrive;
        }
        /// <summary>
        /// Non-Exception objects, including null, compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Exception ex = obj as Exception;
            if ((object)ex != null)
            {
                return Equals(ex);
            }
            return false;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class tagResult : IEquatable<tagResult>, System.Collections.IStructuralEquatable, IComparable<tagResult>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 3, matching the constants in tags. Every member below branches on
        /// it and then casts to the matching subclass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.Int32 _tag;
        /// <summary>
        /// Internal, so only the case subclasses and the two shared instances set the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal tagResult(System.Int32 _tag)
        {
            this._tag = _tag;
        }
        /// <summary>
        /// Builds the Tagged case from the two lists, stored as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static tagResult NewTagged(FSharpList<ctInDbFormat> _ctsWhichIncreasedTags, FSharpList<phTag> _tagsThatExistedInDb) { return new tagResult.Tagged(_ctsWhichIncreasedTags, _tagsThatExistedInDb); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public System.Boolean IsTagged
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return (Tag == tags.Tagged); }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static tagResult NewNotTagged_TagWithoutPermission(string item) { return new tagResult.NotTagged_TagWithoutPermission(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public System.Boolean IsNotTagged_TagWithoutPermission
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return (Tag == tags.NotTagged_TagWithoutPermission); }
        }
        /// <summary>
        /// The DenyTag case carries no data, so NotTagged_DenyTag hands out one shared instance
        /// with tag 2, and any two of them are also reference-equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly tagResult _unique_NotTagged_DenyTag = new tagResult(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static tagResult NotTagged_DenyTag
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get { return tagResult._unique_NotTagged_DenyTag; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public System.Boolean IsNotTagged_DenyTag
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return (Tag == tags.NotTagged_DenyTag); }
        }
        /// <summary>
        /// Case 0. It carries a list of ctInDbFormat values and a list of phTag values, both
        /// readonly after construction.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(TaggedDebugView))]
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        public class Tagged : tagResult
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Tagged(FSharpList<ctInDbFormat> _ctsWhichIncreasedTags, FSharpList<phTag> _tagsThatExistedInDb) : base(tags.Tagged)
            {
                this._ctsWhichIncreasedTags = _ctsWhichIncreasedTags;
                this._tagsThatExistedInDb = _tagsThatExistedInDb;
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<ctInDbFormat> _ctsWhichIncreasedTags;
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FSharpList<ctInDbFormat> ctsWhichIncreasedTags
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _ctsWhichIncreasedTags; }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<phTag> _tagsThatExistedInDb;
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FSharpList<phTag> tagsThatExistedInDb
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tagsThatExistedInDb; }
            }
        }
        /// <summary>
        /// Case 1. It carries a single string, which takes part in ordering and equality through
        /// ordinal comparison.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(NotTaggedDebugView))]
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        public class NotTagged_TagWithoutPermission : tagResult
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NotTagged_TagWithoutPermission(string item) : base(tags.NotTagged_TagWithoutPermission) { this.item = item; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public string Item
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return item; }
            }
        }
        /// <summary>
        /// Case 3 shares one instance with tag 3, like DenyTag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static tagResult _unique_NotTagged_filePathTooLongForDb = new tagResult(3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static tagResult NotTagged_filePathTooLongForDb
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get { return tagResult._unique_NotTagged_filePathTooLongForDb; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public System.Boolean IsNotTagged_filePathTooLongForDb
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return (Tag == tags.NotTagged_filePathTooLongForDb); }
        }
        /// <summary>
        /// Exposes _tag; compare it against the constants in tags rather than against literal
        /// numbers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public System.Int32 Tag
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag; }
        }
        /// <summary>
        /// Used by the DebuggerDisplay attributes to render the value with F# %A structured
        /// formatting.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<tagResult, string>>(new PrintfFormat<
            FSharpFunc<tagResult, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Orders first by case number, then by payload. A null argument sorts before this (returns
        /// 1). Different cases return the difference of their tags, so Tagged (0) against
        /// filePathTooLongForDb (3) gives -3.
        /// </summary>
        public System.Int32 CompareTo(tagResult obj)
        {
            if ((object)obj == null)
            {
                return 1;
            }
            else
            {
                System.Int32 index = _tag;
                System.Int32 index2 = obj._tag;
                if (index == index2)
                {
                    switch (Tag)
                    {
                        case tags.Tagged:
                            {
                                tagResult.Tagged index3 = (tagResult.Tagged)this;
                                tagResult.Tagged obj3 = (tagResult.Tagged)obj;
                                // Tagged values compare by ctsWhichIncreasedTags first and look at
                                // tagsThatExistedInDb only when the first lists tie, using F#'s
                                // generic comparer for the elements.
                                System.Int32 result = index3._ctsWhichIncreasedTags.CompareTo(obj3._ctsWhichIncreasedTags, LanguagePrimitives.GenericComparer);
                                if (result != 0)
                                {
                                    return result;
                                }
                                return index3._tagsThatExistedInDb.CompareTo(obj3._tagsThatExistedInDb, LanguagePrimitives.GenericComparer);
                            }

                        case tags.NotTagged_TagWithoutPermission:
                            {
                                tagResult.NotTagged_TagWithoutPermission index3 = (tagResult.NotTagged_TagWithoutPermission)this;
                                tagResult.NotTagged_TagWithoutPermission obj3 = (tagResult.NotTagged_TagWithoutPermission)obj;
                                // Ordinal, so the result follows character codes and not culture.
                                return string.CompareOrdinal(index3.item, obj3.item);
                            }

                        // The two data-less cases are equal once their tags match.
                        default:
                            {
                                return 0;
                            }

                    }
                }
                else
                {
                    return index - index2;
                }
            }
        }
        /// <summary>
        /// A non-null argument that is not a tagResult makes the cast throw InvalidCastException;
        /// null reaches the overload above and yields 1.
        /// </summary>
        public System.Int32 CompareTo(System.Object obj) { return CompareTo((tagResult)obj); }
        /// <summary>
        /// Same ordering as CompareTo(tagResult), but list elements are compared with the supplied
        /// comparer so the caller controls element ordering; the string case still uses ordinal
        /// comparison.
        /// </summary>
        public System.Int32 CompareTo(System.Object obj, System.Collections.IComparer comp)
        {
            // A plain cast, so an argument of another type throws InvalidCastException before any
            // comparison.
            tagResult _other = (tagResult)obj;
            if ((object)_other == null)
            {
                return 1;
            }
            else
            {
                System.Int32 index = _tag;
                System.Int32 index2 = _other._tag;
                if (index == index2)
                {
                    switch (Tag)
                    {
                        case tags.Tagged:
                            {
                                tagResult.Tagged index3 = (tagResult.Tagged)this;
                                tagResult.Tagged obj3 = (tagResult.Tagged)_other;
                                System.Int32 result = index3._ctsWhichIncreasedTags.CompareTo(obj3._ctsWhichIncreasedTags, comp);
                                if (result != 0)
                                {
                                    return result;
                                }
                                return index3._tagsThatExistedInDb.CompareTo(obj3._tagsThatExistedInDb, comp);
                            }

                        case tags.NotTagged_TagWithoutPermission:
                            {
                                tagResult.NotTagged_TagWithoutPermission index3 = (tagResult.NotTagged_TagWithoutPermission)this;
                                tagResult.NotTagged_TagWithoutPermission obj3 = (tagResult.NotTagged_TagWithoutPermission)_other;
                                return string.CompareOrdinal(index3.item, obj3.item);
                            }

                        default:
                            {
                                return 0;
                            }

                    }
                }
                else
                {
                    return index - index2;
                }
            }
        }
        /// <summary>
        /// The hash depends on both case and payload, consistent with Equals. Each payload step
        /// computes h = -1640531527 + (x + (h &lt;&lt; 6) + (h &gt;&gt; 2)), where x is the element
        /// hash and h is the running value.
        /// </summary>
        public System.Int32 GetHashCode(System.Collections.IEqualityComparer comp)
        {
            System.Int32 PrivateHashCode_8 = 0;
            switch (Tag)
            {
                case tags.Tagged:
                    {
                        System.Int32 privateHashCode_1 = 0;
                        tagResult.Tagged index1 = (tagResult.Tagged)this;
                        privateHashCode_1 = 0;
                        // For Tagged, h starts at 0 and folds in tagsThatExistedInDb before
                        // ctsWhichIncreasedTags. With h = 0 the first step reduces to -1640531527
                        // + x1, which becomes h for the second list. In the default unchecked
                        // context these additions wrap on overflow instead of throwing.
                        privateHashCode_1 = -1640531527 + (index1._tagsThatExistedInDb.GetHashCode(comp) + ((privateHashCode_1 << 6) + (privateHashCode_1 >> 2)));
                        privateHashCode_1 = -1640531527 + (index1._ctsWhichIncreasedTags.GetHashCode(comp) + ((privateHashCode_1 << 6) + (privateHashCode_1 >> 2)));
                        return privateHashCode_1;
                    }

                case tags.NotTagged_TagWithoutPermission:
                    {
                        tagResult.NotTagged_TagWithoutPermission index5 = (tagResult.NotTagged_TagWithoutPermission)this;
                        // Seed 1 here separates this case from Tagged. A null item contributes 0,
                        // so with item null the hash is -1640531527 + (0 + 64 + 0) = -1640531463.
                        PrivateHashCode_8 = 1;
                        PrivateHashCode_8 = -1640531527 + ((object.ReferenceEquals(index5.item, (object)null) ? 0 : index5.item.GetHashCode()) + ((PrivateHashCode_8 << 6) + (PrivateHashCode_8 >> 2)));
                        return PrivateHashCode_8;
                    }

                // Data-less cases hash to their tag number, so every DenyTag value has hash 2.
                case tags.NotTagged_DenyTag:
                    {
                        return 2;
                    }

                case tags.NotTagged_filePathTooLongForDb:
                    {
                        return 3;
                    }

                // Reached only for a _tag outside the four constants; it returns 0.
                default:
                    {
                        return PrivateHashCode_8;
                    }

            }
        }
        /// <summary>
        /// Hashes with F#'s generic equality comparer, so element hashing matches the structural
        /// Equals.
        /// </summary>
        public sealed override System.Int32 GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Equality variant that compares list elements through comp. A null or non-tagResult
        /// argument gives false, and so do differing case numbers.
        /// </summary>
        public System.Boolean Equals(System.Object obj, System.Collections.IEqualityComparer comp)
        {
            tagResult _other = obj as tagResult;
            if ((object)_other != null)
            {
                System.Int32 index = _tag;
                System.Int32 index2 = _other._tag;
                if (index == index2)
                {
                    switch (Tag)
                    {
                        case tags.Tagged:
                            {
                                tagResult.Tagged index3 = (tagResult.Tagged)this;
                                tagResult.Tagged obj3 = (tagResult.Tagged)_other;
                                return index3._ctsWhichIncreasedTags.Equals(obj3._ctsWhichIncreasedTags, comp)
                                    && index3._tagsThatExistedInDb.Equals(obj3._tagsThatExistedInDb, comp);
                            }

                        case tags.NotTagged_TagWithoutPermission:
                            {
                                tagResult.NotTagged_TagWithoutPermission index3 = (tagResult.NotTagged_TagWithoutPermission)this;
                                tagResult.NotTagged_TagWithoutPermission obj3 = (tagResult.NotTagged_TagWithoutPermission)_other;
                                // string.Equals is ordinal and treats two null items as equal.
                                return string.Equals(index3.item, obj3.item);
                            }

                        default:
                            {
                                // Data-less cases with equal tags are equal.
                                return true;
                            }

                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Typed equality: the case numbers must match and, for the data cases, the payloads must
        /// be equal, with lists compared element by element by F#'s generic equality.
        /// </summary>
        public System.Boolean Equals(tagResult obj)
        {
            if ((object)obj != null)
            {
                System.Int32 index = _tag;
                System.Int32 index2 = obj._tag;
                if (index == index2)
                {
                    switch (Tag)
                    {
                        case tags.Tagged:
                            {
                                tagResult.Tagged index3 = (tagResult.Tagged)this;
                                tagResult.Tagged obj3 = (tagResult.Tagged)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ctInDbFormat>>(index3._ctsWhichIncreasedTags, obj3._ctsWhichIncreasedTags)
                                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<phTag>>(index3._tagsThatExistedInDb, obj3._tagsThatExistedInDb);
                            }

                        case tags.NotTagged_TagWithoutPermission:
                            {
                                tagResult.NotTagged_TagWithoutPermission index3 = (tagResult.NotTagged_TagWithoutPermission)this;
                                tagResult.NotTagged_TagWithoutPermission obj3 = (tagResult.NotTagged_TagWithoutPermission)obj;
                                return string.Equals(index3.item, obj3.item);
                            }

                        default:
                            {
                                return true;
                            }

                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Routes every object through the typed overload; anything that is not a tagResult is
        /// unequal.
        /// </summary>
        public sealed override System.Boolean Equals(System.Object obj)
        {
            tagResult _other = obj as tagResult;
            if ((object)_other != null)
            {
                return Equals(_other);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Debugger proxy named by Tagged's DebuggerTypeProxy attribute; it shows the two lists as
        /// properties in place of the raw case object.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class TaggedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tagResult.Tagged _obj;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public TaggedDebugView(tagResult.Tagged obj) { _obj = obj; }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FSharpList<ctInDbFormat> ctsWhichIncreasedTags
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _obj._ctsWhichIncreasedTags; }
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FSharpList<phTag> tagsThatExistedInDb
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _obj._tagsThatExistedInDb; }
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal partial class NotTaggedDebugView
        {
            /// <summary>
            /// The case instance this proxy displays.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tagResult.NotTagged_TagWithoutPermission _obj;
        }
        /// <summary>
        /// Case numbers stored in _tag. They also fix the order used by CompareTo and the hashes of
        /// the data-less cases, so renumbering changes both.
        /// </summary>
        public static class tags
        {
            public const System.Int32 Tagged = 0;
            public const System.Int32 NotTagged_TagWithoutPermission = 1;
            public const System.Int32 NotTagged_DenyTag = 2;
            public const System.Int32 NotTagged_filePathTooLongForDb = 3;
        }
    }
}
