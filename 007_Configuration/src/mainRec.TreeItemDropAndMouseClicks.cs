/*
 * Turns F# function values into WPF drop and mouse-button handlers for the items of a tabble tree
 * in a file panel, and decides what a drop onto a tree item means. Factories wrap curried F#
 * callbacks in relay objects whose Invoke matches the WPF delegate shape, and attacher and
 * detacher closures add or remove those delegates on a control's events. TabbleDropHandler is the
 * main drop path: it resets the item's scale animation, hides the drag window, and then handles
 * one of four cases. The cases are a single folder with no shortcut in the db, dropped files, a
 * dropped url string, or dropped tabbles, and each is passed to Misc.execInThread as a closure
 * that calls a mainRec routine. The click handlers select the tree node and then either open the
 * tabble context menu or forward the click to mainRec.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;

public static partial class mainRec
{
    internal partial class DropHandlerRemover : FSharpFunc<DragEventHandler, Unit>
    {
        /// <summary>
        /// Stores the tree item whose Drop event this closure detaches delegates from.
        /// </summary>
        internal DropHandlerRemover(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        /// <summary>
        /// Removes the delegate from tvi.Drop, which only has an effect if this same delegate
        /// instance was added before. Returns null because that is how F# unit is represented.
        /// </summary>
        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            tvi.Drop -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback, which takes the sender and then the event args, to the
    /// two-argument method shape that DragEventHandler needs.
    /// </summary>
    [Serializable]
    internal sealed class DragEventRelay
    {
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragEventRelay(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // InvokeFast applies both curried arguments in one call, and the Unit result is
            // discarded.
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// An F# function from a curried callback to a DragEventHandler. Each Invoke creates a new
    /// relay, so two calls with the same callback return delegates that are not equal, and a
    /// removal must use the delegate that was actually added.
    /// </summary>
    [Serializable]
    internal class DragHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragHandlerFactory()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new DragEventRelay(callback).Invoke);
        }
    }

    /// <summary>
    /// A closure given to sqlServerInterop.ccr that asks the database whether a shortcut already
    /// exists for the folder's db-format path and disk id, using the current user's name and
    /// password.
    /// </summary>
    [Serializable]
    internal class FolderShortcutChecker : FSharpFunc<Db.tabblesEntities, bool>
    {
        public Tabbles_decl.logicalFolderShortcut fo;

        internal FolderShortcutChecker(Tabbles_decl.logicalFolderShortcut fo)
        {
            this.fo = fo;
        }

        public override bool Invoke(Db.tabblesEntities dd)
        {
            // Both nullables are filled by folderShortcutExistsInDb through ref parameters: probes
            // holds the answer and maybe_smth is checked by failIfNoAuth.
            bool? probes = null;
            Tabbles_decl.userData uid = Misc.getUid();
            int? maybe_smth = null;
            dd.folderShortcutExistsInDb(
                fo.lfPathInDbFormat,
                fo.lfDiskId,
                ref probes,
                uid.udUserName,
                uid.udPassword,
                ref maybe_smth);

            // The auth check runs before the answer is read. If probes were still null at that
            // point, reading probes.Value would throw InvalidOperationException.
            Misc.failIfNoAuth(maybe_smth);
            return probes.Value;
        }
    }

    /// <summary>
    /// A closure run through Misc.execInThread that tags one dropped url onto the target tabble ak
    /// on behalf of the user uid.
    /// </summary>
    [Serializable]
    internal class TextDropHandler : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.phTabble ak;
        public Tabbles_decl.userData uid;
        public string maybe_string;

        internal TextDropHandler(Tabbles_decl.phTabble ak, Tabbles_decl.userData uid, string maybe_string)
        {
            this.ak = ak;
            this.uid = uid;
            this.maybe_string = maybe_string;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The title lookup happens inside this closure rather than in the drop handler, so it
            // runs within execInThread together with the tagging call.
            string title = Tabbles_decl.ifNone<string>(maybe_string, Misc.titleOfUrl_mustExecInThread(maybe_string));
            // Builds two one-element lists: a url entry that carries the user's udUid and the
            // resolved title, and the single target tabble.
            mainRec.onCtsDroppedOnAtomsOrVicev(
                FSharpList<Tabbles_decl.ctInDbFormat>.Cons(
                    Tabbles_decl.ctInDbFormat.NewCtUrl(new Tabbles_decl.logicalUrl(maybe_string, uid.udUid, title)),
                    FSharpList<Tabbles_decl.ctInDbFormat>.Empty),
                FSharpList<Tabbles_decl.phTabble>.Cons(ak, FSharpList<Tabbles_decl.phTabble>.Empty),
                uid);
            return null;
        }
    }

    /// <summary>
    /// Builds a file entry from the disk id and db-format path. The directory flag is computed from
    /// the full path f_str, not from the db-format path.
    /// </summary>
    [Serializable]
    internal class FileEntryMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>
    {
        public string f_str;

        internal FileEntryMapper(string f_str)
        {
            this.f_str = f_str;
        }

        public override Tabbles_decl.ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat aa)
        {
            bool here_dir = DirectoryChecker.directoryExists(f_str);
            return Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(aa.pathInDbFormat, aa.diskId, here_dir));
        }
    }

    /// <summary>
    /// Maps a full dropped path to an optional file entry. propagaNone applies FileEntryMapper only
    /// when maybeGetDiskIdAndPartialPathOfFullPath returns a value.
    /// </summary>
    [Serializable]
    internal class FileDiskPathMapper : FSharpFunc<string, FSharpOption<Tabbles_decl.ctInDbFormat>>
    {
        internal FileDiskPathMapper()
        {
        }

        public override FSharpOption<Tabbles_decl.ctInDbFormat> Invoke(string f_str)
        {
            FSharpOption<Misc.diskIdAndPathInDbFormat> maybe_disk_and_path =
                Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(f_str);
            return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>(
                maybe_disk_and_path,
                new FileEntryMapper(f_str));
        }
    }

    /// <summary>
    /// A closure run through Misc.execInThread that tags the files from a FileDrop onto the target
    /// tabble ak.
    /// </summary>
    [Serializable]
    internal class DropFilesHandler : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.phTabble ak;
        public Tabbles_decl.userData uid;
        public string[] maybe_files;

        internal DropFilesHandler(Tabbles_decl.phTabble ak, Tabbles_decl.userData uid, string[] maybe_files)
        {
            this.ak = ak;
            this.uid = uid;
            this.maybe_files = maybe_files;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Each dropped path becomes an optional entry, and selsom reduces that list to the
            // entries that are passed on. Paths that gave no disk id and path produce no entry.
            FSharpList<FSharpOption<Tabbles_decl.ctInDbFormat>> res =
                ListModule.Map<string, FSharpOption<Tabbles_decl.ctInDbFormat>>(
                    new FileDiskPathMapper(),
                    ArrayModule.ToList<string>(maybe_files));
            FSharpList<Tabbles_decl.ctInDbFormat> sels = ListUtils.selsom<Tabbles_decl.ctInDbFormat>(res);

            // If at least one entry is left, all of them go to the single target tabble. If none
            // is left, nothing is tagged and the detached-disk popup is shown instead.
            if (!sels.IsEmpty)
            {
                mainRec.onCtsDroppedOnAtomsOrVicev(
                    sels,
                    FSharpList<Tabbles_decl.phTabble>.Cons(ak, FSharpList<Tabbles_decl.phTabble>.Empty),
                    uid);
                return null;
            }

            popup.showPopup(
                Resource1.infoLong,
                Resource1.diskDetachedOperationNotCompleted,
                FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            return null;
        }
    }

    /// <summary>
    /// A closure run through Misc.execInThread that drops the tabbles carried in an AkDataObject
    /// onto ak, leaving copy or move as CmUnspecified.
    /// </summary>
    [Serializable]
    internal class DropAkHandler : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.phTabble ak;
        public Tabbles_decl.userData uid;
        public AkDataObject akd;

        internal DropAkHandler(Tabbles_decl.phTabble ak, Tabbles_decl.userData uid, AkDataObject akd)
        {
            this.ak = ak;
            this.uid = uid;
            this.akd = akd;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            mainRec.onAksDroppedOnAk(ak, akd.aks, Misc.copyOrMove.CmUnspecified, uid);
            return null;
        }
    }

    /// <summary>
    /// The Drop handler for one tree item. It holds the target tabble, the file panel, the user,
    /// and the tree control whose render scale is animated.
    /// </summary>
    [Serializable]
    internal sealed class TabbleDropHandler
    {
        public Tabbles_decl.phTabble ak;
        public wnd_file_panel fp;
        public Tabbles_decl.userData uid;
        public ucTabbleTree kit;

        public TabbleDropHandler(Tabbles_decl.phTabble ak, wnd_file_panel fp, Tabbles_decl.userData uid, ucTabbleTree kit)
        {
            this.ak = ak;
            this.fp = fp;
            this.uid = uid;
            this.kit = kit;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // Marking the routed Drop event as handled stops ordinary handlers on ancestor tree
            // items from handling the same drop again.
            e.Handled = true;

            // A DoubleAnimation with no From, To or By animates from the current value to the
            // property's base value. Over 0.15 s this returns both scale axes to their unanimated
            // size.
            Duration dura = new Duration(TimeSpan.FromSeconds(0.15));
            DoubleAnimation toppola = new DoubleAnimation();
            toppola.Duration = dura;
            kit.renderTransformScale.BeginAnimation(ScaleTransform.ScaleXProperty, toppola);
            kit.renderTransformScale.BeginAnimation(ScaleTransform.ScaleYProperty, toppola);

            // The floating drag window is hidden before any of the drop cases runs.
            fp.wnd_drag_tabble.Hide();

            // cs is null when the drop carries no AkDataObject, for example files or text dragged
            // in from outside the tree.
            AkDataObject cs = (AkDataObject)e.Data.GetData(typeof(AkDataObject));

            // a single folder without a shortcut in the db is tagged as a file
            FSharpOption<Tabbles_decl.logicalFolderShortcut> maybe_folder = null;
            // Only a drop of exactly one item qualifies: the list is non-empty and its tail is
            // empty. That item must be a Pts case wrapping a PtsFolder.
            if (cs != null)
            {
                FSharpList<Tabbles_decl.akAndParent> aks = cs.aks;
                if (!aks.IsEmpty && aks.Tail.IsEmpty)
                {
                    Tabbles_decl.phTabble.Pts setCase = aks.Head.apAk as Tabbles_decl.phTabble.Pts;
                    Tabbles_decl.physicalTabbleSet.PtsFolder folderCase =
                        setCase == null ? null : setCase.Item as Tabbles_decl.physicalTabbleSet.PtsFolder;
                    if (folderCase != null)
                    {
                        Tabbles_decl.logicalFolderShortcut fo = folderCase.Item;
                        // The shortcut check runs the database query through ccr. If a shortcut
                        // already exists, maybe_folder stays null and the drop falls through to
                        // the tabble path at the end.
                        bool folder_already_shortcutted = sqlServerInterop.ccr<bool>(new FolderShortcutChecker(fo));
                        if (!folder_already_shortcutted)
                        {
                            maybe_folder = FSharpOption<Tabbles_decl.logicalFolderShortcut>.Some(fo);
                        }
                    }
                }
            }

            // A null option is F# None. When it is set, the folder is tagged as a file entry whose
            // directory flag is true, and no other case runs.
            if (maybe_folder != null)
            {
                Tabbles_decl.logicalFolderShortcut folder = maybe_folder.Value;
                mainRec.onCtsDroppedOnAtomsOrVicev(
                    FSharpList<Tabbles_decl.ctInDbFormat>.Cons(
                        Tabbles_decl.ctInDbFormat.NewCtFile(
                            new Tabbles_decl.fileInDbFormat(folder.lfPathInDbFormat, folder.lfDiskId, true)),
                        FSharpList<Tabbles_decl.ctInDbFormat>.Empty),
                    FSharpList<Tabbles_decl.phTabble>.Cons(ak, FSharpList<Tabbles_decl.phTabble>.Empty),
                    uid);
                return;
            }

            // This is the path for data that did not come from the tree. FileDrop is tried first,
            // then plain text.
            if (cs == null)
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                // no files: the drop may only carry a url
                if (files == null)
                {
                    // Both a missing string and text that is not a web address end in the same
                    // droppednr popup.
                    string maybe_string = (string)e.Data.GetData("System.String");
                    if (maybe_string == null)
                    {
                        popup.showPopup(
                            Resource1.infoLong,
                            Resource1.droppednr,
                            FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    }
                    else if (mainSplit2.testo_è_un_indirizzo_internet(maybe_string))
                    {
                        Misc.execInThread.Invoke(new TextDropHandler(ak, uid, maybe_string));
                    }
                    else
                    {
                        popup.showPopup(
                            Resource1.infoLong,
                            Resource1.droppednr,
                            FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    }
                }
                else
                {
                    // The dropped paths are resolved and tagged inside DropFilesHandler, so disk
                    // lookups happen inside execInThread.
                    Misc.execInThread.Invoke(new DropFilesHandler(ak, uid, files));
                }

                e.Handled = true;
                return;
            }

            // Reached when cs holds several tabbles, a single item that is not a folder, or a
            // folder that already has a shortcut.
            e.Handled = true;
            Misc.execInThread.Invoke(new DropAkHandler(ak, uid, cs));
        }
    }

    /// <summary>
    /// Attaches a delegate to PreviewMouseRightButtonDown. This is a tunnelling event, so it
    /// reaches the tree control before its child elements.
    /// </summary>
    [Serializable]
    internal class PreviewRightButtonAttacher : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree kit;

        internal PreviewRightButtonAttacher(ucTabbleTree kit)
        {
            this.kit = kit;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            kit.PreviewMouseRightButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches from PreviewMouseRightButtonDown. Only the same delegate instance that was attached
    /// is removed.
    /// </summary>
    [Serializable]
    internal class PreviewRightButtonDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree kit;

        internal PreviewRightButtonDetacher(ucTabbleTree kit)
        {
            this.kit = kit;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            kit.PreviewMouseRightButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The mouse-button counterpart of DragEventRelay: it applies the curried callback to the
    /// sender and the args in one call.
    /// </summary>
    [Serializable]
    internal sealed class MouseButtonRelay
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseButtonRelay(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Creates a new relay and delegate on each Invoke, so callers that detach later must keep the
    /// returned delegate.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseButtonHandlerFactory5()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new MouseButtonRelay(callback).Invoke);
        }
    }

    /// <summary>
    /// Builds the context-menu entry for one tabble. It places the menu in the file panel's tree
    /// canvas at a point computed from the tree control.
    /// </summary>
    [Serializable]
    internal class AkToTreeMapper : FSharpFunc<Tabbles_decl.phTabble, Misc.AkEntry>
    {
        public Tabbles_decl.initTabbleElementData dat;
        public wnd_file_panel fp;
        public ucTabbleTree kit;

        internal AkToTreeMapper(Tabbles_decl.initTabbleElementData dat, wnd_file_panel fp, ucTabbleTree kit)
        {
            this.dat = dat;
            this.fp = fp;
            this.kit = kit;
        }

        public override Misc.AkEntry Invoke(Tabbles_decl.phTabble ak)
        {
            // Translates Misc.p00 from the tree control's coordinates into fp.canvas_anim, so the
            // menu is positioned relative to that canvas.
            Point rel_ppoi = kit.TranslatePoint(Misc.p00, fp.canvas_anim);
            return new Misc.AkEntry(
                ak,
                Tabbles_decl.what_canvas_to_put_tabble_into.WctTreeFp,
                Misc.TabbleMenuPlacement.NewAkpFilePanel(rel_ppoi),
                dat);
        }
    }

    /// <summary>
    /// A callback that does nothing, passed to openTabbleContextMenu2 as its action argument.
    /// </summary>
    [Serializable]
    internal class NoOpAction2 : FSharpFunc<Unit, Unit>
    {
        internal NoOpAction2()
        {
        }

        public override Unit Invoke(Unit unitVar)
        {
            return null;
        }
    }

    /// <summary>
    /// A mouse-button handler that opens the tabble context menu for one tree item. The menu kind
    /// carries the parent tag, if any, and the tree item itself.
    /// </summary>
    [Serializable]
    internal sealed class TreeItemClickHandler2
    {
        public Tabbles_decl.initTabbleElementData dat;
        public Tabbles_decl.phTabble ak;
        public FSharpOption<TreeViewItem> parent;
        public wnd_file_panel fp;
        public Tabbles_decl.userData uid;
        public TreeViewItem tvi;
        public ucTabbleTree kit;

        public TreeItemClickHandler2(
            Tabbles_decl.initTabbleElementData dat,
            Tabbles_decl.phTabble ak,
            FSharpOption<TreeViewItem> parent,
            wnd_file_panel fp,
            Tabbles_decl.userData uid,
            TreeViewItem tvi,
            ucTabbleTree kit)
        {
            this.dat = dat;
            this.ak = ak;
            this.parent = parent;
            this.fp = fp;
            this.uid = uid;
            this.tvi = tvi;
            this.kit = kit;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The node is selected first, so the menu opens with this item as the panel's selected
            // node.
            Misc.fpTreeSelectNodeWithIst(kit, fp);

            // The menu is built from a one-element list that holds only this item's tabble.
            FSharpList<Misc.AkEntry> akams = ListModule.Map<Tabbles_decl.phTabble, Misc.AkEntry>(
                new AkToTreeMapper(dat, fp, kit),
                FSharpList<Tabbles_decl.phTabble>.Cons(ak, FSharpList<Tabbles_decl.phTabble>.Empty));

            FSharpOption<Tabbles_decl.phTag> parent_label;
            // A null parent option means a root-level item, so there is no parent tag to pass.
            if (parent == null)
            {
                parent_label = null;
            }
            else
            {
                // The parent's Header must be a ucTabbleTree, or the cast throws. Its tabble must
                // be a Pts case wrapping a PtsTag; any other parent goes to fail2.
                ucTabbleTree parentt = (ucTabbleTree)parent.Value.Header;
                Tabbles_decl.phTabble.Pts setCase = parentt.m_ak as Tabbles_decl.phTabble.Pts;
                Tabbles_decl.physicalTabbleSet.PtsTag tagCase =
                    setCase == null ? null : setCase.Item as Tabbles_decl.physicalTabbleSet.PtsTag;
                if (tagCase != null)
                {
                    parent_label = FSharpOption<Tabbles_decl.phTag>.Some(tagCase.Item);
                }
                else
                {
                    parent_label = Tabbles_decl.fail2<FSharpOption<Tabbles_decl.phTag>>("not a label dlvd...,4");
                }
            }

            // Passes the menu entries, a null second argument, the clicked-in-tree kind, the file
            // panel as Some, the no-op callback and the user.
            mainRec.openTabbleContextMenu2(
                akams,
                null,
                Misc.tabble_menu_kind.NewTkm_clickedTabbleInTree(
                    new Tuple<FSharpOption<Tabbles_decl.phTag>, TreeViewItem>(parent_label, tvi)),
                FSharpOption<wnd_file_panel>.Some(fp),
                new NoOpAction2(),
                uid);
        }
    }

    /// <summary>
    /// Attaches a delegate to the Border's MouseLeftButtonDown, a bubbling event.
    /// </summary>
    [Serializable]
    internal class LeftButtonAttacher : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Border eventTarget;

        internal LeftButtonAttacher(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches from the Border's MouseLeftButtonDown. This only has an effect for the same
    /// delegate instance that was attached.
    /// </summary>
    [Serializable]
    internal class LeftButtonDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Border eventTarget;

        internal LeftButtonDetacher(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Has the same shape as MouseButtonRelay: it applies the curried callback to the sender and
    /// the args in one call.
    /// </summary>
    [Serializable]
    internal sealed class MouseEventRelay
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseEventRelay(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a new MouseEventRelay in a MouseButtonEventHandler on each call, so the returned
    /// delegate must be kept for a later removal.
    /// </summary>
    [Serializable]
    internal class MouseEventHandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseEventHandlerFactory5()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new MouseEventRelay(callback).Invoke);
        }
    }

    /// <summary>
    /// A left-click handler that forwards the click on a tree item to
    /// mainRec.left_mouse_clicked_on_some_part_of_tabble_tree_fp.
    /// </summary>
    [Serializable]
    internal sealed class TreeLeftClickHandler
    {
        public wnd_file_panel fp;
        public TreeViewItem tvi;
        public ucTabbleTree kit;

        public TreeLeftClickHandler(wnd_file_panel fp, TreeViewItem tvi, ucTabbleTree kit)
        {
            this.fp = fp;
            this.tvi = tvi;
            this.kit = kit;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            mainRec.left_mouse_clicked_on_some_part_of_tabble_tree_fp(kit, e, fp, tvi);
            // Handled is set only after the forwarded call, so that routine still receives args
            // not yet marked handled. Setting it then stops the click from bubbling further.
            e.Handled = true;
        }
    }

    [Serializable]
    internal partial class CreateTviOnUiThread : FSharpFunc<Unit, TreeViewItem>
    {
        /// <summary>
        /// This state is set only by the constructor and is read when the closure is invoked to
        /// produce a TreeViewItem.
        /// </summary>
        public Tabbles_decl.initTabbleElementData InitData;
        public DispatcherPriority DispatchPriority;
        public Tabbles_decl.phTabble Tabble;
        public FSharpList<Tabbles_decl.phTabble> path;
        public FSharpOption<TreeViewItem> parent;
        public Tabbles_decl.labParentsForMoving labParent;
        public wnd_file_panel FilePanel;
        public Style tviStyle;
        public Tabbles_decl.userData uid;
        public FrameworkElement ball;

        /// <summary>
        /// The parameters map to fields of different names: dat goes to InitData, dp to
        /// DispatchPriority, ak to Tabble and fp to FilePanel. All the others keep their names.
        /// </summary>
        internal CreateTviOnUiThread(
            Tabbles_decl.initTabbleElementData dat,
            DispatcherPriority dp,
            Tabbles_decl.phTabble ak,
            FSharpList<Tabbles_decl.phTabble> path,
            FSharpOption<TreeViewItem> parent,
            Tabbles_decl.labParentsForMoving labParent,
            wnd_file_panel fp,
            Style tviStyle,
            Tabbles_decl.userData uid,
            FrameworkElement ball)
        {
            this.InitData = dat;
            this.DispatchPriority = dp;
            this.Tabble = ak;
            this.path = path;
            this.parent = parent;
            this.labParent = labParent;
            this.FilePanel = fp;
            this.tviStyle = tviStyle;
            this.uid = uid;
            this.ball = ball;
        }
    }
}
