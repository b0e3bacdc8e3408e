/*
 * Takes the program from its command line to a running session: manageCommandLineTabblesNotRunning
 * either ends the start or stores one jump list word in gCommandLineWord, and init loads the
 * database and logs in with the saved name and password. The F# function objects are the login
 * steps. LoginRequest reads the user's data. StartupContinuation ends the program, retries through
 * RetryLoginAction on the dispatcher, or hands the user on. ValidLoginContinuation builds the
 * helper windows, handle files, tray icon, main window, background threads, pipe servers, web API
 * and plug-ins. The stored word is read back there, and gPlugins, filled by startPlugins, is what
 * callPlugins walks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Web;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TabblesApi;
using BelmeVan;
using static Tabbles_decl;

public static partial class Tabbles_logic
{
    /// <summary>
    /// The command line of a first instance: the program starts, unless the jump list's exit asks
    /// it to end (TsrExit). The splash flag is obsolete and stays off.
    /// </summary>
    public static tabblesStartupResult manageCommandLineTabblesNotRunning(IEnumerable<string> commandLineArgs)
    {
        // The arguments are joined with single spaces for the log, so an empty argument list logs
        // only the prefix.
        Misc.myLog.printDisp.Invoke("command line: " + string.Join(" ", commandLineArgs));
        // The jump list's words with no program running: exit has nothing to end; quick_open and
        // recently_tagged are done once the user has logged in; open_new_window is the start itself.
        if (commandLineArgs.Contains("exit"))
            return tabblesStartupResult.TsrExit;
        // Only the first matching word is kept, and null when neither appears. For
        // ["recently_tagged", "quick_open"] this stores "recently_tagged", which
        // ValidLoginContinuation later passes to runCommandLineWord.
        gCommandLineWord = commandLineArgs.FirstOrDefault(a => a == "quick_open" || a == "recently_tagged");
        return tabblesStartupResult.NewTsrStart(new commandLineResult(false));
    }

    /// <summary>
    /// The start after the command line and the language: the login, then (on the dispatcher, in
    /// ValidLoginContinuation) everything that needs the user.
    /// </summary>
    public static void init(commandLineResult clr)
    {
        // The database load finishes on this thread before the saved login is read and the login
        // starts.
        mainSplit1.loadDbBlocking();
        // The pair is passed on by position: Item1 and then Item2 become the last two arguments of
        // LoginWithConfigResult.
        var saved = savedLogin();
        LoginWithConfigResult(tabblesStartupResult.NewTsrStart(clr), saved.Item1, saved.Item2);
    }

    /// <summary>On a database error during the config login the user cancelled the retry: the login window is shown.</summary>
    [Serializable]
    internal class CancelRetryLogin : FSharpFunc<Unit, FSharpOption<Tuple<int, string, string>>>
    {
        /// <summary>
        /// Kept only to be handed unchanged to showWndLoginAndReturnUid.
        /// </summary>
        public Misc.usernamePass mNamePass;
        internal CancelRetryLogin(Misc.usernamePass mNamePass) { this.mNamePass = mNamePass; }
        public override FSharpOption<Tuple<int, string, string>> Invoke(Unit unitVar0)
        {
            // The window's answer is returned as it is, so a None from it reaches the caller
            // unchanged.
            return mainSplit2.showWndLoginAndReturnUid(mNamePass);
        }
    }

    /// <summary>The config login answered: ArOk gives the user, any other answer shows the login window.</summary>
    [Serializable]
    internal class ReportLoginFailure : FSharpFunc<dbFunctionsWithTransactions.authResult, FSharpOption<Tuple<int, string, string>>>
    {
        public Misc.usernamePass mNamePass;
        internal ReportLoginFailure(Misc.usernamePass mNamePass) { this.mNamePass = mNamePass; }
        public override FSharpOption<Tuple<int, string, string>> Invoke(dbFunctionsWithTransactions.authResult ar)
        {
            // The union case is tested by type: any case other than ArOk gives null here and falls
            // through to the login window.
            var ok = ar as dbFunctionsWithTransactions.authResult.ArOk;
            if (ok != null)
            {
                // The tuple order is user id, user name, password, taken straight from the ArOk
                // case.
                return FSharpOption<Tuple<int, string, string>>.Some(new Tuple<int, string, string>(ok._userId, ok._username, ok._pwd));
            }
            return mainSplit2.showWndLoginAndReturnUid(mNamePass);
        }
    }

    /// <summary>Reads the user's data for the name and password given at login; runs off the UI thread.</summary>
    [Serializable]
    internal class LoginRequest : FSharpFunc<Unit, Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>>>
    {
        public string username;
        public string pwd;
        internal LoginRequest(string username, string pwd) { this.username = username; this.pwd = pwd; }
        public override Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>> Invoke(Unit unitVar0)
        {
            // The stored name and password are used as given. StartupContinuation reads only Item2
            // of the tuple inside the answer.
            return dbFunctionsWithTransactions.getUserDataAndDbVersion(username, pwd);
        }
    }

    /// <summary>
    /// The user's data came back: a cancel ends the program, no data asks again through the login
    /// window, data goes on to the continuation and the rest of the start.
    /// </summary>
    [Serializable]
    internal class StartupContinuation : FSharpFunc<Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>>, Unit>
    {
        public tabblesStartupResult startResult;
        public Misc.usernamePass mNamePass;
        public FSharpFunc<userData, Unit> cont;
        internal StartupContinuation(tabblesStartupResult startResult, Misc.usernamePass mNamePass, FSharpFunc<userData, Unit> cont)
        {
            this.startResult = startResult;
            this.mNamePass = mNamePass;
            this.cont = cont;
        }
        public override Unit Invoke(Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>> res)
        {
            // Any case other than UserDidNotCancel counts as a cancel and ends the program.
            var notCanceled = res as Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>>.UserDidNotCancel;
            if (notCanceled == null)
            {
                // The flag is set before shutdown2 is called, so it is already on while the
                // shutdown runs.
                Misc.g_close_for_real = true;
                Misc.shutdown2(Misc.restartOrShutdown.RosShutdown, true);
                return null;
            }
            // An F# option None is represented as null, so this test catches the "no data" answer.
            if (notCanceled.Item == null)
            {
                // The retry is queued on the dispatcher at Normal priority instead of being called
                // here, so LoginAndContinue runs on the dispatcher thread. It reuses the same
                // start result, name pair and continuation.
                Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new RetryLoginAction(startResult, mNamePass, cont));
                return null;
            }
            var uid = notCanceled.Item.Value.Item2;
            // The caller's continuation runs before continueAfterValidLoginAndDbVersion, and both
            // get the same userData.
            cont.Invoke(uid);
            continueAfterValidLoginAndDbVersion(uid);
            return null;
        }
    }

    /// <summary>
    /// Restarts the login with the start result, name pair and continuation it was built with; the
    /// third argument of LoginAndContinue is passed as null.
    /// </summary>
    [Serializable]
    internal class RetryLoginAction : FSharpFunc<Unit, Unit>
    {
        public tabblesStartupResult startResult;
        public Misc.usernamePass mNamePass;
        public FSharpFunc<userData, Unit> cont;
        internal RetryLoginAction(tabblesStartupResult startResult, Misc.usernamePass mNamePass, FSharpFunc<userData, Unit> cont)
        {
            this.startResult = startResult;
            this.mNamePass = mNamePass;
            this.cont = cont;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            LoginAndContinue(startResult, mNamePass, null, cont);
            return null;
        }
    }

    /// <summary>
    /// A continuation that ignores the user data and returns unit, for logins with nothing to do
    /// afterwards.
    /// </summary>
    [Serializable]
    internal class NoOpUserContinuation : FSharpFunc<userData, Unit>
    {
        internal NoOpUserContinuation() { }
        public override Unit Invoke(userData uid) { return null; }
    }

    /// <summary>
    /// Everything the start sets going once the user is known, on the UI thread: the user, the
    /// hidden message window and the two handle files the context menu reads, the quick-tag
    /// window, the tray icon, the main window, the threads, the pipes, the web API and the
    /// plug-ins.
    /// </summary>
    [Serializable]
    internal class ValidLoginContinuation : FSharpFunc<Unit, Unit>
    {
        public userData uid;
        internal ValidLoginContinuation(userData uid) { this.uid = uid; }
        public override Unit Invoke(Unit unitVar0)
        {
            // The global user is set before any window, hook or thread below is created.
            Misc.gUid2 = uid;
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // EnsureHandle creates the Win32 handle without showing the window, so the hidden
            // window can receive messages at once.
            var hiddenHandle = new WindowInteropHelper(wndInvisible.HiddenWindow).EnsureHandle();
            wndInvisible.HiddenWindowHandle = FSharpOption<IntPtr>.Some(hiddenHandle);
            // Every message to the hidden window goes through this hook, which holds the six
            // handlers and the user captured here.
            HwndSource.FromHwnd(hiddenHandle).AddHook(new HwndSourceHook(new wndInvisible.WindowMessageHandler<phTabble, bool, string, FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<wnd_quick_combine, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<userData, Unit>>>>>(
                new AksModifiedHandler(), new SaveDatabaseHandler(), new ExplorerMessageHandler(uid), new RemoveDriveElementHandler(),
                new QuickOpenDialogFactory(), new ContinueAfterQuickOpenHandler(), uid).Invoke));
            new mainRec.GlobalShortcutInitializer().Invoke(null, EventArgs.Empty);
            // The handle is written as decimal text followed by a newline, and WriteAllText
            // replaces the file left by an earlier run.
            File.WriteAllText(Path.Combine(appData, "tabbles_hwnd_main"), hiddenHandle.ToInt32().ToString() + Environment.NewLine);

            Misc.gWndQuickTag = new wnd_add_or_combine_tabbles();
            var wq = Misc.gWndQuickTag;
            // Saved sizes of 20 or less are ignored: a saved width of 15 leaves the window's own
            // width, while 300 is applied.
            if (mainSplit1.g_size_quick_link.Width > 20.0) wq.Width = mainSplit1.g_size_quick_link.Width;
            if (mainSplit1.g_size_quick_link.Height > 20.0) wq.Height = mainSplit1.g_size_quick_link.Height;
            wq.ts.btn_ok.Click += (s, e) => new BackgroundOkAction(uid).Invoke(null);
            wq.ts.lbl_btn_ok.Text = Resource1.addTabbles;
            wq.ts.btn_menu.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(new TabbleMouseHandler(uid).Invoke);
            wq.ts.lblCreateNew.MouseLeftButtonDown += (s, e) =>
            {
                // Surrounding spaces are trimmed. An empty name becomes null, which is None for
                // the F# option, so no name is passed to the on-the-fly creation.
                var name = wq.ts.txt_tabble.Text.Trim();
                mainRec.ui_create_tabble_on_the_fly(false, name == "" ? null : FSharpOption<string>.Some(name), wq.ts, wq, Misc.gArrangeModeQuickTag, uid);
            };
            wq.ts.txt_tabble.TextChanged += new SearchTextChangedHandler().Invoke;
            // CreateEvent wraps the window's event through the adder and remover objects, and
            // AddHandler subscribes the handler once. The same pattern is used for the other
            // events below.
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.KeyEventHandler, System.Windows.Input.KeyEventArgs>(new PreviewKeyDownAdder(wq), new PreviewKeyDownRemover(wq), new KeyDownHandlerFactory())
                .AddHandler(new System.Windows.Input.KeyEventHandler(new QuickTextBoxKeyDownHandler(uid, new HideQuickTagAction()).Invoke));
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.ComponentModel.CancelEventHandler, System.ComponentModel.CancelEventArgs>(new ClosingAdder(wq), new ClosingRemover(wq), new CancelEventHandlerFactory())
                .AddHandler(new System.ComponentModel.CancelEventHandler(new WindowClosingHandler().Invoke));
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<SizeChangedEventHandler, SizeChangedEventArgs>(new SizeChangedAdder(wq), new SizeChangedRemover(wq), new SizeChangedHandlerFactory())
                .AddHandler(new SizeChangedEventHandler(new QuickLinkSizeUpdater().Invoke));
            // The quick-tag window gets the same treatment as the hidden window: a handle without
            // showing it, a message hook, and its handle written to a second file.
            var quickHandle = new WindowInteropHelper(wq).EnsureHandle();
            HwndSource.FromHwnd(quickHandle).AddHook(new HwndSourceHook(new ExplorerMessageHook(uid).Invoke));
            File.WriteAllText(Path.Combine(appData, "tabbles_hwnd_quick_link"), quickHandle.ToInt32().ToString() + Environment.NewLine);

            Misc.gTrayIcon = new System.Windows.Forms.NotifyIcon();
            // The tray icon is taken from the entry assembly's executable file.
            Misc.gTrayIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);
            Misc.gTrayIcon.Text = BelmeVan.Resource1.tabbles;
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Forms.MouseEventHandler, System.Windows.Forms.MouseEventArgs>(new TrayIconClickAdder(Misc.gTrayIcon), new TrayIconClickRemover(Misc.gTrayIcon), new MouseEventHandlerFactory())
                .AddHandler(new System.Windows.Forms.MouseEventHandler(new TrayIconMouseHandler(uid).Invoke));
            // The icon is made visible only after its mouse handler is attached.
            Misc.gTrayIcon.Visible = true;

            Globals.gWndRules = new wnd_rules();
            Globals.gWndRules.Closing += new WindowCloseHider().Invoke;
            Globals.gWndRules.KeyDown += new SearchShortcutHandler().Invoke;
            Globals.gWndRules.txtSearch.TextChanged += new RuleDialogTextChangedHandler(uid).Invoke;
            var wr = Globals.gWndRules;
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new ClickSubscriber(wr.btnClose), new ClickUnsubscriber(wr.btnClose), new RoutedEventHandlerFactory2())
                .AddHandler(new RoutedEventHandler(new HideWindowClickHandler().Invoke));
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new MouseDownSubscriber(wr.lblNewRule), new MouseDownUnsubscriber(wr.lblNewRule), new MouseButtonHandlerFactory())
                .AddHandler(new System.Windows.Input.MouseButtonEventHandler(new EditRuleClickHandler(uid).Invoke));
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new TextBlockMouseDownAttacher(wr.lblEditRule), new TextBlockMouseDownDetacher(wr.lblEditRule), new MouseDownHandlerFactory())
                .AddHandler(new System.Windows.Input.MouseButtonEventHandler(new EditSelectedRuleHandler(uid).Invoke));
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new TextBlockRuleMouseDownAttacher(wr.lblDeleteRules), new TextBlockRuleMouseDownDetacher(wr.lblDeleteRules), new ItemMouseDownHandlerFactory())
                .AddHandler(new System.Windows.Input.MouseButtonEventHandler(new DeleteSelectedRulesHandler(uid).Invoke));
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new TextBlockDeleteMouseDownAttacher(wr.lblRecoverRule), new TextBlockDeleteMouseDownDetacher(wr.lblRecoverRule), new DeleteHandlerFactory())
                .AddHandler(new System.Windows.Input.MouseButtonEventHandler(new RecoverRuleHandler(uid).Invoke));
            Misc.gWndTasks = new wndTasks();
            Misc.gWndTasks.Closing += new HideWndTasksOnClose().Invoke;
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachButtonClickSubscriber(Misc.gWndTasks.btnCancel), new DetachButtonClickSubscriber(Misc.gWndTasks.btnCancel), new ToRoutedEventHandler())
                .AddHandler(new RoutedEventHandler(new ExecuteCancelOnClick().Invoke));
            MiscAfterDb.gWndAppliedRules = new wndAppliedRules();
            MiscAfterDb.gWndAppliedRules.Closing += new HideAppliedRulesOnClose().Invoke;
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachButtonClickForwarder(MiscAfterDb.gWndAppliedRules.btnClose), new DetachButtonClickForwarder(MiscAfterDb.gWndAppliedRules.btnClose), new ToRoutedEventHandlerConverter())
                .AddHandler(new RoutedEventHandler(new HideAppliedRulesOnClick().Invoke));

            // The main window is created or activated only after all the helper windows above
            // exist.
            mainRec.createOrActivateFp(uid);
            new mainRec.JumpListSetupGuard().Invoke(null);
            // Runs the word stored by manageCommandLineTabblesNotRunning, which may be null.
            runCommandLineWord(gCommandLineWord, uid);

            // Each loop gets its own background thread, so none of them keeps the process alive.
            startThread(new SmoothScrollLoopRunner().Invoke);
            startThread(new InternetCheckLoopRunner().Invoke);
            startThread(() => new PurgeLoop().Invoke(null));
            startThread(() => new DbUpdateAction().Invoke(null));
            startThread(() => RunOverlayCheckLoop(null));
            startThread(() => new UidHolder(uid).Invoke(null));
            startThread(App.Configuration.TaskWorker.run);
            startThread(() => RunDocumentMetadataScanLoop(null));
            // This step goes through Misc.execInThread rather than startThread.
            Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(MiscBeforeDb.handleFileOperationsFromExplorerLog));

            // Each of the four pipes gets its own serving loop on a separate thread.
            startPipeServer("TABBLES_PIPE_SERVER_OVERLAY1", ReadOverlayPipe);
            startPipeServer("TABBLES_PIPE_SERVER_OVERLAY2", ReadOverlayRequestPipe);
            startPipeServer("TABBLES_PIPE_SERVER_OUTLOOK", ReadOutlookPipe);
            startPipeServer("TABBLES_PIPE_SERVER_FILE_OPERATIONS", ReadFileOperationWatcherPipe);
            // A failure here is logged inside startWebApi and the start goes on.
            startWebApi();
            // Plug-ins come from the "plugins" folder under the application base directory; a load
            // error is logged in startPlugins.
            startPlugins(loadPlugins(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins")));
            return null;
        }
    }

    /// <summary>
    /// No reference to the thread is kept, and IsBackground lets the process end while the thread
    /// still runs.
    /// </summary>
    static void startThread(ThreadStart body)
    {
        new Thread(body) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Serves one pipe for the program's whole life: each connection gets a fresh server
    /// instance, read by the given reader, which hands the message to its own thread.
    /// </summary>
    internal static void startPipeServer(string pipeName, Action<NamedPipeServerStream> read)
    {
        startThread(() =>
        {
            // The loop never ends. Each time read returns, a new server instance is created for
            // the next client.
            while (true)
            {
                try
                {
                    // MaxAllowedServerInstances lets any number of instances share the name, so a
                    // new one can be created while readers on their own threads still hold earlier
                    // ones.
                    read(new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances));
                }
                catch (Exception ex)
                {
                    Misc.myLog.printDisp.Invoke("pipe server " + pipeName + ": " + ex.Message);
                    // After a failure the loop waits 3 seconds, so a pipe that keeps failing logs
                    // at most about once every 3 seconds instead of spinning.
                    Thread.Sleep(3000);
                }
            }
        });
    }

    /// <summary>
    /// Stays null when the host cannot be constructed.
    /// </summary>
    internal static WebServiceHost gWebApiHost;

    /// <summary>
    /// Hosts ApiWS.TabblesAPI on the loopback address saved as "g_api_address", or on
    /// http://localhost:8732/tabbles/ when none is saved.
    /// </summary>
    internal static void startWebApi()
    {
        var saved = configFile.loadVar("g_api_address");
        // loadVar returns an option, and null (None) means no address was saved.
        var address = saved != null ? (string)saved.Value : "http://localhost:8732/tabbles/";
        try
        {
            gWebApiHost = new WebServiceHost(typeof(ApiWS.TabblesAPI), new Uri(address));
            // Any exception from building or opening the host is logged, and the program continues
            // without the web API.
            gWebApiHost.Open();
        }
        catch (Exception ex)
        {
            Misc.myLog.printDisp.Invoke("web api not started on " + address + ": " + ex.Message);
        }
    }

    /// <summary>
    /// Loads every assembly of the plug-in folder and creates each public class that implements
    /// IPlugin. A missing folder gives an empty list; a failing assembly gives PluginLoadError.
    /// </summary>
    internal static PluginLoad loadPlugins(string folder)
    {
        // Plug-ins are pushed on the front of this list and reversed at the end.
        var plugins = FSharpList<Tuple<IPlugin, string>>.Empty;
        if (!Directory.Exists(folder))
        {
            // A missing folder is not an error: it gives Ok with an empty list and the folder
            // name.
            return PluginLoad.NewPluginLoadOk(new Tuple<FSharpList<Tuple<IPlugin, string>>, string>(plugins, folder));
        }
        foreach (var dll in Directory.GetFiles(folder, "*.dll"))
        {
            try
            {
                // Only exported types that are concrete classes are created, so interfaces and
                // abstract classes are skipped. CreateInstance throws for a class with no public
                // parameterless constructor, and that exception is caught below.
                foreach (var t in Assembly.LoadFrom(dll).GetExportedTypes().Where(t => typeof(IPlugin).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
                {
                    plugins = FSharpList<Tuple<IPlugin, string>>.Cons(new Tuple<IPlugin, string>((IPlugin)Activator.CreateInstance(t), dll), plugins);
                }
            }
            catch (Exception ex)
            {
                // The first failing file ends the whole load: plug-ins from earlier files are
                // dropped and later files are not tried.
                return PluginLoad.NewPluginLoadError(dll + ": " + ex.Message);
            }
        }
        // Reversing restores discovery order. If a.dll gives A1 and A2 and b.dll gives B1, the
        // pushes build B1, A2, A1, which reverses to A1, A2, B1. File order is whatever GetFiles
        // returns.
        return PluginLoad.NewPluginLoadOk(new Tuple<FSharpList<Tuple<IPlugin, string>>, string>(ListModule.Reverse(plugins), folder));
    }

    /// <summary>The plug-ins loaded at start.</summary>
    internal static FSharpList<IPlugin> gPlugins = FSharpList<IPlugin>.Empty;

    /// <summary>Calls each loaded plug-in that implements T; a failing plug-in is logged and skipped.</summary>
    internal static void callPlugins<T>(string what, Action<T> call) where T : class
    {
        // OfType keeps only plug-ins that implement T. Each call is guarded separately, so one
        // failure does not stop the rest.
        foreach (var p in gPlugins.OfType<T>())
            callPlugin(what, () => call(p));
    }

    /// <summary>
    /// Runs one plug-in call and logs any exception under the given label instead of letting it
    /// propagate.
    /// </summary>
    internal static void callPlugin(string what, Action call)
    {
        try { call(); }
        catch (Exception ex) { Misc.myLog.printDisp.Invoke("plug-in " + what + ": " + ex.Message); }
    }

    /// <summary>Logs what a load reports and initializes the plug-ins that ask for it.</summary>
    internal static void startPlugins(PluginLoad load)
    {
        // On an error the reason is logged and gPlugins keeps its earlier value, which is empty at
        // start.
        var error = load as PluginLoad.PluginLoadError;
        if (error != null)
        {
            Misc.myLog.printDisp.Invoke("plug-ins not loaded: " + error.item);
            return;
        }
        var ok = (PluginLoad.PluginLoadOk)load;
        // gPlugins is filled before any Initialize runs, so callPlugins used during initialization
        // already sees every loaded plug-in.
        gPlugins = ListModule.Map(FSharpFunc<Tuple<IPlugin, string>, IPlugin>.FromConverter(p => p.Item1), ok.item.Item1);
        foreach (var p in ok.item.Item1)
        {
            // Logs each plug-in's name, version and the file it came from.
            Misc.myLog.printDisp.Invoke("plug-in loaded: " + p.Item1.Name + " " + p.Item1.PluginVersion + " (" + p.Item2 + ")");
            var init = p.Item1 as IInitializable;
            if (init != null)
            {
                // Initialize is called directly, not through callPlugin, so an exception here
                // stops the loop and leaves startPlugins.
                init.Initialize();
            }
        }
    }
}
