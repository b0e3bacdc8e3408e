/*
 * Adapts curried F# functions to WPF event handlers and drives the bookmark dialog's tabble
 * context menu, its redraw tasks and its name and tutorial controls. Mouse callbacks are wrapped
 * into MouseButtonEventHandler delegates and removed again by delegate equality.
 * TabbleContextMenuHandler walks the panel's tree controls through two lazy sequence state
 * machines and turns one forced snapshot into parallel menu lists. ThreadStarter,
 * PreviousThreadWaiter and PreviousThreadSwapper share one ref cell holding the latest task and
 * its CancellationTokenSource: each new task replaces the stored one, cancels it, and then waits
 * for it to end. The remaining closures toggle the txt_name box and the ts tutorial panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Interop;



public static partial class mainRec
{

    /// <summary>
    /// Function that removes a given handler from PreviewMouseLeftButtonDown on the captured button
    /// and returns Unit.
    /// </summary>
    [Serializable]
    internal class MouseHandlerDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal MouseHandlerDetacher(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            // Delegate removal matches by target and method, so the caller must pass the very
            // handler that was attached; a handler built by a separate MouseHandlerFactory2 call
            // wraps a different forwarder and will not match.
            this.eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
            // null is how the F# Unit value is represented, here and in every other closure that
            // returns Unit.
            return null;
        }
    }

    /// <summary>
    /// Gives a curried F# callback (sender, then args) a plain two-parameter method that can back a
    /// MouseButtonEventHandler.
    /// </summary>
    [Serializable]
    internal class MouseEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseEventForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // InvokeFast applies both arguments in one step when the callback supports
            // two-argument invocation, instead of first building the partially applied function;
            // the Unit result is discarded.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried callback into a MouseButtonEventHandler; each call wraps a new
    /// MouseEventForwarder, so two handlers built from the same callback are distinct delegates.
    /// </summary>
    [Serializable]
    internal class MouseHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseHandlerFactory2()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new mainRec.MouseEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Creation step for EnumerateFromFunctions: each call returns a new enumerator over the
    /// captured UIElementCollection, so the collection is read when enumeration starts, not when
    /// this object is built.
    /// </summary>
    [Serializable]
    internal class ChildrenEnumeratorFactory4 : FSharpFunc<Unit, IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public UIElementCollection inputSequence;

        internal ChildrenEnumeratorFactory4(UIElementCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Step function for EnumerateFromFunctions; a false result ends the sequence.
    /// </summary>
    [Serializable]
    internal class EnumeratorMoveNext2 : FSharpFunc<IEnumerator, bool>
    {
        internal EnumeratorMoveNext2()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Current-value function for EnumerateFromFunctions; a UIElementCollection holds only
    /// UIElement entries, so the cast matches its contents.
    /// </summary>
    [Serializable]
    internal class ChildElementCaster : FSharpFunc<IEnumerator, System.Windows.UIElement>
    {
        internal ChildElementCaster()
        {
        }

        public override System.Windows.UIElement Invoke(IEnumerator enumerator)
        {
            return (System.Windows.UIElement)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence over the children of window.ts.wp_tabbles, each cast to ucTabbleTree. State 0
    /// means not started, 1 means the inner enumerator is open, 2 means a value was just produced,
    /// and 3 means finished.
    /// </summary>
    [Serializable]
    internal class TabbleTreeChildrenSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<BelmeVan.ucTabbleTree>
    {
        /// <summary>
        /// The only field kept by GetFreshEnumerator, so every new enumeration reads the panel's
        /// children anew.
        /// </summary>
        public BelmeVan.wnd_create_bookmark window;
        /// <summary>
        /// Child produced by the last step; cleared on the next call so the sequence does not keep
        /// it alive.
        /// </summary>
        public System.Windows.UIElement childElement;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<System.Windows.UIElement> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.ucTabbleTree current;

        public TabbleTreeChildrenSequence(BelmeVan.wnd_create_bookmark window, System.Windows.UIElement childElement,
          IEnumerator<System.Windows.UIElement> @enum, int state, BelmeVan.ucTabbleTree current) :
          base()
        {
            this.window = window;
            this.childElement = childElement;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after putting a value in current and 0 at the end; no other result is
        /// produced, so next is never assigned.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<BelmeVan.ucTabbleTree> next)
        {
            // Once finished, every further call keeps returning 0.
            if (this.state == 3)
            {
                this.current = null;
                return 0;
            }

            // State 1 exists only inside a call, between opening the enumerator and MoveNext; if
            // MoveNext threw, a later call finds state 1 and goes straight to the cleanup below.
            if (this.state != 1)
            {
                if (this.state == 2)
                {
                    this.childElement = null;
                }
                else
                {
                    UIElementCollection children = this.window.ts.wp_tabbles.Children;
                    // Builds a typed IEnumerable<UIElement> from the three functions, since the
                    // panel's collection is only non-generically enumerable here.
                    this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator, System.Windows.UIElement>(
                      new mainRec.ChildrenEnumeratorFactory4(children),
                      new mainRec.EnumeratorMoveNext2(),
                      new mainRec.ChildElementCaster()).GetEnumerator();
                    this.state = 1;
                }

                if (this.@enum.MoveNext())
                {
                    this.childElement = this.@enum.Current;
                    this.state = 2;
                    // Every child of wp_tabbles must be a ucTabbleTree; any other element makes
                    // this cast throw InvalidCastException and stops the enumeration.
                    this.current = (BelmeVan.ucTabbleTree)this.childElement;
                    return 1;
                }
            }

            // State becomes 3 before Dispose, so even if Dispose throws the sequence counts as
            // finished and Close will not dispose the enumerator a second time.
            this.state = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
            this.@enum = null;
            this.state = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Runs when a consumer stops early. Because state becomes 3 before Dispose is called, the
        /// loop body runs once even when Dispose throws; the exception is kept, with a
        /// RuntimeWrappedException unwrapped to its inner object, and rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    if (this.state == 1 || this.state == 2)
                    {
                        this.state = 3;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception e_)
                {
                    error =
                      (e_ is System.Runtime.CompilerServices.RuntimeWrappedException ?
                      (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e_).WrappedException : e_);
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, where an inner enumerator may be open and Close has
        /// something to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.state)
                {
                case 0: return false;
                case 3: return false;
                default: return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override BelmeVan.ucTabbleTree LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// A new instance in state 0 that shares only the window, so separate enumerations of the
        /// same sequence do not disturb each other.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<BelmeVan.ucTabbleTree> GetFreshEnumerator()
        {
            return new
              mainRec.TabbleTreeChildrenSequence(this.window, (System.Windows.UIElement)null,
              (IEnumerator<System.Windows.UIElement>)null, 0, (BelmeVan.ucTabbleTree)null);
        }
    }

    /// <summary>
    /// Maps one tree control to a Misc.AkEntry built from its m_ak and mInitTabbleElementData,
    /// always with Wctpti_dialog and AkpOther.
    /// </summary>
    [Serializable]
    internal class TabbleToAkaMapper : FSharpFunc<BelmeVan.ucTabbleTree, Misc.AkEntry>
    {
        internal TabbleToAkaMapper()
        {
        }

        public override Misc.AkEntry Invoke(BelmeVan.ucTabbleTree uc)
        {
            return new Misc.AkEntry(uc.m_ak,
              Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog,
              Misc.TabbleMenuPlacement.AkpOther,
              uc.mInitTabbleElementData);
        }
    }

    /// <summary>
    /// Same four-state machine as TabbleTreeChildrenSequence, but over an F# list of tree controls,
    /// yielding one logicalTabbleWithInitData per tree in list order.
    /// </summary>
    [Serializable]
    internal class LogicalTabbleSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData>
    {
        /// <summary>
        /// Source list; an F# list cannot change, so every fresh enumerator sees the same elements.
        /// </summary>
        public FSharpList<BelmeVan.ucTabbleTree> tabbleTrees;
        public BelmeVan.ucTabbleTree tabbleTree;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<BelmeVan.ucTabbleTree> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tabbles_decl.logicalTabbleWithInitData current;

        public LogicalTabbleSequence(FSharpList<BelmeVan.ucTabbleTree> tabbleTrees, BelmeVan.ucTabbleTree tabbleTree,
          IEnumerator<BelmeVan.ucTabbleTree> @enum, int state, Tabbles_decl.logicalTabbleWithInitData current) :
          base()
        {
            this.tabbleTrees = tabbleTrees;
            this.tabbleTree = tabbleTree;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next)
        {
            if (this.state == 3)
            {
                this.current = null;
                return 0;
            }

            if (this.state != 1)
            {
                if (this.state == 2)
                {
                    this.tabbleTree = null;
                }
                else
                {
                    // Opened on the first step; for an empty list the MoveNext below fails at once
                    // and the sequence ends with no items.
                    this.@enum = ((IEnumerable<BelmeVan.ucTabbleTree>)this.tabbleTrees).GetEnumerator();
                    this.state = 1;
                }

                if (this.@enum.MoveNext())
                {
                    this.tabbleTree = this.@enum.Current;
                    this.state = 2;
                    // A new object is built for each element: a list of three trees yields three
                    // values, and the fourth call returns 0.
                    this.current =
                      new Tabbles_decl.logicalTabbleWithInitData(
                        this.tabbleTree.m_ak, this.tabbleTree.mInitTabbleElementData);
                    return 1;
                }
            }

            this.state = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
            this.@enum = null;
            this.state = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Same cleanup as TabbleTreeChildrenSequence.Close: one pass that disposes an open
        /// enumerator and rethrows any exception from Dispose afterwards.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    if (this.state == 1 || this.state == 2)
                    {
                        this.state = 3;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception e_)
                {
                    error =
                      (e_ is System.Runtime.CompilerServices.RuntimeWrappedException ?
                      (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e_).WrappedException : e_);
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose
        {
            get
            {
                switch (this.state)
                {
                case 0: return false;
                case 3: return false;
                default: return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override Tabbles_decl.logicalTabbleWithInitData LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Keeps only tabbleTrees and starts again from state 0.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator()
        {
            return new
              mainRec.LogicalTabbleSequence(this.tabbleTrees,
              (BelmeVan.ucTabbleTree)null,
              (IEnumerator<BelmeVan.ucTabbleTree>)null, 0, (Tabbles_decl.logicalTabbleWithInitData)null);
        }

    }

    /// <summary>
    /// Function that does nothing and returns Unit; passed to openTabbleContextMenu2 as its
    /// function argument.
    /// </summary>
    [Serializable]
    internal class UnitIdentity : FSharpFunc<Unit, Unit>
    {
        internal UnitIdentity()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Mouse handler that collects the dialog's tree controls and opens the tabble context menu for
    /// them as a quick dialog.
    /// </summary>
    [Serializable]
    internal class TabbleContextMenuHandler
    {
        public BelmeVan.wnd_create_bookmark window;
        public Tabbles_decl.userData uid;

        public TabbleContextMenuHandler(BelmeVan.wnd_create_bookmark window,
          Tabbles_decl.userData uid)
          : base()
        {
            this.window = window;
            this.uid = uid;
        }

        /// <summary>
        /// sender and e are not read; everything comes from the captured window and uid.
        /// </summary>
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // ToList forces the lazy sequence once, at click time; akas and the logical list are
            // both built from this one snapshot, so three trees give three AkEntry values and
            // three logical entries in the same order.
            FSharpList<BelmeVan.ucTabbleTree> ucs =
                  SeqModule.ToList<BelmeVan.ucTabbleTree>(
                  new mainRec.TabbleTreeChildrenSequence(this.window, (System.Windows.UIElement)null, (IEnumerator<System.Windows.UIElement>)null,
                  0, (BelmeVan.ucTabbleTree)null));
              // Upcast so the dialog can be passed where DialogMenuData expects a Window.
              System.Windows.Window tgtP = this.window;

              FSharpList<Misc.AkEntry> akas =
                ListModule.Map(
                  new mainRec.TabbleToAkaMapper(),
                  ucs);

              // The third argument forces LogicalTabbleSequence into a list, so the menu data
              // holds values, not a sequence that would re-read ucs later.
              Misc.DialogMenuData initData = new Misc.DialogMenuData(null, tgtP,
                SeqModule.ToList<Tabbles_decl.logicalTabbleWithInitData>(
                  new mainRec.LogicalTabbleSequence(ucs,
                    (BelmeVan.ucTabbleTree)null,
                    (IEnumerator<BelmeVan.ucTabbleTree>)null, 0,
                    (Tabbles_decl.logicalTabbleWithInitData)null)));

              Misc.tabble_menu_kind tkm = Misc.tabble_menu_kind.NewTkm_quick_dialog(initData);

              // The menu receives the dialog's btn_menu wrapped in Some, together with the
              // snapshot-derived akas, the quick-dialog kind and the user data.
              mainRec.openTabbleContextMenu2(akas,
                      FSharpOption<Button>.Some(this.window.ts.btn_menu), 
                      tkm,
                      null,
                      new UnitIdentity(),
                      this.uid);
        }
    }

    /// <summary>
    /// Puts the new (task, source) pair into the shared cell and cancels the pair it replaced,
    /// returning that older task as Some, or None if the cell was empty. The first call with (A, a)
    /// stores it and returns None; the next with (B, b) stores B, cancels a and returns Some A.
    /// </summary>
    [Serializable]
    internal class PreviousThreadSwapper : FSharpFunc<Unit, FSharpOption<System.Threading.Tasks.Task>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>>
          gPreviousThreadWhichRedraws;
        public System.Threading.Tasks.Task thread;
        public CancellationTokenSource canc;

        internal PreviousThreadSwapper(
          FSharpRef<FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>>
            gPreviousThreadWhichRedraws, System.Threading.Tasks.Task thread, CancellationTokenSource canc) :
          base()
        {
            this.gPreviousThreadWhichRedraws = gPreviousThreadWhichRedraws;
            this.thread = thread;
            this.canc = canc;
        }

        public override FSharpOption<System.Threading.Tasks.Task> Invoke(Unit unitVar0)
        {
            // The old contents are read before the overwrite, so the replaced pair can still be
            // cancelled and returned.
            FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>
              fSharpOption = this.gPreviousThreadWhichRedraws.contents;
            this.gPreviousThreadWhichRedraws.contents =
              FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>.Some(
                new Tuple<System.Threading.Tasks.Task, CancellationTokenSource>(this.thread, this.canc));
            // A null FSharpOption is None: no earlier task was registered.
            if (!(fSharpOption == null))
            {
                FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>> branch =
                  fSharpOption;
                System.Threading.Tasks.Task previousTh = branch.Value.Item1;
                CancellationTokenSource previousCan = branch.Value.Item2;
                // Cancel only signals the token; the caller still waits on the returned task to
                // see it actually end.
                previousCan.Cancel();
                return FSharpOption<System.Threading.Tasks.Task>.Some(previousTh);
            }
            return null;
        }
    }

    /// <summary>
    /// Registers the new task through the swapper, then blocks until the task it replaced has
    /// finished.
    /// </summary>
    [Serializable]
    internal class PreviousThreadWaiter : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>>
          gPreviousThreadWhichRedraws;
        public System.Threading.Tasks.Task thread;
        public CancellationTokenSource canc;

        internal PreviousThreadWaiter(
          FSharpRef<FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>>
            gPreviousThreadWhichRedraws, System.Threading.Tasks.Task thread, CancellationTokenSource canc) :
          base()
        {
            this.gPreviousThreadWhichRedraws = gPreviousThreadWhichRedraws;
            this.thread = thread;
            this.canc = canc;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The read-and-replace of the shared cell happens inside the function given to
            // Tabbles_decl.critSec; the wait below comes after that call returns, so it is outside
            // it.
            FSharpOption<System.Threading.Tasks.Task> fSharpOption =

              Tabbles_decl.critSec(
                new mainRec.PreviousThreadSwapper(this.gPreviousThreadWhichRedraws, this.thread, this.canc));

            if (!(fSharpOption == null))
            {
                // Wait blocks the calling thread; if the previous task faulted or ended cancelled,
                // Wait throws an AggregateException.
                fSharpOption.Value.Wait();
                return null;
            }
            return null;
        }
    }

    /// <summary>
    /// Two-argument closure that receives a task and its CancellationTokenSource and hands a
    /// PreviousThreadWaiter for them to Misc.execInThread.
    /// </summary>
    [Serializable]
    internal class ThreadStarter : OptimizedClosures.FSharpFunc<System.Threading.Tasks.Task, CancellationTokenSource, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>>
          gPreviousThreadWhichRedraws;

        internal ThreadStarter(
          FSharpRef<FSharpOption<Tuple<System.Threading.Tasks.Task, CancellationTokenSource>>>
            gPreviousThreadWhichRedraws)
          : base()
        {
            this.gPreviousThreadWhichRedraws = gPreviousThreadWhichRedraws;
        }

        public override Unit Invoke(System.Threading.Tasks.Task th, CancellationTokenSource canc)
        {
            // Returns whatever Misc.execInThread returns for the waiter.
            return
              Misc.execInThread.Invoke(
                new mainRec.PreviousThreadWaiter(this.gPreviousThreadWhichRedraws, th, canc));
        }
    }

    /// <summary>
    /// Turns off editing of txt_name.
    /// </summary>
    [Serializable]
    internal class NameInputDisabler : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_create_bookmark window;

        internal NameInputDisabler(BelmeVan.wnd_create_bookmark window)
          : base()
        {
            this.window = window;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.window.txt_name.IsEnabled = false;
            return null;
        }
    }

    /// <summary>
    /// Puts the given text in txt_name and re-enables it, then moves focus to ts.txt_tabble.
    /// </summary>
    [Serializable]
    internal class NameInputUpdater : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_create_bookmark window;
        public string text;

        internal NameInputUpdater(BelmeVan.wnd_create_bookmark window, string text)
          : base()
        {
            this.window = window;
            this.text = text;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.window.txt_name.Text = this.text;
            this.window.txt_name.IsEnabled = true;
            Tabbles_decl.setFocus(this.window.ts.txt_tabble);
            return null;
        }
    }

    /// <summary>
    /// Turns editing of txt_name back on without changing its text.
    /// </summary>
    [Serializable]
    internal class NameInputEnabler : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_create_bookmark window;

        internal NameInputEnabler(BelmeVan.wnd_create_bookmark window)
          : base()
        {
            this.window = window;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.window.txt_name.IsEnabled = true;
            return null;
        }
    }

    /// <summary>
    /// Fills the two tutorial text runs from resources and makes the ts panel visible.
    /// </summary>
    [Serializable]
    internal class TutorialPanelShower : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_create_bookmark window;

        internal TutorialPanelShower(BelmeVan.wnd_create_bookmark window)
          : base()
        {
            this.window = window;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.window.runCopyAddressAndPressPaste.Text =
              (BelmeVan.Resource1.copyInternetAddressAndPressPaste);
            this.window.runVideoTutorial.Text = (BelmeVan.Resource1.watchAVideoTutorial);
            this.window.ts.Visibility = System.Windows.Visibility.Visible;
            return null;
        }
    }

    /// <summary>
    /// Reverses TutorialPanelShower: disables txt_name, switches the first run to thisaddr2,
    /// empties the second, and hides ts.
    /// </summary>
    [Serializable]
    internal class TutorialPanelHider : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_create_bookmark window;

        internal TutorialPanelHider(BelmeVan.wnd_create_bookmark window)
          : base()
        {
            this.window = window;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.window.txt_name.IsEnabled = false;
            this.window.runCopyAddressAndPressPaste.Text = (BelmeVan.Resource1.thisaddr2);
            this.window.runVideoTutorial.Text = "";
            // Hidden, unlike Collapsed, keeps the panel's layout space, so the dialog does not
            // reflow when it disappears.
            this.window.ts.Visibility = Visibility.Hidden;
            return null;
        }
    }

    [Serializable]
    internal partial class UrlPasteContinuation : FSharpFunc<CancellationToken, Unit>
    {
        /// <summary>
        /// Dialog the continuation works on.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_create_bookmark window;
        /// <summary>
        /// URL text fixed when the continuation is built.
        /// </summary>
        public string txtUrl;

        internal UrlPasteContinuation(BelmeVan.wnd_create_bookmark window, string txtUrl)
          : base()
        {
            this.window = window;
            this.txtUrl = txtUrl;
        }
    }

}
