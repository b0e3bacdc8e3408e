/*
 * Builds tree view items for tabbles in a file panel and places them either in the panel's tree
 * root or under a parent item. CreateTviOnUiThread makes a TreeViewItem whose header is a
 * ucTabbleTree control. It sets the label, margin, colour and icon, and subscribes expand,
 * collapse, load, drag-and-drop and mouse handlers. AttachTviToParent, AddItemAction and
 * InsertTreeItemAction take and return Unit, so they can be passed as deferred actions. The two
 * sequence classes list the tabble (m_ak) behind each existing item so that FindSortedInsertIndex
 * can pick a position. Every item they read must be a TreeViewItem with a ucTabbleTree header, or
 * the casts throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using BelmeVan;
using phTabble = Tabbles_decl.phTabble;
using activeTabbleAndData = Tabbles_decl.activeTabbleAndData;
using logicalTabbleWithInitData = Tabbles_decl.logicalTabbleWithInitData;
using what_canvas_to_put_tabble_into = Tabbles_decl.what_canvas_to_put_tabble_into;

public static partial class mainRec {
    internal partial class CreateTviOnUiThread : FSharpFunc<Unit, TreeViewItem> {
        /// <summary>
        /// Assembles the item from the captured fields (Tabble, uid, InitData, FilePanel, tviStyle
        /// and others) and returns it with its header attached.
        /// </summary>
        public override TreeViewItem Invoke(Unit unitVar0) {
            TreeViewItem tvi = new TreeViewItem();
            tvi.Cursor = System.Windows.Input.Cursors.Hand;
            // Each CreateEvent call pairs an add and a remove wrapper for one routed event of tvi.
            // AddHandler then subscribes a handler object that carries the state it needs.
            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AddTreeItemExpandedHandler(tvi), new RemoveTreeItemExpandedHandler(tvi), new RoutedEventAdapterFactory()).AddHandler(new RoutedEventHandler(new TreeItemClickHandler(DispatchPriority, Tabble, path, FilePanel, tviStyle, uid, tvi).Invoke));
            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AddCollapsedHandler(tvi), new CollapsedHandlerRemover(tvi), new RoutedEventHandlerFactory5()).AddHandler(new RoutedEventHandler(new CollapsedStateHandler(Tabble, uid, tvi).Invoke));
            phTabble tpl;
            // Only the first matching special tabble sets a margin: workspace and computer get 14,
            // favorites gets 8, and any other tabble keeps the style's default.
            tpl = uid.udWorkspaceTabble;
            if (Tabble.Equals(tpl)) {
                mainRec.SetTviTopMargin(tvi, 14.0);
            } else {
                tpl = uid.udComputerTabble;
                if (Tabble.Equals(tpl)) {
                    mainRec.SetTviTopMargin(tvi, 14.0);
                } else {
                    tpl = uid.udFavoritesTabble;
                    if (Tabble.Equals(tpl)) {
                        mainRec.SetTviTopMargin(tvi, 8.0);
                    }
                }
            }
            ucTabbleTree kit;

            string ss;
            // The owner is appended in parentheses only when gShowTagsOfSubordinateUsers is set
            // and uiuOwnerName is present. For example, uiuName "Docs" with owner "X" gives "Docs
            // (X)"; without an owner the label is just "Docs".
            if (Misc.gShowTagsOfSubordinateUsers) {
                var x = InitData.uiuOwnerName;
                if (x != null) {
                    string s = x.Value;
                    ss = InitData.uiuName + " (" + s + ")";
                } else {
                    ss = InitData.uiuName;
                }
            } else {
                ss = InitData.uiuName;
            }

            kit = new ucTabbleTree(ss,
                Tabble,
                what_canvas_to_put_tabble_into.WctTreeFp,
                labParent,
                InitData);

            MiscAfterDb.initUcTabbleTree(kit);

            // The tooltip shows the owner name whatever the flag says; a missing owner sets the
            // tooltip to null, so no tooltip is shown.
            var x2 = InitData.uiuOwnerName;
            kit.ToolTip = (x2 != null) ? x2.Value : null;
            bool b = InitData.uiuIsUnwatchedDir;
            if (b) {
                // Freezing makes the brush read-only, which lets WPF skip change tracking on it.
                System.Windows.Media.SolidColorBrush c = new System.Windows.Media.SolidColorBrush(Misc.gColorUnwatchedDisks);
                c.Freeze();
                kit.tbl.Foreground = c;
            }

            tvi.Style = tviStyle;
            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new LoadedHandlerAdder(tvi), new LoadedHandlerRemover(tvi), new LoadedEventHandlerFactory()).AddHandler(new RoutedEventHandler(new ExpanderVisibilityHandler(InitData, FilePanel, tvi).Invoke));
            // The ball element becomes the icon's child; a WPF element can have only one logical
            // parent, so ball must not already sit in another container.
            ball.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            kit.border_icon.Child = ball;

            // b2 is true only when the panel has exactly one active tabble and that one matches
            // the workspace tabble through WorkspaceTabbleMatcher.
            bool b2 = SeqModule.Exists<activeTabbleAndData>(new WorkspaceTabbleMatcher(uid), FilePanel.ats) && FilePanel.ats.Length == 1;
            // The suggested-node list is produced through gui2 at DispatchPriority and then
            // passed, with b2, to decide how the control looks when combined in the tree.
            FSharpList<logicalTabbleWithInitData> ftb = Tabbles_decl.gui2<FSharpList<logicalTabbleWithInitData>>(DispatchPriority).Invoke(new SuggestedNodesListFactory(FilePanel));
            MiscAfterDb.kitSetCombinableAspectInTree(kit, FilePanel, ftb, Tabble, b2);

            // WPF raises DragEnter, DragLeave and Drop on an element only when AllowDrop is true,
            // so the three drag subscriptions below depend on this line.
            tvi.AllowDrop = true;
            RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>(new DragEnterHandlerAdder(tvi), new DragEnterHandlerRemover(tvi), new DragEventHandlerFactory3()).AddHandler(new DragEventHandler(new DropDataHandler(Tabble, FilePanel, tvi, kit).Invoke));
            RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>(new DragLeaveHandlerAdder(tvi), new DragLeaveHandlerRemover(tvi), new DragEventArgsHandlerFactory()).AddHandler(new DragEventHandler(new DragEndHandler(FilePanel, tvi, kit).Invoke));
            RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>(new DropHandlerAdder(tvi), new DropHandlerRemover(tvi), new DragHandlerFactory()).AddHandler(new DragEventHandler(new TabbleDropHandler(Tabble, FilePanel, uid, kit).Invoke));
            // The right-button preview handler is attached to the header control rather than to
            // tvi, so it fires before the control's own children handle the click.
            RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new PreviewRightButtonAttacher(kit), new PreviewRightButtonDetacher(kit), new MouseButtonHandlerFactory5()).AddHandler(new MouseButtonEventHandler(new TreeItemClickHandler2(InitData, Tabble, parent, FilePanel, uid, tvi, kit).Invoke));

            Border border_item = kit.border_item;
            // Left clicks are caught on border_item, the inner border of the control, not on the
            // whole item.
            RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new LeftButtonAttacher(border_item), new LeftButtonDetacher(border_item), new MouseEventHandlerFactory5()).AddHandler(new MouseButtonEventHandler(new TreeLeftClickHandler(FilePanel, tvi, kit).Invoke));

            // The header must be the ucTabbleTree: TabbleMatchPredicate and both sequence classes
            // cast Header to that type to read m_ak.
            tvi.Header = kit;

            return tvi;
        }
    }

    [Serializable]
    internal class TabbleMatchPredicate : FSharpFunc<object, bool> {
        public phTabble Tabble;

        internal TabbleMatchPredicate(phTabble Tabble) {
            this.Tabble = Tabble;
        }

        public override bool Invoke(object it) {
            TreeViewItem tvi = (TreeViewItem)it;
            ucTabbleTree kit = (ucTabbleTree)tvi.Header;
            return kit.m_ak.Equals(Tabble);
        }
    }

    [Serializable]
    internal sealed class TreeTabbleSequence : IEnumerable<phTabble> {
        public TreeViewItem tviParent;

        public TreeTabbleSequence(TreeViewItem tviParent) {
            this.tviParent = tviParent;
        }

        public IEnumerator<phTabble> GetEnumerator() {
            foreach (object Item in tviParent.Items.SourceCollection) {
                TreeViewItem TreeItem = (TreeViewItem)Item;
                ucTabbleTree TabbleControl = (ucTabbleTree)TreeItem.Header;
                yield return TabbleControl.m_ak;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    [Serializable]
    internal class AttachTviToParent : FSharpFunc<Unit, Unit> {
        public phTabble Tabble;
        public bool insertInTail;
        public TreeViewItem TreeItem;
        public TreeViewItem tviParent;

        internal AttachTviToParent(phTabble Tabble, bool insertInTail, TreeViewItem TreeItem, TreeViewItem tviParent) {
            this.Tabble = Tabble;
            this.insertInTail = insertInTail;
            this.TreeItem = TreeItem;
            this.tviParent = tviParent;
        }

        public override Unit Invoke(Unit unitVar0) {
            // If a child for the same tabble already exists, nothing is added, which keeps each
            // tabble at most once under a parent. Unit is returned as null.
            bool b = ListModule.Exists<object>(new TabbleMatchPredicate(Tabble), Tabbles_decl.listOfIenum(tviParent.Items.SourceCollection));
            if (!b) {
                if (insertInTail) {
                    tviParent.Items.Add(TreeItem);
                    return null;
                } else {
                    // FindSortedInsertIndex starts at 0 and works on the tabbles already under the
                    // parent. If the index is past the end, Insert throws
                    // ArgumentOutOfRangeException, a subclass of ArgumentException. For example,
                    // pos 5 with three children falls into the catch and the item is appended at
                    // index 3.
                    int pos = FindSortedInsertIndex(0, Tabble, SeqModule.ToList(new TreeTabbleSequence(tviParent)));
                    try {
                        tviParent.Items.Insert(pos, TreeItem);
                        return null;
                    } catch (ArgumentException) {
                        tviParent.Items.Add(TreeItem);
                        return null;
                    }
                }
            } else {
                return null;
            }
        }
    }

    [Serializable]
    internal class AddItemAction : FSharpFunc<Unit, Unit> {
        public wnd_file_panel FilePanel;
        public TreeViewItem TreeItem;

        internal AddItemAction(wnd_file_panel FilePanel, TreeViewItem TreeItem) {
            this.FilePanel = FilePanel;
            this.TreeItem = TreeItem;
        }

        public override Unit Invoke(Unit unitVar0) {
            FilePanel.tv.Items.Add(TreeItem);
            return null;
        }
    }

    [Serializable]
    internal sealed class FilePanelTreeSequence : IEnumerable<phTabble> {
        public wnd_file_panel FilePanel;

        public FilePanelTreeSequence(wnd_file_panel FilePanel) {
            this.FilePanel = FilePanel;
        }

        public IEnumerator<phTabble> GetEnumerator() {
            foreach (object Item in FilePanel.tv.Items.SourceCollection) {
                TreeViewItem TreeItem = (TreeViewItem)Item;
                ucTabbleTree TabbleControl = (ucTabbleTree)TreeItem.Header;
                yield return TabbleControl.m_ak;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    [Serializable]
    internal class InsertTreeItemAction : FSharpFunc<Unit, Unit> {
        public phTabble Tabble;
        public wnd_file_panel FilePanel;
        public TreeViewItem TreeItem;

        internal InsertTreeItemAction(phTabble Tabble, wnd_file_panel FilePanel, TreeViewItem TreeItem) {
            this.Tabble = Tabble;
            this.FilePanel = FilePanel;
            this.TreeItem = TreeItem;
        }

        public override Unit Invoke(Unit unitVar0) {
            // The same ordering and fallback as the child case apply: an out-of-range index ends
            // in a plain Add at the end.
            int pos = FindSortedInsertIndex(0, Tabble, SeqModule.ToList(new FilePanelTreeSequence(FilePanel)));
            try {
                FilePanel.tv.Items.Insert(pos, TreeItem);
                return null;
            } catch (ArgumentException) {
                FilePanel.tv.Items.Add(TreeItem);
                return null;
            }
        }
    }
}
