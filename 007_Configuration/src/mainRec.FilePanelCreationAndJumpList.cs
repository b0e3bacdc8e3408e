public static partial class mainRec {
    /// <summary>
    /// Unit-to-unit function object that calls mainSplit1.hideAndEmptyWndQuickTag when invoked. It
    /// returns null because F# represents the Unit value as null at runtime.
    /// </summary>
    [System.Serializable]
    internal class HideQuickTagHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        internal HideQuickTagHandler() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            mainSplit1.hideAndEmptyWndQuickTag();
            return null;
        }
    }

    /// <summary>
    /// Supplies the "open" step for EnumerateFromFunctions in TabbleChildSequence. Each Invoke asks
    /// the captured UIElementCollection for a fresh non-generic enumerator.
    /// </summary>
    [System.Serializable]
    internal class ChildrenEnumeratorFactory2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public System.Windows.Controls.UIElementCollection inputSequence;
        /// <summary>
        /// Keeps a reference to the collection, not a copy. An enumeration therefore sees the
        /// children the panel holds at the moment Invoke runs.
        /// </summary>
        internal ChildrenEnumeratorFactory2(System.Windows.Controls.UIElementCollection inputSequence) {
            this.inputSequence = inputSequence;
        }
        public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar) {
            return inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Supplies the "advance" step for EnumerateFromFunctions. A false result from MoveNext ends
    /// the sequence, so an empty collection yields no elements at all.
    /// </summary>
    [System.Serializable]
    internal class EnumeratorMoveNextFunc : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, bool> {
        internal EnumeratorMoveNextFunc() {
        }
        public override bool Invoke(System.Collections.IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Supplies the "current" step for EnumerateFromFunctions. The cast to UIElement holds because
    /// a WPF UIElementCollection stores only UIElement instances.
    /// </summary>
    [System.Serializable]
    internal class EnumeratorCurrentElementFunc : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, System.Windows.UIElement> {
        internal EnumeratorCurrentElementFunc() {
        }
        public override System.Windows.UIElement Invoke(System.Collections.IEnumerator enumerator) {
            return (System.Windows.UIElement)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence of the m_ak value of every BelmeVan.ucTabbleTree child in the quick-tag
    /// window's wp_tabbles panel. Children of any other type are skipped, and the children keep
    /// their panel order. Because this is an iterator, nothing is read at construction time; the
    /// global window is read only when enumeration begins.
    /// </summary>
    [System.Serializable]
    internal sealed class TabbleChildSequence : System.Collections.Generic.IEnumerable<Tabbles_decl.phTabble> {
        public System.Collections.Generic.IEnumerator<Tabbles_decl.phTabble> GetEnumerator() {
            // Reads the global Misc.gWndQuickTag again on each GetEnumerator call. Two
            // enumerations of the same instance can therefore differ if the panel changed in
            // between.
            System.Windows.Controls.UIElementCollection children = Misc.gWndQuickTag.ts.wp_tabbles.Children;
            // Turns the non-generic child collection into a typed IEnumerable<UIElement>. The
            // three function objects act as open, advance and read-current steps, in that order,
            // for each element.
            System.Collections.Generic.IEnumerable<System.Windows.UIElement> elements =
                Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, System.Windows.UIElement>(
                    new ChildrenEnumeratorFactory2(children),
                    new EnumeratorMoveNextFunc(),
                    new EnumeratorCurrentElementFunc());
            foreach (System.Windows.UIElement child in elements) {
                // The as operator gives null for a child that is not a ucTabbleTree. Such a child
                // is then filtered out instead of causing an invalid cast.
                BelmeVan.ucTabbleTree tree = child as BelmeVan.ucTabbleTree;
                if (tree != null) {
                    yield return tree.m_ak;
                }
            }
        }
        /// <summary>
        /// The non-generic IEnumerable view forwards to the generic iterator. Both views yield the
        /// same elements in the same order.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Materialises TabbleChildSequence into an F# list on each Invoke, keeping the panel's child
    /// order; a panel with no tree children gives the empty list. The list is built eagerly, so a
    /// list already returned does not reflect later changes to the panel.
    /// </summary>
    [System.Serializable]
    internal class TabbleListFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> {
        internal TabbleListFactory() {
        }
        public override Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            return Microsoft.FSharp.Collections.SeqModule.ToList<Tabbles_decl.phTabble>(new TabbleChildSequence());
        }
    }

    /// <summary>
    /// Maps a phTabble to the phTag it wraps, for callers that expect every tabble to be a tag.
    /// </summary>
    [System.Serializable]
    internal class PtsTagExtractor : Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.phTag> {
        internal PtsTagExtractor() {
        }
        public override Tabbles_decl.phTag Invoke(Tabbles_decl.phTabble tabble) {
            // Only a Pts whose item is a PtsTag gives a tag. Every other tabble shape falls
            // through to fail2 with a fixed tag string.
            Tabbles_decl.phTabble.Pts setCase = tabble as Tabbles_decl.phTabble.Pts;
            if (setCase != null) {
                Tabbles_decl.physicalTabbleSet.PtsTag ptsTag = setCase.Item as Tabbles_decl.physicalTabbleSet.PtsTag;
                if (ptsTag != null) {
                    return ptsTag.Item;
                }
            }
            return Tabbles_decl.fail2<Tabbles_decl.phTag>("Lcmck8q1 sù");
        }
    }

    /// <summary>
    /// Adds a file panel to the global Misc.g_fps list. It conses onto whatever g_fps holds when
    /// Invoke runs, so the newest panel ends up at the head. InitFilePanelAction runs it through
    /// Tabbles_decl.critSec rather than calling it directly.
    /// </summary>
    [System.Serializable]
    internal class AddFilePanelToList : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        public BelmeVan.wnd_file_panel FilePanel;
        internal AddFilePanelToList(BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            // Builds a new list from the current value and assigns it back. If another update to
            // g_fps slipped in between the read and the write, that update would be lost.
            Misc.g_fps = Microsoft.FSharp.Collections.FSharpList<BelmeVan.wnd_file_panel>.Cons(FilePanel, Misc.g_fps);
            return null;
        }
    }

    /// <summary>
    /// Shows the panel window, then runs the post-show initialisation on it. InitFilePanelAction
    /// queues it through RunOnDispatcher.
    /// </summary>
    [System.Serializable]
    internal class ShowFilePanelAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        public BelmeVan.wnd_file_panel FilePanel;
        internal ShowFilePanelAction(BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            // Show must come first, so that filePanelInitAfterShow receives a window that has
            // already been shown.
            FilePanel.Show();
            mainSplit2.filePanelInitAfterShow(FilePanel);
            return null;
        }
    }

    /// <summary>
    /// Full setup of a newly created file panel for one user's data. In order, it registers the
    /// panel in g_fps, seeds its active-tabble list with the user's workspace tabble, and queues
    /// FilePanelClosure. It then rebuilds the side panel, queues showing the window, and finally
    /// calls animateAddressBarAndRebuildFileWindow.
    /// </summary>
    [System.Serializable]
    internal class InitFilePanelAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        public Tabbles_decl.userData uid;
        public BelmeVan.wnd_file_panel FilePanel;
        internal InitFilePanelAction(Tabbles_decl.userData uid, BelmeVan.wnd_file_panel filePanel) {
            this.uid = uid;
            this.FilePanel = filePanel;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            // Registers the panel before anything else, so the global panel list already contains
            // it while the later steps run.
            Tabbles_decl.critSec<Microsoft.FSharp.Core.Unit>(new AddFilePanelToList(FilePanel));
            // The workspace tabble becomes an active tabble whose handle comes from the ground
            // floor with Htwagf_none.
            Tabbles_decl.active_tabble workspaceTabble = new Tabbles_decl.active_tabble(uid.udWorkspaceTabble, Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none));
            Microsoft.FSharp.Core.FSharpOption<string> wsMarker = Microsoft.FSharp.Core.FSharpOption<string>.Some("--ws");
            Tabbles_decl.color color = uid.udColorGeneric;
            Microsoft.FSharp.Core.FSharpOption<string> userName = Microsoft.FSharp.Core.FSharpOption<string>.Some(uid.udUserName);
            // Element data for the workspace tabble: its readable folder-tabble name, the "--ws"
            // marker, the user's generic colour and the user name. The positional booleans take
            // their meaning from the initTabbleElementData constructor's parameter order.
            Tabbles_decl.initTabbleElementData elementData = new Tabbles_decl.initTabbleElementData(
                Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, uid.udWorkspaceTabble),
                wsMarker, false, true, color, false, userName, false);
            // Replaces ats with a one-element list. The panel therefore starts with exactly the
            // workspace tabble, and anything ats held before is dropped.
            FilePanel.ats = Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData>.Cons(
                new Tabbles_decl.activeTabbleAndData(workspaceTabble, elementData),
                Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData>.Empty);
            // Both RunOnDispatcher calls use Normal priority. FilePanelClosure is issued before
            // the side panel is rebuilt and before the show action is queued.
            Tabbles_decl.RunOnDispatcher<object, Microsoft.FSharp.Core.Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new FilePanelClosure(FilePanel, uid));
            mainRec.rebuildSidePanel(FilePanel);
            Tabbles_decl.RunOnDispatcher<object, Microsoft.FSharp.Core.Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new ShowFilePanelAction(FilePanel));
            // Runs last, after the show action has been issued. It passes ForceRebuildTreeNo and
            // null for its third argument.
            mainRec.animateAddressBarAndRebuildFileWindow(Misc.forceRebuildTree.ForceRebuildTreeNo, FilePanel, null, uid);
            return null;
        }
    }

    /// <summary>
    /// Entry point for opening a new file panel. It creates the window and hands the remaining
    /// setup to Misc.execInThread, returning whatever that call returns.
    /// </summary>
    [System.Serializable]
    internal class CreateFilePanelAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        public Tabbles_decl.userData uid;
        internal CreateFilePanelAction(Tabbles_decl.userData uid) {
            this.uid = uid;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            // The window object is constructed on the thread that calls Invoke. The setup in
            // InitFilePanelAction reaches the UI through RunOnDispatcher.
            BelmeVan.wnd_file_panel filePanel = new BelmeVan.wnd_file_panel();
            return Misc.execInThread.Invoke(new InitFilePanelAction(uid, filePanel));
        }
    }

    /// <summary>
    /// Exception handler that does nothing and returns Unit. JumpListSetupGuard passes it to
    /// ifCrashSendCrashReportAndStayAlive.
    /// </summary>
    [System.Serializable]
    internal class IgnoreExceptionHandler : Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit> {
        internal IgnoreExceptionHandler() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Exception _e) {
            return null;
        }
    }

    /// <summary>
    /// Replaces the application's Windows jump list with four tasks. Each task relaunches
    /// tabbles.exe with a command argument: open_new_window, quick_open, recently_tagged or exit.
    /// </summary>
    [System.Serializable]
    internal class JumpListSetup : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        internal JumpListSetup() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            System.Windows.Shell.JumpList jumpList = new System.Windows.Shell.JumpList();
            // Attaches the jump list to the application before any item is added. The items added
            // below reach the shell only when Apply runs.
            System.Windows.Shell.JumpList.SetJumpList(System.Windows.Application.Current, jumpList);
            // The executable is looked for in the directory of the executing assembly's file,
            // under the fixed name tabbles.exe, whatever that assembly's own file name is.
            string exePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "tabbles.exe");

            System.Windows.Shell.JumpTask newWindowTask = new System.Windows.Shell.JumpTask();
            newWindowTask.Title = BelmeVan.Resource1.newWindow;
            newWindowTask.IconResourceIndex = -1;
            newWindowTask.ApplicationPath = exePath;
            // The process launched from this task receives this string as its command-line
            // argument. The same pattern repeats for the other three tasks.
            newWindowTask.Arguments = "open_new_window";
            jumpList.JumpItems.Add(newWindowTask);

            System.Windows.Shell.JumpTask quickOpenTask = new System.Windows.Shell.JumpTask();
            quickOpenTask.Title = BelmeVan.Resource1.quick_open_tabbles_shortc;
            quickOpenTask.IconResourceIndex = -1;
            quickOpenTask.ApplicationPath = exePath;
            quickOpenTask.Arguments = "quick_open";
            jumpList.JumpItems.Add(quickOpenTask);

            System.Windows.Shell.JumpTask recentTask = new System.Windows.Shell.JumpTask();
            recentTask.Title = BelmeVan.Resource1.recentlyTaggedFiles;
            recentTask.IconResourceIndex = -1;
            recentTask.ApplicationPath = exePath;
            recentTask.Arguments = "recently_tagged";
            jumpList.JumpItems.Add(recentTask);

            System.Windows.Shell.JumpTask exitTask = new System.Windows.Shell.JumpTask();
            exitTask.Title = BelmeVan.Resource1.exit_tabbles;
            exitTask.IconResourceIndex = -1;
            exitTask.ApplicationPath = exePath;
            exitTask.Arguments = "exit";
            jumpList.JumpItems.Add(exitTask);

            // Commits the four tasks to the shell in the order they were added. Without this call
            // the new list would not be shown.
            jumpList.Apply();
            return null;
        }
    }

    /// <summary>
    /// Runs JumpListSetup under Misc.ifCrashSendCrashReportAndStayAlive, with a fixed tag string
    /// and the do-nothing handler. An exception thrown while building the jump list then goes to
    /// that helper instead of escaping Invoke.
    /// </summary>
    [System.Serializable]
    internal class JumpListSetupGuard : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
        internal JumpListSetupGuard() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            Misc.ifCrashSendCrashReportAndStayAlive(new IgnoreExceptionHandler(), "jumplist-d9jd9ej9", new JumpListSetup());
            return null;
        }
    }

    /// <summary>
    /// Maps the mainSplit1.gTemporarilyDisableOneClickPopups flag to a Visibility value. True gives
    /// Visible and false gives Collapsed. The flag is read on every Invoke, not cached.
    /// </summary>
    [System.Serializable]
    internal class OneClickPopupVisibility : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Visibility> {
        internal OneClickPopupVisibility() {
        }
        public override System.Windows.Visibility Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
            if (mainSplit1.gTemporarilyDisableOneClickPopups) {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Adapter that attaches a MouseButtonEventHandler to the captured ball's MouseLeftButtonDown
    /// event. It pairs with RemoveMouseLeftButtonDownHandler, which detaches one.
    /// </summary>
    [System.Serializable]
    internal class AddMouseLeftButtonDownHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleBall eventTarget;
        internal AddMouseLeftButtonDownHandler(BelmeVan.ucTabbleBall eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate) {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaching works only when given the same delegate instance that was attached. Two delegates
    /// made by MouseButtonHandlerFactory from the same callback wrap different invoker objects, so
    /// they are not equal, and passing the second removes nothing.
    /// </summary>
    [System.Serializable]
    internal class RemoveMouseLeftButtonDownHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleBall eventTarget;
        internal RemoveMouseLeftButtonDownHandler(BelmeVan.ucTabbleBall eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate) {
            eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Bridges a curried F# function, which takes the sender and then the args, to the two-argument
    /// method shape that a WPF delegate needs.
    /// </summary>
    [System.Serializable]
    internal sealed class MouseButtonCallbackInvoker {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public MouseButtonCallbackInvoker(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // InvokeFast applies both arguments in one step, instead of first building the partial
            // function for the sender.
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback as a MouseButtonEventHandler. Every Invoke creates a new
    /// MouseButtonCallbackInvoker, so every handler it returns is a distinct delegate.
    /// </summary>
    [System.Serializable]
    internal class MouseButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseButtonEventHandler> {
        internal MouseButtonHandlerFactory() {
        }
        public override System.Windows.Input.MouseButtonEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new System.Windows.Input.MouseButtonEventHandler(new MouseButtonCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler that runs the panel's whatToDoWhenClickedSuggestedNowAvailable action.
    /// </summary>
    [System.Serializable]
    internal sealed class SuggestedClickHandler {
        public BelmeVan.wnd_file_panel FilePanel;
        public SuggestedClickHandler(BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                // The action field is read at click time, so assigning a new action to the panel
                // later changes what a click does. Any exception the action throws is caught and
                // discarded here, so it does not leave the event handler.
                FilePanel.whatToDoWhenClickedSuggestedNowAvailable.Invoke();
            } catch (System.Exception) {
            }
        }
    }

    /// <summary>
    /// Adapter that attaches a MouseEventHandler to the captured ball's MouseEnter event.
    /// </summary>
    [System.Serializable]
    internal class AddMouseEnterHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventHandler, Microsoft.FSharp.Core.Unit> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleBall eventTarget;
        internal AddMouseEnterHandler(BelmeVan.ucTabbleBall eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate) {
            eventTarget.MouseEnter += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches from MouseEnter. As with the button events, removal needs the very delegate
    /// instance that was attached.
    /// </summary>
    [System.Serializable]
    internal class RemoveMouseEnterHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventHandler, Microsoft.FSharp.Core.Unit> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleBall eventTarget;
        internal RemoveMouseEnterHandler(BelmeVan.ucTabbleBall eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate) {
            eventTarget.MouseEnter -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same curried-to-delegate bridge as MouseButtonCallbackInvoker, but for MouseEventArgs.
    /// </summary>
    [System.Serializable]
    internal sealed class MouseEventCallbackInvoker {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public MouseEventCallbackInvoker(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, System.Windows.Input.MouseEventArgs e) {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback as a MouseEventHandler. Each call builds a fresh invoker, so each
    /// returned delegate is a distinct instance.
    /// </summary>
    [System.Serializable]
    internal class MouseEventHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseEventHandler> {
        internal MouseEventHandlerFactory() {
        }
        public override System.Windows.Input.MouseEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new System.Windows.Input.MouseEventHandler(new MouseEventCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Mouse handler that animates the fill of the panel's suggested-now-available circle to RGB
    /// 116,212,243 over 0.1 seconds.
    /// </summary>
    [System.Serializable]
    internal sealed class AnimateCircleHighlight {
        public BelmeVan.wnd_file_panel FilePanel;
        public AnimateCircleHighlight(BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        internal void Invoke(object sender, System.Windows.Input.MouseEventArgs e) {
            System.Windows.Duration duration = new System.Windows.Duration(System.TimeSpan.FromSeconds(0.1));
            // The circle's Fill must be a SolidColorBrush. Any other brush type makes this cast
            // throw InvalidCastException.
            System.Windows.Media.SolidColorBrush brush = (System.Windows.Media.SolidColorBrush)FilePanel.ucSuggestedNowAvailable.circle.Fill;
            // Only To is set, so the animation starts from the brush's current colour. If an
            // earlier animation is still running, it starts from that animation's current value.
            System.Windows.Media.Animation.ColorAnimation animation = new System.Windows.Media.Animation.ColorAnimation();
            animation.To = System.Windows.Media.Color.FromRgb(116, 212, 243);
            animation.Duration = duration;
            // BeginAnimation replaces any animation already running on ColorProperty. Once it
            // finishes, the brush holds the target colour.
            brush.BeginAnimation(System.Windows.Media.SolidColorBrush.ColorProperty, animation);
        }
    }

    /// <summary>
    /// Adapter that attaches a MouseEventHandler to the captured ball's MouseLeave event.
    /// </summary>
    [System.Serializable]
    internal class AddMouseLeaveHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventHandler, Microsoft.FSharp.Core.Unit> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleBall eventTarget;
        internal AddMouseLeaveHandler(BelmeVan.ucTabbleBall eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate) {
            eventTarget.MouseLeave += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches from MouseLeave. Removal succeeds only for the same delegate instance that was
    /// attached.
    /// </summary>
    [System.Serializable]
    internal class RemoveMouseLeaveHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventHandler, Microsoft.FSharp.Core.Unit> {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleBall eventTarget;
        internal RemoveMouseLeaveHandler(BelmeVan.ucTabbleBall eventTarget) {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate) {
            eventTarget.MouseLeave -= eventDelegate;
            return null;
        }
    }

    [System.Serializable]
    internal sealed partial class MouseEventCallbackHolder {
        /// <summary>
        /// Curried F# callback that takes the sender first and the MouseEventArgs second.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback;
    }
}
