/*
 * Defines the value types and small function objects used by database calls in the
 * dbFunctionsWithTransactions module: a record of seven optional permission flags, a three-case
 * deactivation result, part of a batch result type, function objects that carry username or group
 * collections for DataTable callbacks, a function that turns any table array into an empty list,
 * and three predicates that pick a SqlParameter by name. The record gets equality and ordering
 * from its fields, checked in constructor order. The two result types get equality and ordering
 * from their integer tag alone. The deactivation cases are single shared instances, so callers
 * identify a case through Tag or the Is properties, not by constructing values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using DBStatus = dbFunctionsWithTransactions.resultSetUserDataInBatch;
using DeactivateForUsersResult = dbFunctionsWithTransactions.resultDeactivateForUsers;

public static partial class dbFunctionsWithTransactions
{
    /// <summary>
    /// Record of seven optional flags. Each FSharpOption&lt;bool&gt; is None (held as null in the
    /// field) or Some true or Some false, so a caller can leave a flag unset, which is distinct
    /// from setting it to false. The fields have no public setter and are read through the fsu
    /// properties.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class flagsSetUserData : IEquatable<flagsSetUserData>, IStructuralEquatable, IComparable<flagsSetUserData>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for fsuCanCreateTags. It is the first field compared by both CompareTo
        /// overloads, so it dominates the ordering of records.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> createTagsFlag;
        /// <summary>
        /// Backing field for fsuCanDeleteTags. It is compared second, and only when the create
        /// flags tie.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> deleteTagsFlag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> renameTagsFlag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> shareTagsFlag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> tagFilesFlag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> untagFilesFlag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpOption<bool> supervisorFlag;

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuCanCreateTags
        {
            // Index 0 ties this property to the first record field. The indexes 0 to 6 on these
            // getters follow the constructor parameter order, which F# reflection uses to rebuild
            // or print the record.
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            get
            {
                return createTagsFlag;
            }
        }

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuCanDeleteTags
        {
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            get
            {
                return deleteTagsFlag;
            }
        }

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuCanRenameTags
        {
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            get
            {
                return renameTagsFlag;
            }
        }

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuCanShareTags
        {
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            get
            {
                return shareTagsFlag;
            }
        }

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuCanTagFiles
        {
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            get
            {
                return tagFilesFlag;
            }
        }

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuCanUntagFiles
        {
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            get
            {
                return untagFilesFlag;
            }
        }

        public Microsoft.FSharp.Core.FSharpOption<bool> fsuIsSupervisor
        {
            // Index 6 makes this the last record field, matching its position as the final
            // constructor argument.
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            get
            {
                return supervisorFlag;
            }
        }

        /// <summary>
        /// Stores each argument exactly as given, with no checks, so passing null leaves that flag
        /// as None. Argument order matters: swapping two arguments silently swaps two permissions.
        /// </summary>
        public flagsSetUserData(Microsoft.FSharp.Core.FSharpOption<bool> fsuCanCreateTags, Microsoft.FSharp.Core.FSharpOption<bool> fsuCanDeleteTags, Microsoft.FSharp.Core.FSharpOption<bool> fsuCanRenameTags, Microsoft.FSharp.Core.FSharpOption<bool> fsuCanShareTags, Microsoft.FSharp.Core.FSharpOption<bool> fsuCanTagFiles, Microsoft.FSharp.Core.FSharpOption<bool> fsuCanUntagFiles, Microsoft.FSharp.Core.FSharpOption<bool> fsuIsSupervisor)
        {
            this.createTagsFlag = fsuCanCreateTags;
            this.deleteTagsFlag = fsuCanDeleteTags;
            this.renameTagsFlag = fsuCanRenameTags;
            this.shareTagsFlag = fsuCanShareTags;
            this.tagFilesFlag = fsuCanTagFiles;
            this.untagFilesFlag = fsuCanUntagFiles;
            this.supervisorFlag = fsuIsSupervisor;
        }

        /// <summary>
        /// Orders first by createTagsFlag and then by deleteTagsFlag, using F#'s GenericComparer.
        /// Only when both tie does it hand over to CompareRemainingFlags. Under F# option ordering
        /// None sorts before Some, and Some false before Some true, so a record whose create flag
        /// is None precedes one whose create flag is Some false.
        /// </summary>
        public int CompareTo(flagsSetUserData obj)
        {
            // A null receiver sorts before any record and equals another null. A null argument
            // makes this record the larger one, giving 1.
            if (this != null)
            {
                if (obj != null)
                {
                    int createComparison = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, createTagsFlag, obj.createTagsFlag);
                    // A nonzero result from the first field decides the order. Its value is
                    // returned unchanged, not normalised to -1 or 1.
                    if (createComparison < 0)
                    {
                        return createComparison;
                    }
                    else
                    {
                        if (createComparison > 0)
                        {
                            return createComparison;
                        }
                        else
                        {
                            // Reached only when both create flags compare equal, for example both
                            // None or both Some true.
                            int deleteComparison = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, deleteTagsFlag, obj.deleteTagsFlag);
                            if (deleteComparison < 0)
                            {
                                return deleteComparison;
                            }
                            else
                            {
                                if (deleteComparison > 0)
                                {
                                    return deleteComparison;
                                }
                                else
                                {
                                    // Both leading fields tie here. The two records and a null
                                    // final argument go to CompareRemainingFlags, whose result is
                                    // returned as is.
                                    return dbFunctionsWithTransactions.CompareRemainingFlags(this, obj, null);
                                }
                            }
                        }
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Casts without a type check, so an argument of another type throws InvalidCastException.
        /// A null argument becomes a null record and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((flagsSetUserData)obj);
        }

        /// <summary>
        /// Uses the same field order as the typed CompareTo, but each comparison goes through the
        /// supplied comparer. That comparer is also passed on to CompareRemainingFlagsWithComparer
        /// for the tie case.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast runs before any null check, so a wrong-typed argument throws before a
            // result is produced.
            flagsSetUserData other = (flagsSetUserData)obj;
            if (this != null)
            {
                if ((flagsSetUserData)obj != null)
                {
                    int createComparison = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, createTagsFlag, other.createTagsFlag);
                    if (createComparison < 0)
                    {
                        return createComparison;
                    }
                    else
                    {
                        if (createComparison > 0)
                        {
                            return createComparison;
                        }
                        else
                        {
                            int deleteComparison = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, deleteTagsFlag, other.deleteTagsFlag);
                            if (deleteComparison < 0)
                            {
                                return deleteComparison;
                            }
                            else
                            {
                                if (deleteComparison > 0)
                                {
                                    return deleteComparison;
                                }
                                else
                                {
                                    // Passes comp first, then this record, the other record and
                                    // null, an argument order that differs from
                                    // CompareRemainingFlags.
                                    return dbFunctionsWithTransactions.CompareRemainingFlagsWithComparer(comp, this, other, null);
                                }
                            }
                        }
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((flagsSetUserData)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Leaves the hash to HashFlags with the given comparer. A null receiver hashes to 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                return dbFunctionsWithTransactions.HashFlags(comp, this, null);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses F#'s GenericEqualityComparer so the parameterless hash follows the same structural
        /// rules as Equals, which hash-based collections need.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares all seven flags in constructor order through the supplied comparer and returns
        /// false at the first difference. An argument that is null or not a flagsSetUserData gives
        /// false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                flagsSetUserData other = obj as flagsSetUserData;
                if (other != null)
                {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, createTagsFlag, other.createTagsFlag))
                    {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, deleteTagsFlag, other.deleteTagsFlag))
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, renameTagsFlag, other.renameTagsFlag))
                            {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, shareTagsFlag, other.shareTagsFlag))
                                {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, tagFilesFlag, other.tagFilesFlag))
                                    {
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, untagFilesFlag, other.untagFilesFlag))
                                        {
                                            // The last flag decides the result once the first six
                                            // have matched.
                                            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(comp, supervisorFlag, other.supervisorFlag);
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
                else
                {
                    return false;
                }
            }
            else
            {
                // A null receiver equals only a null argument.
                if (obj != null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Makes the same seven-field check as the comparer overload, but through F#'s ER equality
        /// intrinsic with no comparer argument. Two records are equal only when every flag matches,
        /// so None and Some false count as different values.
        /// </summary>
        public bool Equals(flagsSetUserData obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(createTagsFlag, obj.createTagsFlag))
                    {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(deleteTagsFlag, obj.deleteTagsFlag))
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(renameTagsFlag, obj.renameTagsFlag))
                            {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(shareTagsFlag, obj.shareTagsFlag))
                                {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(tagFilesFlag, obj.tagFilesFlag))
                                    {
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(untagFilesFlag, obj.untagFilesFlag))
                                        {
                                            // With all six earlier flags equal, the supervisor
                                            // flags alone settle equality.
                                            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(supervisorFlag, obj.supervisorFlag);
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
                else
                {
                    return false;
                }
            }
            else
            {
                if (obj != null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Routes through the typed Equals. Null or a value of another type returns false instead
        /// of throwing, unlike CompareTo(object).
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            flagsSetUserData other = obj as flagsSetUserData;
            if (other != null)
            {
                return this.Equals(other);
            }
            else
            {
                return false;
            }
        }
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class resultDeactivateForUsers : IEquatable<resultDeactivateForUsers>, IStructuralEquatable, IComparable<resultDeactivateForUsers>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case tag: 0 for RdfYouAreNotSupervisor, 1 for RdfSomeUserIsNotInYourOrganiz, 2 for
        /// RdfOk. Ordering and the Is properties read only this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// Each case has one shared instance, created when the type initialises and returned by its
        /// static property, so every reference to a case is the same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly resultDeactivateForUsers _unique_RdfYouAreNotSupervisor = new resultDeactivateForUsers(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly resultDeactivateForUsers _unique_RdfSomeUserIsNotInYourOrganiz = new resultDeactivateForUsers(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly resultDeactivateForUsers _unique_RdfOk = new resultDeactivateForUsers(2);
        /// <summary>
        /// Internal, so values are made only inside this assembly. A tag outside 0 to 2 would match
        /// none of the Is properties.
        /// </summary>
        [DebuggerNonUserCode]
        internal resultDeactivateForUsers(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DeactivateForUsersResult RdfYouAreNotSupervisor
        {
            // UnionCase index 0 must equal the tag of the returned instance and the tag tested by
            // IsRdfYouAreNotSupervisor.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_RdfYouAreNotSupervisor;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRdfYouAreNotSupervisor
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads the tag, so any instance holding tag 0 counts as this case, not only the
                // shared one.
                return this.Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DeactivateForUsersResult RdfSomeUserIsNotInYourOrganiz
        {
            // Index 1 matches the tag given to this case's shared instance and tested by
            // IsRdfSomeUserIsNotInYourOrganiz.
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_RdfSomeUserIsNotInYourOrganiz;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRdfSomeUserIsNotInYourOrganiz
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DeactivateForUsersResult RdfOk
        {
            // Index 2 matches the tag of the RdfOk instance, so RdfOk sorts after both other
            // cases.
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_RdfOk;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRdfOk
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        /// <summary>
        /// Exposes the stored tag. Callers can switch on it instead of chaining the Is properties.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Formats this value with F# structured printing using "%+0.8A"; the DebuggerDisplay
        /// attribute on the class uses it.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<resultDeactivateForUsers, string>>(new PrintfFormat<FSharpFunc<resultDeactivateForUsers, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }

        /// <summary>
        /// Orders cases by tag difference. For example, RdfOk (2) against RdfYouAreNotSupervisor
        /// (0) gives 2 - 0 = 2, so callers should test the sign, not compare with 1. Tags lie in 0
        /// to 2, so the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(DeactivateForUsersResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }
                    else
                    {
                        return thisTag - otherTag;
                    }
                }
                else
                {

                    // Any case sorts after a null argument.
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// A wrong-typed argument throws InvalidCastException from the cast. Null is passed through
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((DeactivateForUsersResult)obj);
        }

        /// <summary>
        /// The comparer argument is accepted but not used. The result matches the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            DeactivateForUsersResult other = (DeactivateForUsersResult)obj;
            if (this != null)
            {
                if ((DeactivateForUsersResult)obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }
                    else
                    {
                        // Same tag subtraction as the typed overload, so both overloads always
                        // agree.
                        return thisTag - otherTag;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((DeactivateForUsersResult)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }

    public partial class resultSetUserDataInBatch : IEquatable<resultSetUserDataInBatch>, IStructuralEquatable, IComparable<resultSetUserDataInBatch>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 4. The UnionCase index must match the tag tested by
        /// IsRsudActivationKeyAlreadyUsedByAnotherSytadorUser, as index 5 below must match its Is
        /// test.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DBStatus RsudActivationKeyAlreadyUsedByAnotherSytadorUser
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_RsudActivationKeyAlreadyUsedByAnotherSytadorUser;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRsudActivationKeyAlreadyUsedByAnotherSytadorUser
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests the tag, so this property stays true for any instance with tag 4, shared
                // or not.
                return this.Tag == 4;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DBStatus RsudActivationKeyErrorAuthentication
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_RsudActivationKeyErrorAuthentication;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRsudActivationKeyErrorAuthentication
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag 5 must match UnionCase index 5 on RsudActivationKeyErrorAuthentication
                // above.
                return this.Tag == 5;
            }
        }

        /// <summary>
        /// Exposes the stored tag. Ordering, hashing and equality below all depend on it alone.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Builds the debugger text with F#'s "%+0.8A" structured format applied to this value.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<resultSetUserDataInBatch, string>>(new PrintfFormat<FSharpFunc<resultSetUserDataInBatch, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }

        /// <summary>
        /// Orders by tag difference. For example, RsudActivationKeyErrorAuthentication (5) against
        /// RsudActivationKeyAlreadyUsedByAnotherSytadorUser (4) gives 5 - 4 = 1, and the reverse
        /// gives -1.
        /// </summary>
        public int CompareTo(DBStatus obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }
                    else
                    {
                        return thisTag - otherTag;
                    }
                }
                else
                {

                    // A null argument sorts before every case, so this case returns 1.
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException for an argument of another type. A null argument gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((DBStatus)obj);
        }

        /// <summary>
        /// comp is not consulted. The result is the tag difference, as in the typed overload.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            DBStatus other = (DBStatus)obj;
            if (this != null)
            {
                if ((DBStatus)obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }
                    else
                    {
                        return thisTag - otherTag;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((DBStatus)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The hash is the tag itself for tags 1 to 5, and 0 for tag 0 or any tag outside that
        /// range. Equal tags therefore always hash alike, which keeps hashing consistent with the
        /// tag-only Equals. The comparer is ignored.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                switch (this.Tag)
                {
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3:
                        return 3;
                    case 4:
                        return 4;
                    case 5:
                        return 5;
                    // Tag 0 and any unlisted tag both land here and hash to 0.
                    default:
                        return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Passes F#'s GenericEqualityComparer, although the structural overload ignores it.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality is by tag alone, and comp is unused. A non-null receiver never equals null or a
        /// value of another type.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                DBStatus other = obj as DBStatus;
                if (other != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    return thisTag == otherTag;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A null receiver equals only null.
                return obj == null;
            }
        }

        /// <summary>
        /// Two values are equal exactly when their tags match, whether they are the same instance
        /// or not.
        /// </summary>
        public bool Equals(DBStatus obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = obj._tag;
                    return thisTag == otherTag;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Routes through the typed Equals after a safe cast, so null or another type gives false
        /// instead of an exception.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            DBStatus other = obj as DBStatus;
            if (other != null)
            {
                return this.Equals(other);
            }
            else
            {
                return false;
            }
        }
    }

    [Serializable]
    internal partial class UsernameListAction : FSharpFunc<System.Data.DataTable, Unit>
    {
        /// <summary>
        /// Usernames held for the body of this function from a DataTable to unit. The field is
        /// public and not readonly, so code that reassigns it changes what later calls see.
        /// </summary>
        public Microsoft.FSharp.Collections.FSharpList<string> usernames;
        /// <summary>
        /// Stores the list reference as given, with no copy or null check.
        /// </summary>
        internal UsernameListAction(Microsoft.FSharp.Collections.FSharpList<string> usernames)
        {
            this.usernames = usernames;
        }
    }

    [Serializable]
    internal partial class AddAdminGroupsAction<TGroup> : FSharpFunc<System.Data.DataTable, Unit>
    {
        /// <summary>
        /// Groups held for the admin-group function from a DataTable to unit. The constructor keeps
        /// only the reference, so a lazy sequence is evaluated each time the holder enumerates it,
        /// not at construction.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TGroup> groupsToAddAsAdmin;
        internal AddAdminGroupsAction(System.Collections.Generic.IEnumerable<TGroup> groupsToAddAsAdmin)
        {
            this.groupsToAddAsAdmin = groupsToAddAsAdmin;
        }
    }

    [Serializable]
    internal partial class AddMemberGroupsAction<TGroup> : FSharpFunc<System.Data.DataTable, Unit>
    {
        /// <summary>
        /// Sequence of groups held for the member-group function, stored by reference in the same
        /// way as the admin groups.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TGroup> groupsToAddAsMember;
        internal AddMemberGroupsAction(System.Collections.Generic.IEnumerable<TGroup> groupsToAddAsMember)
        {
            this.groupsToAddAsMember = groupsToAddAsMember;
        }
    }

    [Serializable]
    internal partial class RemoveGroupsAction<TGroup> : FSharpFunc<System.Data.DataTable, Unit>
    {
        /// <summary>
        /// Sequence of groups held for the removal function. TGroup is left open, so any group
        /// representation can be carried.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TGroup> groupsToRemove;
        internal RemoveGroupsAction(System.Collections.Generic.IEnumerable<TGroup> groupsToRemove)
        {
            this.groupsToRemove = groupsToRemove;
        }
    }

    /// <summary>
    /// Function object from an array of DataTables to an F# list. It ignores its input, so any
    /// array, empty or null, yields the empty list.
    /// </summary>
    [Serializable]
    internal class EmptyListFunction : FSharpFunc<System.Data.DataTable[], Microsoft.FSharp.Collections.FSharpList<object>>
    {
        internal EmptyListFunction()
        {
        }

        public override Microsoft.FSharp.Collections.FSharpList<object> Invoke(System.Data.DataTable[] r)
        {
            // Returns the shared empty F# list, so no allocation happens per call.
            return Microsoft.FSharp.Collections.FSharpList<object>.Empty;
        }
    }

    [Serializable]
    internal class NoAuthParameterMatcher : FSharpFunc<System.Data.SqlClient.SqlParameter, bool>
    {
        internal NoAuthParameterMatcher()
        {
        }

        public override bool Invoke(System.Data.SqlClient.SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@noAuth");
        }
    }

    [Serializable]
    internal class ErrorParameterMatcher : FSharpFunc<System.Data.SqlClient.SqlParameter, bool>
    {
        internal ErrorParameterMatcher()
        {
        }

        public override bool Invoke(System.Data.SqlClient.SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@error");
        }
    }

    [Serializable]
    internal class ErrorActivateParameterMatcher : FSharpFunc<System.Data.SqlClient.SqlParameter, bool>
    {
        internal ErrorActivateParameterMatcher()
        {
        }

        public override bool Invoke(System.Data.SqlClient.SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@errorActivate");
        }
    }
}
