/*
 * Builds the on-screen control for a tabble and reacts to drops onto tabbles. CreateTabbleElement
 * first derives a nucleus kind and an optional path from the tabble's shape, then picks sizing
 * numbers and flags from the target canvas, and constructs a ucTabbleSide.
 * uiCreateTabbleElementOfAk calls it for the three supported canvas kinds, runs
 * uiInitOrUpdateTabbleElement, and attaches the mouse and drag handlers. DropCtsOnShortcutFolder
 * accepts dropped items only when the targets expand to a single folder shortcut. HandleFileDrop
 * and AnimateNucleusGrow give visual feedback while files or a web address are dragged over a
 * tabble.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using dm = Microsoft.FSharp.Core.LanguagePrimitives;
using Tuple = System.Tuple;
using DragEventArgs = System.Windows.DragEventArgs;

public static partial class mainRec{
  /// <summary>
  /// Proceeds only when the expanded targets form a list of exactly one element, and that element
  /// is a folder shortcut. Otherwise it shows an error popup: for example, two folders, a single
  /// tag or an empty expansion all fall through to the final popup.
  /// </summary>
  internal static void DropCtsOnShortcutFolder(FSharpList<Tabbles_decl.ctInDbFormat> cts, FSharpList<Tabbles_decl.phTabble> aks, Unit unitVar){
    // The expander's output is turned into a list once, so its length and head can be inspected
    // without enumerating again.
    FSharpList<Tabbles_decl.phTabble> aksl = SeqModule.ToList<Tabbles_decl.phTabble>((IEnumerable<Tabbles_decl.phTabble>)new mainRec.PtsFolderExpander(aks, null, null, null, null, 0, null));
    // An empty F# list has a null tail, so this test means "at least one element".
    if(aksl.TailOrNull != null)
    {
      FSharpList<Tabbles_decl.phTabble> fSharpList = aksl;
      if(fSharpList.HeadOrDefault is Tabbles_decl.phTabble.Pts)
      {
        Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts)fSharpList.HeadOrDefault;
        if(pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder)
        {
          Tabbles_decl.physicalTabbleSet.PtsFolder ptsFolder = (Tabbles_decl.physicalTabbleSet.PtsFolder)pts.Item;
          // A null tail of the tail means the list holds exactly one element.
          if(fSharpList.TailOrNull.TailOrNull == null)
          {
            Tabbles_decl.logicalFolderShortcut lfs = ptsFolder.Item;
            // Both predicates are evaluated over every dropped item before either is acted on. If
            // any item matches the first one, the URL error wins, even when the second would also
            // match.
            bool flag2 = ListModule.Exists<Tabbles_decl.ctInDbFormat>((FSharpFunc<Tabbles_decl.ctInDbFormat, bool>)new mainRec.IsNotFileNorGenerated(), cts);
            bool flag3 = ListModule.Exists<Tabbles_decl.ctInDbFormat>((FSharpFunc<Tabbles_decl.ctInDbFormat, bool>)new mainRec.IsNotFileNorUrl(), cts);
            if(flag2)
            {
              popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.cannotDropUrlIntoFolder, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
              return;
            }
            if(flag3)
            {
              popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.cannotDropGenIntoFolder, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
              return;
            }
            // Reached only when no item matched either predicate; all items are pasted into this
            // one shortcut.
            mainRec.PasteCtsToFolder(cts, lfs, null);
            return;
          }
        }
      }
    }
    // Shown for every shape other than a single folder shortcut, including empty input and a lone
    // non-folder item, despite the message text.
    popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.moreThanOneShortcutFolderSelected, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
  }
  [CompilationArgumentCounts(new int[]{ 1, 1, 1 })]
  public static void onCtsDroppedOnAtomsOrVicev(FSharpList<Tabbles_decl.ctInDbFormat> cts, FSharpList<Tabbles_decl.phTabble> aks, Tabbles_decl.userData uid){
    // The arguments are captured in a closure and handed to Misc.execInThread instead of pasting
    // on the caller's thread.
    Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)new mainRec.PasteTabblesAction(cts, aks, uid));
  }
  /// <summary>
  /// Works in two stages. The tabble's case selects a (nucleusKind, path) pair, then wctpti alone
  /// decides two numeric arguments, label visibility and a boolean flag. For example, a tag equal
  /// to uid.udFavoritesTag in a dialog yields favorites, a null path, 0, 0.18 and no label.
  /// </summary>
  internal static TabbleControl CreateTabbleElement(Tabbles_decl.phTabble ak2, Tabbles_decl.what_canvas_to_put_tabble_into wctpti, bool selected, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData dat, Unit unitVar){
    Tuple<nucleusKind, string> tuple;
    if(ak2 is Tabbles_decl.phTabble.Pts)
    {
      Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts)ak2;
      switch(pts.Item.Tag)
      {
        case Tabbles_decl.physicalTabbleSet.Tags.PtsTag:
        {
          Tabbles_decl.phTag phTag = ((Tabbles_decl.physicalTabbleSet.PtsTag)pts.Item).Item;
          Tabbles_decl.phTag phTag2 = uid.udFavoritesTag;
          // Checked in the order favorites, computer, workspace, so the first match wins. Any
          // other tag gets the round nucleus.
          if(phTag.Equals(phTag2, dm.GenericEqualityComparer))
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.favorites, (string)null);
            break;
          }
          phTag2 = uid.udComputerTag;
          if(phTag.Equals(phTag2, dm.GenericEqualityComparer))
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.computer, (string)null);
            break;
          }
          phTag2 = uid.udWorkspaceTag;
          if(phTag.Equals(phTag2, dm.GenericEqualityComparer))
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.workspace, (string)null);
            break;
          }
          tuple = new Tuple<nucleusKind, string>(nucleusKind.round, (string)null);
          break;
        }
        case Tabbles_decl.physicalTabbleSet.Tags.PtsFolder:
        {
          Tabbles_decl.logicalFolderShortcut logicalFolderShortcut = ((Tabbles_decl.physicalTabbleSet.PtsFolder)pts.Item).Item;
          try
          {
            // A None result keeps the raw database-format path, so the control still receives a
            // non-null path for a folder.
            FSharpOption<string> fullLocalPathOfDiskIdAndPathInDbFormat = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(logicalFolderShortcut.lfDiskId, logicalFolderShortcut.lfPathInDbFormat);
            Tuple<nucleusKind, string> tuple2;
            if(fullLocalPathOfDiskIdAndPathInDbFormat != null)
            {
              string value = fullLocalPathOfDiskIdAndPathInDbFormat.Value;
              FSharpOption<string> pathRootMaybe = Misc.getPathRootMaybe2(value);
              if(pathRootMaybe != null)
              {
                string value2 = pathRootMaybe.Value;
                // When the resolved path equals its own root, the shortcut gets a disk icon
                // carrying the root string. Any deeper path, or a path with no root, gets the
                // folder kind carrying the full local path.
                if(string.Equals(value, value2))
                {
                  tuple2 = new Tuple<nucleusKind, string>(nucleusKind.diskWinIcon, value2);
                }
                else
                {
                  tuple2 = new Tuple<nucleusKind, string>(nucleusKind.folder, value);
                }
              }
              else
              {
                tuple2 = new Tuple<nucleusKind, string>(nucleusKind.folder, value);
              }
            }
            else
            {
              tuple2 = new Tuple<nucleusKind, string>(nucleusKind.folder, logicalFolderShortcut.lfPathInDbFormat);
            }
            tuple = tuple2;
          }
          catch(Exception ex)
          {
            // A non-Exception object thrown from other runtimes is unwrapped first, so the type
            // tests below see the real error.
            Exception ex2 = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException as Exception ?? ex : ex;
            Exception ex3 = ex2;
            ArgumentException expr_1F1 = ex3 as ArgumentException;
            if(expr_1F1 == null)
            {
              Exception expr_1FA = ex3 as PathTooLongException;
              if(expr_1FA == null)
              {
                // Any error other than an ArgumentException or PathTooLongException propagates.
                // The bare throw rethrows the caught exception with its stack intact.
                throw;
              }
            }
            // For the two tolerated errors, the fallback is the same as for an unresolved path:
            // folder kind with the database-format path.
            tuple = new Tuple<nucleusKind, string>(nucleusKind.folder, logicalFolderShortcut.lfPathInDbFormat);
          }
          break;
        }
        default:
          tuple = new Tuple<nucleusKind, string>(nucleusKind.round, (string)null);
          break;
      }
    }
    else
    {
      // Every non-Pts value is cast to Ptw here; a value of any other case would raise
      // InvalidCastException.
      Tabbles_decl.phTabble.Ptw ptw = (Tabbles_decl.phTabble.Ptw)ak2;
      switch(ptw.Item.Tag)
      {
        case Tabbles_decl.physicalTabbleWhere.Tags.PtwExtensionIs:
        {
          Tabbles_decl.physicalTabbleWhere.PtwExtensionIs ptwExtensionIs = (Tabbles_decl.physicalTabbleWhere.PtwExtensionIs)ptw.Item;
          // The "is" and "is not" variants map identically: a folder file type gives isAFolder,
          // anything else gives square.
          if(ptwExtensionIs.Item is Tabbles_decl.logicalFileType.LftFolder)
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, (string)null);
          }
          else
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.square, (string)null);
          }
          break;
        }
        case Tabbles_decl.physicalTabbleWhere.Tags.PtwExtensionIsNot:
        {
          Tabbles_decl.physicalTabbleWhere.PtwExtensionIsNot ptwExtensionIsNot = (Tabbles_decl.physicalTabbleWhere.PtwExtensionIsNot)ptw.Item;
          if(ptwExtensionIsNot.Item is Tabbles_decl.logicalFileType.LftFolder)
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, (string)null);
          }
          else
          {
            tuple = new Tuple<nucleusKind, string>(nucleusKind.square, (string)null);
          }
          break;
        }
        default:
          tuple = new Tuple<nucleusKind, string>(nucleusKind.round, (string)null);
          break;
      }
    }
    Tuple<nucleusKind, string> tuple3 = tuple;
    nucleusKind item = tuple3.Item1;
    string item2 = tuple3.Item2;
    // Per canvas: a child of an open tabble gets 6 and 0.28, atb gets 2 and 0.14, a dialog gets 0
    // and 0.18, and every other canvas gets 0 and 1. Both values become the fourth and fifth
    // constructor arguments.
    float item3;
    switch(wctpti.Tag)
    {
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctChildOfOpenTabble:
        item3 = 6f;
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
        item3 = 2f;
        break;
      default:
        item3 = 0f;
        break;
    }
    float item4;
    switch(wctpti.Tag)
    {
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctChildOfOpenTabble:
        item4 = 0.28f;
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
        item4 = 0.14f;
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_dialog:
        item4 = 0.18f;
        break;
      default:
        item4 = 1f;
        break;
    }
    // Only atb and dialog canvases hide the label.
    bool showLabel;
    switch(wctpti.Tag)
    {
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_dialog:
        showLabel = false;
        break;
      default:
        showLabel = true;
        break;
    }
    // True for atb, tree combinable children, tree fp and tabbles menu; every other canvas passes
    // false to the constructor.
    bool isFile_or_isFolder;
    switch(wctpti.Tag)
    {
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctTreeCombinableChildren:
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctTreeFp:
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctTabblesMenu:
        isFile_or_isFolder = true;
        break;
      default:
        isFile_or_isFolder = false;
        break;
    }
    // The constructor sets this by reference. When it comes back true, fail2 reports a missing
    // path that the control needed.
    bool errorSet = false;
    ucTabbleSide tabbleSide = new ucTabbleSide(isFile_or_isFolder, ak2, item, item3, item4, Globals.gBitmapTabblesLogo16, selected, item2, showLabel, dat, ref errorSet);
    if(errorSet)Tabbles_decl.fail2<Unit>("pased null path to ucTabbleSize constructor when it was needed");
    return (TabbleControl)tabbleSide;
  }
  /// <summary>
  /// Grows the nucleus scale to 1.15 on both axes over 0.08 seconds. With no From value, the
  /// animation starts from whatever the scale currently is.
  /// </summary>
  internal static void AnimateNucleusGrow(TabbleControl t, Unit unitVar0){
    Duration duration = new Duration(TimeSpan.FromSeconds(0.08));
    DoubleAnimation toto_nuc_anim = new DoubleAnimation();
    toto_nuc_anim.To=1.15;
    toto_nuc_anim.Duration=duration;
    ITabbleNucleus val_on_which_not_check_if_null = t.tcNucleus;
    // With a null nucleus, the origin adjustment is skipped, but both scale animations still
    // start.
    if( Operators.op_Inequality<ITabbleNucleus>(val_on_which_not_check_if_null,(ITabbleNucleus)null)){
      Transform scale = t.tcNucleus.itnFwel.LayoutTransform;
      ScaleTransform scale2 = (scale is ScaleTransform)?(ScaleTransform)scale:null; if(scale is ScaleTransform){
      ScaleTransform scale3=scale2;
        // The origin is half the layout ScaleX on both coordinates; for example, a ScaleX of 2
        // gives an origin of (1, 1).
        t.tcNucleus.itnFwel.RenderTransformOrigin = new Point(0.5 * (scale3.ScaleX) ,0.5 * (scale3.ScaleX));}}
    t.tcNucleusRenderTransformScale.BeginAnimation(ScaleTransform.ScaleXProperty,toto_nuc_anim);
    t.tcNucleusRenderTransformScale.BeginAnimation(ScaleTransform.ScaleYProperty,toto_nuc_anim);
  }
  /// <summary>
  /// Marks the event handled only for a file list or for text that passes the web-address test. In
  /// both cases it grows the nucleus and shows the drag hint window of the file panel. Anything
  /// else, including a null string, is left unhandled.
  /// </summary>
  internal static void HandleFileDrop(FSharpOption<wnd_file_panel> mfp, TabbleControl t, DragEventArgs ea, Unit unitVar){
    // When the data holds no file-drop list, this cast yields null, which sends control to the
    // text branch.
    string[] arrayOfFilenames = (string[]) ea.Data.GetData(DataFormats.FileDrop ) ;
    string theText;
    if(Operators.op_Equality<string[]>(arrayOfFilenames, null)){
      theText = (string)ea.Data.GetData("System.String") ;
      if(string.Equals(theText, null)){
        ea.Handled = false ;}
      else if(mainSplit2.testo_è_un_indirizzo_internet(theText)){
        ea.Handled = true  ;
        AnimateNucleusGrow(t, null);
        if(mfp != null){
          wnd_file_panel fp = mfp.Value;
          fp.wnd_drag_tabble.text1 = BelmeVan.Resource1.put_url_in_tabble ;
          fp.wnd_drag_tabble.Show();
        }
        else {
          // A recognised drag without a file panel is reported through fail2 rather than ignored.
          Tabbles_decl.fail2<Unit>("60otkfkl40");
        }
      }
      else{
        ea.Handled = false  ;}
    }
    else{
      ea.Handled = true ;
      AnimateNucleusGrow(t, null);
      if(mfp != null){
        wnd_file_panel fp = mfp.Value;
        // "(N)" becomes the file count in invariant culture and "{T}" becomes the tabble's
        // readable name. For example, three dropped files give "3".
        fp.wnd_drag_tabble.text1 = BelmeVan.Resource1.put_n_files_in_tabble.Replace("(N)", (arrayOfFilenames.Length.ToString(CultureInfo.InvariantCulture))).Replace("{T}", (Misc.stringOfAkForTabble( Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName , t.ak)));
        fp.wnd_drag_tabble.Show();
      }
      else {
        Tabbles_decl.fail2<Unit>("n966666898445467");
      }
    }
  }
  /// <param name="labParent">Used in the call to uiInitOrUpdateTabbleElement.</param>
  [CompilationArgumentCounts(new int[]{ 1, 1, 1, 1, 1, 1, 1, 1, 1 })]
  public static TabbleControl uiCreateTabbleElementOfAk<d>(Tabbles_decl.phTabble ak2, Tabbles_decl.labParentsForMoving labParent, Tabbles_decl.what_canvas_to_put_tabble_into wctpti, bool selected, FSharpOption<wnd_file_panel> mfp, FSharpOption<d> overrideColor, bool combinable, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData dat){
    TabbleControl tabbleControl;
    // Only atb, child-of-open-tabble and dialog canvases build a control. Every other tag goes to
    // fail2, so the steps below run only on a control it returned.
    switch(wctpti.Tag)
    {
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctChildOfOpenTabble:
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_dialog:
        tabbleControl = CreateTabbleElement(ak2, wctpti, selected, uid, dat, null);
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctTreeFp:
        tabbleControl = Tabbles_decl.fail2<TabbleControl>("desktop no more supported __ WctTreeFp");
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctptiDesktop:
        tabbleControl = Tabbles_decl.fail2<TabbleControl>("desktop no more supported __ WctptiDesktop");
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.Wctpti_file_panel:
        tabbleControl = Tabbles_decl.fail2<TabbleControl>("desktop no more supported __ Wctpti_file_panel");
        break;
      case Tabbles_decl.what_canvas_to_put_tabble_into.Tags.WctTabblesMenu:
        tabbleControl = Tabbles_decl.fail2<TabbleControl>("desktop no more supported __ WctTabblesMenu");
        break;
      default:
        tabbleControl = Tabbles_decl.fail2<TabbleControl>("g58uirkfkfvkc");
        break;
    }
    TabbleControl t = tabbleControl;
    // The control is initialised before any handler is attached, so the handlers see a configured
    // element.
    bool init = uiInitOrUpdateTabbleElement<d>(t, ak2, labParent, wctpti, selected, mfp, overrideColor, combinable, uid, dat);
    // Ball handlers are attached only when both the nucleus and its ball exist. The ball starts at
    // a scale of 5 on both axes.
    if(!dm.HashCompare.GenericEqualityIntrinsic<ITabbleNucleus>(t.tcNucleus,(ITabbleNucleus)null)
      && !dm.HashCompare.GenericEqualityIntrinsic<ucTabbleBall>(t.tcNucleus.itnBall,(ucTabbleBall)null)
      ){
      t.tcNucleus.itnBall.scaleTransf.ScaleX=5d;
      t.tcNucleus.itnBall.scaleTransf.ScaleY=5d;
      // Entering the ball starts the grow animation, and leaving it starts the pulse animation.
      t.tcNucleus.itnBall.MouseEnter += new System.Windows.Input.MouseEventHandler(new mainRec.BallEnterGrowAnimation(t).Invoke  )   ;

      t.tcNucleus.itnBall.MouseLeave += new System.Windows.Input.MouseEventHandler(new mainRec.BallEnterPulseAnimation(t).Invoke )   ;
      // A press on the ball of a tabble of a panel opens the popup of its sub-tabbles.
      if (mfp != null)
        Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new mainRec.AddMouseDownHandler2(t.tcNucleus.itnBall), new mainRec.RemoveMouseDownHandler2(t.tcNucleus.itnBall), new mainRec.MouseHandlerFactory()).AddHandler(new System.Windows.Input.MouseButtonEventHandler(new mainRec.TabbleClickHandler2(t, ak2, combinable, uid, dat, mfp.Value).Invoke));
    }
    // These handlers go on the broadest element regardless of mfp, so the drag and click handlers
    // below also receive a possibly-None panel. Each call adds a fresh set of handlers to the new
    // control.
    t.tc_broadest_element_for_detecting_drag_and_double_click.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(new mainRec.TabbleMouseOverHandler(t).Invoke  )   ;
    t.tc_broadest_element_for_detecting_drag_and_double_click.MouseLeave += new System.Windows.Input.MouseEventHandler(new mainRec.TabbleMouseOutHandler(t).Invoke ) ;

    t.tc_broadest_element_for_detecting_drag_and_double_click.PreviewDragEnter += new System.Windows.DragEventHandler(new mainRec.TabbleDropHandler3(mfp, t).Invoke ) ;

    t.tc_broadest_element_for_detecting_drag_and_double_click.PreviewDragLeave += new System.Windows.DragEventHandler(new mainRec.DragHideAnimator(mfp, t).Invoke ) ;

    t.tc_broadest_element_for_detecting_drag_and_double_click.PreviewDrop += new System.Windows.DragEventHandler(new mainRec.TabbleDropHandler2(mfp, uid, t).Invoke ) ;

    t.tc_broadest_element_for_detecting_drag_and_double_click.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(new mainRec.LeftClickHandler(mfp, uid, t).Invoke ) ;

    return t;
  }
  [CompilationArgumentCounts(new int[]{ 1, 1, 1, 1 })]
  public static void fillMainBodyWithSuggestedTabblesAlreadyComputed(System.Windows.Threading.DispatcherPriority dp, wnd_file_panel fp, bool doubleClickCombines, Tabbles_decl.userData uid){
    // The active tabbles are copied into a list once and shared with every dispatch. Each outer
    // suggested node is then passed, with its index, to TabbleCreateDispatcher along with the
    // priority, panel, combine flag and user data.
    FSharpList<Tabbles_decl.phTabble> source = SeqModule.ToList<Tabbles_decl.phTabble>((IEnumerable<Tabbles_decl.phTabble>)new mainRec.ActiveTabbleEnumerable(fp, null, null, 0, null));
    ListModule.IterateIndexed<Tabbles_decl.logicalTabbleWithInitData>((FSharpFunc<int, FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Unit>>)new mainRec.TabbleCreateDispatcher(dp, fp, doubleClickCombines, uid, source), fp.suggestedAksTree_OuterSuggestedNodes);
  }
}
