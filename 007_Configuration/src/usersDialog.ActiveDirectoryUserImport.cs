/*
 * Imports the users ticked in an import window's lbUsers list into the database, and wires up the
 * buttons and events of the users dialog around that import. UserImportGenerator walks the list
 * items lazily. It reads each checkbox and each item's Tag through Tabbles_decl.RunOnDispatcher,
 * adds the user through sqlServerInterop.ccr and UserAdder, and yields one Misc.importUserResult
 * per ticked item. ImportAllUsers drives that generator to the end into an F# list, sharing one
 * counter that also feeds the progress bar. CheckedItemsGenerator and FilterResultsGenerator yield
 * the value 1 once per ticked item or per result whose Tag is 2. The other small classes adapt
 * curried F# functions to WPF event handlers and Click subscriptions.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelmeVan;

public static partial class usersDialog
{
    /// <summary>
    /// Turns a curried F# callback taking sender and then EventArgs into a .NET EventHandler, so F#
    /// code can attach it to ordinary events.
    /// </summary>
    [Serializable]
    internal class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> {
        internal EventHandlerFactory() {
        }
        
        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
            // A new EventForwarder is made for each call, so each returned delegate holds its own
            // callback.
            return new EventHandler(new EventForwarder(callback).Invoke);
        }
    }
    
    /// <summary>
    /// Holds the users window so the same handler can be attached to any EventHandler event;
    /// whenever it fires, the import-from-Active-Directory button is enabled, and nothing in this
    /// class ever disables it again.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [SpecialName]
    internal sealed class ImportButtonEnabler {
        public wndUsers usersWindow;
        
        public ImportButtonEnabler(wndUsers usersWindow) {
            this.usersWindow = usersWindow;
        }
        
        internal void Invoke(object sender, EventArgs e) {
            this.usersWindow.btnImportUsersFromActiveDir.IsEnabled = true;
        }
    }
    
    /// <summary>
    /// Attaches a RoutedEventHandler to the Click event of the Button captured at construction;
    /// ClickUnsubscriber below undoes it, and it can only remove the same delegate instance that
    /// was added here.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber : FSharpFunc<RoutedEventHandler, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        
        internal ClickSubscriber(Button eventTarget) {
            this.eventTarget = eventTarget;
        }
        
        public override Unit Invoke(RoutedEventHandler eventDelegate) {
            this.eventTarget.Click += eventDelegate;
            // F# represents the unit value as null, so null is the normal result of a
            // unit-returning function.
            return null;
        }
    }
    
    /// <summary>
    /// Detaches a RoutedEventHandler from the captured Button's Click; removing a delegate that was
    /// never added leaves the event unchanged.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        
        internal ClickUnsubscriber(Button eventTarget) {
            this.eventTarget = eventTarget;
        }
        
        public override Unit Invoke(RoutedEventHandler eventDelegate) {
            this.eventTarget.Click -= eventDelegate;
            return null;
        }
    }
    
    /// <summary>
    /// Adapts a curried F# function taking sender and then RoutedEventArgs to the
    /// RoutedEventHandler signature WPF expects.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [SpecialName]
    internal sealed class RoutedEventForwarder {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        
        public RoutedEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
            this.callback = callback;
        }
        
        internal void Invoke(object sender, RoutedEventArgs e) {
            // InvokeFast passes both arguments in one call, so no partially applied function is
            // built on each event.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a RoutedEventHandler from a curried F# callback by wrapping it in a fresh
    /// RoutedEventForwarder, which is how F# handlers reach ClickSubscriber and ClickUnsubscriber.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
        internal RoutedEventHandlerFactory() {
        }
        
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
            return new RoutedEventForwarder(callback).Invoke;
        }
    }

    /// <summary>
    /// Supplies the first of three functions given to RuntimeHelpers.EnumerateFromFunctions, which
    /// together turn the non-generic ItemCollection into an IEnumerable of object.
    /// </summary>
    [Serializable]
    internal class ListItemsEnumeratorFactory : FSharpFunc<Unit, IEnumerator> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ItemCollection inputSequence;
        
        internal ListItemsEnumeratorFactory(ItemCollection inputSequence) {
            this.inputSequence = inputSequence;
        }
        
        /// <summary>
        /// Called again each time the resulting sequence is enumerated, so each pass starts at the
        /// first item currently in the list.
        /// </summary>
        public override IEnumerator Invoke(Unit unitVar) {
            return ((IEnumerable) this.inputSequence).GetEnumerator();
        }
    }
    
    /// <summary>
    /// Advances the non-generic enumerator; EnumerateFromFunctions stops when this returns false.
    /// </summary>
    [Serializable]
    internal class EnumeratorMoveNext : FSharpFunc<IEnumerator, bool> {
        internal EnumeratorMoveNext() {
        }
        
        public override bool Invoke(IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }
    
    /// <summary>
    /// Reads the current list item, typed as object, for EnumerateFromFunctions.
    /// </summary>
    [Serializable]
    internal class EnumeratorCurrent : FSharpFunc<IEnumerator, object> {
        internal EnumeratorCurrent() {
        }
        
        public override object Invoke(IEnumerator enumerator) {
            return enumerator.Current;
        }
    }
    
    /// <summary>
    /// Lazy sequence that yields the int 1 once for each lbUsers item whose checkbox is ticked, so
    /// its length, or its sum, is the number of ticked users. state holds 0 for not started, 1
    /// while walking the list, 2 right after a yield and 3 when finished.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [SpecialName]
    internal sealed class CheckedItemsGenerator : GeneratedSequenceBase<int> {
        public wndActiveDirImportUsers wImport;
        
        public object item;
        
        public ucCheckListItem checkListItem;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<object> @enum;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int current;
        
        public CheckedItemsGenerator(wndActiveDirImportUsers wImport, object item, ucCheckListItem checkListItem, IEnumerator<object> @enum, int state, int current) {
            this.wImport = wImport;
            this.item = item;
            this.checkListItem = checkListItem;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }
        
        /// <summary>
        /// Each call resumes where the last yield left off. It returns 1 with current set to 1 when
        /// it finds a ticked item, and 0 once the list is exhausted or the sequence already
        /// finished.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<int> next) {
            switch (this.state) {
                case 3:
                    this.current = 0;
                    return 0;
                
                case 1:
                    break;
                
                default:
                    // Resuming after a yield only clears the previous item; the saved enumerator
                    // then continues from the next list item rather than restarting.
                    if (this.state == 2) {
                        this.checkListItem = null;
                        this.item = null;
                    } else {
                        ItemCollection items = this.wImport.lbUsers.Items;
                        // The enumerator is built on first use, not in the constructor, so the
                        // list is read at the time enumeration starts.
                        this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new ListItemsEnumeratorFactory(items), new EnumeratorMoveNext(), new EnumeratorCurrent()).GetEnumerator();
                        this.state = 1;
                    }
                    while (this.@enum.MoveNext()) {
                        this.item = this.@enum.Current;
                        this.checkListItem = (ucCheckListItem) this.item;
                        // Every item is cast to ucCheckListItem, so any other item type in lbUsers
                        // throws InvalidCastException here. The nullable IsChecked is passed to
                        // Misc.nullableIsTrue to decide.
                        if (Misc.nullableIsTrue(this.checkListItem.chk.IsChecked)) {
                            this.state = 2;
                            this.current = 1;
                            return 1;
                        }
                        this.checkListItem = null;
                        this.item = null;
                    }
                    break;
            }
            // Reaching the end marks the sequence finished and disposes the list enumerator, so
            // later calls return 0 straight from the state-3 case.
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(this.@enum);
            this.@enum = null;
            this.current = 0;
            return 0;
        }
        
        /// <summary>
        /// Cleanup for early disposal, such as a consumer stopping before the end. From a
        /// mid-sequence state it disposes the held enumerator; from state 0 it only resets. state
        /// is set to 3 before Dispose, so a throwing Dispose still ends the loop after one pass.
        /// The exception is then rethrown, unwrapped first if it was a non-Exception object wrapped
        /// by RuntimeWrappedException.
        /// </summary>
        public override void Close() {
            Exception runningException = null;
            while (this.state != 3) {
                try {
                    if (this.state != 0) {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = 0;
                } catch (Exception e) {
                    RuntimeWrappedException wrapped = e as RuntimeWrappedException;
                    runningException = wrapped != null ? (Exception) wrapped.WrappedException : e;
                }
            }
            if (runningException != null)
                throw runningException;
        }
        
        /// <summary>
        /// True only in states 1 and 2, where an enumerator is held and Close has real work to do.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (this.state) {
                    case 0:
                    case 3:
                        return false;
                    
                    default:
                        return true;
                }
            }
        }
        
        [DebuggerNonUserCode()]
        public override int LastGenerated {
            get {
                return this.current;
            }
        }
        
        /// <summary>
        /// Each new enumeration gets a generator in state 0 over the same window, so it reads the
        /// list afresh.
        /// </summary>
        [DebuggerNonUserCode()]
        public override IEnumerator<int> GetFreshEnumerator() {
            return new CheckedItemsGenerator(this.wImport, null, null, null, 0, 0);
        }
    }
    
    /// <summary>
    /// Same three-function adapter as the one above, used by UserImportGenerator to enumerate
    /// lbUsers as objects.
    /// </summary>
    [Serializable]
    internal class ImportItemsEnumeratorFactory : FSharpFunc<Unit, IEnumerator> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ItemCollection inputSequence;
        
        internal ImportItemsEnumeratorFactory(ItemCollection inputSequence) {
            this.inputSequence = inputSequence;
        }
        
        public override IEnumerator Invoke(Unit unitVar) {
            return ((IEnumerable) this.inputSequence).GetEnumerator();
        }
    }
    
    [Serializable]
    internal class ImportEnumeratorMoveNext : FSharpFunc<IEnumerator, bool> {
        internal ImportEnumeratorMoveNext() {
        }
        
        public override bool Invoke(IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }
    
    [Serializable]
    internal class ImportEnumeratorCurrent : FSharpFunc<IEnumerator, object> {
        internal ImportEnumeratorCurrent() {
        }
        
        public override object Invoke(IEnumerator enumerator) {
            return enumerator.Current;
        }
    }
    
    /// <summary>
    /// Reads one item's checkbox state; it is run through RunOnDispatcher because WPF controls can
    /// only be read on the thread that owns them.
    /// </summary>
    [Serializable]
    internal class IsItemChecked : FSharpFunc<Unit, bool> {
        public ucCheckListItem checkItem;
        
        internal IsItemChecked(ucCheckListItem checkItem) {
            this.checkItem = checkItem;
        }
        
        public override bool Invoke(Unit unitVar0) {
            return Misc.nullableIsTrue(this.checkItem.chk.IsChecked);
        }
    }
    
    /// <summary>
    /// Copies the shared counter into the progress bar's Value. The counter is read when this runs
    /// on the dispatcher, not when the closure is created.
    /// </summary>
    [Serializable]
    internal class ProgressIncrement : FSharpFunc<Unit, Unit> {
        public ProgressBar progressBar;
        
        public FSharpRef<int> counter;
        
        internal ProgressIncrement(ProgressBar progressBar, FSharpRef<int> counter) {
            this.progressBar = progressBar;
            this.counter = counter;
        }
        
        public override Unit Invoke(Unit unitVar0) {
            this.progressBar.Value = (double) this.counter.contents;
            return null;
        }
    }

    /// <summary>
    /// Unboxes the Misc.activeDirUser stored in a list item's Tag; a Tag of any other type makes
    /// UnboxGeneric throw.
    /// </summary>
    [Serializable]
    internal class ItemUserGetter : FSharpFunc<Unit, Misc.activeDirUser> {
        public ucCheckListItem item;
        
        internal ItemUserGetter(ucCheckListItem item) {
            this.item = item;
        }
        
        public override Misc.activeDirUser Invoke(Unit unitVar0) {
            return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Misc.activeDirUser>(this.item.Tag);
        }
    }
    
    /// <summary>
    /// Adds one Active Directory user as a supervised user through the database context and returns
    /// the pair (errorAddUser, errorNotSupervisor) for UserImportGenerator to turn into a result.
    /// </summary>
    [Serializable]
    internal class UserAdder : FSharpFunc<tabblesEntities, Tuple<int, int>> {
        public Misc.activeDirUser user;
        
        internal UserAdder(Misc.activeDirUser user) {
            this.user = user;
        }
        
        public override Tuple<int, int> Invoke(tabblesEntities dd) {
            Tabbles_decl.userData currentUser = Misc.getUid();
            Nullable<int> errorAddUser = null;
            Nullable<int> errorNotSupervisor = null;
            Nullable<int> authError = null;
            // The display name comes from Tabbles_decl.ifNone applied to the loginName and name
            // fields.
            string displayName = Tabbles_decl.ifNone<string>(user.loginName, user.name);
            // The login name fills both of the first two arguments. The user name and password
            // come from the userData that Misc.getUid returns, and the three error codes come back
            // through ref parameters.
            dd.addUserSupervised(user.loginName, user.loginName, displayName, currentUser.udUserName, currentUser.udPassword, ref authError, ref errorAddUser, ref errorNotSupervisor);
            // authError is handed to Misc.failIfNoAuth before the other two codes are read. Both
            // of those are read with .Value, which throws if the call left either one null.
            Misc.failIfNoAuth(authError);
            return new Tuple<int, int>(errorAddUser.Value, errorNotSupervisor.Value);
        }
    }
    
    /// <summary>
    /// Lazy sequence that performs the import, yielding one Misc.importUserResult for each ticked
    /// lbUsers item in list order. state 0 means not started, 1 walking the list, 2 to 5 just
    /// yielded one of the four result kinds, and 6 finished.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [SpecialName]
    internal sealed class UserImportGenerator : GeneratedSequenceBase<Misc.importUserResult> {
        public wndActiveDirImportUsers wImport;
        
        public CancellationToken cancToken;
        
        public ProgressBar progressBar;
        
        public FSharpRef<int> counter;
        
        public object item;
        
        public ucCheckListItem checkListItem;
        
        public Misc.activeDirUser user;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<int, int> patternInput;
        
        public int errorNotSupervisor;
        
        public int errorAddUser;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<object> @enum;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Misc.importUserResult current;
        
        public UserImportGenerator(wndActiveDirImportUsers wImport, CancellationToken cancToken, ProgressBar progressBar, FSharpRef<int> counter, object item, ucCheckListItem checkListItem, Misc.activeDirUser user, Tuple<int, int> patternInput, int errorNotSupervisor, int errorAddUser, IEnumerator<object> @enum, int state, Misc.importUserResult current) {
            this.wImport = wImport;
            this.cancToken = cancToken;
            this.progressBar = progressBar;
            this.counter = counter;
            this.item = item;
            this.checkListItem = checkListItem;
            this.user = user;
            this.patternInput = patternInput;
            this.errorNotSupervisor = errorNotSupervisor;
            this.errorAddUser = errorAddUser;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }
        
        /// <summary>
        /// Resumes after the previous yield. It returns 1 with current holding the next result, or
        /// 0 with current null once the list is done.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Misc.importUserResult> next) {
            switch (this.state) {
                case 6:
                    this.current = null;
                    return 0;
                
                case 1:
                    break;
                
                default:
                    // States 2 to 5 all resume the same way: the previous item's fields are
                    // cleared and the loop continues with the saved enumerator.
                    if (this.state >= 2 && this.state <= 5) {
                        this.errorAddUser = 0;
                        this.errorNotSupervisor = 0;
                        this.patternInput = null;
                        this.user = null;
                        this.checkListItem = null;
                        this.item = null;
                    } else {
                        ItemCollection items = this.wImport.lbUsers.Items;
                        this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new ImportItemsEnumeratorFactory(items), new ImportEnumeratorMoveNext(), new ImportEnumeratorCurrent()).GetEnumerator();
                        this.state = 1;
                    }
                    while (this.@enum.MoveNext()) {
                        this.item = this.@enum.Current;
                        // Cancellation is checked before each item, including unticked ones, so a
                        // cancel stops the import between database calls and throws
                        // OperationCanceledException to the consumer.
                        this.cancToken.ThrowIfCancellationRequested();
                        this.checkListItem = (ucCheckListItem) this.item;
                        // Each touch of a WPF control or its Tag goes through RunOnDispatcher at
                        // Normal priority, because those objects belong to the dispatcher's
                        // thread.
                        if (Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new IsItemChecked(this.checkListItem))) {
                            // The bar is set before the counter is incremented, so it shows how
                            // many ticked users were already processed. The first ticked user sets
                            // it to 0, the second to 1.
                            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ProgressIncrement(this.progressBar, this.counter));
                            this.counter.contents++;
                            this.user = Tabbles_decl.RunOnDispatcher<object, Misc.activeDirUser>(null, DispatcherPriority.Normal, new ItemUserGetter(this.checkListItem));
                            // The database call runs through sqlServerInterop.ccr, which supplies
                            // the tabblesEntities context to UserAdder.
                            this.patternInput = sqlServerInterop.ccr<Tuple<int, int>>(new UserAdder(this.user));
                            this.errorNotSupervisor = this.patternInput.Item2;
                            this.errorAddUser = this.patternInput.Item1;
                            // Only the pair (0, 0) counts as success and yields IurOk with the
                            // login name.
                            if (this.errorAddUser == 0 && this.errorNotSupervisor == 0) {
                                this.state = 2;
                                this.current = Misc.importUserResult.NewIurOk(this.user.loginName);
                                return 1;
                            }
                            // An errorAddUser of 1 yields IurUserNameAlreadyExists, whatever
                            // errorNotSupervisor holds.
                            if (this.errorAddUser == 1) {
                                this.state = 3;
                                this.current = Misc.importUserResult.NewIurUserNameAlreadyExists(this.user.loginName);
                                return 1;
                            }
                            if (this.errorAddUser == 2) {
                                this.state = 4;
                                this.current = Misc.importUserResult.NewIurEmailAlreadyExists(this.user.loginName);
                                return 1;
                            }
                            // Every other pair falls through to this result. For example, (0, 5)
                            // and (3, 0) both yield IurYouAreNotSupervisorOfYourOrganization, and
                            // this result carries no login name.
                            this.state = 5;
                            this.current = Misc.importUserResult.IurYouAreNotSupervisorOfYourOrganization;
                            return 1;
                        }
                        this.checkListItem = null;
                        this.item = null;
                    }
                    break;
            }
            // End of the list: state 6 makes later calls return 0 at once, and the list enumerator
            // is disposed here.
            this.state = 6;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }
        
        /// <summary>
        /// Same cleanup pattern as CheckedItemsGenerator.Close, using state 6 as the finished
        /// state. Because state is set before Dispose, an exception thrown by Dispose is caught,
        /// stored and rethrown once the loop ends.
        /// </summary>
        public override void Close() {
            Exception runningException = null;
            while (this.state != 6) {
                try {
                    if (this.state != 0) {
                        this.state = 6;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(this.@enum);
                    }
                    this.state = 6;
                    this.current = null;
                } catch (Exception e) {
                    RuntimeWrappedException wrapped = e as RuntimeWrappedException;
                    runningException = wrapped != null ? (Exception) wrapped.WrappedException : e;
                }
            }
            if (runningException != null)
                throw runningException;
        }
        
        /// <summary>
        /// True only in states 1 to 5, the states in which a list enumerator is still held.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (this.state) {
                    case 0:
                    case 6:
                        return false;
                    
                    default:
                        return true;
                }
            }
        }
        
        [DebuggerNonUserCode()]
        public override Misc.importUserResult LastGenerated {
            get {
                return this.current;
            }
        }
        
        /// <summary>
        /// A fresh enumeration shares the same counter reference, so enumerating a second time
        /// continues numbering and progress from where the previous pass stopped instead of from 0.
        /// </summary>
        [DebuggerNonUserCode()]
        public override IEnumerator<Misc.importUserResult> GetFreshEnumerator() {
            return new UserImportGenerator(this.wImport, this.cancToken, this.progressBar, this.counter, null, null, null, null, 0, 0, null, 0, null);
        }
    }
    
    /// <summary>
    /// Entry point of the import. Given a cancellation token and a progress bar, it runs every
    /// ticked user through the database and returns all results as an F# list.
    /// </summary>
    [Serializable]
    internal class ImportAllUsers : OptimizedClosures.FSharpFunc<CancellationToken, ProgressBar, FSharpList<Misc.importUserResult>> {
        public wndActiveDirImportUsers wImport;
        
        internal ImportAllUsers(wndActiveDirImportUsers wImport) {
            this.wImport = wImport;
        }
        
        public override FSharpList<Misc.importUserResult> Invoke(CancellationToken cancToken, ProgressBar pb) {
            // Checks for cancellation once before any work, so a token already cancelled throws
            // before the list is touched.
            cancToken.ThrowIfCancellationRequested();
            FSharpRef<int> counter = new FSharpRef<int>(0);
            // SeqModule.ToList drains the lazy generator completely. All database calls therefore
            // happen inside this Invoke, and the returned list holds one result per ticked item in
            // list order. The counter starts at 0 for this run.
            return SeqModule.ToList<Misc.importUserResult>(new UserImportGenerator(this.wImport, cancToken, pb, counter, null, null, null, null, 0, 0, null, 0, null));
        }
    }
    
    /// <summary>
    /// Picks out results whose union Tag is 3, for use as a filter or predicate over the import
    /// results.
    /// </summary>
    [Serializable]
    internal class IsNotSupervisorResult : FSharpFunc<Misc.importUserResult, bool> {
        internal IsNotSupervisorResult() {
        }
        
        public override bool Invoke(Misc.importUserResult result) {
            return result.Tag == 3;
        }
    }
    
    /// <summary>
    /// Shows the Resource1.youAreNotSupervisor message with the Resource1.error caption, owned by
    /// the import window so the box stays on top of it.
    /// </summary>
    [Serializable]
    internal class ShowNotSupervisorMessage : FSharpFunc<Unit, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndActiveDirImportUsers wImport;
        
        internal ShowNotSupervisorMessage(wndActiveDirImportUsers wImport) {
            this.wImport = wImport;
        }
        
        public override Unit Invoke(Unit unitVar0) {
            MessageBoxUtils.showWithOwner(this.wImport, BelmeVan.Resource1.youAreNotSupervisor, BelmeVan.Resource1.error);
            return null;
        }
    }
    
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [SpecialName]
    internal sealed partial class FilterResultsGenerator<k> : GeneratedSequenceBase<int> where k : IEnumerable<Misc.importUserResult> {
        /// <summary>
        /// The result sequence this generator walks. It yields the int 1 for each result whose Tag
        /// is 2, so the sequence's length equals the number of such results. States run 0 (not
        /// started), 1 (walking), 2 (just yielded) and 3 (finished).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public k returnValue;
        
        public Misc.importUserResult result;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Misc.importUserResult> @enum;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int current;
        
        public FilterResultsGenerator(k returnValue, Misc.importUserResult result, IEnumerator<Misc.importUserResult> @enum, int state, int current) {
            this.returnValue = returnValue;
            this.result = result;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }
        
        /// <summary>
        /// The enumerator of returnValue is taken on first use, so the results are read when this
        /// sequence is enumerated. After a yield, the saved enumerator continues from the next
        /// result.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<int> next) {
            switch (this.state) {
                case 3:
                    this.current = 0;
                    return 0;
                
                case 1:
                    break;
                
                default:
                    if (this.state == 2) {
                        this.result = null;
                    } else {
                        this.@enum = this.returnValue.GetEnumerator();
                        this.state = 1;
                    }
                    while (this.@enum.MoveNext()) {
                        this.result = this.@enum.Current;
                        // Only the union Tag is compared; the data carried inside a matching
                        // result is not read.
                        if (this.result.Tag == 2) {
                            this.state = 2;
                            this.current = 1;
                            return 1;
                        }
                        this.result = null;
                    }
                    break;
            }
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.importUserResult>>(this.@enum);
            this.@enum = null;
            this.current = 0;
            return 0;
        }
        
        /// <summary>
        /// Same early-disposal cleanup as the other generators, using state 3 as the finished state
        /// and disposing the held result enumerator.
        /// </summary>
        public override void Close() {
            Exception runningException = null;
            while (this.state != 3) {
                try {
                    if (this.state != 0) {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.importUserResult>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = 0;
                } catch (Exception e) {
                    RuntimeWrappedException wrapped = e as RuntimeWrappedException;
                    runningException = wrapped != null ? (Exception) wrapped.WrappedException : e;
                }
            }
            if (runningException != null)
                throw runningException;
        }
        
        /// <summary>
        /// True only in states 1 and 2, where the result enumerator is open and must be disposed.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (this.state) {
                    case 0:
                    case 3:
                        return false;
                    
                    default:
                        return true;
                }
            }
        }
        
        /// <summary>
        /// The value of the last yield: 1 after a match, or 0 before the first yield and after the
        /// end.
        /// </summary>
        [DebuggerNonUserCode()]
        public override int LastGenerated {
            get {
                return this.current;
            }
        }
    }
}
