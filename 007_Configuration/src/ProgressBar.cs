/*
 * Shows a modal progress window while a piece of work runs as a background Task, in three
 * variants: one hands the outcome to a continuation, one returns a (completed, result) pair, and
 * one returns the value itself. Each public method passes a runner closure to
 * Tabbles_decl.RunOnDispatcher. That runner builds a wnd_progress, creates a shared finished flag
 * and a CancellationTokenSource, wires the window's Closing event and its cancel button, starts
 * the Task and then blocks in ShowDialog. The worker sets its UI culture, runs the work, records
 * the result, sets finished and asks the dispatcher to close the window. Finished must be set
 * before that close, because every Closing handler vetoes a close, or treats it as a cancel, while
 * the flag is still false.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using BelmeVan;
using System.Threading;
using System.Globalization;

/// <summary>
/// The nested classes below are function objects (FSharpFunc subclasses) or small holders whose
/// Invoke becomes a delegate. Each one captures only the references it needs. F# represents an
/// option's None and the unit value as null, so a "!= null" test means Some, and passing null means
/// None or unit.
/// </summary>
public static class progressBar
{
  /// <summary>
  /// Worker body for executeLongBlockingOperationWithCont. On success it sets finished, queues the
  /// window close, and then passes Some(result) to cont directly on the worker thread rather than
  /// through the dispatcher. unitVar0 is ignored.
  /// </summary>
  static void RunAndContinue<T>(
    FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
    , FSharpFunc<FSharpOption<T>, Unit> cont
    , wnd_progress w
    , FSharpRef<bool> finished
    , CancellationToken cancToken
    , Unit unitVar0)
  {
    try
    {
      {
        // Sets the worker thread's UI culture from Misc.g_lang, so culture-dependent resource
        // lookups made inside the work follow that setting.
        CultureInfo myCI = new CultureInfo(Misc.g_lang);
        Thread.CurrentThread.CurrentUICulture = myCI;
      }
      // InvokeFast applies the curried work to the token and the window's ProgressBar in one call,
      // so the work gets the same bar the window shows.
      T returnedValue =
        FSharpFunc<CancellationToken, ProgressBar>.InvokeFast<T>(f, cancToken, w.pb);
      // This must come before the close. The Closing handler reads this flag, and while it is
      // false it would veto the close or report a cancel instead.
      finished.contents = true;
      // The close goes through the dispatcher because the WPF window belongs to the dispatcher
      // thread, while this code runs inside the Task.
      Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.WindowCloser(w));
      cont.Invoke(FSharpOption<T>.Some(returnedValue));
    }
    catch(Exception ex)
    {
      // Cancellation is an expected way to end, so it is swallowed quietly; every other exception
      // goes to the crash dialog. If the work itself failed, the window is then closed and the
      // continuation gets None.
      if(!(ex is OperationCanceledException))
      {
        Misc.showCrashDialog(ex, null, "");
        // If finished is already true, the exception came after success was recorded, from the
        // close request or from cont itself. In that case the window is not closed again and cont
        // is not called a second time.
        if(!(finished.contents))
        {
          finished.contents = true;
          Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.WindowCloser(w));
          cont.Invoke(null);
        }
      }
    }
  }

  /// <summary>
  /// Gives its outcome only through cont. Cont receives Some(value) after success, and None after a
  /// failure or a close while the work was still running. A maxValProgressBar of None makes the bar
  /// indeterminate.
  /// </summary>
  [CompilationArgumentCounts(new int[]{1, 1, 1, 1, 1})]
  public static void executeLongBlockingOperationWithCont<T>(
    bool userCanCancel
    , FSharpOption<double> maxValProgressBar
    , FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
    , FSharpFunc<FSharpOption<T>, Unit> cont
    , FSharpOption<Window> owner)
  {
    {
      Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.ProgressWindowRunner<T>(userCanCancel, maxValProgressBar, f, cont, owner));
    }
  }

  /// <summary>
  /// Worker body for executeLongBlockingOperation. It calls no continuation. Instead it writes
  /// Some(result) into codeReturnValue before setting finished, so the value is already in place
  /// when ShowDialog returns in the runner.
  /// </summary>
  static void RunAndStoreResult<T>(
    FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
    , wnd_progress w
    , FSharpRef<bool> finished
    , FSharpRef<FSharpOption<T>> codeReturnValue
    , CancellationToken cancToken
    , Unit unitVar0)
  {
    try
    {
      {
        CultureInfo myCI = new CultureInfo(Misc.g_lang);
        Thread.CurrentThread.CurrentUICulture = myCI;
      }
      T returnedValue =
        FSharpFunc<CancellationToken, ProgressBar>.InvokeFast<T>(f, cancToken, w.pb);
      codeReturnValue.contents = FSharpOption<T>.Some(returnedValue);
      finished.contents = true;
      Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.ProgressWindowCloser(w));
    }
    catch(Exception ex)
    {
      // An OperationCanceledException leaves finished false and queues no close. Within this code
      // the token is cancelled only by the cancel button handler, which closes the window itself.
      if(!(ex is OperationCanceledException))
      {
        Misc.showCrashDialog(ex, null, "");
        // codeReturnValue stays None, so the caller still sees a run that did not finish.
        finished.contents = true;
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.ProgressWindowCloser(w));
      }
    }
  }

  /// <summary>
  /// Returns the runner's tuple, where Item1 is true exactly when Item2 is Some. For example, a run
  /// whose work returns 42 yields (true, Some 42), and a cancelled or failed run yields (false,
  /// None). contFinished runs only in the first case, after the dialog has closed. A Some
  /// contCancel enables the cancel button; with None, the user cannot close the window until the
  /// work ends.
  /// </summary>
  [CompilationArgumentCounts(new int[]{1, 1, 1, 1, 1})]
  public static Tuple<bool, FSharpOption<T>> executeLongBlockingOperation<T>(
    FSharpOption<double> maxValProgressBar
    , FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
    , FSharpFunc<Unit, Unit> contFinished
    , FSharpOption<FSharpFunc<Unit, Unit>> contCancel
    , FSharpOption<Window> owner)
  {
    {
      return Tabbles_decl.RunOnDispatcher<object, Tuple<bool, FSharpOption<T>>>(null, DispatcherPriority.Normal, new progressBar.ResultTupleRunner<T>(maxValProgressBar, f, contFinished, contCancel, owner));
    }
  }

  /// <summary>
  /// Worker body for computeInBg. The work receives only the token, with no ProgressBar, which
  /// matches the always-indeterminate bar computeInBg shows. On success it stores Some(value) in
  /// gReturnedValue, and that cell is what computeInBg returns.
  /// </summary>
  static void RunAndStoreValue<T>(
    FSharpFunc<CancellationToken, T> f
    , wnd_progress w
    , FSharpRef<FSharpOption<T>> gReturnedValue
    , FSharpRef<bool> finished
    , CancellationToken cancToken
    , Unit unitVar0)
  {
    try
    {
      {
        CultureInfo myCI = new CultureInfo(Misc.g_lang);
        Thread.CurrentThread.CurrentUICulture = myCI;
      }
      T returnedValue = f.Invoke(cancToken);
      gReturnedValue.contents = FSharpOption<T>.Some(returnedValue);
      finished.contents = true;
      Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.DialogWindowCloser(w));
    }
    catch(Exception ex)
    {
      if(!(ex is OperationCanceledException))
      {
        Misc.showCrashDialog(ex, null, "");
        // gReturnedValue stays None on this path, so after the dialog closes computeInBg falls
        // through to its fail2 call.
        finished.contents = true;
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new progressBar.DialogWindowCloser(w));
      }
    }
  }

  /// <summary>
  /// Blocks the caller until the dialog closes and then returns a plain T. The value is the work's
  /// result or, when the window is closed early and onCancel is Some, whatever onCancel returned. A
  /// Some msg becomes the window title.
  /// </summary>
  [CompilationArgumentCounts(new int[]{1, 1, 1})]
  public static T computeInBg<T>(
    FSharpOption<FSharpFunc<Unit, T>> onCancel
    , FSharpOption<string> msg
    , FSharpFunc<CancellationToken, T> f)
  {
    {
      return Tabbles_decl.RunOnDispatcher<object, T>(null, DispatcherPriority.Normal, new progressBar.ComputeInBgRunner<T>(onCancel, msg, f));
    }
  }

  /// <summary>
  /// Dispatcher callback that closes the progress window for RunAndContinue, returning null as F#'s
  /// unit value.
  /// </summary>
  [Serializable]
  class WindowCloser : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly wnd_progress Window;

    internal WindowCloser(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      {
        Window.Close();
      }
      return null;
    }
  }

  /// <summary>
  /// Captures the arguments of RunAndContinue so that its Invoke can be wrapped in the Action the
  /// Task runs. The finished ref is the same object the Closing handler reads.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class LongOperationWorker<T> : Object
  {
    public readonly
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> Work;

    public readonly FSharpFunc<FSharpOption<T>, Unit> cont;

    public readonly wnd_progress Window;

    public readonly FSharpRef<bool> finished;

    public readonly CancellationToken cancToken;
    public LongOperationWorker(
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
      , FSharpFunc<FSharpOption<T>, Unit> cont
      , wnd_progress w
      , FSharpRef<bool> finished
      , CancellationToken cancToken)
    {
      this.Work = f;
      this.cont = cont;
      this.Window = w;
      this.finished = finished;
      this.cancToken = cancToken;
    }

    internal void Invoke()
    {
      progressBar.RunAndContinue<T>(Work, cont, Window, finished, cancToken, null);
    }
  }

  /// <summary>
  /// Add half of the event wrapper built with RuntimeHelpers.CreateEvent. AddHandler hands its
  /// delegate here, and this attaches it to the window's Closing event.
  /// </summary>
  [Serializable]
  class ClosingAdder : FSharpFunc<CancelEventHandler, Unit>
  {
    public readonly wnd_progress Window;

    internal ClosingAdder(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(CancelEventHandler eventDelegate)
    {
      {
        Window.Closing += eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Remove half of the same wrapper, which detaches a delegate from Closing.
  /// </summary>
  [Serializable]
  class ClosingRemover : FSharpFunc<CancelEventHandler, Unit>
  {
    public readonly wnd_progress Window;

    internal ClosingRemover(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(CancelEventHandler eventDelegate)
    {
      {
        Window.Closing -= eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback (sender, then args) to the CancelEventHandler signature by
  /// applying both arguments in one InvokeFast call.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class CancelCallbackForwarder : Object
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>
      callback;
    public CancelCallbackForwarder(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, CancelEventArgs e)
    {
      FSharpFunc<object, CancelEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Conversion argument of CreateEvent, which wraps an F# callback into a CancelEventHandler
  /// through CancelCallbackForwarder.
  /// </summary>
  [Serializable]
  class CancelHandlerFactory :
    FSharpFunc<FSharpFunc<
      object,
      FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>
  {
    internal CancelHandlerFactory()
    {
    }
    public override CancelEventHandler
      Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
    {
      return new CancelEventHandler(new progressBar.CancelCallbackForwarder(callback).Invoke);
    }
  }

  /// <summary>
  /// Closing handler for the continuation variant. A close after finished is true passes through
  /// untouched. Before that point, a false userCanCancel vetoes the close, so only the worker can
  /// end the dialog, while a true userCanCancel sends None to cont and lets the window close.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class CancelRequestHandler<T> : Object
  {
    public readonly bool userCanCancel;

    public readonly FSharpFunc<FSharpOption<T>, Unit> cont;

    public readonly FSharpRef<bool> finished;
    public CancelRequestHandler(
      bool userCanCancel
      , FSharpFunc<FSharpOption<T>, Unit> cont
      , FSharpRef<bool> finished)
    {
      this.userCanCancel = userCanCancel;
      this.cont = cont;
      this.finished = finished;
    }

    internal void Invoke(object sender, CancelEventArgs e)
    {
      if(!(finished.contents))
      {
        if(!(userCanCancel))
        {
          e.Cancel = true;
        }
        else
        {
          cont.Invoke(null);
        }
      }
    }
  }

  /// <summary>
  /// Add half of the CreateEvent wrapper for the cancel button's Click event.
  /// </summary>
  [Serializable]
  class ButtonClickAdder : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly Button eventTarget;

    internal ButtonClickAdder(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      {
        eventTarget.Click += eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Remove half of the Click wrapper.
  /// </summary>
  [Serializable]
  class ButtonClickRemover : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly Button eventTarget;

    internal ButtonClickRemover(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      {
        eventTarget.Click -= eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback to the RoutedEventHandler signature.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class RoutedCallbackForwarder : Object
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>
      callback;
    public RoutedCallbackForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Conversion argument of the Click wrapper, which goes through RoutedCallbackForwarder.
  /// </summary>
  [Serializable]
  class RoutedHandlerFactory :
    FSharpFunc<FSharpFunc<
      object,
      FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal RoutedHandlerFactory()
    {
    }
    public override RoutedEventHandler
      Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new progressBar.RoutedCallbackForwarder(callback).Invoke);
    }
  }

  /// <summary>
  /// Cancel button handler. It cancels the token first so the worker can observe it, and then
  /// closes the window. That close runs through the Closing handler, which still sees finished as
  /// false and reports the cancel.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class CancelAndCloseHandler : Object
  {
    public readonly wnd_progress Window;

    public readonly CancellationTokenSource TokenSource;
    public CancelAndCloseHandler(wnd_progress w, CancellationTokenSource ts)
    {
      this.Window = w;
      this.TokenSource = ts;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      {
        TokenSource.Cancel();
      }
      Window.Close();
    }
  }

  /// <summary>
  /// Dispatcher-side body of executeLongBlockingOperationWithCont, which builds, wires and shows
  /// the window and returns once it has closed.
  /// </summary>
  [Serializable]
  class ProgressWindowRunner<T> : FSharpFunc<Unit, Unit>
  {
    public readonly bool userCanCancel;

    public readonly FSharpOption<double> maxValProgressBar;

    public readonly
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> Work;

    public readonly FSharpFunc<FSharpOption<T>, Unit> cont;

    public readonly FSharpOption<Window> owner;
    internal ProgressWindowRunner(
      bool userCanCancel
      , FSharpOption<double> maxValProgressBar
      , FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
      , FSharpFunc<FSharpOption<T>, Unit> cont
      , FSharpOption<Window> owner)
    {
      this.userCanCancel = userCanCancel;
      this.maxValProgressBar = maxValProgressBar;
      this.Work = f;
      this.cont = cont;
      this.owner = owner;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      wnd_progress w = new wnd_progress();
      // A Some maximum gives a determinate bar; for example, Some 250.0 makes 0 to 250 the valid
      // range the work can report in. None gives an indeterminate bar, and Minimum is 0 in both
      // cases.
      if(maxValProgressBar != null)
      {
        double maxValue = maxValProgressBar.Value;
        w.pb.Maximum = maxValue;
      }
      else
      {
        w.pb.IsIndeterminate = true;
      }
      w.pb.Minimum = 0;
      // With an owner, setOwnerSafe attaches it and the window is centred on it. Without one, the
      // window is centred on the screen.
      if(owner != null)
      {
        Window ownerWindow = owner.Value;
        Misc.setOwnerSafe(w, ownerWindow);
        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      }
      else
      {
        w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      }
      // finished and ts are shared: the worker sets finished, the Closing handler reads it, and
      // the cancel button cancels ts.
      FSharpRef<bool> finished = new FSharpRef<bool>(false);
      CancellationTokenSource ts = new CancellationTokenSource();
      CancellationToken cancToken = ts.Token;
      // Passing the token to the Task constructor as well means that a token cancelled before the
      // task begins keeps the action from running.
      Task task1 = new Task(new Action(new progressBar.LongOperationWorker<T>(Work
        , cont
        , w
        , finished
        , cancToken).Invoke), cancToken);
      ((IDelegateEvent<CancelEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<CancelEventHandler,
       CancelEventArgs>(new progressBar.ClosingAdder(w),
                        new progressBar.ClosingRemover(w),
                        new progressBar.CancelHandlerFactory()))
        .AddHandler(new CancelEventHandler(new
          progressBar.CancelRequestHandler<T>(userCanCancel, cont, finished).Invoke));
      // Without cancel permission the button is disabled and gets no Click handler, which leaves
      // the worker's own close as the only way the dialog can end.
      if(!(userCanCancel))
      {
        w.btn_cancel1.IsEnabled = false;
      }
      else
      {
        Button evTarget = w.btn_cancel1;
        ((IDelegateEvent<RoutedEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler,
         RoutedEventArgs>(new progressBar.ButtonClickAdder(evTarget),
                          new progressBar.ButtonClickRemover(evTarget),
                          new progressBar.RoutedHandlerFactory()))
          .AddHandler(new RoutedEventHandler(new
            progressBar.CancelAndCloseHandler(w, ts).Invoke));
      }
      // The task must start before ShowDialog, because ShowDialog does not return until the window
      // has closed.
      task1.Start();
      w.ShowDialog();
      return null;
    }

  }

  /// <summary>
  /// Close callback used by RunAndStoreResult, with the same body as WindowCloser.
  /// </summary>
  [Serializable]
  class ProgressWindowCloser : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly wnd_progress Window;

    internal ProgressWindowCloser(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      {
        Window.Close();
      }
      return null;
    }
  }

  /// <summary>
  /// Captures the arguments of RunAndStoreResult for the Task. codeReturnValue is the cell that
  /// ResultTupleRunner inspects after ShowDialog.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ResultTaskState<T> : Object
  {
    public readonly
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> Work;

    public readonly wnd_progress Window;

    public readonly FSharpRef<bool> finished;

    public readonly FSharpRef<FSharpOption<T>> codeReturnValue;

    public readonly CancellationToken cancToken;
    public ResultTaskState(
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
      , wnd_progress w
      , FSharpRef<bool> finished
      , FSharpRef<FSharpOption<T>> codeReturnValue
      , CancellationToken cancToken)
    {
      this.Work = f;
      this.Window = w;
      this.finished = finished;
      this.codeReturnValue = codeReturnValue;
      this.cancToken = cancToken;
    }

    internal void Invoke()
    {
      progressBar.RunAndStoreResult<T>(Work, Window, finished, codeReturnValue, cancToken, null);
    }
  }

  /// <summary>
  /// Add half of the Closing wrapper for the tuple variant.
  /// </summary>
  [Serializable]
  class ResultClosingAdder : FSharpFunc<CancelEventHandler, Unit>
  {
    public readonly wnd_progress Window;

    internal ResultClosingAdder(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(CancelEventHandler eventDelegate)
    {
      {
        Window.Closing += eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Remove half of the Closing wrapper for the tuple variant.
  /// </summary>
  [Serializable]
  class ResultClosingRemover : FSharpFunc<CancelEventHandler, Unit>
  {
    public readonly wnd_progress Window;

    internal ResultClosingRemover(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(CancelEventHandler eventDelegate)
    {
      {
        Window.Closing -= eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback to CancelEventHandler for the tuple variant.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ResultCancelForwarder : Object
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>
      callback;
    public ResultCancelForwarder(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, CancelEventArgs e)
    {
      FSharpFunc<object, CancelEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Conversion argument of the tuple variant's Closing wrapper.
  /// </summary>
  [Serializable]
  class ResultCancelHandlerFactory :
    FSharpFunc<FSharpFunc<
      object,
      FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>
  {
    internal ResultCancelHandlerFactory()
    {
    }
    public override CancelEventHandler
      Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
    {
      return new CancelEventHandler(new progressBar.ResultCancelForwarder(callback).Invoke);
    }
  }

  /// <summary>
  /// Closing handler for executeLongBlockingOperation. Before finished is set, a Some contCancel is
  /// called on the window's thread and the close proceeds, while a None contCancel vetoes the
  /// close. Either way contCancel runs before ShowDialog returns, and so before the tuple is built.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ResultCancelHandler : Object
  {
    public readonly FSharpOption<FSharpFunc<Unit, Unit>> contCancel;

    public readonly FSharpRef<bool> finished;
    public ResultCancelHandler(
      FSharpOption<FSharpFunc<Unit, Unit>> contCancel
      , FSharpRef<bool> finished)
    {
      this.contCancel = contCancel;
      this.finished = finished;
    }

    internal void Invoke(object sender, CancelEventArgs e)
    {
      if(!(finished.contents))
      {
        if(contCancel != null)
        {
          contCancel.Value.Invoke(null);
        }
        else
        {
          e.Cancel = true;
        }
      }
    }
  }

  /// <summary>
  /// Add half of the Click wrapper for the tuple variant.
  /// </summary>
  [Serializable]
  class ResultButtonClickAdder : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly Button eventTarget;

    internal ResultButtonClickAdder(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      {
        eventTarget.Click += eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Remove half of the Click wrapper for the tuple variant.
  /// </summary>
  [Serializable]
  class ResultButtonClickRemover : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly Button eventTarget;

    internal ResultButtonClickRemover(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      {
        eventTarget.Click -= eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback to RoutedEventHandler for the tuple variant.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ResultRoutedForwarder : Object
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>
      callback;
    public ResultRoutedForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Conversion argument of the tuple variant's Click wrapper.
  /// </summary>
  [Serializable]
  class ResultRoutedHandlerFactory :
    FSharpFunc<FSharpFunc<
      object,
      FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal ResultRoutedHandlerFactory()
    {
    }
    public override RoutedEventHandler
      Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new progressBar.ResultRoutedForwarder(callback).Invoke);
    }
  }

  /// <summary>
  /// Cancel button handler for the tuple variant. It cancels the token before closing, so the
  /// worker can stop while the Closing handler reports the cancel.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ResultCancelAndCloseHandler : Object
  {
    public readonly wnd_progress Window;

    public readonly CancellationTokenSource TokenSource;
    public ResultCancelAndCloseHandler(wnd_progress w, CancellationTokenSource ts)
    {
      this.Window = w;
      this.TokenSource = ts;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      {
        TokenSource.Cancel();
      }
      Window.Close();
    }
  }

  /// <summary>
  /// Dispatcher-side body of executeLongBlockingOperation. It waits in ShowDialog and then builds
  /// the result from codeReturnValue.
  /// </summary>
  [Serializable]
  class ResultTupleRunner<T> : FSharpFunc<Unit, Tuple<bool, FSharpOption<T>>>
  {
    public readonly FSharpOption<double> maxValProgressBar;

    public readonly
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> Work;

    public readonly FSharpFunc<Unit, Unit> contFinished;

    public readonly FSharpOption<FSharpFunc<Unit, Unit>> contCancel;

    public readonly FSharpOption<Window> owner;
    internal ResultTupleRunner(
      FSharpOption<double> maxValProgressBar
      , FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, T>> f
      , FSharpFunc<Unit, Unit> contFinished
      , FSharpOption<FSharpFunc<Unit, Unit>> contCancel
      , FSharpOption<Window> owner)
    {
      this.maxValProgressBar = maxValProgressBar;
      this.Work = f;
      this.contFinished = contFinished;
      this.contCancel = contCancel;
      this.owner = owner;
    }
    public override Tuple<bool, FSharpOption<T>> Invoke(Unit unitVar0)
    {
      wnd_progress w = new wnd_progress();
      if(maxValProgressBar != null)
      {
        double maxValue = maxValProgressBar.Value;
        w.pb.Maximum = maxValue;
      }
      else
      {
        w.pb.IsIndeterminate = true;
      }
      w.pb.Minimum = 0;
      // When an owner is given, the startup location is left as the window has it, unlike
      // ProgressWindowRunner, which centres the window on its owner.
      if(owner != null)
      {
        Window ownerWindow = owner.Value;
        Misc.setOwnerSafe(w, ownerWindow);
      }
      else
      {
        w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      }
      FSharpRef<bool> finished = new FSharpRef<bool>(false);
      // Starts as None, and only RunAndStoreResult's success path turns it into Some.
      FSharpRef<FSharpOption<T>> codeReturnValue =
        new FSharpRef<FSharpOption<T>>(FSharpOption<T>.None);
      CancellationTokenSource ts = new CancellationTokenSource();
      CancellationToken cancToken = ts.Token;
      Task task1 = new Task(new Action(new
        progressBar.ResultTaskState<T>(Work, w, finished, codeReturnValue, cancToken).Invoke), cancToken);
      ((IDelegateEvent<CancelEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<CancelEventHandler,
       CancelEventArgs>(new progressBar.ResultClosingAdder(w),
                        new progressBar.ResultClosingRemover(w),
                        new progressBar.ResultCancelHandlerFactory()))
        .AddHandler(new CancelEventHandler(new
          progressBar.ResultCancelHandler(contCancel, finished).Invoke));
      // The cancel button is usable exactly when contCancel is Some.
      if(contCancel != null)
      {
        Button evTarget = w.btn_cancel1;
        ((IDelegateEvent<RoutedEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler,
         RoutedEventArgs>(new progressBar.ResultButtonClickAdder(evTarget),
                          new progressBar.ResultButtonClickRemover(evTarget),
                          new progressBar.ResultRoutedHandlerFactory()))
          .AddHandler(new RoutedEventHandler(new
            progressBar.ResultCancelAndCloseHandler(w, ts).Invoke));
      }
      else
      {
        w.btn_cancel1.IsEnabled = false;
      }
      task1.Start();
      w.ShowDialog();
      // Some here means the work completed, so contFinished runs after the dialog has closed. On a
      // cancel or failure it is skipped.
      if(codeReturnValue.contents != null)
      {
        contFinished.Invoke(null);
      }
      return
        new Tuple<bool, FSharpOption<T>>(codeReturnValue.contents != null
        , codeReturnValue.contents);
    }

  }

  /// <summary>
  /// Add half of the Closing wrapper for computeInBg.
  /// </summary>
  [Serializable]
  class ProgressClosingAdder : FSharpFunc<CancelEventHandler, Unit>
  {
    public readonly wnd_progress Window;

    internal ProgressClosingAdder(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(CancelEventHandler eventDelegate)
    {
      {
        Window.Closing += eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Remove half of the Closing wrapper for computeInBg.
  /// </summary>
  [Serializable]
  class ProgressClosingRemover : FSharpFunc<CancelEventHandler, Unit>
  {
    public readonly wnd_progress Window;

    internal ProgressClosingRemover(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(CancelEventHandler eventDelegate)
    {
      {
        Window.Closing -= eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback to CancelEventHandler for computeInBg.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ContCancelForwarder : Object
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>
      callback;
    public ContCancelForwarder(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, CancelEventArgs e)
    {
      FSharpFunc<object, CancelEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Conversion argument of computeInBg's Closing wrapper.
  /// </summary>
  [Serializable]
  class TaskCancelHandlerFactory :
    FSharpFunc<FSharpFunc<
      object,
      FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>
  {
    internal TaskCancelHandlerFactory()
    {
    }
    public override CancelEventHandler
      Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
    {
      return new CancelEventHandler(new progressBar.ContCancelForwarder(callback).Invoke);
    }
  }

  /// <summary>
  /// Closing handler for computeInBg. Before finished is set, a Some onCancel runs on the window's
  /// thread and its value is stored as the result that computeInBg returns. A None onCancel vetoes
  /// the close.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ComputeCancelHandler<T> : Object
  {
    public readonly
      FSharpOption<FSharpFunc<Unit, T>> onCancel;

    public readonly FSharpRef<FSharpOption<T>> gReturnedValue;

    public readonly FSharpRef<bool> finished;
    public ComputeCancelHandler(
      FSharpOption<FSharpFunc<Unit, T>> onCancel
      , FSharpRef<FSharpOption<T>> gReturnedValue
      , FSharpRef<bool> finished)
    {
      this.onCancel = onCancel;
      this.gReturnedValue = gReturnedValue;
      this.finished = finished;
    }

    internal void Invoke(object sender, CancelEventArgs e)
    {
      if(!(finished.contents))
      {
        if(onCancel != null)
        {
          FSharpFunc<Unit, T> g = onCancel.Value;
          gReturnedValue.contents = FSharpOption<T>.Some(g.Invoke(null));
        }
        else
        {
          e.Cancel = true;
        }
      }
    }
  }

  /// <summary>
  /// Close callback used by RunAndStoreValue, with the same body as WindowCloser.
  /// </summary>
  [Serializable]
  class DialogWindowCloser : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly wnd_progress Window;

    internal DialogWindowCloser(wnd_progress w)
    {
      this.Window = w;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      {
        Window.Close();
      }
      return null;
    }
  }

  /// <summary>
  /// Captures the arguments of RunAndStoreValue for the Task, sharing gReturnedValue with
  /// ComputeCancelHandler and ComputeInBgRunner.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ComputeTaskState<T> : Object
  {
    public readonly FSharpFunc<CancellationToken, T> Work;

    public readonly wnd_progress Window;

    public readonly FSharpRef<FSharpOption<T>> gReturnedValue;

    public readonly FSharpRef<bool> finished;

    public readonly CancellationToken cancToken;
    public ComputeTaskState(
      FSharpFunc<CancellationToken, T> f
      , wnd_progress w
      , FSharpRef<FSharpOption<T>> gReturnedValue
      , FSharpRef<bool> finished
      , CancellationToken cancToken)
    {
      this.Work = f;
      this.Window = w;
      this.gReturnedValue = gReturnedValue;
      this.finished = finished;
      this.cancToken = cancToken;
    }

    internal void Invoke()
    {
      progressBar.RunAndStoreValue<T>(Work, Window, gReturnedValue, finished, cancToken, null);
    }
  }

  /// <summary>
  /// Add half of the Click wrapper for computeInBg.
  /// </summary>
  [Serializable]
  class ComputeButtonClickAdder : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly Button eventTarget;

    internal ComputeButtonClickAdder(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      {
        eventTarget.Click += eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Remove half of the Click wrapper for computeInBg.
  /// </summary>
  [Serializable]
  class ComputeButtonClickRemover : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly Button eventTarget;

    internal ComputeButtonClickRemover(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      {
        eventTarget.Click -= eventDelegate;
      }
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback to RoutedEventHandler for computeInBg.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ComputeRoutedForwarder : Object
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public readonly FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>
      callback;
    public ComputeRoutedForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Conversion argument of computeInBg's Click wrapper.
  /// </summary>
  [Serializable]
  class ComputeRoutedHandlerFactory :
    FSharpFunc<FSharpFunc<
      object,
      FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal ComputeRoutedHandlerFactory()
    {
    }
    public override RoutedEventHandler
      Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new progressBar.ComputeRoutedForwarder(callback).Invoke);
    }
  }

  /// <summary>
  /// Cancel button handler for computeInBg. It cancels the token and then closes the window, so
  /// ComputeCancelHandler runs onCancel.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  sealed class ComputeCancelAndCloseHandler : Object
  {
    public readonly wnd_progress Window;

    public readonly CancellationTokenSource TokenSource;
    public ComputeCancelAndCloseHandler(wnd_progress w, CancellationTokenSource ts)
    {
      this.Window = w;
      this.TokenSource = ts;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      {
        TokenSource.Cancel();
      }
      Window.Close();
    }
  }

  /// <summary>
  /// Dispatcher-side body of computeInBg. Its window always has an indeterminate bar and is centred
  /// on the screen.
  /// </summary>
  [Serializable]
  class ComputeInBgRunner<T> : FSharpFunc<Unit, T>
  {
    public readonly
      FSharpOption<FSharpFunc<Unit, T>> onCancel;

    public readonly FSharpOption<string> msg;

    public readonly FSharpFunc<CancellationToken, T> Work;
    internal ComputeInBgRunner(
      FSharpOption<FSharpFunc<Unit, T>> onCancel
      , FSharpOption<string> msg
      , FSharpFunc<CancellationToken, T> f)
    {
      this.onCancel = onCancel;
      this.msg = msg;
      this.Work = f;
    }
    public override T Invoke(Unit unitVar0)
    {
      wnd_progress w = new wnd_progress();
      FSharpRef<FSharpOption<T>> gReturnedValue =
        new FSharpRef<FSharpOption<T>>(FSharpOption<T>.None);
      if(msg != null)
      {
        w.Title = msg.Value;
      }
      w.pb.IsIndeterminate = true;
      w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      // The Closing handler is attached before the token source and task exist, because it needs
      // only finished, gReturnedValue and onCancel.
      FSharpRef<bool> finished = new FSharpRef<bool>(false);
      ((IDelegateEvent<CancelEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<CancelEventHandler,
       CancelEventArgs>(new
        progressBar.ProgressClosingAdder(w), new
        progressBar.ProgressClosingRemover(w), new
        progressBar.TaskCancelHandlerFactory())).AddHandler(new CancelEventHandler(new
        progressBar.ComputeCancelHandler<T>(onCancel, gReturnedValue, finished).Invoke));
      CancellationTokenSource ts = new CancellationTokenSource();
      CancellationToken cancToken = ts.Token;
      Task task1 = new Task(new Action(new
        progressBar.ComputeTaskState<T>(Work, w, gReturnedValue, finished, cancToken).Invoke), cancToken);
      // The cancel button is enabled only when onCancel is Some. With None, the Closing handler
      // also vetoes any close until the worker has finished.
      w.btn_cancel1.IsEnabled = (onCancel) != null;
      if(onCancel != null)
      {
        Button evTarget = w.btn_cancel1;
        ((IDelegateEvent<RoutedEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler,
         RoutedEventArgs>(new progressBar.ComputeButtonClickAdder(evTarget),
                          new progressBar.ComputeButtonClickRemover(evTarget),
                          new progressBar.ComputeRoutedHandlerFactory()))
          .AddHandler(new RoutedEventHandler(new
            progressBar.ComputeCancelAndCloseHandler(w, ts).Invoke));
      }
      task1.Start();
      w.ShowDialog();
      // Some when the work returned or onCancel ran. None when the work threw a non-cancel
      // exception, after the crash dialog.
      FSharpOption<T> result = gReturnedValue.contents;
      if(result != null)
      {
        return result.Value;
      }
      // Reached only when no value was stored. The outcome is whatever Tabbles_decl.fail2 does
      // with this message.
      return Tabbles_decl.fail2<T>("progressBar.computeInBg: function did not return. This should never happen.");
    }

  }
}
