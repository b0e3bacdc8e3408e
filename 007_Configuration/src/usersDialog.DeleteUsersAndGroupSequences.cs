/*
 * Deletes the users selected in the users window and supports that with event adapters and lazy
 * sequences. DeleteUsersClickHandler collects the selected users and asks for confirmation. It
 * then starts a long blocking operation whose job, DeleteUsersBackgroundJob, passes a
 * DeleteUsersWorkflow to Misc.execInThread. The workflow calls DeleteUsersBatch, shows one of
 * several messages through the dispatcher and then refills the user list. The three
 * GeneratedSequenceBase classes are lazy state machines sharing one convention: state 0 not
 * started, 1 enumerator open, 2 value just yielded, 3 finished. Each reads its source window or
 * the shared usersDialog.groupsAltered only on the first step.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelmeVan;

public static partial class usersDialog
{
    internal partial class DeleteUsersWorkflow<TCompute, TSize, TInitCombo, TTextChanged, TKeyDown, TContextMenu, TCreateTabble> : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Runs the deletion and reports its outcome. All UI work goes through
        /// Tabbles_decl.RunOnDispatcher, and the user list is refilled only when the batch returns
        /// the RduSupervisor case.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // Starts the batch at index 0 with RduUserListEmpty as the seed result, and passes the
            // progress bar this workflow was built with.
            usersDialog.resultDeleteUsers result = usersDialog.DeleteUsersBatch(this.ProgressBar, 0, this.usernames, usersDialog.resultDeleteUsers.RduUserListEmpty);
            FSharpList<usersDialog.resultDeleteUsersSupervisor> reports;
            FSharpList<string> items;
            usersDialog.resultDeleteUsersSupervisor.RdusFailUserNotInYourOrg notIfYourOrg = null;
            // Both non-supervisor outcomes return early, so neither the result messages nor the
            // list refill happen for them.
            if (!(result is usersDialog.resultDeleteUsers.RduSupervisor))
            {
                // DeleteUsersClickHandler starts this workflow only when at least one user is
                // selected. Getting the empty-list case back is therefore treated as a failure
                // through fail2, not as a message.
                if (result is usersDialog.resultDeleteUsers._RduUserListEmpty)
                {
                    return Tabbles_decl.fail2<Unit>("managed above 84f75h7yf45h74");
                }
                // Any other non-supervisor case shows the NotSupervisorMessage2 message on the
                // dispatcher with the users window as owner.
                return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new usersDialog.NotSupervisorMessage2(this.UsersWindow));
            }
            reports = ((usersDialog.resultDeleteUsers.RduSupervisor)result).item;
            // Builds the strings from the per-user reports and forces them into a list. Only
            // whether this list is empty is used below.
            items = SeqModule.ToList<string>(new usersDialog.FailedUsersSequence(reports, null, notIfYourOrg, null, 0, null));
            // An F# list has a null TailOrNull only when it is empty. A single entry such as ["x"]
            // has the empty list as its tail, which is not null, so it selects NotDeletedMessage.
            if (items.TailOrNull != null)
            {
                Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new usersDialog.NotDeletedMessage(this.UsersWindow));
            }
            else
            {
                // An empty list means the batch produced no strings from the reports, and the
                // plain info message is shown instead.
                Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new usersDialog.InfoMessage(this.UsersWindow));
            }
            // The refill call comes after whichever message was requested, at the same Normal
            // priority. It gets every captured quick-dialog callback so the rebuilt list is wired
            // the same way as before.
            return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new usersDialog.FillUserListWithFilterAction<TCompute, TSize, TInitCombo, TTextChanged, TKeyDown, TContextMenu, TCreateTabble>(this.computeTabblesForQuickInBg, this.size_quick_open, this.initComboArrangeQuick, this.onTextChangedInQuickDialog_RebuildList, this.onTextBoxKeyDownQuick, this.openTabbleContextMenu2, this.ui_create_tabble_on_the_fly, this.UsersWindow));
        }
    }

    /// <summary>
    /// Closure of two arguments, a token and a progress bar, that the long blocking operation
    /// calls. It carries the quick-dialog callbacks, the window and the users to delete into the
    /// workflow.
    /// </summary>
    [Serializable]
    internal class DeleteUsersBackgroundJob<k, c, d, e, f, g, h, i> : OptimizedClosures.FSharpFunc<k, ProgressBar, Unit>
    {
        /// <summary>
        /// The seven generic fields are passed through unchanged to DeleteUsersWorkflow and then to
        /// FillUserListWithFilterAction. This class never calls them itself.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public c computeTabblesForQuickInBg;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public d size_quick_open;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public e initComboArrangeQuick;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public f onTextChangedInQuickDialog_RebuildList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public g onTextBoxKeyDownQuick;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public h openTabbleContextMenu2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public i ui_create_tabble_on_the_fly;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wndUsers UsersWindow;
        /// <summary>
        /// The users to delete, as collected from the list box selection when the button was
        /// clicked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<usersDialog.userDataSource> usernames;

        internal DeleteUsersBackgroundJob(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, wndUsers usersWindow, FSharpList<usersDialog.userDataSource> usernames)
        {
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            this.size_quick_open = size_quick_open;
            this.initComboArrangeQuick = initComboArrangeQuick;
            this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
            this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
            this.openTabbleContextMenu2 = openTabbleContextMenu2;
            this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
            this.UsersWindow = usersWindow;
            this.usernames = usernames;
        }

        /// <summary>
        /// The first argument is not read here. The progress bar is what ties this job to the
        /// operation's progress display.
        /// </summary>
        public override Unit Invoke(k _cancelToken, ProgressBar pb)
        {
            // Builds a fresh workflow per call, pairing the captured state with this call's
            // progress bar, and returns the unit result of Misc.execInThread.
            return Misc.execInThread.Invoke(new usersDialog.DeleteUsersWorkflow<c, d, e, f, g, h, i>(this.computeTabblesForQuickInBg, this.size_quick_open, this.initComboArrangeQuick, this.onTextChangedInQuickDialog_RebuildList, this.onTextBoxKeyDownQuick, this.openTabbleContextMenu2, this.ui_create_tabble_on_the_fly, this.UsersWindow, this.usernames, pb));
        }
    }

    /// <summary>
    /// Unit-to-unit function that does nothing. It is passed as the third argument of
    /// executeLongBlockingOperation.
    /// </summary>
    [Serializable]
    internal class EmptyUnitFunction : FSharpFunc<Unit, Unit>
    {
        internal EmptyUnitFunction()
        {
        }

        public override Unit Invoke(Unit unitVar)
        {
            // F# represents unit as null, so returning null is the unit value.
            return null;
        }
    }

    /// <summary>
    /// Click handler for the delete button. It holds the quick-dialog callbacks and the window so
    /// the background job can be built when the click happens.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class DeleteUsersClickHandler<c, d, e, f, g, h, i>
    {
        public c computeTabblesForQuickInBg;
        public d size_quick_open;
        public e initComboArrangeQuick;
        public f onTextChangedInQuickDialog_RebuildList;
        public g onTextBoxKeyDownQuick;
        public h openTabbleContextMenu2;
        public i ui_create_tabble_on_the_fly;
        public wndUsers UsersWindow;

        public DeleteUsersClickHandler(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, wndUsers usersWindow)
        {
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            this.size_quick_open = size_quick_open;
            this.initComboArrangeQuick = initComboArrangeQuick;
            this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
            this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
            this.openTabbleContextMenu2 = openTabbleContextMenu2;
            this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
            this.UsersWindow = usersWindow;
        }

        /// <summary>
        /// Signature matches RoutedEventHandler so Invoke can be bound as a delegate. The sender
        /// and arguments are not read.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Forces the selected-users sequence into a list now, so the confirmation count and
            // the job both see the same selection.
            var users = SeqModule.ToList<usersDialog.userDataSource>(new usersDialog.SelectedUsersSequence(this.UsersWindow, null, null, null, 0, null));
            // With nothing selected the click does nothing: no prompt and no operation. This is
            // what keeps the workflow's empty-list branch out of normal use.
            if (users.Length > 0)
            {
                // Puts the count into the {N} placeholder of the localized prompt using invariant
                // culture, so 3 selected users give "3". The window is the message box owner.
                var eh = MessageBox.Show(this.UsersWindow, Resource1.confirmDeleteUsers.Replace("{N}", users.Length.ToString(CultureInfo.InvariantCulture)), Resource1.confirm, MessageBoxButton.OKCancel);
                // Cancel or closing the box returns without touching any users.
                if (eh == MessageBoxResult.OK)
                {
                    // Runs the deletion as a long blocking operation. It passes the user count as
                    // a double option, the job from CreateDeleteUsersHandler with
                    // CancellationToken as its token type, the no-op EmptyUnitFunction, null, and
                    // the users window as the owning window.
                    Tuple<bool, FSharpOption<Unit>> tuple = progressBar.executeLongBlockingOperation<Unit>(FSharpOption<double>.Some((double)users.Length), usersDialog.CreateDeleteUsersHandler<c, d, e, f, g, h, i, CancellationToken>(this.computeTabblesForQuickInBg, this.size_quick_open, this.initComboArrangeQuick, this.onTextChangedInQuickDialog_RebuildList, this.onTextBoxKeyDownQuick, this.openTabbleContextMenu2, this.ui_create_tabble_on_the_fly, this.UsersWindow, users), new usersDialog.EmptyUnitFunction(), null, FSharpOption<Window>.Some((Window)this.UsersWindow));
                    return;
                }
                else
                    return;
            }
        }
    }

    /// <summary>
    /// Adds a handler to one button's Click event. It is paired with ButtonClickDetacher, which
    /// removes it.
    /// </summary>
    [Serializable]
    internal class ButtonClickAttacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal ButtonClickAttacher(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // The same delegate instance must later reach ButtonClickDetacher for the removal to
            // match.
            this.eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a handler from one button's Click event, undoing ButtonClickAttacher for the same
    /// delegate.
    /// </summary>
    [Serializable]
    internal class ButtonClickDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal ButtonClickDetacher(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# function of sender and then event args to the shape of a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class RoutedEventCallbackInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventCallbackInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both curried arguments in one call instead of invoking the first
            // function and then the result.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried F# callback into a RoutedEventHandler. Each call wraps the callback in a new
    /// adapter, so two calls with the same callback give delegates that do not compare equal.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory3()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new usersDialog.RoutedEventCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// With EnumeratorMoveNext2 and EnumeratorCurrent2, this forms the three functions
    /// EnumerateFromFunctions needs to turn a non-generic IList into a sequence of objects.
    /// </summary>
    [Serializable]
    internal class SelectedItemsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList inputSequence;

        internal SelectedItemsEnumeratorFactory(IList inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar)
        {
            // A new enumerator per call, so each pass over the sequence starts from the list's
            // current contents.
            return ((IEnumerable)this.inputSequence).GetEnumerator();
        }
    }

    [Serializable]
    internal class EnumeratorMoveNext2 : FSharpFunc<IEnumerator, bool>
    {
        internal EnumeratorMoveNext2()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            // Advances the non-generic enumerator. A false result ends the generated sequence.
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class EnumeratorCurrent2 : FSharpFunc<IEnumerator, object>
    {
        internal EnumeratorCurrent2()
        {
        }

        public override object Invoke(IEnumerator enumerator)
        {
            // Reads the element the last successful MoveNext stopped on, as an untyped object.
            return enumerator.Current;
        }
    }

    /// <summary>
    /// Lazily yields the name of each item selected in the window's lbUsers list box. The selection
    /// is read only on the first step.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class SelectedUserIdSequence : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// Item holds the raw selected object and TypedItem the same object cast to a list item.
        /// Both are cleared on the step after they were yielded.
        /// </summary>
        public BelmeVan.wndUsers UsersWindow;
        public object Item;
        public BelmeVan.SimpleListItem<usersDialog.userDataSource> TypedItem;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<object> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public SelectedUserIdSequence(BelmeVan.wndUsers usersWindow, object item, BelmeVan.SimpleListItem<usersDialog.userDataSource> typedItem, IEnumerator<object> @enum, int state, string current)
        {
            this.UsersWindow = usersWindow;
            this.Item = item;
            this.TypedItem = typedItem;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after setting current to the next value and 0 when done. It never assigns
        /// next, so it never splices in a nested sequence.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            bool finished = false;
            switch (this.State)
            {
                // Entering in state 1 skips MoveNext and goes straight to the end-and-dispose path
                // below.
                case 1:
                    finished = true;
                    break;
                // State 2 means a value was yielded last call. Dropping the old item references
                // before advancing keeps them from outliving their turn.
                case 2:
                    this.TypedItem = null;
                    this.Item = null;
                    break;
                // Already finished: reports the end again without touching the disposed
                // enumerator.
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // First step only. Reading SelectedItems here, not in the constructor, makes
                    // the sequence reflect the selection at the moment enumeration begins.
                    IList selected = this.UsersWindow.lbUsers.SelectedItems;
                    this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new usersDialog.SelectedItemsEnumeratorFactory(selected), new usersDialog.EnumeratorMoveNext2(), new usersDialog.EnumeratorCurrent2()).GetEnumerator();
                    this.State = 1;
                    break;
            }
            if (!finished && this.@enum.MoveNext())
            {
                this.Item = this.@enum.Current;
                // The cast throws InvalidCastException if a selected entry is not a SimpleListItem
                // of userDataSource.
                this.TypedItem = (BelmeVan.SimpleListItem<usersDialog.userDataSource>)this.Item;
                this.State = 2;
                // The yielded value is the name field of the item's Data.
                this.current = this.TypedItem.Data.name;
                return 1;
            }
            // End of input: moves to state 3, disposes the enumerator, and clears it and current
            // so later calls hit the state-3 branch.
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Moves any state to 3 and disposes the enumerator if one may be open. An exception is
        /// kept and rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.State != 3)
            {
                try
                {
                    // In state 0 no enumerator exists yet, so there is nothing to dispose.
                    if (this.State != 0)
                    {
                        // State is set to 3 before Dispose, so a throwing Dispose still ends the
                        // while loop instead of retrying forever.
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    // Unwraps a RuntimeWrappedException to the object it carries, then casts that
                    // to Exception for the rethrow below.
                    object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
                throw error;
        }

        /// <summary>
        /// True only in states 1 and 2, when an enumerator is open and Close has work to do.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get { return this.current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            // A fresh instance keeps only the window and starts in state 0, so every enumeration
            // rereads the selection.
            return new usersDialog.SelectedUserIdSequence(this.UsersWindow, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Lazily yields the trimmed lblUserId text of each control in usersDialog.groupsAltered whose
    /// chkAdmin box counts as checked under Misc.nullableIsTrue.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class AdminUserIdSequence : GeneratedSequenceBase<string>
    {
        /// <summary>
        /// The control under examination. It is cleared after it is yielded or rejected.
        /// </summary>
        public BelmeVan.ucGroupUser GroupControl;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<BelmeVan.ucGroupUser> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public AdminUserIdSequence(BelmeVan.ucGroupUser groupControl, IEnumerator<BelmeVan.ucGroupUser> @enum, int state, string current)
        {
            this.GroupControl = groupControl;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Same state scheme as SelectedUserIdSequence, but controls that do not match are skipped
        /// inside one call, so a call may advance the enumerator many times.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            bool finished = false;
            switch (this.State)
            {
                case 1:
                    finished = true;
                    break;
                case 2:
                    this.GroupControl = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // groupsAltered is read on the first step, so changes made to it before
                    // enumeration begins are seen.
                    this.@enum = ((IEnumerable<BelmeVan.ucGroupUser>)usersDialog.groupsAltered).GetEnumerator();
                    this.State = 1;
                    break;
            }
            if (!finished)
            {
                // Loops past controls whose admin box fails the test. If none pass, the loop runs
                // out and the end path disposes the enumerator.
                while (this.@enum.MoveNext())
                {
                    this.GroupControl = this.@enum.Current;
                    if (Misc.nullableIsTrue(this.GroupControl.chkAdmin.IsChecked))
                    {
                        this.State = 2;
                        // Trims surrounding whitespace, so a label of " g1 " yields "g1".
                        this.current = this.GroupControl.lblUserId.Text.Trim();
                        return 1;
                    }
                    // Rejected controls are dropped before the next MoveNext.
                    this.GroupControl = null;
                }
            }
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<BelmeVan.ucGroupUser>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<BelmeVan.ucGroupUser>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
                throw error;
        }

        public override bool CheckClose
        {
            get
            {
                switch (this.State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get { return this.current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            // Nothing is captured, since the source is the shared groupsAltered and not a field.
            return new usersDialog.AdminUserIdSequence(null, null, 0, null);
        }
    }

    /// <summary>
    /// Lazily yields the trimmed lblUserId text of each control in usersDialog.groupsAltered that
    /// passes Misc.nullableIsTrue on chkMember and Misc.nullableIsFalse on chkAdmin.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class MemberGroupNameSequence : GeneratedSequenceBase<string>
    {
        public BelmeVan.ucGroupUser GroupControl;
        /// <summary>
        /// Trimmed label text of the current control. It is computed for every control, matching or
        /// not, and cleared once that control is done.
        /// </summary>
        public string groupName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<BelmeVan.ucGroupUser> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public MemberGroupNameSequence(BelmeVan.ucGroupUser groupControl, string groupName, IEnumerator<BelmeVan.ucGroupUser> @enum, int state, string current)
        {
            this.GroupControl = groupControl;
            this.groupName = groupName;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Same four-state machine as AdminUserIdSequence, filtering controls in a loop within a
        /// single call.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            bool finished = false;
            switch (this.State)
            {
                case 1:
                    finished = true;
                    break;
                case 2:
                    this.groupName = null;
                    this.GroupControl = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = ((IEnumerable<BelmeVan.ucGroupUser>)usersDialog.groupsAltered).GetEnumerator();
                    this.State = 1;
                    break;
            }
            if (!finished)
            {
                while (this.@enum.MoveNext())
                {
                    this.GroupControl = this.@enum.Current;
                    // The label is read and trimmed before the test, so a control whose lblUserId
                    // text is null throws here even if its boxes would reject it.
                    this.groupName = this.GroupControl.lblUserId.Text.Trim();
                    // Both checks must hold. A control whose member box passes is still skipped
                    // unless nullableIsFalse also holds for its admin box.
                    if (Misc.nullableIsTrue(this.GroupControl.chkMember.IsChecked) && Misc.nullableIsFalse(this.GroupControl.chkAdmin.IsChecked))
                    {
                        this.State = 2;
                        this.current = this.groupName;
                        return 1;
                    }
                    // Clears the rejected control's name and reference before trying the next one.
                    this.groupName = null;
                    this.GroupControl = null;
                }
            }
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<BelmeVan.ucGroupUser>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<BelmeVan.ucGroupUser>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
                throw error;
        }

        public override bool CheckClose
        {
            get
            {
                switch (this.State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get { return this.current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            // A fresh instance starts in state 0 with no captured values and rereads groupsAltered
            // on its first step.
            return new usersDialog.MemberGroupNameSequence(null, null, null, 0, null);
        }
    }
}
