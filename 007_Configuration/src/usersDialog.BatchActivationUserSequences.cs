/*
 * Supports the users dialog and the batch activation window by bridging F# function values to WPF
 * and to the database. Adapter pairs turn a curried F# click callback into a RoutedEventHandler
 * and add it to or remove it from a Button's Click event. Lazy string sequences yield the user
 * names of the rows selected in lbUsers, the trimmed non-blank entries of a string array, and the
 * user names of activation results of one chosen case. The sequence classes share one state
 * protocol in programCounter: 0 means not started, 1 means an enumerator is open, 2 means an item
 * was just yielded and 3 means finished. GenerateNext returns 1 when it yields and 0 at the end,
 * and Close disposes any open enumerator. Small closures show error boxes, set a progress bar
 * value and run the activateUserSubordinate database call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System.Windows;
using BelmeVan;
using static Tabbles_decl;
using Microsoft.FSharp.Collections;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Dbg = System.Diagnostics.Debugger;

public static partial class usersDialog {

    internal sealed partial class ClickEventForwarder
    {
        /// <summary>
        /// Passes sender and event args to the stored curried callback, so a WPF Click event
        /// reaches F# code written as a function taking its two arguments one at a time.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both arguments in one step instead of first building a partial
            // application from sender; the Unit result is discarded.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Maps a curried F# click callback to a RoutedEventHandler by wrapping it in a new
    /// ClickEventForwarder. Each call builds a new forwarder, so two handlers made from the same
    /// callback are different delegates, and removing one from Click needs the very instance that
    /// was added.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory2()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            {
                return new RoutedEventHandler(new usersDialog.ClickEventForwarder(callback).Invoke);
            }
        }
    }

    /// <summary>
    /// Supplies the opening step for EnumerateFromFunctions by calling GetEnumerator on the
    /// captured non-generic IList, so each enumeration starts again at the list's first element and
    /// sees its contents at that moment.
    /// </summary>
    [Serializable]
    internal class ListEnumeratorFunc : FSharpFunc<Unit, IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList inputSequence;

        internal ListEnumeratorFunc(IList inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        /// <summary>
        /// The unit argument carries no data; it only lets the opening step be called as an F#
        /// function.
        /// </summary>
        public override IEnumerator Invoke(Unit unitVar)
        {
            {
                return inputSequence.GetEnumerator();
            }
        }
    }

    /// <summary>
    /// Supplies the advance step for EnumerateFromFunctions; a false result ends the enumeration.
    /// </summary>
    [Serializable]
    internal class MoveNextFunc : FSharpFunc<IEnumerator, bool>
    {
        internal MoveNextFunc()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            {
                return enumerator.MoveNext();
            }
        }
    }

    /// <summary>
    /// Supplies the read step for EnumerateFromFunctions; elements come out as object because IList
    /// is non-generic, so callers must cast them.
    /// </summary>
    [Serializable]
    internal class CurrentItemFunc : FSharpFunc<IEnumerator, object>
    {
        internal CurrentItemFunc()
        {
        }

        public override object Invoke(IEnumerator enumerator)
        {
            {
                return enumerator.Current;
            }
        }
    }

    /// <summary>
    /// Lazy sequence of user names for the rows selected in window.lbUsers. SelectedItems is read
    /// on the first GenerateNext, not when the sequence is built, so a selection change made before
    /// enumeration starts is seen.
    /// </summary>
    [Serializable]
    internal sealed class SelectedUserNameSequence : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// The only state kept by GetFreshEnumerator; every other field belongs to a single
        /// enumeration.
        /// </summary>
        public wndUsers window;

        /// <summary>
        /// Holds the selected row that was yielded last, as object; cleared when the sequence
        /// advances past it.
        /// </summary>
        public object item;

        public SimpleListItem<userDataSource> listItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<object> enumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int programCounter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        /// <summary>
        /// GetFreshEnumerator calls this with nulls and state 0 to start a new enumeration.
        /// </summary>
        public SelectedUserNameSequence(wndUsers window, object item, SimpleListItem<userDataSource> listItem, IEnumerator<object> enumerator, int programCounter, string current)
        {
            this.window = window;
            this.item = item;
            this.listItem = listItem;
            this.enumerator = enumerator;
            this.programCounter = programCounter;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after placing the next name in current and 0 at the end; next is never
        /// assigned. With rows A and B selected: call 1 in state 0 opens the enumerator and yields
        /// A in state 2, call 2 clears A's references and yields B, call 3 finds no more rows, sets
        /// state 3, disposes and returns 0, and any later call returns 0 at the top.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            // A finished sequence stays finished.
            if (programCounter == 3)
            {
                current = null;
                return 0;
            }
            // Entering in state 1 skips the whole block and goes straight to the finishing steps
            // below.
            if (programCounter != 1)
            {
                if (programCounter == 2)
                {
                    // Drops references to the row yielded last before moving on, so they are not
                    // kept alive.
                    this.listItem = null;
                    this.item = null;
                }
                else
                {
                    // The cast to the Xceed Selector exposes SelectedItems, the list the
                    // enumeration walks.
                    IList selectedItems = ((Xceed.Wpf.Toolkit.Primitives.Selector) window.lbUsers).SelectedItems;
                    // Wraps the IList in a typed IEnumerator<object> through the three step
                    // functions.
                    enumerator = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new ListEnumeratorFunc(selectedItems), new MoveNextFunc(), new CurrentItemFunc()).GetEnumerator();
                    programCounter = 1;
                }
                // False when nothing is selected or every selected row has been yielded.
                if (((IEnumerator) enumerator).MoveNext())
                {
                    item = enumerator.Current;
                    // Throws InvalidCastException if a selected item is not a
                    // SimpleListItem<userDataSource>.
                    listItem = (SimpleListItem<userDataSource>) item;
                    programCounter = 2;
                    // Yields the selected user's name field, one name per selected row, in the
                    // order SelectedItems holds them. An empty selection yields nothing.
                    current = listItem.Data.name;
                    return 1;
                }
            }
            // Marks the sequence finished before disposing, so a later call returns 0 even if
            // Dispose throws.
            programCounter = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(enumerator);
            enumerator = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes any open enumerator and marks the sequence finished. The loop body sets state 3
        /// on every path that gets past the disposal, and the state is set to 3 before Dispose
        /// runs, so the loop runs once. An exception from Dispose is kept and rethrown after the
        /// loop.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (programCounter != 3)
            {
                try
                {
                    if (programCounter != 0)
                    {
                        programCounter = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(enumerator);
                    }
                    programCounter = 3;
                    current = null;
                }
                catch (Exception exception1)
                {
                    Exception exception2 = exception1;
                    // A RuntimeWrappedException wraps a thrown object that is not an Exception;
                    // the wrapped object is the one rethrown.
                    if (exception2 is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        exception2 = (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) exception2).WrappedException;
                    }
                    exception = exception2;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, the states in which an enumerator may be open and Close has
        /// something to dispose.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return programCounter != 0 && programCounter != 3;
            }
        }

        /// <summary>
        /// Holds the name yielded last, or null before the first yield and after the end.
        /// </summary>
        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Starts a new enumeration in state 0 over the same window, so each pass reads the
        /// selection again.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            return new SelectedUserNameSequence(window, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Subscribes the given handler to the captured Button's Click event. It returns null because
    /// F# represents the unit value as null.
    /// </summary>
    [Serializable]
    internal class ClickAddFunc : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal ClickAddFunc(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Unsubscribes the given handler from the captured Button's Click event; this works only if
    /// the delegate is equal to one that was added.
    /// </summary>
    [Serializable]
    internal class ClickHandlerRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal ClickHandlerRemover(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# click callback and exposes it as a method that matches the
    /// RoutedEventHandler signature.
    /// </summary>
    [Serializable]
    internal sealed class ClickEventAdapter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public ClickEventAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Calls the callback with sender and args in one step and discards the Unit result.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a RoutedEventHandler from a curried F# callback through a new ClickEventAdapter on
    /// each call, so handlers made from the same callback are different delegates.
    /// </summary>
    [Serializable]
    internal class ClickEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ClickEventFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new usersDialog.ClickEventAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Lazy sequence of the trimmed, non-blank entries of lines, in array order. For example, the
    /// entries "  a ", "", "   " and "b" yield "a" and then "b".
    /// </summary>
    [Serializable]
    internal sealed class NonBlankLineSequence : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// The source array; kept by GetFreshEnumerator so each pass walks it again.
        /// </summary>
        public string[] lines;

        /// <summary>
        /// line and trimmedLine hold the entry being examined and are cleared once the sequence
        /// moves past it.
        /// </summary>
        public string line;

        public string trimmedLine;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<string> enumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int programCounter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public NonBlankLineSequence(string[] lines, string line, string trimmedLine, IEnumerator<string> enumerator, int programCounter, string current)
        {
            this.lines = lines;
            this.line = line;
            this.trimmedLine = trimmedLine;
            this.enumerator = enumerator;
            this.programCounter = programCounter;
            this.current = current;
        }

        /// <summary>
        /// Uses the same 0 to 3 state protocol as the other sequences: it returns 1 with a trimmed
        /// line in current, or 0 once the array is exhausted.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            if (programCounter == 3)
            {
                current = null;
                return 0;
            }
            if (programCounter != 1)
            {
                if (programCounter == 2)
                {
                    trimmedLine = null;
                    line = null;
                }
                else
                {
                    // Walks the array through its IEnumerable<string> enumerator.
                    enumerator = ((IEnumerable<string>) lines).GetEnumerator();
                    programCounter = 1;
                }
                // Skips blank entries within a single call; only a non-blank entry makes the
                // method return 1.
                while (((IEnumerator) enumerator).MoveNext())
                {
                    line = enumerator.Current;
                    // Trim strips leading and trailing whitespace; a null entry would throw
                    // NullReferenceException here.
                    trimmedLine = line.Trim();
                    // Whitespace-only entries trim down to an empty string and are skipped.
                    if (!string.Equals(trimmedLine, ""))
                    {
                        programCounter = 2;
                        current = trimmedLine;
                        return 1;
                    }
                    // Clears the skipped entry before reading the next one.
                    trimmedLine = null;
                    line = null;
                }
            }
            programCounter = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(enumerator);
            enumerator = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes any open array enumerator and sets state 3 before the dispose, so the loop runs
        /// once; an exception from Dispose is unwrapped if needed and rethrown afterwards.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (programCounter != 3)
            {
                try
                {
                    if (programCounter != 0)
                    {
                        programCounter = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(enumerator);
                    }
                    programCounter = 3;
                    current = null;
                }
                catch (Exception exception1)
                {
                    Exception exception2 = exception1;
                    if (exception2 is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        exception2 = (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) exception2).WrappedException;
                    }
                    exception = exception2;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, the states in which an enumerator may be open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return programCounter != 0 && programCounter != 3;
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Restarts in state 0 over the same array.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            return new NonBlankLineSequence(lines, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// A unit-to-unit action that shows the not-supervisor error in a message box owned by the
    /// captured window, so it can be passed wherever an F# action is expected and run later.
    /// </summary>
    [Serializable]
    internal class NotSupervisorMessage : FSharpFunc<Unit, Unit>
    {
        public wndActivateUsersBatch window;

        internal NotSupervisorMessage(wndActivateUsersBatch window)
        {
            this.window = window;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            {
                MessageBoxUtils.showWithOwner(window, Resource1.youAreNotSupervisor, Resource1.error);
                return null;
            }
        }
    }

    /// <summary>
    /// A unit-to-unit action that shows the error saying some users are outside the caller's
    /// organisation, with the captured window as owner.
    /// </summary>
    [Serializable]
    internal class NotInOrgMessage : FSharpFunc<Unit, Unit>
    {
        public wndActivateUsersBatch window;

        internal NotInOrgMessage(wndActivateUsersBatch window)
        {
            this.window = window;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            {
                MessageBoxUtils.showWithOwner(window, Resource1.someUsersYouTriedToModifyAreNotInYourOrg, Resource1.error);
                return null;
            }
        }
    }

    /// <summary>
    /// Sets progressBar.Value to the count i fixed when the action was created, so each instance
    /// always shows the same position. WPF requires this to run on the thread that owns the
    /// progress bar.
    /// </summary>
    [Serializable]
    internal class ProgressBarUpdater : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ProgressBar progressBar;

        public int i;

        internal ProgressBarUpdater(ProgressBar progressBar, int i)
        {
            this.progressBar = progressBar;
            this.i = i;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            {
                // Value is a double, so the int is widened; for example, i = 7 shows 7.0.
                progressBar.Value = (double) i;
                return null;
            }
        }
    }

    /// <summary>
    /// Database action that calls activateUserSubordinate with the caller's user name and password
    /// from userData, the target user name and the target status. It then checks the authorization
    /// result and returns three result codes.
    /// </summary>
    [Serializable]
    internal class ActivateSubordinateFunc : FSharpFunc<Db.tabblesEntities, Tuple<int, int, int>>
    {
        public string targetUser;

        public string targetStatus;

        public userData userData;

        internal ActivateSubordinateFunc(string targetUser, string targetStatus, userData userData)
        {
            this.targetUser = targetUser;
            this.targetStatus = targetStatus;
            this.userData = userData;
        }

        public override Tuple<int, int, int> Invoke(Db.tabblesEntities entities)
        {
            {
                // All four output codes start as null and are filled in by the call through ref.
                int? err = null;
                int? authError = null;
                int? secondCode = null;
                int? thirdCode = null;
                entities.activateUserSubordinate(userData.udUserName, userData.udPassword, ref authError, targetUser, targetStatus, ref thirdCode, ref err, ref secondCode);
                // The authorization code is checked first, so the other codes are read only if
                // this returns.
                Misc.failIfNoAuth(authError);
                // The tuple order is err, secondCode, thirdCode, which differs from their order in
                // the call above. Each cast throws InvalidOperationException if the call left that
                // code null.
                return new Tuple<int, int, int>((int) err, (int) secondCode, (int) thirdCode);
            }
        }
    }

    /// <summary>
    /// Lazy sequence of the _username of each RauOk result in res, in list order, skipping results
    /// of every other case.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class OkUserNameSequence : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// The activation results being filtered; GetFreshEnumerator keeps it so each pass walks
        /// the list from its head.
        /// </summary>
        public FSharpList<resultActivateUsers> res;

        public resultActivateUsers result;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public resultActivateUsers.RauOk unionCase;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<resultActivateUsers> enumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int programCounter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public OkUserNameSequence(FSharpList<resultActivateUsers> res, resultActivateUsers result, resultActivateUsers.RauOk unionCase, IEnumerator<resultActivateUsers> enumerator, int programCounter, string current)
        {
            this.res = res;
            this.result = result;
            this.unionCase = unionCase;
            this.enumerator = enumerator;
            this.programCounter = programCounter;
            this.current = current;
        }

        /// <summary>
        /// Same state protocol as the other sequences, except that non-matching results are skipped
        /// inside the loop and never yielded.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            if (programCounter == 3)
            {
                current = null;
                return 0;
            }
            if (programCounter != 1)
            {
                if (programCounter == 2)
                {
                    this.unionCase = null;
                    result = null;
                }
                else
                {
                    enumerator = ((IEnumerable<resultActivateUsers>) res).GetEnumerator();
                    programCounter = 1;
                }
                while (((IEnumerator) enumerator).MoveNext())
                {
                    result = enumerator.Current;
                    // Tag 2 marks the RauOk case, as the cast below relies on.
                    if (result.Tag == 2)
                    {
                        unionCase = (resultActivateUsers.RauOk) result;
                        programCounter = 2;
                        current = unionCase._username;
                        return 1;
                    }
                    // A skipped result is cleared before the next one is read.
                    result = null;
                }
            }
            programCounter = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(enumerator);
            enumerator = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the list enumerator if one may be open and sets state 3, rethrowing afterwards
        /// any exception Dispose raised.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (programCounter != 3)
            {
                try
                {
                    if (programCounter != 0)
                    {
                        programCounter = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(enumerator);
                    }
                    programCounter = 3;
                    current = null;
                }
                catch (Exception exception1)
                {
                    Exception exception2 = exception1;
                    if (exception2 is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        exception2 = (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) exception2).WrappedException;
                    }
                    exception = exception2;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// True only in states 1 and 2.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return programCounter != 0 && programCounter != 3;
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Restarts in state 0 over the same result list.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            FSharpList<resultActivateUsers> res = this.res;
            return new OkUserNameSequence(res, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Lazy sequence of the _username of each RauFailUserNotInYourOrg result in res, in list order,
    /// skipping results of every other case.
    /// </summary>
    [Serializable]
    internal sealed class NotInOrgUserNameSequence : GeneratedSequenceBase<string>
    {
        public FSharpList<resultActivateUsers> res;

        public resultActivateUsers result;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public resultActivateUsers.RauFailUserNotInYourOrg unionCase;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<resultActivateUsers> enumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int programCounter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public NotInOrgUserNameSequence(FSharpList<resultActivateUsers> res, resultActivateUsers result, resultActivateUsers.RauFailUserNotInYourOrg unionCase, IEnumerator<resultActivateUsers> enumerator, int programCounter, string current)
        {
            this.res = res;
            this.result = result;
            this.unionCase = unionCase;
            this.enumerator = enumerator;
            this.programCounter = programCounter;
            this.current = current;
        }

        /// <summary>
        /// Walks res in the same way as the RauOk sequence, but matches a different tag.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            if (programCounter == 3)
            {
                current = null;
                return 0;
            }
            if (programCounter != 1)
            {
                if (programCounter == 2)
                {
                    this.unionCase = null;
                    result = null;
                }
                else
                {
                    enumerator = ((IEnumerable<resultActivateUsers>) res).GetEnumerator();
                    programCounter = 1;
                }
                while (((IEnumerator) enumerator).MoveNext())
                {
                    result = enumerator.Current;
                    // Tag 1 marks the RauFailUserNotInYourOrg case, as the cast below relies on.
                    if (result.Tag == 1)
                    {
                        unionCase = (resultActivateUsers.RauFailUserNotInYourOrg) result;
                        programCounter = 2;
                        current = unionCase._username;
                        return 1;
                    }
                    result = null;
                }
            }
            programCounter = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(enumerator);
            enumerator = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes any open enumerator once, keeping and rethrowing any exception Dispose raises.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (programCounter != 3)
            {
                try
                {
                    if (programCounter != 0)
                    {
                        programCounter = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(enumerator);
                    }
                    programCounter = 3;
                    current = null;
                }
                catch (Exception exception1)
                {
                    Exception exception2 = exception1;
                    if (exception2 is System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        exception2 = (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) exception2).WrappedException;
                    }
                    exception = exception2;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// True only in states 1 and 2.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return programCounter != 0 && programCounter != 3;
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Restarts in state 0 over the same result list.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            FSharpList<resultActivateUsers> res = this.res;
            return new NotInOrgUserNameSequence(res, null, null, null, 0, null);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class LicenseConflictUserNameSequence : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// The list of activation results, of the same type the other result sequences filter.
        /// </summary>
        public FSharpList<resultActivateUsers> res;

        /// <summary>
        /// Holds a single element of res.
        /// </summary>
        public resultActivateUsers currentResult;

        /// <summary>
        /// Typed as the RauFailLicenseUsedByAnotherUser case of resultActivateUsers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public resultActivateUsers.RauFailLicenseUsedByAnotherUser unionCase;

        /// <summary>
        /// Enumerator typed over resultActivateUsers, the element type of res.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<resultActivateUsers> @enum;

        /// <summary>
        /// Typed like the state counter of the other sequences in this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int programCounter;

        /// <summary>
        /// The string slot of the same type the other sequences return from LastGenerated.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;
    }
}
