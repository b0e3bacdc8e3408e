/*
 * Wires per-item event handling for a WPF tree of tabbles, using F# function objects. Small adder
 * and remover classes attach or detach a given delegate on a TreeViewItem's Collapsed, Loaded,
 * DragEnter, DragLeave or Drop event. Factory classes turn a curried F# callback, which takes the
 * sender and then the args, into a WPF delegate through a holder object. The handler classes keep
 * the captured item, tabble, user data, panel and tree control as fields, and they do the real
 * work: recording which root branch was collapsed, hiding the expander triangle, showing a drag
 * hint window and arming a delayed open timer, and undoing that hint and timer again. State shared
 * between calls lives in the mainSplit1 collapse flags and in mainSplit2.timerOpenTvi, which the
 * drag handlers set and clear in turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    internal partial class CollapsedHandlerRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Keeps the item whose Collapsed event loses the delegate. The caller must pass the same
        /// delegate instance that was attached, because -= removes only a delegate equal to one
        /// already subscribed and otherwise does nothing.
        /// </summary>
        internal CollapsedHandlerRemover(TreeViewItem tvi)
        {
            this.treeItem = tvi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            treeItem.Collapsed -= eventDelegate;
            // F# represents unit as null, so returning null is how an FSharpFunc returning unit
            // ends.
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventCallback
    {
        /// <summary>
        /// Curried F# function, applied first to the sender and then to the routed event args.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventCallback(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both arguments in one call instead of making an intermediate
            // partial application.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class RoutedEventHandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory5()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // Each call builds a new holder and so a new delegate, so detaching needs this same
            // instance, not the result of a second call.
            return new RoutedEventHandler(new RoutedEventCallback(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class CollapsedStateHandler
    {
        public phTabble Tabble;

        public userData uid;

        public TreeViewItem tvi;

        /// <summary>
        /// Captures the node's tabble, the user data holding the root tabbles, and the item whose
        /// children may be cleared.
        /// </summary>
        public CollapsedStateHandler(phTabble ak, userData uid, TreeViewItem tvi)
        {
            this.Tabble = ak;
            this.uid = uid;
            this.tvi = tvi;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Marking the bubbling Collapsed event handled keeps ordinary handlers on ancestor
            // items from reacting to this child's collapse.
            e.Handled = true;
            // Checks the three root tabbles in order, so at most one flag is set per call. A node
            // matching none of them sets no flag, and this handler only ever sets flags to true.
            if (Tabble.Equals((object)uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
            {
                mainSplit1.gCollapsedWorkspace = true;
            }
            else if (Tabble.Equals((object)uid.udComputerTabble, LanguagePrimitives.GenericEqualityComparer))
            {
                mainSplit1.gCollapsedComputer = true;
            }
            else if (Tabble.Equals((object)uid.udFavoritesTabble, LanguagePrimitives.GenericEqualityComparer))
            {
                mainSplit1.gCollapsedFavorites = true;
            }

            // Only a Pts node whose set is a PtsTag is handled here. Such a node loses its child
            // items on collapse unless its tag equals the workspace tag, whose children are kept.
            phTabble.Pts setCase = Tabble as phTabble.Pts;
            if (setCase != null && setCase.Item.Tag == physicalTabbleSet.Tags.PtsTag)
            {
                physicalTabbleSet.PtsTag ptsTag = (physicalTabbleSet.PtsTag)setCase.Item;
                if (!ptsTag.Item.Equals((object)uid.udWorkspaceTag, LanguagePrimitives.GenericEqualityComparer))
                {
                    tvi.Items.Clear();
                }
            }
        }
    }

    [Serializable]
    internal class LoadedHandlerAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal LoadedHandlerAdder(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Loaded can fire again when an item re-enters the visual tree, so an attached
            // delegate runs each time until it is removed with the remover below.
            tvi.Loaded += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class LoadedHandlerRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal LoadedHandlerRemover(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Like the other removers, this needs the exact delegate instance that was added.
            tvi.Loaded -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class LoadedEventCallback
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public LoadedEventCallback(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Same two-argument call as the routed callback holder above, kept for Loaded
            // handlers.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class LoadedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal LoadedEventHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // A new holder and delegate are made per call, so the returned delegate must be kept
            // for later removal.
            return new RoutedEventHandler(new LoadedEventCallback(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class ExpanderVisibilityHandler
    {
        /// <summary>
        /// Init data supplies uiuHasChildren, which decides whether the expand triangle is shown.
        /// </summary>
        public initTabbleElementData InitData;

        public wnd_file_panel FilePanel;

        public TreeViewItem tvi;

        public ExpanderVisibilityHandler(initTabbleElementData dat, wnd_file_panel fp, TreeViewItem tvi)
        {
            this.InitData = dat;
            this.FilePanel = fp;
            this.tvi = tvi;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // FindName finds template parts only after the template has been applied. Here it
            // returns null if the template has no part named Expander, which the null check below
            // covers.
            ToggleButton expander = (ToggleButton)tvi.Template.FindName("Expander", tvi);
            Misc.tviSetVisibilityOfTriangle(tvi, InitData.uiuHasChildren);
            // When the pointer is not over the panel's tree, the expander's arrow path is made
            // fully transparent. With the mouse over the tree, its opacity is left as it is.
            if (!FilePanel.tv.IsMouseOver)
            {
                if (expander != null)
                {
                    ((Path)expander.Template.FindName("ExpandPath", expander)).Opacity = 0d;
                }
            }
        }
    }

    [Serializable]
    internal class WorkspaceTabbleMatcher : FSharpFunc<activeTabbleAndData, bool>
    {
        public userData uid;

        internal WorkspaceTabbleMatcher(userData uid)
        {
            this.uid = uid;
        }

        public override bool Invoke(activeTabbleAndData at)
        {
            // True when the entry's active tabble structurally equals the workspace tabble.
            return uid.udWorkspaceTabble.Equals((object)at.atdAt.at_ak, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    internal sealed class SuggestedNodesEnumerator : IEnumerable<logicalTabbleWithInitData>
    {
        public wnd_file_panel FilePanel;

        public SuggestedNodesEnumerator(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public IEnumerator<logicalTabbleWithInitData> GetEnumerator()
        {
            // Reads the panel's suggested nodes lazily, at enumeration time rather than at
            // construction.
            foreach (logicalTabbleWithInitData node in (IEnumerable<logicalTabbleWithInitData>)FilePanel.suggestedAksTree_AllSuggestedNodes)
            {
                yield return node;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    [Serializable]
    internal class SuggestedNodesListFactory : FSharpFunc<Unit, FSharpList<logicalTabbleWithInitData>>
    {
        public wnd_file_panel fp;

        internal SuggestedNodesListFactory(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        public override FSharpList<logicalTabbleWithInitData> Invoke(Unit unitVar0)
        {
            // Each invocation copies the current suggested nodes into an immutable F# list, so
            // later changes to the panel's collection do not show in a list already returned.
            return SeqModule.ToList<logicalTabbleWithInitData>(new SuggestedNodesEnumerator(fp));
        }
    }

    [Serializable]
    internal class DragEnterHandlerAdder : FSharpFunc<DragEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal DragEnterHandlerAdder(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            tvi.DragEnter += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class DragEnterHandlerRemover : FSharpFunc<DragEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal DragEnterHandlerRemover(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            // Detaches a DragEnter delegate; it must be the instance that was attached.
            tvi.DragEnter -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class DragEventCallback
    {
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragEventCallback(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // Same two-argument call pattern as the routed callbacks, for drag events.
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class DragEventHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragEventHandlerFactory3()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new DragEventCallback(callback).Invoke);
        }
    }

    [Serializable]
    internal class OtherTabbleFilter : FSharpFunc<akAndParent, bool>
    {
        public phTabble Tabble;

        internal OtherTabbleFilter(phTabble ak)
        {
            this.Tabble = ak;
        }

        public override bool Invoke(akAndParent akp)
        {
            // Keeps every dragged entry whose tabble differs from this node's tabble, so a tabble
            // dragged onto itself drops out.
            return !akp.apAk.Equals((object)Tabble, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    internal sealed class DropDataHandler
    {
        public phTabble Tabble;

        public wnd_file_panel FilePanel;

        public TreeViewItem tvi;

        /// <summary>
        /// Tree control that is grown while the drag hovers and whose scale is reset by the drag
        /// end handler.
        /// </summary>
        public ucTabbleTree TabbleTree;

        public DropDataHandler(phTabble ak, wnd_file_panel fp, TreeViewItem tvi, ucTabbleTree kit)
        {
            this.Tabble = ak;
            this.FilePanel = fp;
            this.tvi = tvi;
            this.TabbleTree = kit;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            e.Handled = true;
            // Points the shared open timer at this item with a 1000 ms interval and enables it
            // before any payload check, so it is armed even when the drag data is rejected below.
            mainSplit2.timerOpenTvi.tvi = FSharpOption<TreeViewItem>.Some(tvi);
            mainSplit2.timerOpenTvi.timer.Interval = 1000d;
            mainSplit2.timerOpenTvi.timer.Enabled = true;
            // Three payload kinds are tried in order: dragged tabbles, a file drop list, then
            // plain text. GetData returns null when a format is absent, which drives the
            // fall-through.
            AkDataObject dataObject = (AkDataObject)e.Data.GetData(typeof(AkDataObject));
            if ((object)dataObject == null)
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files == null)
                {
                    string text = (string)e.Data.GetData("System.String");
                    if (text == null)
                    {
                        // Left unhandled so the drag event keeps routing to ancestor elements.
                        e.Handled = false;
                        return;
                    }
                    // Text gets the URL hint only when mainSplit2's check accepts it; any other
                    // text leaves the event unhandled.
                    if (mainSplit2.testo_è_un_indirizzo_internet(text))
                    {
                        e.Handled = true;
                        mainRec.growTreeTabbleOnDragEnter(TabbleTree, null);
                        FilePanel.wnd_drag_tabble.text1 = Resource1.put_url_in_tabble;
                        FilePanel.wnd_drag_tabble.Show();
                        return;
                    }
                    e.Handled = false;
                    return;
                }
                e.Handled = true;
                mainRec.growTreeTabbleOnDragEnter(TabbleTree, null);
                string tabbleName = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, Tabble);
                // Example: dropping 3 files on a tabble named Work replaces (N) with "3",
                // formatted with the invariant culture, and {T} with "Work" in the resource text.
                FilePanel.wnd_drag_tabble.text1 = Resource1.put_n_files_in_tabble.Replace("(N)", files.Length.ToString(CultureInfo.InvariantCulture)).Replace("{T}", tabbleName);
                FilePanel.wnd_drag_tabble.Show();
                return;
            }
            // If every dragged entry is this same tabble, the filtered list is empty. The effect
            // then becomes None and no hint or growth is shown.
            FSharpList<akAndParent> otherSytador = ListModule.Filter<akAndParent>(new OtherTabbleFilter(Tabble), dataObject.aks);
            if (otherSytador.IsEmpty)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }
            // This branch fills text2, while the file and URL branches fill text1.
            e.Effects = DragDropEffects.Move;
            mainRec.growTreeTabbleOnDragEnter(TabbleTree, null);
            string name = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, Tabble);
            FilePanel.wnd_drag_tabble.text2 = Resource1.putTabbleInTabble_w.Replace("{T}", name);
            FilePanel.wnd_drag_tabble.Show();
            e.Handled = true;
        }
    }

    [Serializable]
    internal class DragLeaveHandlerAdder : FSharpFunc<DragEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal DragLeaveHandlerAdder(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            tvi.DragLeave += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class DragLeaveHandlerRemover : FSharpFunc<DragEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal DragLeaveHandlerRemover(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            tvi.DragLeave -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class DragEventArgsCallback
    {
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragEventArgsCallback(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class DragEventArgsHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragEventArgsHandlerFactory()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new DragEventArgsCallback(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class DragEndHandler
    {
        /// <summary>
        /// Panel owning the drag hint window that is hidden here.
        /// </summary>
        public wnd_file_panel FilePanel;

        public TreeViewItem tvi;

        public ucTabbleTree TabbleTree;

        public DragEndHandler(wnd_file_panel fp, TreeViewItem tvi, ucTabbleTree kit)
        {
            this.FilePanel = fp;
            this.tvi = tvi;
            this.TabbleTree = kit;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // Marks the event handled, then hides the hint and resets the visuals set up by the
            // drop data handler.
            e.Handled = true;
            FilePanel.wnd_drag_tabble.Hide();
            // Clears the pending timer target only if it still points at this item. If another
            // item has taken over the timer, that item's entry is kept.
            FSharpOption<TreeViewItem> pending = mainSplit2.timerOpenTvi.tvi;
            if (pending != null)
            {
                if (object.Equals(pending.Value, tvi))
                {
                    mainSplit2.timerOpenTvi.tvi = null;
                }
            }
            Duration duration = new Duration(TimeSpan.FromSeconds(0.15));
            // A DoubleAnimation with no From, To or By animates from the current animated value
            // back to the property's base value over 0.15 s, undoing the tree's growth on both
            // axes.
            DoubleAnimation animation = new DoubleAnimation();
            animation.Duration = duration;
            TabbleTree.renderTransformScale.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
            TabbleTree.renderTransformScale.BeginAnimation(ScaleTransform.ScaleYProperty, animation);
            // Alpha 0 makes the border background fully transparent. Freezing makes the brush
            // immutable, so WPF needs no change tracking for it.
            SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(0, 200, 200, 200));
            brush.Freeze();
            TabbleTree.border_item.Background = brush;
        }
    }

    [Serializable]
    internal class DropHandlerAdder : FSharpFunc<DragEventHandler, Unit>
    {
        public TreeViewItem tvi;

        internal DropHandlerAdder(TreeViewItem tvi)
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            // Attaches a Drop delegate; detaching later needs this same instance.
            tvi.Drop += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal partial class DropHandlerRemover : FSharpFunc<DragEventHandler, Unit>
    {
        /// <summary>
        /// Item whose Drop event the delegate is detached from.
        /// </summary>
        public TreeViewItem tvi;
    }
}
