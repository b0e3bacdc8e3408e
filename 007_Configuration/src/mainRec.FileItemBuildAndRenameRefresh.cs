/*
 * Builds file rows for a file panel and puts them in place, draws the small tabble images shown
 * beside a file, and carries out a tag rename across the open file panels. addOneCtToFilePanelBg
 * is meant for a background caller. It creates the row on the dispatcher and fills in its tabbles.
 * It may fetch a plug-in thumbnail, works out where the row goes and then inserts it, sending its
 * WPF work through gui2 or RunOnDispatcher. The small FSharpFunc subclasses are closures handed to
 * F# helpers such as critSec and RunOnDispatcher. ReplaceTabbleAndRefresh chains several of them
 * in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;


public static partial class mainRec {  

  /// <summary>
  /// Wraps a C# delegate as an F# unit -&gt; T function, so lambdas can go where the F# helpers
  /// expect a thunk; the unit argument is ignored.
  /// </summary>
  private static FSharpFunc<Unit, T> FuncAsThunk<T> (Func<T> f) {
    return FuncConvert.ToFSharpFunc (new Converter<Unit, T> (u => f ()));
  }

  /// <summary>
  /// Builds a file item for ct2 and fills in its tabbles. It then places the item in the panel of
  /// the current view mode (Misc.getActivePanel) at
  /// an explicit position (WtaPos), at a sorted position (WtaCalc), or at the end. The item is
  /// returned even when ctToHighlight does not match.
  /// </summary>
  public static i_file_item addOneCtToFilePanelBg (FSharpOption<CancellationToken> cancToken, FSharpOption<Dictionary<Tabbles_decl.ctInDbFormat, FSharpList<Tabbles_decl.logicalTabbleWithInitData>>> dicTabblesOfCt, FSharpOption<Misc.ctToHighlight> ctToHighlight, bool thereIsAFolderInAtb, bool visible, string pattern, Tabbles_decl.ctInDbFormat ct2, wnd_file_panel fp, Misc.whereToInsertFile wta, DispatcherPriority dp, Tabbles_decl.userData uid, FSharpFunc<Tabbles_decl.ctInDbFormat, Tuple<Tabbles_decl.ctInDbFormat, string>> annotateCtWithName) {
    bool thumbnails;
    // Only a CtFile can be previewed natively; every other kind of ct leaves thumbnails false.
    if (ct2 is Tabbles_decl.ctInDbFormat.CtFile) {
        var file11 = ((Tabbles_decl.ctInDbFormat.CtFile)ct2).Item;
        // True only when thumbnails are switched on globally and the ExtensionFilter built from
        // this file's path matches at least one entry of the native-preview extension list.
        thumbnails = MiscBeforeDb.gShowThumbnails && SeqModule.Exists<string>(new ExtensionFilter(file11), MiscBeforeDb.gExtensionsThatTabblesCanPreviewNatively);
    } // file
    else {
        thumbnails = false;
    }
    // gui2 runs the thunk on the dispatcher at priority dp and hands back the control it created,
    // so the row is built on the UI thread.
    var ifi4 = Tabbles_decl.gui2<i_file_item>(dp).Invoke(FuncAsThunk(() => {
      // The panel's view mode picks the row control; rows past the first page start collapsed.
      i_file_item ifi = Misc.gFileViewMode.Equals(Misc.file_view_mode.UltraCompact) ? (i_file_item)new ucFileItemUltraCompact(ct2) : new ucFileItemSide(ct2);
      if (!visible) ifi.ifi_fwel.Visibility = Visibility.Collapsed;
      // The handler keeps this row, panel and user, so a press on the row knows which item it
      // belongs to.
      ifi.ifi_fwel.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(new FileItemMouseDownHandler(ifi, fp, uid).Invoke);
      return ifi;
    })); // gui
    // An F# None arrives here as null, and the row then starts with an empty tabble list instead
    // of a lookup in the dictionary.
    var aks1 = dicTabblesOfCt != null ? Misc.itemDic(dicTabblesOfCt.Value, ct2) : FSharpList<Tabbles_decl.logicalTabbleWithInitData>.Empty;
    // The final thunk throws an exception if updateOrInitIfiBg ever calls it.
    MiscBeforeDb.updateOrInitIfiBg(MiscBeforeDb.tabblesOfCt.NewTocUseTheseTabbles(aks1), thereIsAFolderInAtb, pattern, ifi4, ct2, fp, dp, uid, FuncAsThunk<Unit>(() => { throw new Exception("kc3zjm607"); }));
    // What the program cannot preview itself gets its thumbnail from the first plug-in that builds one.
    bool built = false;
    // Plug-ins are asked only when thumbnails are on and the file is not in the native list; a
    // native one keeps thumbnails true and skips this block.
    if (MiscBeforeDb.gShowThumbnails && !thumbnails)
      Tabbles_logic.callPlugins<TabblesApi.IThumbnailBuilder>("getThumbnailForCt", b => {
        // The flag makes later plug-ins return at once after one has built a bitmap, and a plug-in
        // that does not support ct2 is skipped.
        if (built || !b.thumbnailSupportedForCt(ct2)) return;
        var bi = new System.Windows.Media.Imaging.BitmapImage();
        bi.BeginInit();
        // OnLoad reads the whole stream during EndInit, so the bitmap no longer depends on the
        // plug-in's stream afterwards.
        bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
        // The plug-in is asked for a thumbnail at size 256.
        bi.StreamSource = b.getThumbnailForCt(ct2, 256);
        bi.EndInit();
        // Freezing makes the bitmap immutable, so the background thread can build it and the
        // dispatcher thread can use it.
        bi.Freeze();
        built = true;
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, dp, new MiscBeforeDb.BitmapIconSetter(ifi4, bi));
      });
    // The panel of the current view mode is a WPF element, so it is fetched on the dispatcher
    // thread, not the calling thread.
    var panel1 = Tabbles_decl.RunOnDispatcher<object, Panel>(null, DispatcherPriority.Normal, FuncAsThunk<Panel>(() => Misc.getActivePanel(fp))); // gui
    // WtaPos names the item to insert at explicitly; no sorting is done in this branch.
    if (wta is Misc.whereToInsertFile.WtaPos) {
        var item1 = ((Misc.whereToInsertFile.WtaPos)wta).item;
        // Cancellation is checked just before insertion, so a cancelled build throws after the row
        // was created but before it joins the panel.
        if (cancToken != null)
            cancToken.Value.ThrowIfCancellationRequested ();
        try {
            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new InsertIntoPanel(ifi4, panel1, item1)); // gui
        }
        catch (Exception) {
            // If the insertion at the given position throws, the row is added at the end instead,
            // so it still appears in the panel.
            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new AddToPanel(ifi4, panel1)); // gui
        }
    }
    else if (wta.IsWtaCalc) {
        // A single timestamp is passed to the size and date comparers for the whole position
        // search.
        var t5 = DateTime.Now;
        FSharpFunc<UIElement, FSharpFunc<UIElement, int>> fun5;
        // Sort-mode tag 0 sorts by name and 1 by size; any other tag sorts by modification date.
        switch (MiscAfterDb2.g_file_sort_mode.Tag) {
            case 0:
                fun5 = new AlphabeticComparer(annotateCtWithName);
                break;
            case 1:
                fun5 = new SizeComparer(dp, t5);
                break;
            default:
                fun5 = new ModificationDateComparer(dp, t5);
                break;
        }
        // The current children are copied into an F# list on the dispatcher, taken through fp
        // rather than panel1.
        var list6 = Tabbles_decl.RunOnDispatcher<object, FSharpList<UIElement>>(null, DispatcherPriority.Normal, new PanelChildrenListFunc(fp)); // gui
        // The position is searched in that copy with the chosen comparer, starting from index 0.
        var item2 = mainSplit2.calcPositionToInsert<UIElement, UIElement> (ifi4.ifi_fwel, fun5, list6, 0);
        if (cancToken != null)
            cancToken.Value.ThrowIfCancellationRequested ();
        // TryInsertIntoPanel reports success as a bool instead of throwing.
        var err4 = Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new TryInsertIntoPanel(ifi4, panel1, item2)); // gui
        // When it returns false, the row is appended to the end of the panel.
        if (!err4)
            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new AppendToPanel(ifi4, panel1));
    }
    else {
        // Neither WtaPos nor WtaCalc: the row is simply appended.
        if (cancToken != null)
            cancToken.Value.ThrowIfCancellationRequested ();
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FuncAsThunk<Unit>(() => {
            panel1.Children.Add(ifi4.ifi_fwel);
            return null;
        })); // gui
    }
    // The row is scrolled into view only when a highlight was given and its ct equals ct2 under F#
    // structural equality; otherwise the row is still returned.
    if (ctToHighlight != null && ctToHighlight.Value._ct.Equals(ct2, LanguagePrimitives.GenericEqualityComparer))
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new BringIntoViewAction(ifi4));
    return ifi4;
  }

  /// <summary>
  /// Returns a curried function that takes two doubles and renders the ball element as an Image for
  /// this panel and tabble.
  /// </summary>
  internal static FSharpFunc<double, FSharpFunc<double, Image>> CreateBallImageFactory (wnd_file_panel fp, Tabbles_decl.phTabble ak, UIElement ball) { 
    return new RenderBallImage (fp, ak, ball); 
  }

  /// <summary>
  /// Picks a control for the tabble kind and colours it, renders it to an Image through a factory,
  /// adds that image to but.gr and returns it. Kinds with no image here go to fail2.
  /// </summary>
  internal static Image CreateTabbleImage (wnd_file_panel fp, Tabbles_decl.userData uid, Tabbles_decl.phTabble ak, Tabbles_decl.color text_color, tabble_text_for_file_item but, Unit unitVar) {
    if (ak is Tabbles_decl.phTabble.Ptw) {
        var ptw8 = ((Tabbles_decl.phTabble.Ptw)ak).Item;
        if (ptw8 is Tabbles_decl.physicalTabbleWhere.PtwExtensionIs) { // extension
            var set25 = ((Tabbles_decl.physicalTabbleWhere.PtwExtensionIs) ptw8).Item;
            // A file-type extension tabble becomes a 16x16 square filled with text_color; any
            // other logical file type takes the folder branch.
            if (set25 is Tabbles_decl.logicalFileType.LftFile) {
                // file
                ucTabbleSquare t1 = new ucTabbleSquare ();
                t1.rect.Fill = new SolidColorBrush (Tabbles_decl.windowsColorOfColor(text_color));
                var img1 = FSharpFunc<ucTabbleSquare, double>.InvokeFast<double, Image> (new SquareImageFactory (fp, ak), t1, 16d, 16d);
                int temp1 = but.gr.Children.Add(img1);
                return img1;
            }
            else {
                // folder
                ucTabbleNucleusFolder t1 = new ucTabbleNucleusFolder (); 
                t1.itnSelected = false;
                // The folder image takes the user's generic colour, not text_color.
                var c1 = uid.udColorGeneric;
                t1.itnColor = Tabbles_decl.windowsColorOfColor (c1);
                // It is rendered at 100x100, and Uniform stretch lets it scale down into the row
                // while keeping its shape.
                Image i1_1 = FSharpFunc<ucTabbleNucleusFolder, double>.InvokeFast<double, Image> (new FolderImageFactory (fp, ak), t1, 100d, 100d);
                i1_1.Stretch = Stretch.Uniform;
                int temp1 = but.gr.Children.Add(i1_1);
                return i1_1;
            }
        }
        else {
            // Only extension tabbles are drawn among the Ptw kinds.
            return Tabbles_decl.fail2<Image>("tabble type not supported under file");
        }
    }
    else {
        // Any tabble that is not Ptw is handled here as a Pts.
        switch (((Tabbles_decl.phTabble.Pts)ak).Item.Tag) {
            case Tabbles_decl.physicalTabbleSet.Tags.PtsTag: {
                ucTabbleBall t1 = new ucTabbleBall (); 
                // A plain tag draws as a 16x16 ball in text_color with its number label hidden.
                t1.lblNumber.Visibility = Visibility.Collapsed;
                t1.circle.Fill = new SolidColorBrush (Tabbles_decl.windowsColorOfColor(text_color));
                Image i1 = FSharpFunc<ucTabbleBall, double>.InvokeFast<double, Image> (new BallImageFactory (fp, ak), t1, 16d, 16d);
                int temp1 = but.gr.Children.Add (i1);
                return i1;
            }
            case Tabbles_decl.physicalTabbleSet.Tags.PtsFolder:
                return Tabbles_decl.fail2<Image>("tabble type not supported under file");
            case Tabbles_decl.physicalTabbleSet.Tags.PtsIsUrl: {
                ucTabbleNucleusRound t1_1 = new ucTabbleNucleusRound(); 
                t1_1.itnHandVisible = false;
                // A URL tabble uses the round nucleus scaled to 0.15, with the hand, ball, short
                // text and plus image hidden, so only the coloured nucleus and the internet icon
                // remain.
                t1_1.itnLayoutTransformScaleWholeNucleus.ScaleX = 0.15;
                t1_1.itnLayoutTransformScaleWholeNucleus.ScaleY = 0.15;
                t1_1.itnSelected = false;
                t1_1.itnBall.Visibility = Visibility.Collapsed;
                t1_1.gridShortText.Visibility = Visibility.Collapsed;
                t1_1.itnColor = Tabbles_decl.windowsColorOfColor(text_color);
                t1_1.itnImgPlus.Visibility = Visibility.Collapsed;
                var i3 = new ImageBrush (Globals.gIconInternetSmall);
                // The brush is frozen before it is set on the nucleus, which makes it immutable.
                i3.Freeze();
                t1_1.itnBrushIcon = i3;
                Image i1_1 = FSharpFunc<ucTabbleNucleusRound, double>.InvokeFast<double, Image> (new RoundImageFactory (fp, ak), t1_1, 16d, 16d);
                int temp1 = but.gr.Children.Add (i1_1);
                return i1_1;
            }
            // Folder, tagged and any other set kinds have no image beside a file and go to fail2.
            case Tabbles_decl.physicalTabbleSet.Tags.PtsIsTagged:
                return Tabbles_decl.fail2<Image>("tabble type not supported under file");
            default:
                return Tabbles_decl.fail2<Image>("tabble type not supported under file");
        }
    }
  }

  public static FSharpList<ISelectableTabble> createTextTabbles (FSharpList<Tabbles_decl.logicalTabbleWithInitData> aksDaMet, wnd_file_panel fp, Tabbles_decl.ctInDbFormat ct0, Tabbles_decl.userData uid) {
    // Builds one selectable tabble for each entry, in list order, each built for this panel, ct
    // and user.
    return ListModule.Map<Tabbles_decl.logicalTabbleWithInitData, ISelectableTabble>(new TabbleBuilder(fp, ct0, uid), aksDaMet);
  }

  /// <summary>
  /// True when an active tabble's at_ak equals the selected tabble under F# structural equality.
  /// </summary>
  internal class TabbleMatchPredicate3 : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool> {
      public Misc.AkEntry Selection;

      internal TabbleMatchPredicate3 (Misc.AkEntry selection) {
        this.Selection = selection;
      }

      public override bool Invoke (Tabbles_decl.activeTabbleAndData at) {
        return at.atdAt.at_ak.Equals(Selection.tabble, LanguagePrimitives.GenericEqualityComparer);
      }
  }

  /// <summary>
  /// A panel matches when any of its active tabbles matches the selection; a panel with no active
  /// tabbles never matches.
  /// </summary>
  internal class FilePanelHasMatchingTabble : FSharpFunc<wnd_file_panel, bool> {
      public Misc.AkEntry Selection;

      internal FilePanelHasMatchingTabble (Misc.AkEntry selection) {
        this.Selection = selection;
      }

      public override bool Invoke (wnd_file_panel fp) {
        return SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(new TabbleMatchPredicate3(Selection), fp.ats);
      }
  }

  internal class PartitionFilePanels : FSharpFunc<Unit, Tuple<FSharpList<wnd_file_panel>, FSharpList<wnd_file_panel>>> {
      public Misc.AkEntry Selection;

      internal PartitionFilePanels (Misc.AkEntry selection) {
        this.Selection = selection;
      }

      /// <summary>
      /// Partition returns the matching panels first and the rest second, keeping the order of
      /// Misc.g_fps.
      /// </summary>
      public override Tuple<FSharpList<wnd_file_panel>, FSharpList<wnd_file_panel>> Invoke (Unit unitVar0) {
        return ListModule.Partition<wnd_file_panel>(new FilePanelHasMatchingTabble(Selection), Misc.g_fps);
      }
  }

  internal class SetOpenFilePanels : FSharpFunc<Unit, Unit> {
      public FSharpList<wnd_file_panel> fpsToKeep;

      internal SetOpenFilePanels (FSharpList<wnd_file_panel> fpsToKeep) {
        this.fpsToKeep = fpsToKeep;
      }

      public override Unit Invoke (Unit unitVar0) {
        // Replaces the global panel list as a whole; the caller runs this inside critSec.
        Misc.g_fps = fpsToKeep;
        return null;
      }
  }

  internal class CloseFilePanel2 : FSharpFunc<wnd_file_panel, Unit> {
      internal CloseFilePanel2 () {
      }

      public override Unit Invoke (wnd_file_panel fp) {
        fp.Close();
        return null;
      }
  }

  internal class CloseFilePanels2 : FSharpFunc<Unit, Unit> {
      public FSharpList<wnd_file_panel> fpsToClose;

      internal CloseFilePanels2 (FSharpList<wnd_file_panel> fpsToClose) {
        this.fpsToClose = fpsToClose;
      }

      /// <summary>
      /// Closes each panel in the list; the caller runs this on the dispatcher because Close is a
      /// window call.
      /// </summary>
      public override Unit Invoke (Unit unitVar0) {
        ListModule.Iterate<wnd_file_panel>(new CloseFilePanel2(), fpsToClose);
        return null;
      }
  }

  internal class ReplaceTabbleAndRefresh : FSharpFunc<Unit, Unit> {
      public Misc.AkEntry Selection;
      public Tabbles_decl.userData uid;
      public string nome_des;

      internal ReplaceTabbleAndRefresh (Misc.AkEntry selection, Tabbles_decl.userData uid, string nome_des) {
        this.Selection = selection;
        this.uid = uid;
        this.nome_des = nome_des;
      }

      /// <summary>
      /// Panels showing the renamed tabble are closed and dropped from the global list. A panel is
      /// then created or activated, and all panels are rebuilt. Last, the new tag is reported with
      /// the old tabble given as its predecessor.
      /// </summary>
      public override Unit Invoke (Unit unitVar0) {
        // Item1 holds the panels that show the selected tabble, and these are closed; Item2 holds
        // the others, which are kept.
        var partition = Tabbles_decl.critSec(new PartitionFilePanels(Selection));
        var fpsToKeep = partition.Item2;
        var fpsToClose = partition.Item1;
        // The global list is narrowed before the windows close, so later readers of Misc.g_fps no
        // longer see the closed panels.
        Tabbles_decl.critSec(new SetOpenFilePanels(fpsToKeep));
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new CloseFilePanels2(fpsToClose));
        createOrActivateFp(uid);
        // The rebuild does not force the tree to be rebuilt.
        rebuildAllFilePanels(Misc.forceRebuildTree.ForceRebuildTreeNo);
        Tabbles_decl.phTabble newTabble;
        var pts = Selection.tabble as Tabbles_decl.phTabble.Pts;
        // Only a plain tag can be renamed: the new tag takes nome_des as its name and keeps the
        // old tag's pgIdOwner.
        if (pts != null && pts.Item is Tabbles_decl.physicalTabbleSet.PtsTag) {
            var oldTag = ((Tabbles_decl.physicalTabbleSet.PtsTag)pts.Item).Item;
            newTabble = Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsTag(new Tabbles_decl.phTag(nome_des, oldTag.pgIdOwner)));
        }
        else if (pts != null && pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder) {
            // Folder tabbles and every other kind go to fail2.
            newTabble = Tabbles_decl.fail2<Tabbles_decl.phTabble>("b9ekkfmv.vòeie");
        }
        else {
            newTabble = Tabbles_decl.fail2<Tabbles_decl.phTabble>("bg9eijkd");
        }
        // The single update carries the new tabble, a single pulse, the old tabble as Some, and an
        // update in the tree that does not bring it into view.
        onAksModifiedInDbUpdateDesktopAndFps(
            FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>.Cons(
                new Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>(
                    newTabble,
                    Misc.Pulse.PulsSingle,
                    FSharpOption<Tabbles_decl.phTabble>.Some(Selection.tabble),
                    Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView)),
                FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>.Empty),
            uid);
        return null;
      }
  }

  internal class ShowCannotPopup : FSharpFunc<Unit, Unit> {
      internal ShowCannotPopup () {
      }

      public override Unit Invoke (Unit unitVar0) {
        // Shows an error-coloured popup with no buttons and no tags.
        popup.showPopup2(Resource1.cann1, Resource1.atab, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
        return null;
      }
  }

  internal class ShowNoRenameTabblePopup : FSharpFunc<Unit, Unit> {
      public Tabbles_decl.phTag ltOld;

      internal ShowNoRenameTabblePopup (Tabbles_decl.phTag ltOld) {
        this.ltOld = ltOld;
      }

      public override Unit Invoke (Unit unitVar0) {
        // The {T} placeholder in the message is replaced with the old tag's pgName.
        popup.showPopup2(Resource1.error, Resource1.noPermissionToRenameTabble.Replace("{T}", ltOld.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
        return null;
      }
  }

  internal class ShowNoRenameTagsPopup : FSharpFunc<Unit, Unit> {
      internal ShowNoRenameTagsPopup () {
      }

      public override Unit Invoke (Unit unitVar0) {
        popup.showPopup2(Resource1.error, Resource1.noPermissionToRenameTags, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
        return null;
      }
  }

  internal class ShowTabbleMissingPopup : FSharpFunc<Unit, Unit> {
      public Tabbles_decl.phTag ltOld;

      internal ShowTabbleMissingPopup (Tabbles_decl.phTag ltOld) {
        this.ltOld = ltOld;
      }

      public override Unit Invoke (Unit unitVar0) {
        // As above, {T} is replaced with the name of the tag that no longer exists.
        popup.showPopup2(Resource1.error, Resource1.tabbleDoesNotExistAnymore.Replace("{T}", ltOld.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
        return null;
      }
  }

  /// <summary>
  /// A left press on a file row. A double click opens the item; a single press only arms a
  /// possible drag of the selected files, and the release without a drag selects or deselects
  /// the row (the window's mouse handlers, mainRec.FilePanelMouseButtonState.cs and MiscAfterDb2.onMouseMovedFp).
  /// </summary>
  internal sealed class FileItemMouseDownHandler {
      public i_file_item ifi;
      public wnd_file_panel fp;
      public Tabbles_decl.userData uid;

      public FileItemMouseDownHandler (i_file_item ifi, wnd_file_panel fp, Tabbles_decl.userData uid) {
        this.ifi = ifi;
        this.fp = fp;
        this.uid = uid;
      }

      internal void Invoke (object sender, System.Windows.Input.MouseButtonEventArgs e) {
        // On a double click the button state is set to released before the item is opened, which
        // clears the drag-or-select state left by the first press. A single press records the row,
        // the pointer position relative to the panel and a select-or-deselect action to run if no
        // drag follows.
        if (e.ClickCount == 2) {
            MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;
            // The no-op thunk is passed as the continuation to run after the open.
            doubleClickedIfi(ifi, fp, FSharpOption<System.Windows.Input.MouseButtonEventArgs>.Some(e), FuncAsThunk<Unit>(() => null), uid);
        }
        else
            MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.NewLmf_pressed_maybe_dragging_file(new Tuple<i_file_item, Point, MiscAfterDb2.what_to_do_if_i_dont_drag_file2>(ifi, e.GetPosition(fp), MiscAfterDb2.what_to_do_if_i_dont_drag_file2.NewWtdf_select_or_deselect_file(ifi)));
        // As for the tabbles beside the file, the press goes no further up.
        e.Handled = true;
      }
  }

  internal class ShowInfoPopup2 : FSharpFunc<Unit, Unit> {
      internal ShowInfoPopup2 () {
      }

      public override Unit Invoke (Unit unitVar0) {
        // Uses showPopup rather than showPopup2, with no buttons.
        popup.showPopup(Resource1.infoLong, Resource1.tabblerena, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
        return null;
      }
  }
}
