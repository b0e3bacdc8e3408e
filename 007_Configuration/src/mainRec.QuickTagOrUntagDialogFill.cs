/*
 * Fills the quick tag/untag dialog's panel of tags already on the selected items, and supplies the
 * curried functions that refill its tree and recent list. A worker merges the tags of cts2 and
 * runs a toggle action on the dispatcher. It then turns the tags into physical tabbles and fetches
 * their init data, reading the subordinate-users flag inside a critical section. Each record goes
 * to an initializer that derives the text colours and dispatches a builder, which adds one
 * clickable item to wnd.wpAlreadyInTabbles. The rebuild action passes two factory chains to the
 * list rebuild routine; each chain spreads a long argument list over three Invoke calls.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using BelmeVan;

public static partial class mainRec
{
    internal partial class TabbleItemBuilder : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Runs through RunOnDispatcher from TabbleItemInitializer, so the WPF controls are created
      /// on the dispatcher. It builds one item for lti, appends it to wnd.wpAlreadyInTabbles and
      /// returns null as the Unit value.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
        // The first ct of cts2 selects the file-panel canvas that the item is placed into. What an
        // empty cts2 yields is decided inside headSafe2, which receives only the list and its tag
        // string.
        Tabbles_decl.ctInDbFormat firstCt = ListUtils.headSafe2<Tabbles_decl.ctInDbFormat>("frigjrhuhu23", cts2);
        tabble_text_for_file_item item = new tabble_text_for_file_item(lti.ltiLt, false, Tabbles_decl.what_canvas_to_put_tabble_into.NewWctpti_file_panel(firstCt), text_colorDark, Tabbles_decl.labParentsForMoving.LpNotAvailable, lti.ltiDat);
        item.Cursor = Cursors.Hand;

        // The ball uses the original tag colour, while the label uses the darkened one. Its number
        // label is collapsed, so only the coloured circle shows in the item's grid.
        ucTabbleBall ball = new ucTabbleBall();
        ball.circle.Fill = new SolidColorBrush(Tabbles_decl.windowsColorOfColor(text_color));
        ball.lblNumber.Visibility = Visibility.Collapsed;
        item.gr.Children.Add(ball);

        item.lbl.Foreground = new SolidColorBrush(text_colorDark);
        // The readable name of lti.ltiLt becomes the label text. The same string is also captured
        // by the click handler below, so both always agree.
        String name = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, lti.ltiLt);
        item.lbl.Text = name;

        // Subscribes MouseDown through add/remove handler wrappers. A press on the item runs
        // QuickAddOnClickHandler with uid, wnd, lti, this item and its name, so the handler knows
        // exactly which tag was clicked.
        RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AddMouseDownHandler(item), new RemoveMouseDownHandler(item), new MouseEventHandlerFactory4()).AddHandler(new MouseButtonEventHandler(new QuickAddOnClickHandler(uid, wnd, lti, item, name).Invoke));

        // Items are appended in the order the initializer is called, which follows the order of
        // the init-data list iterated by the worker.
        wnd.wpAlreadyInTabbles.Children.Add(item);
        return null;
      }
    }

    /// <summary>
    /// Per-tabble callback passed to ListModule.Iterate. The three fields are copied unchanged into
    /// every builder it creates.
    /// </summary>
    [Serializable]
    internal class TabbleItemInitializer : FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Unit>
    {
      public FSharpList<Tabbles_decl.ctInDbFormat> cts2;
      public Tabbles_decl.userData uid;
      public wnd_add_or_combine_tabbles wnd;

      internal TabbleItemInitializer(FSharpList<Tabbles_decl.ctInDbFormat> cts2, Tabbles_decl.userData uid, wnd_add_or_combine_tabbles wnd)
      {
        this.cts2 = cts2;
        this.uid = uid;
        this.wnd = wnd;
      }

      /// <summary>
      /// The colour work happens on the calling thread, and only the control creation is sent to
      /// the dispatcher. textColorDark is the tag's text colour with brightness set to 100d; it is
      /// used for the label and the item's text, while the ball keeps textColor.
      /// </summary>
      public override Unit Invoke(Tabbles_decl.logicalTabbleWithInitData lti)
      {
        Tabbles_decl.color textColor = lti.ltiDat.uiuTextColor;
        System.Windows.Media.Color textColorDark = colors.color_set_brightness(100d, Tabbles_decl.windowsColorOfColor(textColor));
        // The builder receives every value it needs as constructor arguments, because it runs as a
        // separate function on the dispatcher with Normal priority and null state.
        return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new TabbleItemBuilder(cts2, uid, wnd, lti, textColor, textColorDark));
      }
    }

    /// <summary>
    /// Wraps the read of the global Misc.gShowTagsOfSubordinateUsers as a function, so that critSec
    /// can evaluate it inside its critical section.
    /// </summary>
    [Serializable]
    internal class ShowSubordinateTagsFlag : FSharpFunc<Unit, bool>
    {
      internal ShowSubordinateTagsFlag()
      {
      }

      public override bool Invoke(Unit unitVar0)
      {
        return Misc.gShowTagsOfSubordinateUsers;
      }
    }

    /// <summary>
    /// Entry work for filling the already-in-tabbles panel for the items in cts2. The steps run in
    /// a fixed order: fetch tags, toggle on the dispatcher, build tabbles, fetch init data, add
    /// items.
    /// </summary>
    [Serializable]
    internal class QuickTagOrUntagWorker : FSharpFunc<Unit, Unit>
    {
      public FSharpList<Tabbles_decl.ctInDbFormat> cts2;
      public Tabbles_decl.userData uid;
      public wnd_add_or_combine_tabbles wnd;

      internal QuickTagOrUntagWorker(FSharpList<Tabbles_decl.ctInDbFormat> cts2, Tabbles_decl.userData uid, wnd_add_or_combine_tabbles wnd)
      {
        this.cts2 = cts2;
        this.uid = uid;
        this.wnd = wnd;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // One merged list covers all items in cts2, so a tag shared by several items yields one
        // entry rather than one per item.
        FSharpList<Tabbles_decl.phTag> tags = dbFunctionsWithTransactions.getTagsOfCtsMerged("8  uiQuickTagOrUntagCts", cts2);
        // The toggle action is queued before any item is built, and it receives the same merged
        // tag list used below.
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ToggleAlreadyInPanelAction(wnd, tags));
        // PhysicalTabbleSequence starts from the tags with null and zero for its other state.
        // ToList materialises it, because the data call below takes a list.
        FSharpList<Tabbles_decl.phTabble> tabbles = SeqModule.ToList<Tabbles_decl.phTabble>(new PhysicalTabbleSequence(tags, null, null, 0, null));
        // The subordinate-users flag is read once under critSec, so a single value applies to the
        // whole call. Every returned init-data record produces one item through
        // TabbleItemInitializer.
        ListModule.Iterate<Tabbles_decl.logicalTabbleWithInitData>(new TabbleItemInitializer(cts2, uid, wnd), dbFunctionsWithTransactions.uiInitOrUpdateTabbleElementGetData(Tabbles_decl.critSec<bool>(new ShowSubordinateTagsFlag()), "uiQuickTagOrUntagCts", tabbles));
        return null;
      }
    }

    /// <summary>
    /// First stage of a curried 15-argument call to quickFillTreeBg. It takes the first five
    /// arguments (token, typing state, tree data, user data, priority) and returns a binder for the
    /// next five.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeFactory : OptimizedClosures.FSharpFunc<CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, Tabbles_decl.userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
    {
      internal QuickFillTreeFactory()
      {
      }

      public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
      {
        return new QuickFillTreeBinder(this, cancToken, ccsddt, treeData, uid, dp);
      }
    }

    /// <summary>
    /// Second stage: it keeps the first five values and takes the tree view, the wrap panel, the
    /// selector, the typed-something flag and the pattern.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeBinder : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
    {
      public QuickFillTreeFactory Factory;
      public CancellationToken cancToken;
      public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;
      public Misc.suggestedTabblesComputationResult treeData;
      public Tabbles_decl.userData uid;
      public DispatcherPriority dp;

      internal QuickFillTreeBinder(QuickFillTreeFactory factory, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
      {
        Factory = factory;
        this.cancToken = cancToken;
        this.ccsddt = ccsddt;
        this.treeData = treeData;
        this.uid = uid;
        this.dp = dp;
      }

      public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, String pat)
      {
        return new QuickFillTreeInvoker(Factory, cancToken, ccsddt, treeData, uid, dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
      }
    }

    /// <summary>
    /// Final stage: it holds all ten earlier values and takes the last five, after which
    /// quickFillTreeBg runs.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeInvoker : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Style, Misc.QuickOpenDisableDropDownMenu, Unit>
    {
      public QuickFillTreeFactory Factory;
      public CancellationToken cancToken;
      public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;
      public Misc.suggestedTabblesComputationResult treeData;
      public Tabbles_decl.userData uid;
      public DispatcherPriority dp;
      public QuickFillTreeBinder Binder;
      public TreeView tv;
      public WrapPanel wp_tabbles;
      public uc_quick_tabble_selector ts;
      public bool ho_digitato_qualcosa;
      public String pat;

      internal QuickFillTreeInvoker(QuickFillTreeFactory factory, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp, QuickFillTreeBinder binder, TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, String pat)
      {
        Factory = factory;
        this.cancToken = cancToken;
        this.ccsddt = ccsddt;
        this.treeData = treeData;
        this.uid = uid;
        this.dp = dp;
        Binder = binder;
        this.tv = tv;
        this.wp_tabbles = wp_tabbles;
        this.ts = ts;
        this.ho_digitato_qualcosa = ho_digitato_qualcosa;
        this.pat = pat;
      }

      /// <summary>
      /// The first five values are read back through Binder instead of this object's own copies.
      /// Both were set from the same arguments, so they match. The argument order follows
      /// quickFillTreeBg's parameter order exactly.
      /// </summary>
      public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Style tviStyle, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
      {
        QuickFillTreeBinder binder = Binder;
        mainRec.quickFillTreeBg(binder.cancToken, binder.ccsddt, binder.treeData, binder.uid, binder.dp, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
        return null;
      }
    }

    /// <summary>
    /// First stage of a curried 14-argument call to riempi_lista_tabble_recenti_per_dialog_bg. The
    /// arguments are split five, five and four across the three Invoke calls.
    /// </summary>
    [Serializable]
    internal class RecentListFactory : OptimizedClosures.FSharpFunc<CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>
    {
      internal RecentListFactory()
      {
      }

      public override FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>> Invoke(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
      {
        return new RecentListBinder(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
      }
    }

    /// <summary>
    /// Second stage: it keeps the token, priority, list view, flag and wrap panel, and takes the
    /// selector, sort, matching list, typed flag and pattern.
    /// </summary>
    [Serializable]
    internal class RecentListBinder : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, Tabbles_decl.compact_sort, FSharpList<Tabbles_decl.logicalTabbleWithInitData>, bool, String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>
    {
      public RecentListFactory Factory;
      public CancellationToken canc;
      public DispatcherPriority dp;
      public ListView lv_recenti;
      public bool devoVedereSoloTabbleNormaliLocali;
      public WrapPanel wp_tabbles;

      internal RecentListBinder(RecentListFactory factory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
      {
        Factory = factory;
        this.canc = canc;
        this.dp = dp;
        this.lv_recenti = lv_recenti;
        this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
        this.wp_tabbles = wp_tabbles;
      }

      public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>> Invoke(uc_quick_tabble_selector ts, Tabbles_decl.compact_sort cs, FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, String pat)
      {
        return new RecentListInvoker(Factory, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
      }
    }

    /// <summary>
    /// Final stage holding ten captured values. It waits for the matching criterion, window,
    /// arrange mode and user data.
    /// </summary>
    [Serializable]
    internal class RecentListInvoker : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Tabbles_decl.userData, Unit>
    {
      public RecentListFactory Factory;
      public CancellationToken canc;
      public DispatcherPriority dp;
      public ListView lv_recenti;
      public bool devoVedereSoloTabbleNormaliLocali;
      public WrapPanel wp_tabbles;
      public RecentListBinder Binder;
      public uc_quick_tabble_selector ts;
      public Tabbles_decl.compact_sort cs;
      public FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat;
      public bool ho_digitato_qualcosa;
      public String pat;

      internal RecentListInvoker(RecentListFactory factory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles, RecentListBinder binder, uc_quick_tabble_selector ts, Tabbles_decl.compact_sort cs, FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, String pat)
      {
        Factory = factory;
        this.canc = canc;
        this.dp = dp;
        this.lv_recenti = lv_recenti;
        this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
        this.wp_tabbles = wp_tabbles;
        Binder = binder;
        this.ts = ts;
        this.cs = cs;
        this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
        this.ho_digitato_qualcosa = ho_digitato_qualcosa;
        this.pat = pat;
      }

      /// <summary>
      /// The first five values come from Binder and the rest from this object's fields. The order
      /// must match the target's parameters, since several share the bool and String types.
      /// </summary>
      public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Tabbles_decl.userData uid)
      {
        RecentListBinder binder = Binder;
        mainRec.riempi_lista_tabble_recenti_per_dialog_bg(binder.canc, binder.dp, binder.lv_recenti, binder.devoVedereSoloTabbleNormaliLocali, binder.wp_tabbles, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat, mc, dialog_win, arm, uid);
        return null;
      }
    }

    /// <summary>
    /// Rebuilds the quick dialog's list for wnd when invoked.
    /// </summary>
    [Serializable]
    internal class QuickDialogRebuildAction : FSharpFunc<Unit, Unit>
    {
      public wnd_add_or_combine_tabbles wnd;

      internal QuickDialogRebuildAction(wnd_add_or_combine_tabbles wnd)
      {
        this.wnd = wnd;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // Fresh, stateless factory instances are passed on each call. The arrange mode is read
        // from the global at call time, and the dropdown menu is always enabled here.
        mainSplit2.onTextChangedInQuickDialog_RebuildList<Misc.QuickOpenDisableDropDownMenu>(new QuickFillTreeFactory(), new RecentListFactory(), wnd.ts, wnd, Misc.gArrangeModeQuickTag, Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu);
        return null;
      }
    }


}
