/*
 * Builds the click handlers behind a tabble context menu. They cover untagging one item shown in a
 * file panel, removing a tabble from a parent tag, expanding a tree node's children, setting the
 * label of a single-disk tabble, and syncing a folder shortcut. Each action class captures the
 * state it needs in fields at construction and exposes an Invoke(object, RoutedEventArgs) whose
 * signature matches RoutedEventHandler. The factory classes turn curried F# callbacks into
 * RoutedEventHandler delegates, and the subscriber/unsubscriber pairs attach and detach such
 * delegates on a MenuItem's Click event. Work that touches the database is wrapped in a
 * unit-to-unit closure and passed to Misc.execInThread, and a captured cleanupCode closure is
 * invoked once the handler's own steps are done.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Xml.Linq;
using System.Net.Sockets;
using System.Windows.Interop;
using System.Diagnostics;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.ServiceModel;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using System_Windows_Forms = System.Windows.Forms;

using System.Security.Principal;
using Microsoft.FSharp.Control;



using W = Microsoft.FSharp.Core.FSharpChoice<bool,string>;
using P = Microsoft.FSharp.Core.FSharpChoice<Tabbles_decl.userData,string>;
using M3 = Microsoft.FSharp.Core.FSharpChoice<bool,bool>;
using O = Microsoft.FSharp.Core.OptimizedClosures;
using BelmeVan;
using ML = Microsoft.FSharp.Collections.ListModule;
using B = Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.phTabble>;
using U = Microsoft.FSharp.Core.Unit;
using K = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs,Microsoft.FSharp.Core.Unit>>,System.Windows.RoutedEventHandler>;
using X = Microsoft.FSharp.Core.FSharpChoice<System.Windows.Controls.ScrollViewer,Microsoft.FSharp.Core.Unit>;
using static Tabbles_decl;

using Xceed.Wpf.Toolkit;
using System.Windows.Media.Effects;
using System.ServiceModel;
using Microsoft.FSharp.Core;
using System.Windows.Threading;
using Microsoft.FSharp.Control;

using Xceed.Wpf.Toolkit;

public static partial class mainRec
{
    /// <summary>
    /// F# function value that takes a curried (sender, args) callback and returns a
    /// RoutedEventHandler, so F# code can attach the callback to a WPF routed event.
    /// </summary>
    [Serializable]
    internal class MenuClickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal MenuClickHandlerFactory()
        {
        }

        /// <summary>
        /// Each call builds a new CallbackEventBridge around the callback, so handlers made from
        /// separate calls are distinct delegates even for the same callback.
        /// </summary>
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackEventBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Closure handed to Misc.execInThread by MenuTabbleAction; all its inputs are captured in
    /// fields at construction.
    /// </summary>
    [Serializable]
    internal class UntagAndPopupAction : FSharpFunc<Unit, Unit>
    {
        public userData uid;
        public ctInDbFormat tabbleCt;
        public phTag tabbleTag;
        public wnd_file_panel filePanel;
        internal UntagAndPopupAction(userData uid, ctInDbFormat tabbleCt, phTag tabbleTag, wnd_file_panel filePanel)
        {
            this.uid = uid;
            this.tabbleCt = tabbleCt;
            this.tabbleTag = tabbleTag;
            this.filePanel = filePanel;
        }

        /// <summary>
        /// The Unit argument carries nothing; F# represents unit as null, which is also why null is
        /// returned.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // Each argument is wrapped into a one-element F# list, so exactly one item is untagged
            // from exactly one tag through the list-based untag routine.
            mainRec.untagCtsMaybeRecursiveAndPopup(FSharpList<ctInDbFormat>.Cons(tabbleCt, FSharpList<ctInDbFormat>.Empty), FSharpList<phTag>.Cons(tabbleTag, FSharpList<phTag>.Empty), filePanel, uid);
            return null;
        }
    }

    /// <summary>
    /// Click handler for the menu entry that removes one tabble's tag from the item it is shown
    /// for. It only acts when the menu was opened for exactly one tabble.
    /// </summary>
    [Serializable]
    internal sealed class MenuTabbleAction
    {
        public userData uid;
        public FSharpList<Misc.AkEntry> akas;
        public Misc.tabble_menu_kind tabbleMenuKind;
        public FSharpOption<wnd_file_panel> filePanelOption;
        /// <summary>
        /// Invoked at the end of Invoke after whichever branch was taken, provided that branch
        /// returns normally.
        /// </summary>
        public FSharpFunc<Unit, Unit> cleanupCode;
        public MenuTabbleAction(userData uid, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tabbleMenuKind, FSharpOption<wnd_file_panel> filePanelOption, FSharpFunc<Unit, Unit> cleanupCode)
        {
            this.uid = uid;
            this.akas = akas;
            this.tabbleMenuKind = tabbleMenuKind;
            this.filePanelOption = filePanelOption;
            this.cleanupCode = cleanupCode;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Closes the quick dialog for this menu kind before any checks, so it is closed even
            // when a later check fails.
            CloseQuickDialog(tabbleMenuKind, (Unit)null);
            // On an F# list, TailOrNull is null only for the empty list, so this test means "at
            // least one entry".
            if (akas.TailOrNull != null)
            {
                FSharpList<Misc.AkEntry> v = akas;
                // Together with the previous test, this means exactly one entry: for a one-element
                // list such as [a], the tail is the empty list, whose own TailOrNull is null.
                if (v.TailOrNull.TailOrNull == null)
                {
                    Misc.AkEntry v1 = v.HeadOrDefault;
                    what_canvas_to_put_tabble_into v2 = v1.canvas;
                    ctInDbFormat item = null;
                    bool canvasHasCt = true;
                    // Only two canvas kinds carry the item that is to be untagged: tag 5 is
                    // Wctpti_file_panel and tag 7 is WctTabblesMenu. Every other kind clears
                    // canvasHasCt and falls through to fail2.
                    switch (v2.Tag)
                    {
                        case 5:
                            item = ((what_canvas_to_put_tabble_into.Wctpti_file_panel)v2).Item;
                            break;
                        case 7:
                            item = ((what_canvas_to_put_tabble_into.WctTabblesMenu)v2).Item;
                            break;
                        default:
                            canvasHasCt = false;
                            break;
                    }
                    if (canvasHasCt)
                    {
                        phTabble v3 = v1.tabble;
                        // The tabble must be a Pts whose set is a PtsTag; only then is there a
                        // single phTag to remove from the item.
                        if (v3 is phTabble.Pts)
                        {
                            phTabble.Pts v4 = (phTabble.Pts)v3;
                            if (v4.Item.Tag == physicalTabbleSet.Tags.PtsTag)
                            {
                                phTag item2 = ((physicalTabbleSet.PtsTag)v4.Item).Item;
                                // An F# None option is null, so this branch needs the menu to have
                                // been opened with a file panel.
                                if (filePanelOption != null)
                                {
                                    FSharpOption<wnd_file_panel> v5 = filePanelOption;
                                    wnd_file_panel item3 = v5.Value;
                                    // The untag-and-popup step runs through Misc.execInThread
                                    // rather than inline in this click handler.
                                    Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)new UntagAndPopupAction(uid, item, item2, item3));
                                }
                                else
                                {
                                    // Reached only when the menu was built without a file panel.
                                    fail2<Unit>("not in a file panel. the menu option should not have been available");
                                }
                            }
                            else
                            {
                                fail2<Unit>("'ògjn222");
                            }
                        }
                        else
                        {
                            fail2<Unit>("'ògjn222");
                        }
                    }
                    else
                    {
                        fail2<Unit>("c,vl22");
                    }
                }
                else
                {
                    fail2<Unit>("l,vm<9§");
                }
            }
            else
            {
                fail2<Unit>("l,vm<9§");
            }
            // cleanupCode is shared with the menu's other handlers; here it runs after the tests
            // and the hand-off, and nothing waits for the untag work itself.
            cleanupCode.Invoke((Unit)null);
        }
    }

    /// <summary>
    /// Add half of a pair with MenuClickUnsubscriber2: both hold the same MenuItem so one
    /// RoutedEventHandler can be attached and later detached. Removal only matches when the
    /// identical delegate instance is passed.
    /// </summary>
    [Serializable]
    internal class MenuClickSubscriber2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal MenuClickSubscriber2(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class MenuClickUnsubscriber2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal MenuClickUnsubscriber2(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback and exposes it as an (object, RoutedEventArgs) method so a
    /// RoutedEventHandler can be bound to it.
    /// </summary>
    [Serializable]
    internal sealed class CallbackRoutedEventWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public CallbackRoutedEventWrapper(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both curried arguments in one call rather than first building a
            // partial application for sender and then applying it to e.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Same conversion as MenuClickHandlerFactory, but built on CallbackRoutedEventWrapper.
    /// </summary>
    [Serializable]
    internal class CallbackHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CallbackHandlerFactory2()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackRoutedEventWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Background step for removing a tabble from one parent tag. It reports the outcome in a
    /// popup, refreshes views on success, and ends by running cleanupCode.
    /// </summary>
    [Serializable]
    internal class RemoveFromParentAction : FSharpFunc<Unit, Unit>
    {
        public userData uid;
        public FSharpFunc<Unit, Unit> cleanupCode;
        public phTag parentTag;
        public Misc.AkEntry aka;
        internal RemoveFromParentAction(userData uid, FSharpFunc<Unit, Unit> cleanupCode, phTag parentTag, Misc.AkEntry aka)
        {
            this.uid = uid;
            this.cleanupCode = cleanupCode;
            this.parentTag = parentTag;
            this.aka = aka;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The removal runs inside the transactional database layer; the returned union's Tag
            // selects how the outcome is reported.
            dbFunctionsWithTransactions.resultRemoveTabblesFromParent v = dbFunctionsWithTransactions.uiRemoveTabbleFromParent(aka.tabble, parentTag, uid.udUid);
            switch (v.Tag)
            {
                // Case 0: the workspace is the only parent, so nothing is removed and the user is
                // told why.
                case 0:
                    popup.showPopup(Resource1.infoLong, Resource1.cannotRemoveFromParentBecauseWorkspaceIsTheOnlyParent, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    break;
                // Cases 2 and 3 both mean a tabble involved no longer exists, and they share one
                // message.
                case 2:
                case 3:
                    popup.showPopup(Resource1.infoLong, Resource1.someTabbleDoesNotExistAnymore, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    break;
                // Every remaining case is treated as RrtDone; its optional string is an extra
                // message to show after the views are refreshed.
                default:
                    dbFunctionsWithTransactions.resultRemoveTabblesFromParent.RrtDone item = (dbFunctionsWithTransactions.resultRemoveTabblesFromParent.RrtDone)v;
                    FSharpOption<string> item2 = item.item;
                    // A single update entry for the removed tabble: no pulse, no replacement
                    // tabble (null is F# None), and an in-tree update that does not scroll it into
                    // view.
                    FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>> aksActions = FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>.Cons(new Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>(aka.tabble, Misc.Pulse.PulsNone, (FSharpOption<phTabble>)null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView)), FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>.Empty);
                    // Refreshes the desktop and the file panels from the database change before
                    // any message is shown.
                    mainRec.onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
                    if (item2 != null)
                    {
                        string item1 = item2.Value;
                        popup.showPopup(Resource1.infoLong, item1, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    }
                    break;
            }
            // cleanupCode runs after each branch and its result is returned as this closure's unit
            // result.
            return cleanupCode.Invoke((Unit)null);
        }
    }

    /// <summary>
    /// Click handler that moves the remove-from-parent work off the click via Misc.execInThread.
    /// Because the captured fields are passed straight into RemoveFromParentAction, cleanupCode
    /// runs in that closure rather than in this handler.
    /// </summary>
    [Serializable]
    internal sealed class RemoveFromParentDispatcher
    {
        public userData uid;
        public FSharpFunc<Unit, Unit> cleanupCode;
        public phTag parentTag;
        public Misc.AkEntry aka;
        public RemoveFromParentDispatcher(userData uid, FSharpFunc<Unit, Unit> cleanupCode, phTag parentTag, Misc.AkEntry aka)
        {
            this.uid = uid;
            this.cleanupCode = cleanupCode;
            this.parentTag = parentTag;
            this.aka = aka;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)new RemoveFromParentAction(uid, cleanupCode, parentTag, aka));
        }
    }

    /// <summary>
    /// Add half of a pair with ItemClickUnsubscriber2 for the same MenuItem's Click event.
    /// </summary>
    [Serializable]
    internal class ItemClickSubscriber2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal ItemClickSubscriber2(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ItemClickUnsubscriber2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal ItemClickUnsubscriber2(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same role as CallbackRoutedEventWrapper, used by CallbackHandlerFactoryB.
    /// </summary>
    [Serializable]
    internal sealed class CallbackRoutedEventWrapperB
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public CallbackRoutedEventWrapperB(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new CallbackRoutedEventWrapperB per call and returns its
    /// Invoke as a RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class CallbackHandlerFactoryB : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CallbackHandlerFactoryB()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackRoutedEventWrapperB(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler that expands the children of the tree item the menu was opened on and then
    /// runs cleanupCode. Unlike the database actions, it works directly in the handler.
    /// </summary>
    [Serializable]
    internal sealed class ExpandTreeItemAction
    {
        public FSharpFunc<Unit, Unit> cleanupCode;
        public TreeViewItem tviClicked;
        public ExpandTreeItemAction(FSharpFunc<Unit, Unit> cleanupCode, TreeViewItem tviClicked)
        {
            this.cleanupCode = cleanupCode;
            this.tviClicked = tviClicked;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Misc.fpTreeExpandChildrenOfTvi(tviClicked);
            cleanupCode.Invoke((Unit)null);
        }
    }

    /// <summary>
    /// Add half of a pair with ExpandClickUnsubscriber for the expand entry's MenuItem.
    /// </summary>
    [Serializable]
    internal class ExpandClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal ExpandClickSubscriber(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ExpandClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal ExpandClickUnsubscriber(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same role as CallbackRoutedEventWrapper, used by CallbackHandlerFactoryC.
    /// </summary>
    [Serializable]
    internal sealed class CallbackRoutedEventWrapperC
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public CallbackRoutedEventWrapperC(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new CallbackRoutedEventWrapperC per call and returns it as a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class CallbackHandlerFactoryC : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CallbackHandlerFactoryC()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackRoutedEventWrapperC(callback).Invoke);
        }
    }

    /// <summary>
    /// Two-argument optimized closure around onAksModifiedInDbUpdateDesktopAndFps. Taking both
    /// arguments at once lets it be passed where an F# function of (update list, userData) is
    /// expected.
    /// </summary>
    [Serializable]
    internal class AksModifiedUpdater : O.FSharpFunc<FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>, userData, Unit>
    {
        internal AksModifiedUpdater()
        {
        }

        public override Unit Invoke(FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>> aksActions, userData uid)
        {
            mainRec.onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
            return null;
        }
    }

    /// <summary>
    /// Background step that opens the disk-label flow for the disk behind a folder shortcut. It
    /// uses the names found for the drive and the folder's icon.
    /// </summary>
    [Serializable]
    internal class SingleDiskLabelAction : FSharpFunc<Unit, Unit>
    {
        public logicalFolderShortcut folderShortcut;
        public string fullPath;
        public wndInvisible.diskNameResult diskNameData;
        internal SingleDiskLabelAction(logicalFolderShortcut folderShortcut, string fullPath, wndInvisible.diskNameResult diskNameData)
        {
            this.folderShortcut = folderShortcut;
            this.fullPath = fullPath;
            this.diskNameData = diskNameData;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            string fullPath = this.fullPath;
            // Passed to guiSetDiskLabel as its callback for modified tabbles, so any tabbles it
            // changes are refreshed on the desktop and in the file panels.
            AksModifiedUpdater console_info = new AksModifiedUpdater();
            // windowsName is passed as-is, while tabblesUniqueName is an option and may be None
            // (null).
            string label_up = diskNameData.windowsName;
            FSharpOption<string> label_down = diskNameData.tabblesUniqueName;
            string disk_id_to_display_if_skipped = folderShortcut.lfDiskId;
            string fullPath2 = folderShortcut.lfPathInDbFormat;
            // The same path and disk id that the shortcut stores are wrapped as a fileInDbFormat,
            // with the flag set to true as SyncClickAction does, so the registry icon can be
            // looked up for it.
            fileInDbFormat frTabbleIpu = new fileInDbFormat(folderShortcut.lfPathInDbFormat, folderShortcut.lfDiskId, true);
            // The icon is asked for at the high-resolution Vista size, regular rather than jumbo,
            // and is always passed as Some.
            diskLabels.guiSetDiskLabel<phTabble>(fullPath, console_info, label_up, label_down, disk_id_to_display_if_skipped, fullPath2, FSharpOption<ImageSource>.Some(MiscBeforeDb.icon_of_file_from_registry(Misc.iconSize.NewIpuHighResVista(Misc.regularJumbo.Regular), frTabbleIpu)));
            return null;
        }
    }

    /// <summary>
    /// Click handler for a tabble that may stand for a single disk. When the captured option is
    /// None the click does nothing.
    /// </summary>
    [Serializable]
    internal sealed class SingleDiskTabbleClickAction
    {
        public FSharpOption<Tuple<logicalFolderShortcut, string>> thisIsASingleDiskTabble;
        public SingleDiskTabbleClickAction(FSharpOption<Tuple<logicalFolderShortcut, string>> thisIsASingleDiskTabble)
        {
            this.thisIsASingleDiskTabble = thisIsASingleDiskTabble;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            if (thisIsASingleDiskTabble != null)
            {
                FSharpOption<Tuple<logicalFolderShortcut, string>> v = thisIsASingleDiskTabble;
                logicalFolderShortcut item = v.Value.Item1;
                string item2 = v.Value.Item2;
                // The drive letter is the path's first character, for example "E" from a path
                // "E:\data". The path must not be empty, since Substring(0, 1) throws on an empty
                // string. The name lookup runs here, before the hand-off.
                wndInvisible.diskNameResult item3 = wndInvisible.getNamesOfDriveLetter(item2.Substring(0, 1), item.lfDiskId);
                // Only the label dialog step is handed to Misc.execInThread, with the names
                // already resolved.
                Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)new SingleDiskLabelAction(item, item2, item3));
            }
        }
    }

    /// <summary>
    /// Add half of a pair with LabelClickUnsubscriber for the disk-label entry's MenuItem.
    /// </summary>
    [Serializable]
    internal class LabelClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal LabelClickSubscriber(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class LabelClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal LabelClickUnsubscriber(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same role as CallbackRoutedEventWrapper, used by CallbackHandlerFactoryD.
    /// </summary>
    [Serializable]
    internal sealed class CallbackRoutedEventWrapperD
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public CallbackRoutedEventWrapperD(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new CallbackRoutedEventWrapperD per call and returns it as a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class CallbackHandlerFactoryD : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CallbackHandlerFactoryD()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackRoutedEventWrapperD(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler that starts a sync for the folder shortcut's path in the captured file panel.
    /// It calls sync.onSyncClicked directly, without Misc.execInThread or a cleanup step.
    /// </summary>
    [Serializable]
    internal sealed class SyncClickAction
    {
        public userData uid;
        public wnd_file_panel filePanel;
        public logicalFolderShortcut folderShortcut;
        public SyncClickAction(userData uid, wnd_file_panel filePanel, logicalFolderShortcut folderShortcut)
        {
            this.uid = uid;
            this.filePanel = filePanel;
            this.folderShortcut = folderShortcut;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The folder is identified by the shortcut's database-format path and disk id, built
            // the same way as in SingleDiskLabelAction.
            sync.onSyncClicked(filePanel, uid, new fileInDbFormat(folderShortcut.lfPathInDbFormat, folderShortcut.lfDiskId, true));
        }
    }

    /// <summary>
    /// Add half of a pair with SyncClickUnsubscriber for the sync entry's MenuItem.
    /// </summary>
    [Serializable]
    internal class SyncClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal SyncClickSubscriber(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove half of the sync pair; it detaches only a delegate identical to the one
    /// SyncClickSubscriber attached.
    /// </summary>
    [Serializable]
    internal class SyncClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal SyncClickUnsubscriber(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }
}
