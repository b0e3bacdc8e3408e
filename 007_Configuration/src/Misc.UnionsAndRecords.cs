/*
 * Defines the data the Misc module passes around: closed sets of choices, small immutable records,
 * and two exceptions. Choices without data derive from TagUnion. Each sealed subclass hides its
 * constructor, so its static readonly fields are its only cases, and callers compare them with
 * Equals or by Tag. Choices that carry data are abstract bases with nested subclasses built
 * through New... factories, and callers tell those cases apart by type test or by a Tag property.
 * Most properties of the static classes quickDialogState and clipboardTabbles read and write
 * App.Configuration.SharedState, and several substitute a default when the stored value is null.
 * quickDialogState also keeps two plain static fields of its own.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

/// <summary>
/// The Misc module's unions and records. Cases without a payload are single shared instances,
/// compared by Tag; cases with a payload are nested subclasses.
/// </summary>
public static partial class Misc
{
    /// <summary>Base of the payload-free unions below: equality and hashing use the tag alone.</summary>
    [Serializable]
    public abstract class TagUnion : IEquatable<TagUnion>
    {
        /// <summary>
        /// Number of the case. Each subclass creates one instance per number, so within a type the
        /// number identifies the case. It is internal so that subclasses' Is... properties can test
        /// it directly.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// Internal, so only this assembly can derive from TagUnion. Each sealed subclass below
        /// makes its own constructor private, which leaves its static fields as the only values
        /// code can create.
        /// </summary>
        internal TagUnion(int tag) { _tag = tag; }
        public int Tag { get { return _tag; } }
        /// <summary>
        /// Equal only when the other value is non-null, has exactly the same runtime type, and has
        /// the same tag. For example, popupColor.PopupColorError and
        /// whatNameForFolderTabble.WhatNameForFolderTabble_fileName both have tag 0 but compare
        /// unequal.
        /// </summary>
        public bool Equals(TagUnion o) { return o != null && o.GetType() == GetType() && o._tag == _tag; }
        /// <summary>
        /// Any argument that is not a TagUnion, including null, becomes null through the as cast
        /// and so compares unequal.
        /// </summary>
        public override bool Equals(object o) { return Equals(o as TagUnion); }
        /// <summary>
        /// The tag alone is the hash, so tag-0 values of different unions share a bucket, and
        /// Equals then separates them by type. The rule holds that equal values hash alike, because
        /// equal values always have equal tags.
        /// </summary>
        public override int GetHashCode() { return _tag; }
    }

    /// <summary>Background of a popup: 1 and 2 pick a brush of the popup window, 0 keeps its own.</summary>
    [Serializable]
    public sealed class popupColor : TagUnion
    {
        popupColor(int t) : base(t) { }
        public static readonly popupColor PopupColorError = new popupColor(0), PopupColorNormal = new popupColor(1), PopupColorOneClickTagging = new popupColor(2);
    }

    /// <summary>
    /// Choice between the two names a folder tabble can show, tagged 0 and 1. The Tags class
    /// repeats these numbers as constants so that a switch on Tag can use named cases.
    /// </summary>
    [Serializable]
    public sealed class whatNameForFolderTabble : TagUnion
    {
        whatNameForFolderTabble(int t) : base(t) { }
        /// <summary>
        /// These constants must stay equal to the numbers passed to the constructors on the next
        /// line, or a switch on Tag will pick the wrong case.
        /// </summary>
        public static class Tags { public const int WhatNameForFolderTabble_fileName = 0, WhatNameForFolderTabble_readableName = 1; }
        public static readonly whatNameForFolderTabble WhatNameForFolderTabble_fileName = new whatNameForFolderTabble(0), WhatNameForFolderTabble_readableName = new whatNameForFolderTabble(1);
    }

    /// <summary>
    /// Two-way switch for the quick-open drop-down menu: tag 0 for the enable case, tag 1 for the
    /// disable case.
    /// </summary>
    [Serializable]
    public sealed class QuickOpenDisableDropDownMenu : TagUnion
    {
        QuickOpenDisableDropDownMenu(int t) : base(t) { }
        public static readonly QuickOpenDisableDropDownMenu Qod_enableDropdownMenu = new QuickOpenDisableDropDownMenu(0), Qod_disableDropdownMenu = new QuickOpenDisableDropDownMenu(1);
    }

    /// <summary>What the text typed in a quick dialog is for.</summary>
    [Serializable]
    public sealed class che_cosa_sto_digitando_da_tastiera : TagUnion
    {
        che_cosa_sto_digitando_da_tastiera(int t) : base(t) { }
        /// <summary>
        /// The constant names use the ccs prefix while the instances use Ccsddt. For example,
        /// ccs_move_tabble and Ccsddt_move_tabble are both 3, and only the numbers link the two
        /// lists.
        /// </summary>
        public static class Tags { public const int ccs_quick_open = 0, ccs_filter_tag = 1, ccs_filter_2_tags = 2, ccs_move_tabble = 3, ccs_favorite_new_tabble = 4, ccs_tabbles_to_add_to_files = 5, ccs_combo_tabble = 6; }
        /// <summary>
        /// Seven cases numbered 0 to 6, in the same order as the Tags constants above.
        /// </summary>
        public static readonly che_cosa_sto_digitando_da_tastiera Ccsddt_quick_open = new che_cosa_sto_digitando_da_tastiera(0), Ccsddt_filter_tag = new che_cosa_sto_digitando_da_tastiera(1),
            Ccsddt_filter_2_tags = new che_cosa_sto_digitando_da_tastiera(2), Ccsddt_move_tabble = new che_cosa_sto_digitando_da_tastiera(3), Ccsddt_favorite_new_tabble = new che_cosa_sto_digitando_da_tastiera(4),
            Ccsddt_tabbles_to_add_to_files = new che_cosa_sto_digitando_da_tastiera(5), Ccsddt_combo_tabble = new che_cosa_sto_digitando_da_tastiera(6);
    }

    /// <summary>
    /// Which quick dialog is meant: QuickOpen is tag 0, QuickTag is tag 1.
    /// </summary>
    [Serializable]
    public sealed class quickDialogType : TagUnion
    {
        quickDialogType(int t) : base(t) { }
        public static readonly quickDialogType QuickOpen = new quickDialogType(0), QuickTag = new quickDialogType(1);
    }

    /// <summary>How a quick dialog was closed; only the main action (Tag 2) goes on to open or search.</summary>
    [Serializable]
    public sealed class quick_dialog_result : TagUnion
    {
        quick_dialog_result(int t) : base(t) { }
        public static readonly quick_dialog_result Qdr_canceled = new quick_dialog_result(0), Qdr_plain_submit = new quick_dialog_result(1), Qdr_main_action = new quick_dialog_result(2);
        /// <summary>
        /// Tests that let callers branch without a switch on Tag. Since the only instances carry 0,
        /// 1 or 2, exactly one of the three is true for any quick_dialog_result.
        /// </summary>
        public bool IsQdr_canceled { get { return _tag == 0; } }
        public bool IsQdr_plain_submit { get { return _tag == 1; } }
        public bool IsQdr_main_action { get { return _tag == 2; } }
    }

    /// <summary>
    /// Two-way flag: tag 0 for the reset case, tag 1 for leaving the filter as it is.
    /// </summary>
    [Serializable]
    public sealed class reset_file_filter : TagUnion
    {
        reset_file_filter(int t) : base(t) { }
        public static readonly reset_file_filter Rf_reset_filter = new reset_file_filter(0), Rf_do_not_reset_filter = new reset_file_filter(1);
    }

    [Serializable]
    public sealed class bringIntoView : TagUnion
    {
        bringIntoView(int t) : base(t) { }
        public static readonly bringIntoView BringIntoView = new bringIntoView(0), DoNotBringIntoView = new bringIntoView(1);
    }

    /// <summary>
    /// Three levels numbered 0 to 2. As with every TagUnion, PulsNone does not equal another
    /// union's tag-0 case.
    /// </summary>
    [Serializable]
    public sealed class Pulse : TagUnion
    {
        Pulse(int t) : base(t) { }
        public static readonly Pulse PulsNone = new Pulse(0), PulsSingle = new Pulse(1), PulsLong = new Pulse(2);
    }

    /// <summary>
    /// Two-way choice carried as the payload of forceRebuildTree.ForceRebuildTreeYes further down.
    /// </summary>
    [Serializable]
    public sealed class ampiezzaOProfondità : TagUnion
    {
        ampiezzaOProfondità(int t) : base(t) { }
        public static readonly ampiezzaOProfondità AopAmpiezza = new ampiezzaOProfondità(0), AopProfondità = new ampiezzaOProfondità(1);
    }

    [Serializable]
    public sealed class file_panel_rebuild_option : TagUnion
    {
        file_panel_rebuild_option(int t) : base(t) { }
        public static readonly file_panel_rebuild_option Fpr_recalc_files_no = new file_panel_rebuild_option(0), Fpr_recalc_files_yes = new file_panel_rebuild_option(1);
    }

    /// <summary>
    /// Three cases, but only copy and move have Is tests, so CmUnspecified (2) must be recognised
    /// by Tag or Equals. A separate two-case copyOrMove nested in clipboardTabbles is a different
    /// type, and its values never equal these.
    /// </summary>
    [Serializable]
    public sealed class copyOrMove : TagUnion
    {
        copyOrMove(int t) : base(t) { }
        public static readonly copyOrMove CmCopy = new copyOrMove(0), CmMove = new copyOrMove(1), CmUnspecified = new copyOrMove(2);
        public bool IsCmCopy { get { return _tag == 0; } }
        public bool IsCmMove { get { return _tag == 1; } }
    }

    [Serializable]
    public sealed class restartOrShutdown : TagUnion
    {
        restartOrShutdown(int t) : base(t) { }
        public static readonly restartOrShutdown RosShutdown = new restartOrShutdown(0), RosRestart = new restartOrShutdown(1);
    }

    /// <summary>
    /// Payload of iconSize.IpuHighResVista below: Regular is tag 0, Jumbo is tag 1.
    /// </summary>
    [Serializable]
    public sealed class regularJumbo : TagUnion
    {
        regularJumbo(int t) : base(t) { }
        public static readonly regularJumbo Regular = new regularJumbo(0), Jumbo = new regularJumbo(1);
    }

    /// <summary>
    /// Payload of iconSize.IpuLowResOld below: Small is tag 0, Large is tag 1.
    /// </summary>
    [Serializable]
    public sealed class smallLarge : TagUnion
    {
        smallLarge(int t) : base(t) { }
        public static readonly smallLarge Small = new smallLarge(0), Large = new smallLarge(1);
    }

    [Serializable]
    public sealed class flash_max_intensity : TagUnion
    {
        flash_max_intensity(int t) : base(t) { }
        public static readonly flash_max_intensity Fmi_low = new flash_max_intensity(0), Fmi_high = new flash_max_intensity(1);
    }

    /// <summary>
    /// Four cases numbered 0 to 3. Tags.CsaOpen is the int constant, while an unqualified CsaOpen
    /// inside this class names the instance field, so the two are not interchangeable.
    /// </summary>
    [Serializable]
    public sealed class cosaSuccederebbeAlDoppioClickSulTabble : TagUnion
    {
        cosaSuccederebbeAlDoppioClickSulTabble(int t) : base(t) { }
        public static class Tags { public const int CsaOpen = 0, CsaClose = 1, CsaCombine = 2, CsaUndefined = 3; }
        public static readonly cosaSuccederebbeAlDoppioClickSulTabble CsaOpen = new cosaSuccederebbeAlDoppioClickSulTabble(0), CsaClose = new cosaSuccederebbeAlDoppioClickSulTabble(1),
            CsaCombine = new cosaSuccederebbeAlDoppioClickSulTabble(2), CsaUndefined = new cosaSuccederebbeAlDoppioClickSulTabble(3);
    }

    /// <summary>
    /// Two-way flag: CanCrash is tag 0, CannotCrash is tag 1.
    /// </summary>
    [Serializable]
    public sealed class canCrashOrNot : TagUnion
    {
        canCrashOrNot(int t) : base(t) { }
        public static readonly canCrashOrNot CanCrash = new canCrashOrNot(0), CannotCrash = new canCrashOrNot(1);
    }

    /// <summary>
    /// Two-way flag: Short is tag 0, Long is tag 1.
    /// </summary>
    [Serializable]
    public sealed class threadDuration : TagUnion
    {
        threadDuration(int t) : base(t) { }
        public static readonly threadDuration Short = new threadDuration(0), Long = new threadDuration(1);
    }

    /// <summary>Outcome of writing the XML export; the failures carry the message to show.</summary>
    [Serializable]
    public abstract class saveXmlResult
    {
        /// <summary>
        /// Each case overrides Tag with a fixed number, and the Tags constants list the same
        /// numbers 0 to 4. A switch on Tag followed by a cast to the matching subclass reaches
        /// item.
        /// </summary>
        public abstract int Tag { get; }
        public static class Tags { public const int SxOk = 0, SxUnauthorizedAccess = 1, SxLockedByOtherProcess = 2, SxDriveNotFound = 3, SxDirectoryNotFound = 4; }
        /// <summary>
        /// Success has no payload, so one shared instance is exposed. Its class is internal, so
        /// callers can reach it only through this field.
        /// </summary>
        public static readonly saveXmlResult SxOk = new _SxOk();
        [Serializable] internal class _SxOk : saveXmlResult { public override int Tag { get { return 0; } } }
        /// <summary>
        /// The failure cases are public with public constructors, so each failure is a new object
        /// holding its message. Compare them by Tag or type, not by reference.
        /// </summary>
        [Serializable] public class SxUnauthorizedAccess : saveXmlResult { public readonly string item; public SxUnauthorizedAccess(string item) { this.item = item; } public override int Tag { get { return 1; } } }
        [Serializable] public class SxLockedByOtherProcess : saveXmlResult { public readonly string item; public SxLockedByOtherProcess(string item) { this.item = item; } public override int Tag { get { return 2; } } }
        [Serializable] public class SxDriveNotFound : saveXmlResult { public readonly string item; public SxDriveNotFound(string item) { this.item = item; } public override int Tag { get { return 3; } } }
        [Serializable] public class SxDirectoryNotFound : saveXmlResult { public readonly string item; public SxDirectoryNotFound(string item) { this.item = item; } public override int Tag { get { return 4; } } }
    }

    /// <summary>
    /// Two-way flag: DoNotUpdateAks is tag 0 and the slow recalculation is tag 1.
    /// </summary>
    [Serializable]
    public sealed class recalculateSuggestedAndUpdateAks : TagUnion
    {
        recalculateSuggestedAndUpdateAks(int t) : base(t) { }
        public static readonly recalculateSuggestedAndUpdateAks DoNotUpdateAks = new recalculateSuggestedAndUpdateAks(0), RecalculateSuggestedAndUpdateAks_Slow = new recalculateSuggestedAndUpdateAks(1);
    }

    /// <summary>A file or folder as the database stores it: the disk's id and the path below the disk's root.</summary>
    [Serializable]
    public sealed class diskIdAndPathInDbFormat : IEquatable<diskIdAndPathInDbFormat>
    {
        /// <summary>
        /// Both parts are internal and readonly and are read through dpaDiskId and
        /// dpaPathInDbFormat. An instance cannot change after construction, so it stays usable as a
        /// dictionary key.
        /// </summary>
        internal readonly string diskId;
        internal readonly string pathInDbFormat;
        public diskIdAndPathInDbFormat(string dpaDiskId, string dpaPathInDbFormat) { diskId = dpaDiskId; pathInDbFormat = dpaPathInDbFormat; }
        public string dpaDiskId { get { return diskId; } }
        public string dpaPathInDbFormat { get { return pathInDbFormat; } }
        /// <summary>
        /// Compares both parts with ordinal string comparison. Two nulls compare equal, so two
        /// instances whose parts are both null are equal.
        /// </summary>
        public bool Equals(diskIdAndPathInDbFormat o) { return o != null && string.Equals(diskId, o.diskId) && string.Equals(pathInDbFormat, o.pathInDbFormat); }
        public override bool Equals(object o) { return Equals(o as diskIdAndPathInDbFormat); }
        /// <summary>
        /// Null parts hash as empty strings, so hashing never throws. Because the two hashes are
        /// combined by XOR, swapping the disk id and the path gives the same hash, and Equals still
        /// tells the two apart.
        /// </summary>
        public override int GetHashCode() { return (diskId ?? "").GetHashCode() ^ (pathInDbFormat ?? "").GetHashCode(); }
    }

    /// <summary>
    /// Disk id and path as a plain record. Unlike diskIdAndPathInDbFormat it overrides no equality,
    /// so two instances are equal only when they are the same object.
    /// </summary>
    [Serializable]
    public sealed class pathAndDiskId
    {
        public readonly string diskId;
        public readonly string path;
        public pathAndDiskId(string diskId, string path) { this.diskId = diskId; this.path = path; }
    }

    /// <summary>Where a tabble's menu opens: at a point of a file panel, or elsewhere.</summary>
    [Serializable]
    public abstract class TabbleMenuPlacement
    {
        /// <summary>
        /// Tag comes from the runtime type: 1 for AkpFilePanel and 0 for anything else, which here
        /// means only _AkpOther.
        /// </summary>
        public int Tag { get { return this is AkpFilePanel ? 1 : 0; } }
        /// <summary>
        /// Shared instance for the case without data. Its class is internal, so this field is how
        /// callers get it.
        /// </summary>
        public static readonly TabbleMenuPlacement AkpOther = new _AkpOther();
        /// <summary>
        /// Factory for the file-panel case, because the AkpFilePanel constructor is internal. Each
        /// call gives a new object holding its own copy of the Point, which is a struct.
        /// </summary>
        public static TabbleMenuPlacement NewAkpFilePanel(Point item) { return new AkpFilePanel(item); }
        public bool IsAkpFilePanel { get { return this is AkpFilePanel; } }
        [Serializable] internal class _AkpOther : TabbleMenuPlacement { }
        [Serializable]
        public class AkpFilePanel : TabbleMenuPlacement
        {
            internal readonly Point item;
            internal AkpFilePanel(Point item) { this.item = item; }
            public Point Item { get { return item; } }
        }
    }

    /// <summary>A tabble a menu acts on, with the canvas it sits in, where the menu opens, and its data.</summary>
    [Serializable]
    public sealed class AkEntry
    {
        /// <summary>
        /// All four parts are set once in the constructor; the properties below only read them.
        /// </summary>
        internal readonly phTabble tabble;
        internal readonly what_canvas_to_put_tabble_into canvas;
        internal readonly TabbleMenuPlacement placement;
        internal readonly initTabbleElementData initData;
        public AkEntry(phTabble tabble, what_canvas_to_put_tabble_into canvas, TabbleMenuPlacement placement, initTabbleElementData initData)
        { this.tabble = tabble; this.canvas = canvas; this.placement = placement; this.initData = initData; }
        public phTabble Tabble { get { return tabble; } }
        public what_canvas_to_put_tabble_into Canvas { get { return canvas; } }
        public TabbleMenuPlacement Placement { get { return placement; } }
        public initTabbleElementData InitData { get { return initData; } }
    }

    /// <summary>The quick dialog a tabble menu was opened from.</summary>
    [Serializable]
    public sealed class DialogMenuData
    {
        internal readonly FSharpOption<bool> removeMode;
        internal readonly Window dialog;
        /// <summary>
        /// Neither this list nor the dialog field has a property, so only code in this assembly can
        /// read them back.
        /// </summary>
        internal readonly FSharpList<logicalTabbleWithInitData> tabbles;
        public DialogMenuData(FSharpOption<bool> removeMode, Window dialog, FSharpList<logicalTabbleWithInitData> tabbles) { this.removeMode = removeMode; this.dialog = dialog; this.tabbles = tabbles; }
        /// <summary>For the quick-tag dialog: whether its tabbles are being removed from the items (Some) ; None elsewhere.</summary>
        public FSharpOption<bool> RemoveMode { get { return removeMode; } }
    }

    /// <summary>Which tabble menu is open: for tabbles chosen in a quick dialog, a tabble clicked in a tree, or the selected tabbles.</summary>
    [Serializable]
    public abstract class tabble_menu_kind
    {
        /// <summary>
        /// Abstract here; each of the three cases overrides it with a fixed number.
        /// </summary>
        public abstract int Tag { get; }
        /// <summary>
        /// Factories for the two cases with data, whose constructors are internal.
        /// </summary>
        public static tabble_menu_kind NewTkm_quick_dialog(DialogMenuData item) { return new Tkm_quick_dialog(item); }
        public static tabble_menu_kind NewTkm_clickedTabbleInTree(Tuple<FSharpOption<phTag>, TreeViewItem> item) { return new Tkm_clickedTabbleInTree(item); }
        /// <summary>
        /// The case without data is one shared object, returned by this field.
        /// </summary>
        public static readonly tabble_menu_kind Tkm_selected_tabbles = new _Tkm_selected_tabbles();
        /// <summary>
        /// Tests the number rather than the type, so it depends on _Tkm_selected_tabbles keeping
        /// Tag 2.
        /// </summary>
        public bool IsTkm_selected_tabbles { get { return Tag == 2; } }
        [Serializable]
        public class Tkm_quick_dialog : tabble_menu_kind
        {
            /// <summary>
            /// Public and readonly; the Item property returns the same value.
            /// </summary>
            public readonly DialogMenuData item;
            internal Tkm_quick_dialog(DialogMenuData item) { this.item = item; }
            public DialogMenuData Item { get { return item; } }
            public override int Tag { get { return 0; } }
        }
        [Serializable]
        public class Tkm_clickedTabbleInTree : tabble_menu_kind
        {
            /// <summary>
            /// Pairs an optional tag, which may be None, with the tree item that was clicked.
            /// </summary>
            public readonly Tuple<FSharpOption<phTag>, TreeViewItem> item;
            internal Tkm_clickedTabbleInTree(Tuple<FSharpOption<phTag>, TreeViewItem> item) { this.item = item; }
            public Tuple<FSharpOption<phTag>, TreeViewItem> Item { get { return item; } }
            public override int Tag { get { return 1; } }
        }
        [Serializable]
        public class _Tkm_selected_tabbles : tabble_menu_kind { public override int Tag { get { return 2; } } }
    }

    /// <summary>Whether the side tree is rebuilt too, and how it is walked when it is.</summary>
    [Serializable]
    public abstract class forceRebuildTree
    {
        /// <summary>
        /// Tag is 1 only for ForceRebuildTreeYes. ForceRebuildTreeNo, the only other case, reports
        /// 0.
        /// </summary>
        public int Tag { get { return this is ForceRebuildTreeYes ? 1 : 0; } }
        public static readonly forceRebuildTree ForceRebuildTreeNo = new _ForceRebuildTreeNo();
        /// <summary>
        /// Only a rebuild carries a walk order, as its ampiezzaOProfondità payload.
        /// </summary>
        public static forceRebuildTree NewForceRebuildTreeYes(ampiezzaOProfondità item) { return new ForceRebuildTreeYes(item); }
        public bool IsForceRebuildTreeYes { get { return this is ForceRebuildTreeYes; } }
        [Serializable] internal class _ForceRebuildTreeNo : forceRebuildTree { }
        [Serializable]
        public class ForceRebuildTreeYes : forceRebuildTree
        {
            internal readonly ampiezzaOProfondità item;
            internal ForceRebuildTreeYes(ampiezzaOProfondità item) { this.item = item; }
            public ampiezzaOProfondità Item { get { return item; } }
        }
    }

    /// <summary>
    /// Whether a tabble's node in the tree is updated and, through the bringIntoView payload,
    /// whether it is scrolled into view.
    /// </summary>
    [Serializable]
    public abstract class updateTabbleInTree
    {
        /// <summary>
        /// Tag 1 for UpdateInTree and 0 for DoNotUpdateInTree. There is no Is test, so callers use
        /// Tag or a type test.
        /// </summary>
        public int Tag { get { return this is UpdateInTree ? 1 : 0; } }
        public static readonly updateTabbleInTree DoNotUpdateInTree = new _DoNotUpdateInTree();
        public static updateTabbleInTree NewUpdateInTree(bringIntoView item) { return new UpdateInTree(item); }
        [Serializable] internal class _DoNotUpdateInTree : updateTabbleInTree { }
        [Serializable]
        public class UpdateInTree : updateTabbleInTree
        {
            internal readonly bringIntoView item;
            internal UpdateInTree(bringIntoView item) { this.item = item; }
            public bringIntoView Item { get { return item; } }
        }
    }

    /// <summary>The item a rebuilt file panel highlights, and whether it scrolls to it.</summary>
    [Serializable]
    public sealed class ctToHighlight
    {
        internal readonly ctInDbFormat _ct;
        internal readonly bool _bringIntoView;
        public ctToHighlight(ctInDbFormat ct, bool bringIntoView) { _ct = ct; _bringIntoView = bringIntoView; }
        public ctInDbFormat ct { get { return _ct; } }
        /// <summary>
        /// Inside ctToHighlight the name bringIntoView means this bool property, not the
        /// bringIntoView union type defined above.
        /// </summary>
        public bool bringIntoView { get { return _bringIntoView; } }
    }

    /// <summary>
    /// Where a file goes in a panel's list: appended at the end, placed by the sort order, or at an
    /// explicit index held by WtaPos.
    /// </summary>
    [Serializable]
    public abstract class whereToInsertFile
    {
        public static readonly whereToInsertFile WtaAppend = new _WtaAppend();
        public static readonly whereToInsertFile WtaCalc = new _WtaCalc();
        /// <summary>
        /// The index is stored as given, with no range check here.
        /// </summary>
        public static whereToInsertFile NewWtaPos(int item) { return new WtaPos(item); }
        /// <summary>
        /// Only the calculated case has an Is test. Append and explicit position are told apart by
        /// comparing with WtaAppend or by a type test against WtaPos.
        /// </summary>
        public bool IsWtaCalc { get { return this is _WtaCalc; } }
        [Serializable] internal class _WtaAppend : whereToInsertFile { }
        /// <summary>At the place the panel's sort order gives.</summary>
        [Serializable] internal class _WtaCalc : whereToInsertFile { }
        [Serializable]
        public class WtaPos : whereToInsertFile
        {
            internal readonly int item;
            internal WtaPos(int item) { this.item = item; }
            public int Item { get { return item; } }
        }
    }

    /// <summary>The tabbles a properties dialog is for: those of the menu, the non-negative ones, and whether exactly one was selected.</summary>
    [Serializable]
    public sealed class theseTabbles
    {
        /// <summary>
        /// Public readonly fields, set only by the constructor.
        /// </summary>
        public readonly FSharpList<AkEntry> akas;
        public readonly FSharpList<AkEntry> nonNegative;
        public readonly bool singleSelection;
        public theseTabbles(FSharpList<AkEntry> akas, FSharpList<AkEntry> nonNegative, bool singleSelection) { this.akas = akas; this.nonNegative = nonNegative; this.singleSelection = singleSelection; }
    }

    /// <summary>
    /// Either every tabble or the set described by theseTabbles. There is no Tag, so callers tell
    /// the cases apart with a type test against TalTheseTabbles.
    /// </summary>
    [Serializable]
    public abstract class tabblesToAlter
    {
        public static readonly tabblesToAlter TalAllTabbles = new _TalAllTabbles();
        public static tabblesToAlter NewTalTheseTabbles(theseTabbles item) { return new TalTheseTabbles(item); }
        [Serializable] internal class _TalAllTabbles : tabblesToAlter { }
        [Serializable]
        public class TalTheseTabbles : tabblesToAlter
        {
            internal readonly theseTabbles item;
            internal TalTheseTabbles(theseTabbles item) { this.item = item; }
            public theseTabbles Item { get { return item; } }
        }
    }

    /// <summary>What flashes: a border or a rectangle.</summary>
    [Serializable]
    public abstract class bordo_o_rett
    {
        /// <summary>
        /// Factory for the border case. The Border is held by reference, so later changes to that
        /// control are visible through Item.
        /// </summary>
        public static bordo_o_rett NewBor_border(Border item) { return new Bor_border(item); }
        [Serializable]
        public class Bor_border : bordo_o_rett
        {
            internal readonly Border item;
            internal Bor_border(Border item) { this.item = item; }
            public Border Item { get { return item; } }
        }
    }

    /// <summary>Icon sizes: the high-resolution shell image lists, or the old small/large icons.</summary>
    [Serializable]
    public abstract class iconSize
    {
        /// <summary>
        /// One factory per case. Each case holds one of the two-valued unions regularJumbo or
        /// smallLarge, so iconSize has four possible values in all.
        /// </summary>
        public static iconSize NewIpuHighResVista(regularJumbo item) { return new IpuHighResVista(item); }
        public static iconSize NewIpuLowResOld(smallLarge item) { return new IpuLowResOld(item); }
        [Serializable]
        public class IpuHighResVista : iconSize
        {
            internal readonly regularJumbo item;
            internal IpuHighResVista(regularJumbo item) { this.item = item; }
            public regularJumbo Item { get { return item; } }
        }
        [Serializable]
        public class IpuLowResOld : iconSize
        {
            internal readonly smallLarge item;
            internal IpuLowResOld(smallLarge item) { this.item = item; }
            public smallLarge Item { get { return item; } }
        }
    }

    [Serializable]
    public abstract class smooth_scroll_state
    {
        /// <summary>
        /// The cases report 0 and 8, so a switch on Tag must use these numbers, not the order of
        /// declaration.
        /// </summary>
        public abstract int Tag { get; }
        public static readonly smooth_scroll_state Sss_none = new _Sss_none();
        /// <summary>
        /// The two optional points travel with the panel, and either may be None.
        /// </summary>
        public static smooth_scroll_state NewSssMousePosDependentFp(wnd_file_panel item1, FSharpOption<Point> item2, FSharpOption<Point> item3) { return new SssMousePosDependentFp(item1, item2, item3); }
        [Serializable] internal class _Sss_none : smooth_scroll_state { public override int Tag { get { return 0; } } }
        /// <summary>Tag 8: scrolling of a file panel driven by the mouse position in its tree or body.</summary>
        [Serializable]
        public class SssMousePosDependentFp : smooth_scroll_state
        {
            public readonly wnd_file_panel item1;
            public readonly FSharpOption<Point> item2;
            public readonly FSharpOption<Point> item3;
            internal SssMousePosDependentFp(wnd_file_panel item1, FSharpOption<Point> item2, FSharpOption<Point> item3) { this.item1 = item1; this.item2 = item2; this.item3 = item3; }
            public override int Tag { get { return 8; } }
        }
    }

    /// <summary>The panel and command a file-menu item carries in its Tag.</summary>
    [Serializable]
    public sealed class command3
    {
        /// <summary>
        /// Both fields are internal and have no properties, so only code in this assembly reads
        /// them back.
        /// </summary>
        internal readonly wnd_file_panel filePanel;
        internal readonly command2 command;
        /// <summary>
        /// The parameters fp and cmd are copied unchanged into filePanel and command.
        /// </summary>
        public command3(wnd_file_panel fp, command2 cmd) { filePanel = fp; command = cmd; }
    }

    /// <summary>Who opened the quick-tag dialog: a file panel, or a popup message.</summary>
    [Serializable]
    public abstract class whoCalledQuickCategorize
    {
        /// <summary>
        /// Tag is 0 for the file-panel case and 1 for the popup case, the reverse of the
        /// declaration order below.
        /// </summary>
        public int Tag { get { return this is Wcq_file_panel ? 0 : 1; } }
        public static readonly whoCalledQuickCategorize WcqPopupMessage = new _WcqPopupMessage();
        public static whoCalledQuickCategorize NewWcq_file_panel(wnd_file_panel item) { return new Wcq_file_panel(item); }
        [Serializable] internal class _WcqPopupMessage : whoCalledQuickCategorize { }
        [Serializable]
        public class Wcq_file_panel : whoCalledQuickCategorize
        {
            internal readonly wnd_file_panel item;
            internal Wcq_file_panel(wnd_file_panel item) { this.item = item; }
            public wnd_file_panel Item { get { return item; } }
        }
    }

    /// <summary>State of the quick-tag dialog: what is typed, which items are being tagged, and who opened it.</summary>
    public static class quickDialogState
    {
        /// <summary>
        /// Not a field: reads and writes go through App.Configuration.SharedState, so every reader
        /// of that state sees the same value.
        /// </summary>
        public static FSharpOption<che_cosa_sto_digitando_da_tastiera> gCcs
        {
            get { return App.Configuration.SharedState.KeyboardTypingOption; }
            set { App.Configuration.SharedState.KeyboardTypingOption = value; }
        }
        /// <summary>
        /// Unlike gCcs, gWhoCalled and gCdf, this field and gCts are plain static fields held in
        /// this class, not in SharedState.
        /// </summary>
        public static bool gUncategorizing = false;
        /// <summary>
        /// Starts as the empty list. FSharpList values are immutable, so callers replace the list
        /// rather than change it.
        /// </summary>
        public static FSharpList<ctInDbFormat> gCts = FSharpList<ctInDbFormat>.Empty;
        public static FSharpOption<whoCalledQuickCategorize> gWhoCalled
        {
            get { return App.Configuration.SharedState.QuickCallerOption; }
            set { App.Configuration.SharedState.QuickCallerOption = value; }
        }
        public static cosa_devo_fare_dopo_aver_mostrato_quick gCdf
        {
            // A null in SharedState reads back as Cdf_nothing, so callers need no null test.
            // Storing null afterwards still reads as Cdf_nothing.
            get { return App.Configuration.SharedState.QuickPostDisplayAction ?? cosa_devo_fare_dopo_aver_mostrato_quick.Cdf_nothing; }
            set { App.Configuration.SharedState.QuickPostDisplayAction = value; }
        }
    }

    /// <summary>What to do once the quick-tag dialog closes: nothing, or bring an Explorer window (its handle) back on top.</summary>
    [Serializable]
    public abstract class cosa_devo_fare_dopo_aver_mostrato_quick
    {
        public static readonly cosa_devo_fare_dopo_aver_mostrato_quick Cdf_nothing = new _Cdf_nothing();
        /// <summary>
        /// Each call builds a new object, so compare these values by type and Item, not by
        /// reference.
        /// </summary>
        public static cosa_devo_fare_dopo_aver_mostrato_quick NewCdf_bring_explorer_on_top(int item) { return new Cdf_bring_explorer_on_top(item); }
        [Serializable] internal class _Cdf_nothing : cosa_devo_fare_dopo_aver_mostrato_quick { }
        [Serializable]
        public class Cdf_bring_explorer_on_top : cosa_devo_fare_dopo_aver_mostrato_quick
        {
            internal readonly int item;
            internal Cdf_bring_explorer_on_top(int item) { this.item = item; }
            public int Item { get { return item; } }
        }
    }

    /// <summary>Tabbles copied or cut to the program's own clipboard.</summary>
    public static class clipboardTabbles
    {
        /// <summary>
        /// Inside clipboardTabbles the name copyOrMove means this nested type, so the cm property
        /// below uses it rather than Misc.copyOrMove.
        /// </summary>
        [Serializable]
        public sealed class copyOrMove : TagUnion
        {
            copyOrMove(int t) : base(t) { }
            public static readonly copyOrMove ComCopy = new copyOrMove(0), ComMove = new copyOrMove(1);
            public bool IsComMove { get { return _tag == 1; } }
        }
        /// <summary>
        /// Falls back to the empty list when SharedState holds null, so callers get a list they can
        /// walk.
        /// </summary>
        public static FSharpList<akAndParent> l
        {
            get { return App.Configuration.SharedState.AkParentList ?? FSharpList<akAndParent>.Empty; }
            set { App.Configuration.SharedState.AkParentList = value; }
        }
        public static copyOrMove cm
        {
            // A null stored operation reads as ComCopy, so IsComMove is false until a move has
            // been stored.
            get { return App.Configuration.SharedState.ClipboardOperation ?? copyOrMove.ComCopy; }
            set { App.Configuration.SharedState.ClipboardOperation = value; }
        }
    }

    /// <summary>Outcome of reading the XML database file.</summary>
    [Serializable]
    public abstract class xmlReadSuccessFailure
    {
        /// <summary>
        /// The two failures are shared instances, while each success is built with NewXSuccess.
        /// There is no Tag, so callers use type tests or compare with these two fields.
        /// </summary>
        public static readonly xmlReadSuccessFailure XFailureCorruptDb = new _XFailureCorruptDb();
        public static readonly xmlReadSuccessFailure XFailureNoAccessRights = new _XFailureNoAccessRights();
        [Serializable] public class _XFailureNoAccessRights : xmlReadSuccessFailure { }
        public static xmlReadSuccessFailure NewXSuccess(System.Xml.Linq.XDocument item) { return new XSuccess(item); }
        [Serializable] public class _XFailureCorruptDb : xmlReadSuccessFailure { }
        [Serializable]
        public class XSuccess : xmlReadSuccessFailure
        {
            internal readonly System.Xml.Linq.XDocument item;
            internal XSuccess(System.Xml.Linq.XDocument item) { this.item = item; }
            public System.Xml.Linq.XDocument Item { get { return item; } }
        }
    }

    /// <summary>Result of checking a serial number; Spr_good carries the edition the serial is for.</summary>
    [Serializable]
    public abstract class serial_parse_result
    {
        /// <summary>
        /// The cases report 0 and 3, so a switch on Tag must use 3 for Spr_good.
        /// </summary>
        public abstract int Tag { get; }
        public static readonly serial_parse_result Spr_bad = new _Spr_bad();
        [Serializable] internal class _Spr_bad : serial_parse_result { public override int Tag { get { return 0; } } }
        /// <summary>Tag 3: a valid serial.</summary>
        [Serializable]
        public class Spr_good : serial_parse_result
        {
            public override int Tag { get { return 3; } }
            internal readonly tabbles_version_you_have_bought item;
            /// <summary>
            /// The constructor is internal and no factory is declared here, so only code in this
            /// assembly builds a good result.
            /// </summary>
            internal Spr_good(tabbles_version_you_have_bought item) { this.item = item; }
            public tabbles_version_you_have_bought Item { get { return item; } }
        }
    }

    /// <summary>Thrown when a file operation reaches a disk that is no longer attached.</summary>
    [Serializable]
    public class DiskDetached : Exception { }

    /// <summary>Thrown inside a blocking worker that would wait on the GUI thread; carries the stack trace.</summary>
    [Serializable]
    public class DeadlockFound : Exception
    {
        /// <summary>
        /// Holds the stack trace passed to the constructor. It is separate from Exception.Data,
        /// which the constructor leaves alone.
        /// </summary>
        public readonly string Data0;
        /// <summary>
        /// The message is the fixed text given to base; the trace goes into Data0, not into the
        /// message.
        /// </summary>
        public DeadlockFound(string stackTrace) : base("deadlock found") { Data0 = stackTrace; }
    }

    /// <summary>A user name and password typed in the login window.</summary>
    [Serializable]
    public sealed class usernamePass
    {
        public readonly string username;
        public readonly string pass;
        public usernamePass(string username, string pass) { this.username = username; this.pass = pass; }
    }

    /// <summary>
    /// Static fields of a generic class exist once per constructed type, so there is one
    /// UserCanceled instance for each type argument a.
    /// </summary>
    [Serializable]
    public abstract class maybeUserCanceled<a>
    {
        public static readonly maybeUserCanceled<a> UserCanceled = new _UserCanceled();
        /// <summary>
        /// Wraps the value the user confirmed. Nothing checks it, so for reference types null
        /// passes through.
        /// </summary>
        public static maybeUserCanceled<a> NewUserDidNotCancel(a item) { return new UserDidNotCancel(item); }
        [Serializable] internal class _UserCanceled : maybeUserCanceled<a> { }
        [Serializable]
        public class UserDidNotCancel : maybeUserCanceled<a>
        {
            internal readonly a item;
            internal UserDidNotCancel(a item) { this.item = item; }
            public a Item { get { return item; } }
        }
    }

    /// <summary>Result of a database call made without the retry popup: its value, or the exception that stopped it.</summary>
    [Serializable]
    public abstract class ccNoRetryResult<a>
    {
        /// <summary>
        /// Both cases are built only through these factories. There is no Tag or Is test, so
        /// callers use type tests against CcnrOk and CcnrException.
        /// </summary>
        public static ccNoRetryResult<a> NewCcnrOk(a item) { return new CcnrOk(item); }
        public static ccNoRetryResult<a> NewCcnrException(Exception item) { return new CcnrException(item); }
        [Serializable]
        public class CcnrOk : ccNoRetryResult<a>
        {
            internal readonly a item;
            internal CcnrOk(a item) { this.item = item; }
            public a Item { get { return item; } }
        }
        [Serializable]
        public class CcnrException : ccNoRetryResult<a>
        {
            /// <summary>
            /// The caught exception is kept whole, so its type and stack trace stay available to
            /// the caller.
            /// </summary>
            internal readonly Exception item;
            internal CcnrException(Exception item) { this.item = item; }
            public Exception Item { get { return item; } }
        }
    }

    /// <summary>A file as the overlay pipeline annotates it: whether it has tags.</summary>
    [Serializable]
    public sealed class logicalFileWithTagInfo
    {
        internal readonly fileInDbFormat file;
        internal readonly bool hasTags;
        /// <summary>
        /// hasTags is fixed at construction, so a change to the file's tags needs a new instance.
        /// </summary>
        public logicalFileWithTagInfo(fileInDbFormat file, bool hasTags) { this.file = file; this.hasTags = hasTags; }
    }

    /// <summary>A program that opens files, and the extensions it is registered for.</summary>
    [Serializable]
    public sealed class program_data
    {
        internal readonly string exePath;
        public program_data(string exePath) { this.exePath = exePath; }
    }

    [Serializable]
    public sealed class extension_data
    {
        internal readonly FSharpList<string> programs;
        /// <summary>
        /// An immutable F# list, so the programs are fixed once this is built.
        /// </summary>
        public extension_data(FSharpList<string> programs) { this.programs = programs; }
    }

    /// <summary>A line of a window's outline on the screen, and a window's rectangle.</summary>
    [Serializable]
    public sealed class Edge
    {
        public readonly Point p1;
        public readonly Point p2;
        /// <summary>
        /// The two end points are stored in the order given; nothing orders them.
        /// </summary>
        public Edge(Point p1, Point p2) { this.p1 = p1; this.p2 = p2; }
    }

    [Serializable]
    public sealed class ScreenRect
    {
        /// <summary>
        /// Stored as given; nothing checks that left &lt;= right or top &lt;= bottom. For example,
        /// left 100 and right 40 give a width of right - left = -60.
        /// </summary>
        public readonly double left, top, right, bottom;
        public ScreenRect(double left, double top, double right, double bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
    }

    /// <summary>What the quick dialog computed for its tree: each tabble's parents, the tabbles, their data and their children.</summary>
    [Serializable]
    public sealed class suggestedTabblesComputationResult
    {
        /// <summary>
        /// The maps are keyed by phTabble, so lookups rely on phTabble's own equality and hash. The
        /// constructor stores the references it receives, so later edits to those dictionaries show
        /// through here.
        /// </summary>
        internal readonly Dictionary<phTabble, FSharpSet<logicalTabbleWithInitData>> parentsOf;
        internal readonly FSharpList<logicalTabbleWithInitData> tabbles;
        internal readonly Dictionary<phTabble, initTabbleElementData> initDataOf;
        internal readonly Dictionary<phTabble, FSharpSet<phTabble>> childrenOf;
        public suggestedTabblesComputationResult(Dictionary<phTabble, FSharpSet<logicalTabbleWithInitData>> parentsOf, FSharpList<logicalTabbleWithInitData> tabbles, Dictionary<phTabble, initTabbleElementData> initDataOf, Dictionary<phTabble, FSharpSet<phTabble>> childrenOf)
        { this.parentsOf = parentsOf; this.tabbles = tabbles; this.initDataOf = initDataOf; this.childrenOf = childrenOf; }
    }

    /// <summary>How typed text is matched against tabble names; the quick dialogs pass it to the database filter.</summary>
    [Serializable]
    public abstract class matching_criterion { }

    /// <summary>The window that asks the user to choose tabbles, and what for.</summary>
    [Serializable]
    public abstract class uiChooseTabblesGeneralPurposeWindowType { }

    /// <summary>Which tags an applied-rule entry lists.</summary>
    [Serializable]
    public abstract class onlyShowAddedTags { }

    /// <summary>File view modes; 0-2 are lists scrolled vertically, the icon views scroll sideways.</summary>
    [Serializable]
    public sealed class file_view_mode : TagUnion
    {
        /// <summary>
        /// Since list modes take tags below 3, a test such as Tag &lt; 3 picks UltraCompact,
        /// Compact and Side, while MediumIcons (3) and above are the icon views.
        /// </summary>
        file_view_mode(int t) : base(t) { }
        public static readonly file_view_mode UltraCompact = new file_view_mode(0), Compact = new file_view_mode(1), Side = new file_view_mode(2),
            MediumIcons = new file_view_mode(3), LargeIcons = new file_view_mode(4), VeryLargeIcons = new file_view_mode(5);
        /// <summary>
        /// Only two of the six modes have Is tests; compare the rest with Equals or by Tag.
        /// </summary>
        public bool IsMediumIcons { get { return _tag == 3; } }
        public bool IsVeryLargeIcons { get { return _tag == 5; } }
    }

    /// <summary>A user of the organization's directory, to import.</summary>
    [Serializable]
    public sealed class activeDirUser
    {
        public readonly string loginName;
        public readonly FSharpOption<string> name;
        /// <summary>
        /// loginName is a plain string while name is an FSharpOption, so a user may come with no
        /// display name (None).
        /// </summary>
        public activeDirUser(string loginName, FSharpOption<string> name) { this.loginName = loginName; this.name = name; }
    }

    /// <summary>Outcome of importing one directory user (Tag 3: the importer is not supervisor).</summary>
    [Serializable]
    public abstract class importUserResult
    {
        /// <summary>
        /// The cases report 0 to 3 in declaration order. The three cases with a string have
        /// internal constructors, so code outside this assembly gets them only from the New...
        /// factories.
        /// </summary>
        public abstract int Tag { get; }
        public static importUserResult NewIurOk(string item) { return new IurOk(item); }
        public static importUserResult NewIurUserNameAlreadyExists(string item) { return new IurUserNameAlreadyExists(item); }
        public static importUserResult NewIurEmailAlreadyExists(string item) { return new IurEmailAlreadyExists(item); }
        /// <summary>
        /// The case without data is one shared instance; its class is internal.
        /// </summary>
        public static readonly importUserResult IurYouAreNotSupervisorOfYourOrganization = new _IurYouAreNotSupervisorOfYourOrganization();
        [Serializable] public class IurOk : importUserResult { public readonly string item; internal IurOk(string item) { this.item = item; } public override int Tag { get { return 0; } } }
        [Serializable] public class IurUserNameAlreadyExists : importUserResult { public readonly string item; internal IurUserNameAlreadyExists(string item) { this.item = item; } public override int Tag { get { return 1; } } }
        [Serializable] public class IurEmailAlreadyExists : importUserResult { public readonly string item; internal IurEmailAlreadyExists(string item) { this.item = item; } public override int Tag { get { return 2; } } }
        [Serializable] internal class _IurYouAreNotSupervisorOfYourOrganization : importUserResult { public override int Tag { get { return 3; } } }
    }

    /// <summary>Kinds of document whose metadata can hold tags.</summary>
    [Serializable]
    public sealed class documentKind : TagUnion
    {
        /// <summary>
        /// Three kinds tagged 0 to 2; taskScanMetadataInDocument pairs one of them with a path.
        /// </summary>
        documentKind(int t) : base(t) { }
        public static readonly documentKind DkPdf = new documentKind(0), DkOpenXml = new documentKind(1), DkOle = new documentKind(2);
    }

    /// <summary>A document to read tags from: its kind and its full path.</summary>
    [Serializable]
    public sealed class taskScanMetadataInDocument : IEquatable<taskScanMetadataInDocument>
    {
        internal readonly documentKind kind;
        internal readonly string path;
        public taskScanMetadataInDocument(documentKind kind, string path) { this.kind = kind; this.path = path; }
        /// <summary>
        /// Equal when the kinds are equal under TagUnion rules and the paths match ordinally.
        /// Ordinal comparison is case-sensitive, so the same path written with different letter
        /// case counts as a different document.
        /// </summary>
        public bool Equals(taskScanMetadataInDocument o) { return o != null && kind.Equals(o.kind) && string.Equals(path, o.path); }
        public override bool Equals(object o) { return Equals(o as taskScanMetadataInDocument); }
        /// <summary>
        /// Mixes the kind's tag into the path's hash, and a null path hashes as empty. kind must
        /// not be null, because both this method and Equals call methods on it.
        /// </summary>
        public override int GetHashCode() { return kind.Tag ^ (path ?? "").GetHashCode(); }
    }

    /// <summary>A document whose metadata must be rewritten with its tags.</summary>
    [Serializable]
    public abstract class taskTagDocumentInMetadata { }

    /// <summary>Reading the tags stored in a document's metadata; the tag numbers are what the scan thread switches on.</summary>
    [Serializable]
    public abstract class resultGetTagsFromDocument
    {
        /// <summary>
        /// Tags 0 to 12 follow declaration order. Every case has a public constructor, so each
        /// result is a new object, and callers branch on Tag or on type.
        /// </summary>
        public abstract int Tag { get; }
        [Serializable] public class RgtpPasswordProtected : resultGetTagsFromDocument { public override int Tag { get { return 0; } } }
        /// <summary>
        /// The tags read from the document are kept in the _tags field.
        /// </summary>
        [Serializable] public class RgtpOk : resultGetTagsFromDocument { public readonly FSharpList<phTag> _tags; public RgtpOk(FSharpList<phTag> tags) { _tags = tags; } public override int Tag { get { return 1; } } }
        [Serializable] public class RgtpInvalidPdf : resultGetTagsFromDocument { public override int Tag { get { return 2; } } }
        [Serializable] public class RgtpOpenInAnotherApp : resultGetTagsFromDocument { public override int Tag { get { return 3; } } }
        [Serializable] public class RgtpCorrupted : resultGetTagsFromDocument { public override int Tag { get { return 4; } } }
        [Serializable] public class RgtpFileDoesNotExist : resultGetTagsFromDocument { public override int Tag { get { return 5; } } }
        /// <summary>
        /// This case and RtgpOtherUnknownError keep the exception itself, while the two cases
        /// tagged 10 and 11 keep only a string.
        /// </summary>
        [Serializable] public class RgtpInvalidFile_IgnoreWithoutPopup : resultGetTagsFromDocument { public readonly Exception item; public RgtpInvalidFile_IgnoreWithoutPopup(Exception item) { this.item = item; } public override int Tag { get { return 6; } } }
        [Serializable] public class RgtpDsoFileNotRegistered : resultGetTagsFromDocument { public override int Tag { get { return 7; } } }
        [Serializable] public class RgtpAccessDenied : resultGetTagsFromDocument { public override int Tag { get { return 8; } } }
        [Serializable] public class RgtpUnauthorizedAccess : resultGetTagsFromDocument { public override int Tag { get { return 9; } } }
        /// <summary>
        /// Tags 10 to 12 use the Rtgp prefix rather than Rgtp, so a search for Rgtp misses them.
        /// </summary>
        [Serializable] public class RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby : resultGetTagsFromDocument { public readonly string item; public RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby(string item) { this.item = item; } public override int Tag { get { return 10; } } }
        [Serializable] public class RtgpPackageCorruptedMainPartMissingProbablyEmptyFile : resultGetTagsFromDocument { public readonly string item; public RtgpPackageCorruptedMainPartMissingProbablyEmptyFile(string item) { this.item = item; } public override int Tag { get { return 11; } } }
        [Serializable] public class RtgpOtherUnknownError : resultGetTagsFromDocument { public readonly Exception item; public RtgpOtherUnknownError(Exception item) { this.item = item; } public override int Tag { get { return 12; } } }
    }

    /// <summary>Items of the queues and state held in App.Configuration.SharedState.</summary>
    [Serializable] public abstract class urlRenameData { }
    [Serializable] public abstract class operationUpdateTagsOfCts { }
    [Serializable] public abstract class tabbles_xml { }
    [Serializable] public abstract class datiLogicaSpecialeTesoro { }
}
