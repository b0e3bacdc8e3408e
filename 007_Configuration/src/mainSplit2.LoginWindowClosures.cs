/*
 * Closures behind a WPF login window. Most of them are small adapters. Some add or remove a
 * handler on a control's Click or MouseLeftButtonDown event, some wrap a curried F# callback as a
 * WPF delegate, and some close the window. The login path starts in LanLoginAction, which reads
 * the LAN user name and password and builds a connection string, then calls
 * validateAndLoginInBackground. LoginValidator rejects an empty user name or password and
 * otherwise hands LoginExecutor to Misc.execInThread. LoginExecutor stores the connection string
 * globally and passes the authentication result to AuthResultHandler, which either records the
 * user in the shared lUid reference cell and closes the window, or shows an error and re-enables
 * the button.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using BelmeVan;

public static partial class mainSplit2
{
    [Serializable]
    internal partial class MouseLeftButtonDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        /// <summary>
        /// Removes the given delegate from eventTarget's MouseLeftButtonDown event. Removal works
        /// only if this is the same delegate instance, or an equal one, that was added; removing a
        /// delegate that was never subscribed leaves the event unchanged.
        /// </summary>
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.eventTarget.MouseLeftButtonDown -= eventDelegate;
            // F# represents unit as null, so null is the normal result of every FSharpFunc<_,
            // Unit> in this class.
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback, which takes the sender and then the event args, into an
    /// instance method with the MouseButtonEventHandler signature.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class MouseButtonEventForwarder
    {
        /// <summary>
        /// The two-stage callback that receives the sender first and the MouseButtonEventArgs
        /// second.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseButtonEventForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // InvokeFast applies both arguments in one call, using the callback's two-argument
            // form when it has one instead of building an intermediate partial function.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried callback into a WPF MouseButtonEventHandler. Each call wraps the callback in
    /// a new forwarder, so two calls with the same callback give delegates with different targets,
    /// and these are not equal. Unsubscribing therefore needs the very delegate that was
    /// subscribed.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseButtonHandlerFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            // The delegate is bound to the new forwarder's Invoke, so the forwarder stays alive as
            // long as the delegate is subscribed.
            return new MouseButtonEventHandler(new mainSplit2.MouseButtonEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Mouse-button handler that closes the captured login window whenever it fires; the sender and
    /// args are ignored.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class MouseCloseWindowHandler
    {
        public wndLogin wndLog;

        public MouseCloseWindowHandler(wndLogin wndLog)
        {
            this.wndLog = wndLog;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            this.wndLog.Close();
        }
    }

    /// <summary>
    /// Subscribes a RoutedEventHandler to the button's Click event. The cast to ButtonBase names
    /// the class that declares Click. Pairs with ButtonClickUnsubscriber, which detaches the same
    /// delegate.
    /// </summary>
    [Serializable]
    internal class ButtonClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickSubscriber(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((System.Windows.Controls.Primitives.ButtonBase) this.eventTarget).Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Counterpart of ButtonClickSubscriber; it removes the given delegate from Click on the same
    /// kind of target.
    /// </summary>
    [Serializable]
    internal class ButtonClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickUnsubscriber(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((System.Windows.Controls.Primitives.ButtonBase) this.eventTarget).Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter as MouseButtonEventForwarder, but for RoutedEventArgs, so a curried callback
    /// can sit behind a RoutedEventHandler.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class RoutedEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a RoutedEventHandler around a fresh RoutedEventForwarder on each call, so each result
    /// is a distinct delegate.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new mainSplit2.RoutedEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Routed-event handler that closes the captured login window, whichever control raised the
    /// event.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class RoutedCloseWindowHandler
    {
        public wndLogin wndLog;

        public RoutedCloseWindowHandler(wndLogin wndLog)
        {
            this.wndLog = wndLog;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            this.wndLog.Close();
        }
    }

    /// <summary>
    /// Attaches a RoutedEventHandler to the button's Click; it has the same shape as
    /// ButtonClickSubscriber.
    /// </summary>
    [Serializable]
    internal class RoutedButtonClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal RoutedButtonClickSubscriber(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((System.Windows.Controls.Primitives.ButtonBase) this.eventTarget).Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a RoutedEventHandler from the button's Click; it has the same shape as
    /// ButtonClickUnsubscriber.
    /// </summary>
    [Serializable]
    internal class RoutedButtonClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal RoutedButtonClickUnsubscriber(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((System.Windows.Controls.Primitives.ButtonBase) this.eventTarget).Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Another sender-then-args forwarder for routed events, used by RoutedHandlerFactory.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class RoutedArgsForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedArgsForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Produces a RoutedEventHandler backed by a new RoutedArgsForwarder for each callback passed
    /// in.
    /// </summary>
    [Serializable]
    internal class RoutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new mainSplit2.RoutedArgsForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Closes the captured login window when the routed event it is attached to is raised.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class RoutedWindowCloser
    {
        public wndLogin wndLog;

        public RoutedWindowCloser(wndLogin wndLog)
        {
            this.wndLog = wndLog;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            this.wndLog.Close();
        }
    }

    /// <summary>
    /// Reports an empty user name to the user. LoginValidator queues it with RunOnDispatcher, so it
    /// runs on the dispatcher.
    /// </summary>
    [Serializable]
    internal class UserNameMissingNotifier : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;
        public System.Windows.Controls.Button btnLogin;

        internal UserNameMissingNotifier(wndLogin wndLog, System.Windows.Controls.Button btnLogin)
        {
            this.wndLog = wndLog;
            this.btnLogin = btnLogin;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The message box is owned by the login window, so it stays in front of that window.
            MessageBoxUtils.showWithOwner(this.wndLog, Resource1.tabblesUserNotSpecified, Resource1.error);
            // Re-enabling the button lets the user correct the field and try again.
            this.btnLogin.IsEnabled = true;
            return null;
        }
    }

    /// <summary>
    /// Reports an empty password, then re-enables the login button. It is queued only when the user
    /// name check has already passed.
    /// </summary>
    [Serializable]
    internal class PasswordMissingNotifier : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;
        public System.Windows.Controls.Button btnLogin;

        internal PasswordMissingNotifier(wndLogin wndLog, System.Windows.Controls.Button btnLogin)
        {
            this.wndLog = wndLog;
            this.btnLogin = btnLogin;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxUtils.showWithOwner(this.wndLog, Resource1.tabblesPwdNotSpecified, Resource1.error);
            this.btnLogin.IsEnabled = true;
            return null;
        }
    }

    /// <summary>
    /// Stores the captured connection string, wrapped as Some, in the global
    /// configFile.gConnectionString.
    /// </summary>
    [Serializable]
    internal class ConnectionStringSetter : FSharpFunc<Unit, Unit>
    {
        public string conn;

        internal ConnectionStringSetter(string conn)
        {
            this.conn = conn;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The value is written even when conn is null or empty, since no check is made here;
            // it replaces any earlier global value.
            configFile.gConnectionString = FSharpOption<string>.Some(conn);
            return null;
        }
    }

    /// <summary>
    /// A function that does nothing and returns unit; LoginExecutor passes it as the first argument
    /// to Misc.handleCcnr.
    /// </summary>
    [Serializable]
    internal class NoOpUnitFunction : FSharpFunc<Unit, Unit>
    {
        internal NoOpUnitFunction()
        {
        }

        public override Unit Invoke(Unit a)
        {
            return null;
        }
    }

    /// <summary>
    /// Closes the captured login window. AuthResultHandler queues it on the dispatcher after a
    /// successful authentication.
    /// </summary>
    [Serializable]
    internal class WindowCloseAction : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;

        internal WindowCloseAction(wndLogin wndLog)
        {
            this.wndLog = wndLog;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.wndLog.Close();
            return null;
        }
    }

    /// <summary>
    /// Reports that the credentials matched no user and re-enables the login button for another
    /// attempt.
    /// </summary>
    [Serializable]
    internal class UserNotFoundNotifier : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;
        public System.Windows.Controls.Button btnLogin;

        internal UserNotFoundNotifier(wndLogin wndLog, System.Windows.Controls.Button btnLogin)
        {
            this.wndLog = wndLog;
            this.btnLogin = btnLogin;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxUtils.showWithOwner(this.wndLog, Resource1.tabblesUserNotFound, Resource1.error);
            this.btnLogin.IsEnabled = true;
            return null;
        }
    }

    /// <summary>
    /// Continuation for the authentication result. On ArOk it records the user in the shared lUid
    /// cell, then queues the window close. Every other result queues the user-not-found message.
    /// </summary>
    [Serializable]
    internal class AuthResultHandler : FSharpFunc<dbFunctionsWithTransactions.authResult, Unit>
    {
        /// <summary>
        /// Reference cell shared with LoginValidator, LoginExecutor and LanLoginAction. In this
        /// file it is written only on a successful login, so whoever holds the same cell can read
        /// the logged-in user from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;
        public System.Windows.Controls.Button btnLogin;

        internal AuthResultHandler(FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid, wndLogin wndLog, System.Windows.Controls.Button btnLogin)
        {
            this.lUid = lUid;
            this.wndLog = wndLog;
            this.btnLogin = btnLogin;
        }

        public override Unit Invoke(dbFunctionsWithTransactions.authResult ar)
        {
            // Any authResult case other than ArOk takes the user-not-found path below; no further
            // cases are told apart.
            if (ar is dbFunctionsWithTransactions.authResult.ArOk)
            {
                dbFunctionsWithTransactions.authResult.ArOk arOk = (dbFunctionsWithTransactions.authResult.ArOk) ar;
                string _username = arOk._username;
                string _pwd = arOk._pwd;
                int _userId = arOk._userId;
                string userName = _username;
                string pwd = _pwd;
                int r3em = _userId;
                // The tuple order is (user id, user name, password). For example, ArOk with
                // _userId 7, _username "user1" and _pwd "pw" stores Some((7, "user1", "pw")). The
                // cell is written before the close is queued.
                this.lUid.contents = FSharpOption<Tuple<int, string, string>>.Some(new Tuple<int, string, string>(r3em, userName, pwd));
                return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainSplit2.WindowCloseAction(this.wndLog));
            }
            // The button passed in is the one re-enabled, which for the LAN path is btnLoginLan.
            return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainSplit2.UserNotFoundNotifier(this.wndLog, this.btnLogin));
        }
    }

    /// <summary>
    /// Runs the actual login. It first publishes the connection string, then asks handleCcnr to run
    /// the authentication and deliver its result to AuthResultHandler.
    /// </summary>
    [Serializable]
    internal class LoginExecutor : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;
        public string tabblesUserName;
        public string tabblesPwd;
        public string conn;
        public System.Windows.Controls.Button btnLogin;

        internal LoginExecutor(FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid, wndLogin wndLog, string tabblesUserName, string tabblesPwd, string conn, System.Windows.Controls.Button btnLogin)
        {
            this.lUid = lUid;
            this.wndLog = wndLog;
            this.tabblesUserName = tabblesUserName;
            this.tabblesPwd = tabblesPwd;
            this.conn = conn;
            this.btnLogin = btnLogin;
        }

        /// <summary>
        /// The connection string is stored globally before the authentication call is built. That
        /// call itself receives only the user name and password.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // The setter runs through Tabbles_decl.critSec rather than writing the global
            // directly.
            Tabbles_decl.critSec<Unit>(new mainSplit2.ConnectionStringSetter(this.conn));
            // The arguments are the no-op function, the authentication computation for the typed
            // credentials, the button and the window wrapped as Some, and the handler that
            // receives the authResult. All three closures share the same lUid cell.
            return Misc.handleCcnr<Unit, dbFunctionsWithTransactions.authResult>(new mainSplit2.NoOpUnitFunction(), dbFunctionsWithTransactions.getUserIdOfUserDataNoRetry(this.tabblesUserName, this.tabblesPwd), FSharpOption<System.Windows.UIElement>.Some(this.btnLogin), FSharpOption<Window>.Some(this.wndLog), new mainSplit2.AuthResultHandler(this.lUid, this.wndLog, this.btnLogin));
        }
    }

    /// <summary>
    /// Checks that the user name and password are not empty before starting a login. Each failure
    /// is reported on the dispatcher, and the login itself runs through Misc.execInThread.
    /// </summary>
    [Serializable]
    internal class LoginValidator : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;
        public string tabblesUserName;
        public string tabblesPwd;
        public string conn;
        public System.Windows.Controls.Button btnLogin;

        internal LoginValidator(FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid, wndLogin wndLog, string tabblesUserName, string tabblesPwd, string conn, System.Windows.Controls.Button btnLogin)
        {
            this.lUid = lUid;
            this.wndLog = wndLog;
            this.tabblesUserName = tabblesUserName;
            this.tabblesPwd = tabblesPwd;
            this.conn = conn;
            this.btnLogin = btnLogin;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The user name is checked before the password, so when both are empty only the
            // user-name message appears. Comparison is with the empty string; the caller trims the
            // user name only.
            if (string.Equals(this.tabblesUserName, ""))
            {
                // The message is queued at Normal priority, and the result of RunOnDispatcher is
                // returned as this function's unit.
                return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainSplit2.UserNameMissingNotifier(this.wndLog, this.btnLogin));
            }
            if (string.Equals(this.tabblesPwd, ""))
            {
                return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainSplit2.PasswordMissingNotifier(this.wndLog, this.btnLogin));
            }
            // Reached only when both strings are non-empty. A whitespace-only password passes,
            // because it is not trimmed.
            return Misc.execInThread.Invoke(new mainSplit2.LoginExecutor(this.lUid, this.wndLog, this.tabblesUserName, this.tabblesPwd, this.conn, this.btnLogin));
        }
    }

    /// <summary>
    /// Handles the LAN login button. It reads the credentials, builds the connection string from
    /// the connection box, reports any missing server or SQL field, and otherwise starts validation
    /// and login.
    /// </summary>
    [Serializable]
    internal class LanLoginAction : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndLogin wndLog;

        internal LanLoginAction(FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid, wndLogin wndLog)
        {
            this.lUid = lUid;
            this.wndLog = wndLog;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Both credentials are read from the LAN tab's controls.
            string _text = this.wndLog.txtLoginUserNameLan.Text;
            // Trimming here means a user name of only spaces becomes "" and is rejected by
            // LoginValidator.
            string userName = _text.Trim();

            // The password is passed on as typed, since spaces at its ends belong to it.
            string password = this.wndLog.txtLoginPasswordLan.Password;
            // The connection string is built from loginDbConnectionLan, with the
            // SetTabblesAsDefaultDatabase option selecting the database.
            createConnectionStringResult csrResult = mainSplit2.createConnectionStringOfConnectionBox(mainSplit2.setTabblesAsDefaultDatabase.SetTabblesAsDefaultDatabase, this.wndLog.loginDbConnectionLan);
            // Tags 1, 2 and 3 mean a missing server, SQL user name or SQL password. Each shows its
            // message, re-enables btnLoginLan and stops without logging in. Any other tag falls
            // through to the success cast.
            switch (csrResult.Tag)
            {
                case 1:
                    MessageBoxUtils.showWithOwner(this.wndLog, Resource1.serverNotSpecified, Resource1.error);
                    this.wndLog.btnLoginLan.IsEnabled = true;
                    return null;

                case 2:
                    MessageBoxUtils.showWithOwner(this.wndLog, Resource1.sqlUserNameNotSpecified, Resource1.error);
                    this.wndLog.btnLoginLan.IsEnabled = true;
                    return null;

                case 3:
                    MessageBoxUtils.showWithOwner(this.wndLog, Resource1.sqlUserPwdNotSpecified, Resource1.error);
                    this.wndLog.btnLoginLan.IsEnabled = true;
                    return null;
            }
            // item.item carries the built connection string that is handed on below.
            createConnectionStringResult.CsrOkDebugProxy item = (createConnectionStringResult.CsrOkDebugProxy) csrResult;
            // Passes on the trimmed user name, the password, the built connection string and the
            // LAN login button.
            mainSplit2.validateAndLoginInBackground(this.lUid, this.wndLog, userName, password, item.item, this.wndLog.btnLoginLan);
            // The login continues on the path started by validateAndLoginInBackground; this
            // handler returns at once.
            return null;
        }
    }

    /// <summary>
    /// Attaches a handler to the Click event of the LAN login button, or of whichever button is
    /// captured.
    /// </summary>
    [Serializable]
    internal class LanButtonClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal LanButtonClickSubscriber(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((System.Windows.Controls.Primitives.ButtonBase) this.eventTarget).Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a handler from the captured button's Click. The delegate must be the same one that
    /// was attached.
    /// </summary>
    [Serializable]
    internal class LanButtonClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Controls.Button eventTarget;

        internal LanButtonClickUnsubscriber(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((System.Windows.Controls.Primitives.ButtonBase) this.eventTarget).Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Sender-then-args forwarder for the LAN button's routed events. It calls the curried callback
    /// with both arguments in one InvokeFast call.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class LanRoutedEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public LanRoutedEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    [Serializable]
    internal partial class LanRoutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        /// <summary>
        /// Takes no arguments; the factory captures no window or button of its own.
        /// </summary>
        internal LanRoutedHandlerFactory()
        {
        }
    }
}
