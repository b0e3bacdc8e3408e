/*
 * Provides structural equality, ordering and hashing for three data types: the three-case xTabble
 * union (a tag, a folder or an external string), the eight-field AdLibrary record and the
 * five-field AddRecord record. Each type keeps its data in internal fields that the constructor
 * sets once, and exposes them through read-only properties whose CompilationMapping attributes
 * give the case or field position. AdLibrary equality checks fields in declaration order and stops
 * at the first difference. Both records fold their fields into a hash in reverse order with a
 * shift-and-add mix. The IComparer and IEqualityComparer overloads pass the caller's comparer down
 * to nested lists, options and common_data values, while the parameterless ones use the F# generic
 * comparer or typed checks. Record comparisons compare their leading fields here and hand the
 * partial result to compareAdLibraryTail or compareAddRecordTail, or to their comparer variants.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;

/// <summary>
///ImportExport between dotabble and xml
///</summary>
public static partial class dbImportExport {
    
    /// <summary>
    ///On transfère une structure Tabble avec toute ses tabbles
    ///</summary>
    public partial class xTabble : IEquatable<xTabble>, IStructuralEquatable, IComparable<xTabble>, IComparable, IStructuralComparable {
        
        /// <summary>
        /// Case-by-case equality with a caller-supplied comparer. obj must be an xTabble of the
        /// same case before the payloads are compared. Tag and folder payloads get comp passed to
        /// their own Equals, so nested values use it too. A null obj, or an object of another type,
        /// gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                xTabble objTyped = (obj as xTabble);
                if (objTyped != null) {
                    int tag1 = this._tag;
                    int tag2 = objTyped._tag;
                    // The stored _tag values must match before any cast. Each case class passes
                    // its own number to the base constructor (Xtag 0, Xfolder 1, Xext 2), so equal
                    // tags let the downcasts below succeed. An Xtag never equals an Xfolder,
                    // whatever their payloads hold.
                    if ((tag1 == tag2)) {
                        // The case number picks which subclass both objects are cast to; tmp1 and
                        // tmp2 share one case because their tags were just found equal.
                        switch (this.Tag) {
                            case 0:
                                {
                                    xTabble.Xtag tmp1 = ((xTabble.Xtag)(this));
                                    xTabble.Xtag tmp2 = ((xTabble.Xtag)(objTyped));
                                    return tmp1.item.Equals(((object)(tmp2.item)), comp);
                                }
                            case 1:
                                {
                                    xTabble.Xfolder tmp3 = ((xTabble.Xfolder)(this));
                                    xTabble.Xfolder tmp4 = ((xTabble.Xfolder)(objTyped));
                                    return tmp3.item.Equals(((object)(tmp4.item)), comp);
                                }
                            case 2:
                                {
                                    xTabble.Xext tmp5 = ((xTabble.Xext)(this));
                                    xTabble.Xext tmp6 = ((xTabble.Xext)(objTyped));
                                    // string.Equals on two strings is ordinal and null-safe: a
                                    // null item equals only another null item.
                                    return string.Equals(tmp5.item, tmp6.item);
                                }
                            default:
                                return true;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return (obj == null);
            }
        }
        
        /// <summary>
        /// Typed equality with the same tag test and case switch, but without a comparer argument.
        /// Tag and folder payloads use their own typed Equals, so nested values follow those types'
        /// defaults rather than a supplied comparer. A null obj gives false.
        /// </summary>
        public bool Equals(xTabble obj) {
            if (this != null) {
                if (obj != null) {
                    int tag1 = this._tag;
                    int tag2 = obj._tag;
                    if ((tag1 == tag2)) {
                        switch (this.Tag) {
                            case 0:
                                {
                                    xTabble.Xtag tmp7 = ((xTabble.Xtag)(this));
                                    xTabble.Xtag tmp8 = ((xTabble.Xtag)(obj));
                                    return tmp7.item.Equals(tmp8.item);
                                }
                            case 1:
                                {
                                    xTabble.Xfolder tmp9 = ((xTabble.Xfolder)(this));
                                    xTabble.Xfolder tmpA = ((xTabble.Xfolder)(obj));
                                    return tmp9.item.Equals(tmpA.item);
                                }
                            case 2:
                                {
                                    xTabble.Xext tmpB = ((xTabble.Xext)(this));
                                    xTabble.Xext tmpC = ((xTabble.Xext)(obj));
                                    return string.Equals(tmpB.item, tmpC.item);
                                }
                            default:
                                return true;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return (obj == null);
            }
        }
        
        /// <summary>
        /// Forwards to the typed overload after an as-cast. Null, or any object that is not an
        /// xTabble (such as a bare xTag), gives false even when it matches a payload.
        /// </summary>
        public override sealed bool Equals(object obj) {
            xTabble objTyped = (obj as xTabble);
            if (objTyped != null) {
                return this.Equals(objTyped);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        ///Tag name
        ///</summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TagCaseView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Xtag : xTabble {
            /// <summary>
            /// Hidden from the debugger so that only the Item property appears. The field is
            /// readonly and is set once by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly xTag item;
            
            /// <summary>
            /// Internal constructor that passes tag 0 to the base, which is the number both Equals
            /// switches use to select this case.
            /// </summary>
            [DebuggerNonUserCode]
            internal Xtag(xTag item) : 
                    base(0) {
                this.item = item;
            }
            
            /// <summary>
            /// Case 0, field 0: the read-only public view of the tag payload.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
            public xTag Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }
        
        /// <summary>
        ///FolderNode
        ///</summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(FolderCaseView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Xfolder : xTabble {
            /// <summary>
            /// Folder payload, hidden in the debugger like the other cases and compared through
            /// xFolder's own Equals.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly xFolder item;
            
            /// <summary>
            /// Passes tag 1 to the base, so the equality switches treat instances as the folder
            /// case.
            /// </summary>
            [DebuggerNonUserCode]
            internal Xfolder(xFolder item) : 
                    base(1) {
                this.item = item;
            }
            
            /// <summary>
            /// Case 1, field 0: the read-only public view of the folder payload.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public xFolder Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }
        
        /// <summary>
        ///ExternalNode
        ///</summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ExtensionCaseView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Xext : xTabble {
            /// <summary>
            /// The external case holds a plain string. The constructor does not check it for null,
            /// and both Equals overloads compare it ordinally.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            
            /// <summary>
            /// Passes tag 2 to the base, the number under which both Equals switches compare the
            /// two strings.
            /// </summary>
            [DebuggerNonUserCode]
            internal Xext(string item) : 
                    base(2) {
                this.item = item;
            }
            
            /// <summary>
            /// Case 2, field 0: the read-only public view of the external string.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public string Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy that the DebuggerTypeProxy attribute on Xtag names. The debugger wraps
        /// the inspected object in it and shows Item instead of the raw fields.
        /// </summary>
        [SpecialName]
        internal class TagCaseView {
            
            /// <summary>
            /// Hidden so that the proxy window shows only Item, not the wrapped object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal xTabble.Xtag _obj;
            
            [DebuggerNonUserCode]
            public TagCaseView(xTabble.Xtag obj) {
                this._obj = obj;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
            public xTag Item {
                [DebuggerNonUserCode]
                get {
                    return this._obj.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy for Xfolder; it shows only the folder payload through Item.
        /// </summary>
        [SpecialName]
        internal class FolderCaseView {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal xTabble.Xfolder _obj;
            
            [DebuggerNonUserCode]
            public FolderCaseView(xTabble.Xfolder obj) {
                this._obj = obj;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public xFolder Item {
                [DebuggerNonUserCode]
                get {
                    return this._obj.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy for Xext; it shows only the external string through Item.
        /// </summary>
        [SpecialName]
        internal class ExtensionCaseView {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal xTabble.Xext _obj;
            
            [DebuggerNonUserCode]
            public ExtensionCaseView(xTabble.Xext obj) {
                this._obj = obj;
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public string Item {
                [DebuggerNonUserCode]
                get {
                    return this._obj.item;
                }
            }
        }
    }
    
    
    /// <summary>
    ///adlCd = common
    ///adlChildren = enfants
    ///adlShared = partagé par
    ///dernier ajout à la clé USB (resp.location transfers)
    ///dernier utilisé dans les combos tags
    ///adl.Contient Tags
    ///adl.Catégoire
    ///adl.Titre si différent de folderNode.Name
    ///</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AdLibrary : IEquatable<AdLibrary>, IStructuralEquatable, IComparable<AdLibrary>, IComparable, IStructuralComparable {
        /// <summary>
        /// Field 0, exposed as adlCd. It is compared and equated first and mixed into the hash
        /// last.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal common_data RootData;
        
        /// <summary>
        /// Field 1, exposed as adlChildren. Because it is a list of xTabble values, comparing or
        /// equating two records reaches the xTabble equality above for each element.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<xTabble> ChildList;
        
        /// <summary>
        /// Field 2, exposed as adlShared: a list of strings compared element by element.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> SharedList;
        
        /// <summary>
        /// Field 3, exposed as adl_last_added_to_file. An unset date is None, and it is the last
        /// field compared before the result is handed on.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> AddedDate;
        
        /// <summary>
        /// Field 4, exposed as adl_last_used_in_combo. It is checked in equality and hashing, but
        /// it is not compared in the CompareTo bodies shown here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> UsedDate;
        
        /// <summary>
        /// Field 5. It is filled from the constructor parameter adl_cts and exposed as
        /// ContentSpecs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Category> ContentList;
        
        /// <summary>
        /// Field 6. It is filled from adl_cat and exposed as Category. Equality compares this plain
        /// int with ==, and hashing adds it raw.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int CategoryId;
        
        /// <summary>
        /// Field 7, exposed as adl_short_name. It is the first value mixed into the hash and the
        /// last value checked for equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> ShortLabel;
        
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public common_data adlCd {
            get {
                return this.RootData;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<xTabble> adlChildren {
            get {
                return this.ChildList;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<string> adlShared {
            get {
                return this.SharedList;
            }
        }
        
        /// <summary>
        ///dernier ajout à la clé USB (resp.location transfers)
        ///
        ///</summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<DateTime> adl_last_added_to_file {
            get {
                return this.AddedDate;
            }
        }
        
        /// <summary>
        ///dernier utilisé dans les combos tags
        ///
        ///</summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<DateTime> adl_last_used_in_combo {
            get {
                return this.UsedDate;
            }
        }
        
        /// <summary>
        ///adl.Contient Tags
        ///
        ///</summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpList<Category> ContentSpecs {
            get {
                return this.ContentList;
            }
        }
        
        /// <summary>
        ///adl.Catégoire
        ///
        ///</summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int Category {
            get {
                return this.CategoryId;
            }
        }
        
        /// <summary>
        ///adl.Titre si différent de folderNode.Name
        ///</summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<string> adl_short_name {
            get {
                return this.ShortLabel;
            }
        }
        
        /// <summary>
        /// Stores the eight arguments unchanged, with no null or range checks. Parameter adl_cts
        /// feeds ContentSpecs, and adl_cat feeds Category. The lists and options are immutable F#
        /// values, so the properties give no way to change the record.
        /// </summary>
        public AdLibrary(common_data adlCd, FSharpList<xTabble> adlChildren, FSharpList<string> adlShared, FSharpOption<DateTime> adl_last_added_to_file, FSharpOption<DateTime> adl_last_used_in_combo, FSharpList<Category> adl_cts, int adl_cat, FSharpOption<string> adl_short_name) {
            this.RootData = adlCd;
            this.ChildList = adlChildren;
            this.SharedList = adlShared;
            this.AddedDate = adl_last_added_to_file;
            this.UsedDate = adl_last_used_in_combo;
            this.ContentList = adl_cts;
            this.CategoryId = adl_cat;
            this.ShortLabel = adl_short_name;
        }
        
        /// <summary>
        /// Orders records field by field: RootData, then ChildList, then SharedList, returning the
        /// first non-zero result. For example, two records with equal RootData and ChildLists [a]
        /// and [a; b] are decided at ChildList and never reach SharedList. A null obj sorts before
        /// this record, so the result is 1.
        /// </summary>
        public int CompareTo(AdLibrary obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    // The same F# generic comparer is fetched again before each later field.
                    IComparer gcomp = LanguagePrimitives.GenericComparer;
                    num = this.RootData.CompareTo(((object)(obj.RootData)), gcomp);
                    if ((num != 0)) {
                        return num;
                    }
                    else {
                        gcomp = LanguagePrimitives.GenericComparer;
                        int num1;
                        num1 = this.ChildList.CompareTo(((object)(obj.ChildList)), gcomp);
                        if ((num1 != 0)) {
                            return num1;
                        }
                        else {
                            gcomp = LanguagePrimitives.GenericComparer;
                            int num2;
                            num2 = this.SharedList.CompareTo(((object)(obj.SharedList)), gcomp);
                            if ((num2 != 0)) {
                                return num2;
                            }
                            else {
                                int hcomp;
                                // Under F# option comparison, None sorts before Some, and two Some
                                // values compare by their DateTime.
                                hcomp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, this.AddedDate, obj.AddedDate);
                                // Only a negative AddedDate result returns here. A zero or
                                // positive result is passed on to compareAdLibraryTail together with both records
                                // and that result.
                                if ((hcomp < 0)) {
                                    return hcomp;
                                }
                                else {
                                    return compareAdLibraryTail(this, obj, hcomp, null);
                                }
                            }
                        }
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Non-generic IComparable entry point. The cast throws InvalidCastException when obj is
        /// neither null nor an AdLibrary. A null obj passes the cast and makes the typed overload
        /// return 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo(((AdLibrary)(obj)));
        }
        
        /// <summary>
        /// Structural comparison with a caller comparer. It keeps the typed overload's field order,
        /// but uses comp for RootData, both lists and the AddedDate option instead of the F#
        /// generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            // A wrong-typed obj throws InvalidCastException here, before any null test is made.
            AdLibrary tmp = ((AdLibrary)(obj));
            if (this != null) {
                if (((AdLibrary)(obj)) != null) {
                    int num;
                    num = this.RootData.CompareTo(tmp.RootData, comp);
                    if ((num != 0)) {
                        return num;
                    }
                    else {
                        int num1;
                        num1 = this.ChildList.CompareTo(tmp.ChildList, comp);
                        if ((num1 != 0)) {
                            return num1;
                        }
                        else {
                            int num2;
                            num2 = this.SharedList.CompareTo(tmp.SharedList, comp);
                            if ((num2 != 0)) {
                                return num2;
                            }
                            else {
                                int hcomp;
                                hcomp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.AddedDate, tmp.AddedDate);
                                if ((hcomp < 0)) {
                                    return hcomp;
                                }
                                else {
                                    // As in the typed overload, a non-negative AddedDate result is
                                    // passed on to compareAdLibraryTailWithComparer, here together with comp.
                                    return compareAdLibraryTailWithComparer(comp, this, tmp, hcomp, null);
                                }
                            }
                        }
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                if (((AdLibrary)(obj)) != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Mixes all eight fields into one int, from ShortLabel to RootData, which is the reverse
        /// of the comparison order. Each step computes -1640531527 + fieldHash + (num &lt;&lt; 6) +
        /// (num &gt;&gt; 2) in int arithmetic, which wraps on overflow in C#'s default unchecked
        /// context. Worked start: num is 0, so a ShortLabel hash of 0 gives num = -1640531527, and
        /// the next step shifts that value before adding CategoryId.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.ShortLabel) + ((num << 6) + (num >> 2))));
                // CategoryId is added as its raw int value; comp plays no part in it.
                num = (-1640531527 + (this.CategoryId + ((num << 6) + (num >> 2))));
                // The lists hash through their own GetHashCode(comp), so the caller's comparer
                // reaches their elements.
                num = (-1640531527 + (this.ContentList.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.UsedDate) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.AddedDate) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (this.SharedList.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (this.ChildList.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (this.RootData.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                return num;
            }
            else {
                return 0;
            }
        }
        
        /// <summary>
        /// Parameterless hash that hands the F# generic equality comparer to the overload above,
        /// giving the same mixing order.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Equality with a caller comparer. It checks the fields in declaration order and returns
        /// false at the first mismatch, so later fields are never examined. A null obj, or one that
        /// is not an AdLibrary, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                AdLibrary objTyped = (obj as AdLibrary);
                if (objTyped != null) {
                    AdLibrary current = this;
                    if (current.RootData.Equals(((object)(objTyped.RootData)), comp)) {
                        if (current.ChildList.Equals(((object)(objTyped.ChildList)), comp)) {
                            if (current.SharedList.Equals(((object)(objTyped.SharedList)), comp)) {
                                // Both date options are compared through comp: None equals only
                                // None, and two Some values compare their dates.
                                FSharpOption<DateTime> otherAddedDate = objTyped.AddedDate;
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, current.AddedDate, otherAddedDate)) {
                                    FSharpOption<DateTime> otherUsedDate = objTyped.UsedDate;
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, current.UsedDate, otherUsedDate)) {
                                        if (current.ContentList.Equals(((object)(objTyped.ContentList)), comp)) {
                                            // CategoryId is compared as an int directly, without
                                            // comp.
                                            if ((current.CategoryId == objTyped.CategoryId)) {
                                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, current.ShortLabel, objTyped.ShortLabel);
                                            }
                                            else {
                                                return false;
                                            }
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return (obj == null);
            }
        }
        
        /// <summary>
        /// Keeps the field order and early exits of the comparer overload but takes no comparer.
        /// RootData uses its own typed Equals, and every other non-int field uses F# generic
        /// equality.
        /// </summary>
        public bool Equals(AdLibrary obj) {
            if (this != null) {
                if (obj != null) {
                    if (this.RootData.Equals(obj.RootData)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<xTabble>>(this.ChildList, obj.ChildList)) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.SharedList, obj.SharedList)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.AddedDate, obj.AddedDate)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.UsedDate, obj.UsedDate)) {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Category>>(this.ContentList, obj.ContentList)) {
                                            if ((this.CategoryId == obj.CategoryId)) {
                                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.ShortLabel, obj.ShortLabel);
                                            }
                                            else {
                                                return false;
                                            }
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return (obj == null);
            }
        }
        
        /// <summary>
        /// Any obj that is not an AdLibrary, including null, gives false; otherwise the typed
        /// overload decides.
        /// </summary>
        public override sealed bool Equals(object obj) {
            AdLibrary objTyped = (obj as AdLibrary);
            if (objTyped != null) {
                return this.Equals(objTyped);
            }
            else {
                return false;
            }
        }
    }
    
    
    /// <summary>
    ///DetailsAdl
    ///add=add last
    ///
    ///adlCd = common
    ///dernier ajout à la clé USB (resp.location dernier transfert)
    ///dernier utilisé dans les combos tags
    ///adl.Contient ces tags (DoTags)
    ///adl.Catégoire
    ///</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class AddRecord : IEquatable<AddRecord>, IStructuralEquatable, IComparable<AddRecord>, IComparable, IStructuralComparable {
        /// <summary>
        /// Field 0, exposed as addCd. It is the only field compared before the result is handed on,
        /// and it is the last field mixed into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal common_data AddData;
        
        /// <summary>
        /// Field 1. It holds the add_last_added_to_file argument and is returned by the property of
        /// that name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> FirstDate;
        
        /// <summary>
        /// Field 2. It holds the add_last_used_in_combo argument and is returned by the property of
        /// that name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastDate;
        
        /// <summary>
        /// Field 3. It holds add_cts, an F# list of Category values hashed through the comparer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Category> Items;
        
        /// <summary>
        /// Field 4. It holds add_cat and is the first value mixed into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int CategoryValue;
        
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public common_data addCd {
            get {
                return this.AddData;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<DateTime> add_last_added_to_file {
            get {
                return this.FirstDate;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<DateTime> add_last_used_in_combo {
            get {
                return this.LastDate;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<Category> add_cts {
            get {
                return this.Items;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int add_cat {
            get {
                return this.CategoryValue;
            }
        }
        
        /// <summary>
        /// Stores the five arguments as given, without checks, mapping each parameter to the field
        /// of the same position.
        /// </summary>
        public AddRecord(common_data addCd, FSharpOption<DateTime> add_last_added_to_file, FSharpOption<DateTime> add_last_used_in_combo, FSharpList<Category> add_cts, int add_cat) {
            this.AddData = addCd;
            this.FirstDate = add_last_added_to_file;
            this.LastDate = add_last_used_in_combo;
            this.Items = add_cts;
            this.CategoryValue = add_cat;
        }
        
        /// <summary>
        /// Compares AddData first with the F# generic comparer and returns a negative result at
        /// once. A null obj sorts first and gives 1; two nulls would give 0.
        /// </summary>
        public int CompareTo(AddRecord obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    IComparer gcomp = LanguagePrimitives.GenericComparer;
                    num = this.AddData.CompareTo(((object)(obj.AddData)), gcomp);
                    if ((num < 0)) {
                        return num;
                    }
                    else {
                        // A zero or positive AddData result is passed on to compareAddRecordTail together with both
                        // records.
                        return compareAddRecordTail(this, obj, num, null);
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException for a non-null obj of another type. A null obj
        /// reaches the typed overload and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo(((AddRecord)(obj)));
        }
        
        /// <summary>
        /// Same as the typed CompareTo, but comp is passed to AddData and on to compareAddRecordTailWithComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            // A wrong-typed obj throws InvalidCastException at this cast. A null obj falls through
            // to the branch that returns 1.
            AddRecord tmp = ((AddRecord)(obj));
            if (this != null) {
                if (((AddRecord)(obj)) != null) {
                    int num;
                    num = this.AddData.CompareTo(tmp.AddData, comp);
                    if ((num < 0)) {
                        return num;
                    }
                    else {
                        return compareAddRecordTailWithComparer(comp, this, tmp, num, null);
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                if (((AddRecord)(obj)) != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Mixes the five fields from CategoryValue to AddData with the same shift-and-add step
        /// used by AdLibrary. Worked start: with CategoryValue 3, num becomes 3 - 1640531527 =
        /// -1640531524 before Items is folded in with (num &lt;&lt; 6) + (num &gt;&gt; 2).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                num = (-1640531527 + (this.CategoryValue + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (this.Items.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                // Date options hash through comp; None and Some values are handled by the F#
                // generic hash.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.LastDate) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.FirstDate) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (this.AddData.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                return num;
            }
            else {
                return 0;
            }
        }
        
        /// <summary>
        /// Passes the F# generic equality comparer to the overload above, so nested lists, options
        /// and common_data use it.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    }
}
