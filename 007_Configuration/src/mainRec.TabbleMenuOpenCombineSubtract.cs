/*
 * Builds the function objects behind a tabble context menu: click handlers for its items,
 * predicates that compare tabbles with the active tabbles of a file panel, and thunks that start
 * combo searches through Misc.execInThread. A click handler first calls CloseQuickDialog. It then
 * either queues a thunk that carries the user, the tabble list and the file panel, or passes a
 * code string to fail2 when a needed panel is absent. It runs its cleanup function either itself
 * or inside the queued thunk. The thunks forward to createComboSearchFp, createComboSearchDesktop,
 * activateSearchFp or mainSplit2 helpers, and pass adapter objects such as ActivateSearchFpFactory
 * so those helpers can call back with their own arguments. Event wiring uses adapters that turn a
 * curried F# callback into a RoutedEventHandler, and objects that add or remove such a handler on
 * a MenuItem's Click event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class mainRec
{
  /// <summary>
  /// Adapts a curried F# callback, taking the sender and then the event args, to the shape of a
  /// RoutedEventHandler; RoutedEventHandlerFactory12 wraps its Invoke in a delegate.
  /// </summary>
  [Serializable]
  class RoutedEventCallbackWrapper3
  {
    /// <summary>
    /// Hidden from debugger variable windows only; it has no effect on behaviour.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public RoutedEventCallbackWrapper3(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // InvokeFast applies both arguments in one call when the callback is an optimized
      // two-argument closure, instead of first building a partial function for the sender.
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Subscribes a given handler to the captured menu item's Click event, packaged as an F# function
  /// from RoutedEventHandler to unit.
  /// </summary>
  [Serializable]
  class MenuItemClickAdder2 : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem mi;

    internal MenuItemClickAdder2(MenuItem mi)
    {
      this.mi = mi;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.mi.Click += eventDelegate;
      // F# represents unit as null, so null is the only value this function returns.
      return (Unit) null;
    }
  }

  /// <summary>
  /// Counterpart of MenuItemClickAdder2. Removal only detaches a delegate equal to one added
  /// earlier, and delegates from separate RoutedEventHandlerConverter calls wrap different holder
  /// objects, so they are not equal; the same delegate instance must be given to both.
  /// </summary>
  [Serializable]
  class MenuItemClickRemover2 : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem mi;

    internal MenuItemClickRemover2(MenuItem mi)
    {
      this.mi = mi;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.mi.Click -= eventDelegate;
      return (Unit) null;
    }
  }

  /// <summary>
  /// Same adapter as RoutedEventCallbackWrapper3; RoutedEventHandlerConverter builds this one.
  /// </summary>
  [Serializable]
  class RoutedEventCallbackHolder2
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public RoutedEventCallbackHolder2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Tests one active tabble of a file panel against TargetAka. It accepts either the target tabble
  /// itself or the form that Misc.negaAk produces for it with the user's udUid.
  /// </summary>
  [Serializable]
  class MatchesAkaOrNegatedPredicate : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
  {
    public Tabbles_decl.userData uid;

    public Misc.AkEntry TargetAka;

    internal MatchesAkaOrNegatedPredicate(Tabbles_decl.userData uid, Misc.AkEntry aka)
    {
      this.uid = uid;
      this.TargetAka = aka;
    }

    public override bool Invoke(Tabbles_decl.activeTabbleAndData at)
    {
      // The negated form is computed again on every call, so once for each element that
      // HasMatchingTabblePredicate scans.
      Tabbles_decl.phTabble t1 = Misc.negaAk(this.TargetAka.tabble, this.uid.udUid);
      // Both tests use F# structural equality through GenericEqualityComparer, so two separate
      // phTabble values with equal contents match.
      if (at.atdAt.at_ak.Equals((object) t1, LanguagePrimitives.GenericEqualityComparer))
        return true;
      Tabbles_decl.phTabble at_ak = at.atdAt.at_ak;
      Tabbles_decl.phTabble tabble = this.TargetAka.tabble;
      return at_ak.Equals((object) tabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// True when the panel's ats sequence holds an entry equal to the aka's tabble or to its negated
  /// form; an empty ats gives false.
  /// </summary>
  [Serializable]
  class HasMatchingTabblePredicate : FSharpFunc<Misc.AkEntry, bool>
  {
    public Tabbles_decl.userData uid;

    public BelmeVan.wnd_file_panel FilePanel;

    internal HasMatchingTabblePredicate(Tabbles_decl.userData uid, BelmeVan.wnd_file_panel fp)
    {
      this.uid = uid;
      this.FilePanel = fp;
    }

    public override bool Invoke(Misc.AkEntry aka)
    {
      // A new MatchesAkaOrNegatedPredicate is built for each aka tested; SeqModule.Exists stops at
      // the first match, so there is at most one predicate call per active tabble.
      return SeqModule.Exists<Tabbles_decl.activeTabbleAndData>((FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>) new mainRec.MatchesAkaOrNegatedPredicate(this.uid, aka), (IEnumerable<Tabbles_decl.activeTabbleAndData>) this.FilePanel.ats);
    }
  }

  /// <summary>
  /// Stateless predicate that reads only the entry's tabble.
  /// </summary>
  [Serializable]
  class IsPtsTag1Check : FSharpFunc<Misc.AkEntry, bool>
  {
    internal IsPtsTag1Check()
    {
    }

    public override bool Invoke(Misc.AkEntry aka)
    {
      Tabbles_decl.phTabble tabble = aka.tabble;
      if (tabble is Tabbles_decl.phTabble.Pts)
      {
        Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts) tabble;
        // This is true only for a Pts whose item has Tag 1. Every other case, including
        // Ptw, gives false.
        return pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder;
      }
      return false;
    }
  }

  /// <summary>
  /// Stateless predicate that judges a Ptw and a Pts by different sets of tags.
  /// </summary>
  [Serializable]
  class IsPtwOrPtsTagMatchPredicate : FSharpFunc<Misc.AkEntry, bool>
  {
    internal IsPtwOrPtsTagMatchPredicate()
    {
    }

    public override bool Invoke(Misc.AkEntry aka)
    {
      Tabbles_decl.phTabble tabble = aka.tabble;
      if (tabble is Tabbles_decl.phTabble.Ptw)
      {
        Tabbles_decl.phTabble.Ptw ptw = (Tabbles_decl.phTabble.Ptw) tabble;
        // A Ptw matches only when its item Tag is 1.
        return ptw.Item.Tag == Tabbles_decl.physicalTabbleWhere.Tags.PtwExtensionIs;
      }
      // Any value that is not a Ptw is treated as a Pts. Pts items with Tags 0, 2
      // and 3 match, and all other Tags do not.
      Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts) tabble;
      switch (pts.Item.Tag)
      {
        case Tabbles_decl.physicalTabbleSet.Tags.PtsTag:
        case Tabbles_decl.physicalTabbleSet.Tags.PtsIsUrl:
        case Tabbles_decl.physicalTabbleSet.Tags.PtsIsTagged:
          return true;
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Turns a curried callback into a RoutedEventHandler by wrapping it in a fresh
  /// RoutedEventCallbackHolder2, so each call returns a delegate that is not equal to earlier ones.
  /// </summary>
  [Serializable]
  class RoutedEventHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal RoutedEventHandlerConverter()
    {
    }

    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new mainRec.RoutedEventCallbackHolder2(callback).Invoke);
    }
  }

  /// <summary>
  /// Closure that holds the first five arguments of activateSearchFp, while the four it receives in
  /// Invoke complete the call. Only ActivateSearchFpFactory builds it, passing itself as Owner.
  /// </summary>
  [Serializable]
  class ActivateSearchFpAction : OptimizedClosures.FSharpFunc<Misc.reset_file_filter, Misc.forceRebuildTree, Tabbles_decl.userData, Tabbles_decl.initTabbleElementData, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public mainRec.ActivateSearchFpFactory Owner;

    public Tabbles_decl.phTabble Key;

    public Tabbles_decl.HtwaHandle htwa;

    public bool save_undo_info;

    public BelmeVan.wnd_file_panel FilePanel;

    public FSharpOption<Misc.ctToHighlight> ctToHighlight;

    [DebuggerNonUserCode]
    internal ActivateSearchFpAction(mainRec.ActivateSearchFpFactory ign, Tabbles_decl.phTabble ak, Tabbles_decl.HtwaHandle htwa, bool save_undo_info, BelmeVan.wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
    {
      this.Owner = ign;
      this.Key = ak;
      this.htwa = htwa;
      this.save_undo_info = save_undo_info;
      this.FilePanel = fp;
      this.ctToHighlight = ctToHighlight;
    }

    [DebuggerNonUserCode]
    public override Unit Invoke(Misc.reset_file_filter rf, Misc.forceRebuildTree frt, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData dat)
    {
      Tabbles_decl.phTabble ak = this.Key;
      Tabbles_decl.HtwaHandle htwa = this.htwa;
      bool save_undo_info = this.save_undo_info;
      BelmeVan.wnd_file_panel fp = this.FilePanel;
      FSharpOption<Misc.ctToHighlight> ctToHighlight = this.ctToHighlight;
      mainRec.activateSearchFp(ak, htwa, save_undo_info, fp, ctToHighlight, rf, frt, uid, dat);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Stateless five-argument adapter that lets mainSplit2.addTabblesToAddressBarWithMinus call
  /// createComboSearchFp with arguments it chooses.
  /// </summary>
  [Serializable]
  class CreateComboSearchFpWrapper : OptimizedClosures.FSharpFunc<bool, FSharpList<Misc.AkEntry>, bool, BelmeVan.wnd_file_panel, Tabbles_decl.userData, Unit>
  {
    internal CreateComboSearchFpWrapper()
    {
    }

    public override Unit Invoke(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, bool save_undo_info, BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
    {
      mainRec.createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Thunk that TabbleMenuSecondaryClickHandler queues through Misc.execInThread; it captures the
  /// user, the tabble list and the panel so the call can run later.
  /// </summary>
  [Serializable]
  class AddTabblesToAddressBarAction : FSharpFunc<Unit, Unit>
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Misc.AkEntry> akas;

    public BelmeVan.wnd_file_panel FilePanel;

    internal AddTabblesToAddressBarAction(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, BelmeVan.wnd_file_panel fp)
    {
      this.uid = uid;
      this.akas = akas;
      this.FilePanel = fp;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Fresh ActivateSearchFpFactory and CreateComboSearchFpWrapper objects give the helper its
      // ways to activate one tabble and to build a combo search; the helper's Unit result becomes
      // this thunk's result.
      return mainSplit2.addTabblesToAddressBarWithMinus<Misc.ctToHighlight, Unit>(this.akas, this.FilePanel, this.uid, new mainRec.ActivateSearchFpFactory(), new mainRec.CreateComboSearchFpWrapper());
    }
  }

  /// <summary>
  /// Click handler that sends the menu's tabble list to the file panel's address bar through
  /// addTabblesToAddressBarWithMinus.
  /// </summary>
  [Serializable]
  class TabbleMenuSecondaryClickHandler
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Misc.AkEntry> akas;

    public Misc.tabble_menu_kind MenuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> OptionalFilePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public TabbleMenuSecondaryClickHandler(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<BelmeVan.wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.uid = uid;
      this.akas = akas;
      this.MenuKind = tkm;
      this.OptionalFilePanel = mfp2;
      this.cleanupCode = cleanupCode;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // CloseQuickDialog runs first, on the UI thread, before any work is queued. Both branches below rely on
      // it having already run.
      mainRec.CloseQuickDialog(this.MenuKind, null);
      FSharpOption<BelmeVan.wnd_file_panel> mfp2 = this.OptionalFilePanel;
      // F# represents None as null, so this test is how an absent panel is detected.
      if (mfp2 != null)
      {
        BelmeVan.wnd_file_panel fp = mfp2.Value;
        Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.AddTabblesToAddressBarAction(this.uid, this.akas, fp));
      }
      else
      {
        // With no panel, nothing is queued and fail2 receives a code string; if fail2 returns, the
        // handler goes on to cleanup.
        Tabbles_decl.fail2<Unit>("vb0b9bn");
      }
      // Cleanup is called by the handler right after the thunk is handed to execInThread, and is
      // not part of the queued thunk.
      this.cleanupCode.Invoke((Unit) null);
    }
  }

  /// <summary>
  /// Thunk built by AddAkasMenuClickHandler. Unlike TabbleMenuSecondaryClickHandler, it checks the
  /// optional panel and calls cleanup itself, so both happen when the thunk runs.
  /// </summary>
  [Serializable]
  class AddAkasToFpAction : FSharpFunc<Unit, Unit>
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Misc.AkEntry> akas;

    public FSharpOption<BelmeVan.wnd_file_panel> OptionalFilePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    internal AddAkasToFpAction(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, FSharpOption<BelmeVan.wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.uid = uid;
      this.akas = akas;
      this.OptionalFilePanel = mfp2;
      this.cleanupCode = cleanupCode;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      FSharpOption<BelmeVan.wnd_file_panel> mfp2 = this.OptionalFilePanel;
      if (mfp2 != null)
      {
        // aggiungi_tabbles_all_atb_fp_aka receives a CreateComboSearchFpFunc so it can build the
        // combo search with arguments it chooses.
        mainSplit2.aggiungi_tabbles_all_atb_fp_aka(this.akas, mfp2.Value, new mainRec.CreateComboSearchFpFunc(), this.uid);
      }
      else
      {
        Tabbles_decl.fail2<Unit>("b9biaaa");
      }
      // Cleanup runs on both branches, and its Unit result becomes the thunk's result.
      return this.cleanupCode.Invoke((Unit) null);
    }
  }

  /// <summary>
  /// Click handler that closes the quick dialog and queues AddAkasToFpAction, passing the optional
  /// panel and the cleanup through unchanged; the panel check and the cleanup happen in that
  /// action.
  /// </summary>
  [Serializable]
  class AddAkasMenuClickHandler
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Misc.AkEntry> akas;

    public Misc.tabble_menu_kind MenuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> OptionalFilePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public AddAkasMenuClickHandler(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<BelmeVan.wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.uid = uid;
      this.akas = akas;
      this.MenuKind = tkm;
      this.OptionalFilePanel = mfp2;
      this.cleanupCode = cleanupCode;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      mainRec.CloseQuickDialog(this.MenuKind, null);
      Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.AddAkasToFpAction(this.uid, this.akas, this.OptionalFilePanel, this.cleanupCode));
    }
  }

  /// <summary>
  /// Turns an ActiveTabbleEntry of a file panel into an AkEntry whose placement is a point on that
  /// panel.
  /// </summary>
  [Serializable]
  class SaToAkaMapper : FSharpFunc<BelmeVan.ActiveTabbleEntry, Misc.AkEntry>
  {
    public BelmeVan.wnd_file_panel FilePanel;

    internal SaToAkaMapper(BelmeVan.wnd_file_panel fp)
    {
      this.FilePanel = fp;
    }

    public override Misc.AkEntry Invoke(BelmeVan.ActiveTabbleEntry sa)
    {
      // TranslatePoint maps Misc.p00 from the entry's own element into canvas_anim coordinates;
      // WPF requires both elements to share a visual tree for this mapping.
      Point pp = sa.sa_ist.ist_uiel.TranslatePoint(Misc.p00, (UIElement) this.FilePanel.canvas_anim);
      // The tabble, ist_wctpti and ist_dat are copied from the entry, and only the placement is
      // new.
      return new Misc.AkEntry(sa.sa_ak, sa.sa_ist.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(pp), sa.sa_ist.ist_dat);
    }
  }

  /// <summary>
  /// Exact-match test: unlike MatchesAkaOrNegatedPredicate, it does not accept the negated form.
  /// </summary>
  [Serializable]
  class MatchesAkaTabblePredicate : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
  {
    public Misc.AkEntry TargetAka;

    internal MatchesAkaTabblePredicate(Misc.AkEntry aka)
    {
      this.TargetAka = aka;
    }

    public override bool Invoke(Tabbles_decl.activeTabbleAndData at2)
    {
      Tabbles_decl.phTabble at_ak = at2.atdAt.at_ak;
      Tabbles_decl.phTabble tabble = this.TargetAka.tabble;
      return at_ak.Equals((object) tabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// True when some active tabble of the panel equals the aka's tabble; an empty ats gives false.
  /// </summary>
  [Serializable]
  class HasAkaInFpPredicate : FSharpFunc<Misc.AkEntry, bool>
  {
    public BelmeVan.wnd_file_panel FilePanel;

    internal HasAkaInFpPredicate(BelmeVan.wnd_file_panel fp)
    {
      this.FilePanel = fp;
    }

    public override bool Invoke(Misc.AkEntry aka)
    {
      return SeqModule.Exists<Tabbles_decl.activeTabbleAndData>((FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>) new mainRec.MatchesAkaTabblePredicate(aka), (IEnumerable<Tabbles_decl.activeTabbleAndData>) this.FilePanel.ats);
    }
  }

  /// <summary>
  /// Thunk that TabbleMenuClickHandler queues for its file panel branch.
  /// </summary>
  [Serializable]
  class CreateFpComboSearchAction : FSharpFunc<Unit, Unit>
  {
    public Tabbles_decl.userData uid;

    public BelmeVan.wnd_file_panel FilePanel;

    public FSharpList<Misc.AkEntry> akas;

    internal CreateFpComboSearchAction(Tabbles_decl.userData uid, BelmeVan.wnd_file_panel fp, FSharpList<Misc.AkEntry> akas)
    {
      this.uid = uid;
      this.FilePanel = fp;
      this.akas = akas;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Both flags are true, which by the parameter names in CreateComboSearchFpFunc means the
      // text filter is reset and undo info is saved.
      mainRec.createComboSearchFp(true, this.akas, true, this.FilePanel, this.uid);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Same test as MatchesAkaTabblePredicate; IsNewAkaPredicate builds this one.
  /// </summary>
  [Serializable]
  class MatchesAkaPredicate : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
  {
    public Misc.AkEntry TargetAka;

    internal MatchesAkaPredicate(Misc.AkEntry aka)
    {
      this.TargetAka = aka;
    }

    public override bool Invoke(Tabbles_decl.activeTabbleAndData at2)
    {
      Tabbles_decl.phTabble at_ak = at2.atdAt.at_ak;
      Tabbles_decl.phTabble tabble = this.TargetAka.tabble;
      return at_ak.Equals((object) tabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Inverse of HasAkaInFpPredicate: true when no active tabble of the panel equals the aka's
  /// tabble, so with an empty ats every aka counts as new.
  /// </summary>
  [Serializable]
  class IsNewAkaPredicate : FSharpFunc<Misc.AkEntry, bool>
  {
    public BelmeVan.wnd_file_panel FilePanel;

    internal IsNewAkaPredicate(BelmeVan.wnd_file_panel fp)
    {
      this.FilePanel = fp;
    }

    public override bool Invoke(Misc.AkEntry aka)
    {
      return !SeqModule.Exists<Tabbles_decl.activeTabbleAndData>((FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>) new mainRec.MatchesAkaPredicate(aka), (IEnumerable<Tabbles_decl.activeTabbleAndData>) this.FilePanel.ats);
    }
  }

  /// <summary>
  /// Stateless predicate that reads only the entry's tabble.
  /// </summary>
  [Serializable]
  class IsPtsTag1Predicate : FSharpFunc<Misc.AkEntry, bool>
  {
    internal IsPtsTag1Predicate()
    {
    }

    public override bool Invoke(Misc.AkEntry aka)
    {
      Tabbles_decl.phTabble tabble = aka.tabble;
      if (tabble is Tabbles_decl.phTabble.Pts)
      {
        Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts) tabble;
        // This is the same rule as IsPtsTag1Check: Pts with Tag 1 only.
        return pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder;
      }
      return false;
    }
  }

  /// <summary>
  /// Click handler that starts a combo search. It uses the panel's active tabbles for any menu kind
  /// other than a quick dialog, and the dialog's own tabble list when the menu belongs to a quick
  /// dialog.
  /// </summary>
  [Serializable]
  class TabbleMenuClickHandler
  {
    public Tabbles_decl.userData uid;

    public Misc.tabble_menu_kind MenuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> OptionalFilePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public TabbleMenuClickHandler(Tabbles_decl.userData uid, Misc.tabble_menu_kind tkm, FSharpOption<BelmeVan.wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.uid = uid;
      this.MenuKind = tkm;
      this.OptionalFilePanel = mfp2;
      this.cleanupCode = cleanupCode;
    }

    internal void Invoke(object obj, RoutedEventArgs evArg)
    {
      mainRec.CloseQuickDialog(this.MenuKind, null);
      Misc.tabble_menu_kind tkm = this.MenuKind;
      // Only a Tkm_quick_dialog reaches the else branch; Tkm_clickedTabbleInTree and every other
      // kind, including a null value, take this one.
      if (tkm is Misc.tabble_menu_kind.Tkm_clickedTabbleInTree || !(tkm is Misc.tabble_menu_kind.Tkm_quick_dialog))
      {
        FSharpOption<BelmeVan.wnd_file_panel> mfp2 = this.OptionalFilePanel;
        if (mfp2 != null)
        {
          BelmeVan.wnd_file_panel fp = mfp2.Value;
          // The list is built before queuing, from fp.sas as it stands at click time. Filter and
          // Map keep the order, so if SaNonNegativeFilter keeps entries 1 and 3 of three, akas
          // holds their two AkEntry values in that order.
          FSharpList<BelmeVan.ActiveTabbleEntry> filtered = ListModule.Filter<BelmeVan.ActiveTabbleEntry>((FSharpFunc<BelmeVan.ActiveTabbleEntry, bool>) new mainRec.SaNonNegativeFilter(), fp.sas);
          FSharpList<Misc.AkEntry> akas = ListModule.Map<BelmeVan.ActiveTabbleEntry, Misc.AkEntry>((FSharpFunc<BelmeVan.ActiveTabbleEntry, Misc.AkEntry>) new mainRec.SaToAkaMapper(fp), filtered);
          Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.CreateFpComboSearchAction(this.uid, fp, akas));
        }
        else
        {
          // With no panel, nothing is queued and fail2 receives a code string.
          Tabbles_decl.fail2<Unit>("bg894i9krvv,.c");
        }
      }
      else
      {
        // The cast holds because the condition above sends every kind that is not a quick dialog
        // to the other branch.
        Misc.tabble_menu_kind.Tkm_quick_dialog tkm_quick_dialog = (Misc.tabble_menu_kind.Tkm_quick_dialog) tkm;
        Misc.DialogMenuData it = tkm_quick_dialog.item;
        // Each dialog tabble is paired with Htwa_from_dialog. A dialog with no tabbles gives an
        // empty list, which is still queued.
        FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> sas = ListModule.Map<Tabbles_decl.logicalTabbleWithInitData, Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>((FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>) new mainRec.DialogHtwaTupleMapper(), it.tabbles);
        Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.CreateDesktopComboSearchAction(this.uid, sas));
      }
      // Cleanup runs after either branch, in the handler itself rather than in the queued thunk.
      this.cleanupCode.Invoke((Unit) null);
    }
  }

  /// <summary>
  /// Stateless mapper that pairs a tabble, unchanged, with HtwaHandle.Htwa_from_dialog.
  /// </summary>
  [Serializable]
  class DialogHtwaTupleMapper : FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>
  {
    internal DialogHtwaTupleMapper()
    {
    }

    public override Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle> Invoke(Tabbles_decl.logicalTabbleWithInitData lti)
    {
      return new Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>(lti, Tabbles_decl.HtwaHandle.Htwa_from_dialog);
    }
  }

  /// <summary>
  /// Thunk that TabbleMenuClickHandler queues for its quick-dialog branch.
  /// </summary>
  [Serializable]
  class CreateDesktopComboSearchAction : FSharpFunc<Unit, Unit>
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> TabbleSearchPairs;

    internal CreateDesktopComboSearchAction(Tabbles_decl.userData uid, FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> sas)
    {
      this.uid = uid;
      this.TabbleSearchPairs = sas;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The first argument is passed as null.
      mainRec.createComboSearchDesktop(null, this.TabbleSearchPairs, this.uid);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Same behaviour as MenuItemClickAdder2, with the menu item held in a field named MenuItem.
  /// </summary>
  [Serializable]
  class MenuItemClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem MenuItem;

    internal MenuItemClickSubscriber(MenuItem mi)
    {
      this.MenuItem = mi;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.MenuItem.Click += eventDelegate;
      return (Unit) null;
    }
  }

  /// <summary>
  /// Counterpart of MenuItemClickSubscriber; the delegate-equality rule noted on
  /// MenuItemClickRemover2 applies here too.
  /// </summary>
  [Serializable]
  class MenuItemClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem MenuItem;

    internal MenuItemClickUnsubscriber(MenuItem mi)
    {
      this.MenuItem = mi;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.MenuItem.Click -= eventDelegate;
      return (Unit) null;
    }
  }

  /// <summary>
  /// Same adapter as CreateComboSearchFpWrapper; AddAkasToFpAction passes this one to
  /// aggiungi_tabbles_all_atb_fp_aka.
  /// </summary>
  [Serializable]
  class CreateComboSearchFpFunc : OptimizedClosures.FSharpFunc<bool, FSharpList<Misc.AkEntry>, bool, BelmeVan.wnd_file_panel, Tabbles_decl.userData, Unit>
  {
    internal CreateComboSearchFpFunc()
    {
    }

    public override Unit Invoke(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, bool save_undo_info, BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
    {
      mainRec.createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Same conversion as RoutedEventHandlerConverter, but through RoutedEventCallbackWrapper3; each
  /// call returns a new delegate.
  /// </summary>
  [Serializable]
  class RoutedEventHandlerFactory12 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal RoutedEventHandlerFactory12()
    {
    }

    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new mainRec.RoutedEventCallbackWrapper3(callback).Invoke);
    }
  }

  /// <summary>
  /// Partial application of activateSearchFp: the five arguments given to Invoke are stored in a
  /// new ActivateSearchFpAction, which is returned as a curried function of the remaining four.
  /// </summary>
  [Serializable]
  class ActivateSearchFpFactory : OptimizedClosures.FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.HtwaHandle, bool, BelmeVan.wnd_file_panel, FSharpOption<Misc.ctToHighlight>, FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>>>
  {
    internal ActivateSearchFpFactory()
    {
    }

    public override FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>> Invoke(Tabbles_decl.phTabble ak, Tabbles_decl.HtwaHandle htwa, bool save_undo_info, BelmeVan.wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
    {
      // The action derives from a four-argument optimized closure, so callers that apply all four
      // arguments at once reach its Invoke directly without building intermediate functions.
      return (FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>>) new mainRec.ActivateSearchFpAction(this, ak, htwa, save_undo_info, fp, ctToHighlight);
    }
  }
}
