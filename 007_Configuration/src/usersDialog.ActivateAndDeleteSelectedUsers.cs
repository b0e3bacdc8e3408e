/*
 * Handles batch activation and batch deletion of users in the users dialog. For activation, a
 * click collects the users selected in the list box into an immutable list and shows their count
 * in a modal batch window. When OK is clicked there, the typed activation keys are checked, and an
 * ActivateBatchAction carrying keys and users is passed to Misc.execInThread. The other classes
 * are F# function objects and sequences, each holding a window, control or list in public fields
 * set by its constructor. They do a single step when invoked or enumerated: update a progress bar,
 * show a message, delete one subordinate, or pick out failed deletions.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using static Tabbles_decl;
using BelmeVan;

public static partial class usersDialog
{
    internal sealed partial class ActivateSerialsClickHandler
    {
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            string[] separators = new string[] { Environment.NewLine };
            // Splitting uses StringSplitOptions.None, so empty lines stay in the array and
            // NonBlankLineSequence decides what reaches the list. For example, "A" + NewLine +
            // NewLine + "B" yields "A", "", "B". Only Environment.NewLine splits, so on Windows a
            // lone "\n" stays inside a line.
            string[] lines = BatchWindow.txtSerials.Text.Split(separators, StringSplitOptions.None);
            FSharpList<string> serials = SeqModule.ToList<string>(new NonBlankLineSequence(lines, null, null, null, 0, null));
            // An empty key list shows an error owned by the batch window and returns without
            // closing it, so the keys can be edited and OK pressed again.
            if (serials.Length == 0)
            {
                MessageBoxUtils.showWithOwner(BatchWindow, BelmeVan.Resource1.theListOfActivationKeysIsEmpty, BelmeVan.Resource1.error);
                return;
            }
            // The key list and the user names captured when the batch dialog was opened go
            // together into one ActivateBatchAction.
            Misc.execInThread.Invoke(new ActivateBatchAction(usernames, BatchWindow, serials));
        }
    }

    /// <summary>
    /// Opens the batch activation dialog for the users currently selected in the users window.
    /// </summary>
    [Serializable]
    internal sealed class ActivateSelectedUsersHandler
    {
        public wndUsers UsersWindow;

        public ActivateSelectedUsersHandler(wndUsers w2)
        {
            this.UsersWindow = w2;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The selection is read once into an immutable F# list, so activation uses the users
            // selected at this click even if the list box selection changes while the dialog is
            // open.
            FSharpList<string> usernames = SeqModule.ToList<string>(new SelectedUserNameSequence(UsersWindow, null, null, null, 0, null));
            // With nothing selected, an error is shown and no dialog opens.
            if (usernames.Length == 0)
            {
                MessageBoxUtils.showWithOwner(UsersWindow, BelmeVan.Resource1.youHaventSelectedAnyUser, BelmeVan.Resource1.error);
                return;
            }
            wndActivateUsersBatch batch = new wndActivateUsersBatch();
            // The count is formatted with the invariant culture and substituted for every "{N}" in
            // the resource text; with 3 users, "{N}" becomes "3".
            string count = usernames.Length.ToString(null, CultureInfo.InvariantCulture);
            batch.lblDescr.Text = BelmeVan.Resource1.youSelectedNUsersToBeActivated.Replace("{N}", count);
            Misc.setOwnerSafe(batch, UsersWindow);
            // The handler must be attached before ShowDialog, which blocks until the dialog
            // closes.
            batch.btnOk.Click += new RoutedEventHandler(new ActivateSerialsClickHandler(usernames, batch).Invoke);
            batch.ShowDialog();
        }
    }

    /// <summary>
    /// Lazily yields the data object of each selected list box item, and the constructor keeps only
    /// the window. Each enumeration reads SelectedItems afresh, so the result reflects the
    /// selection at enumeration time, not at construction.
    /// </summary>
    [Serializable]
    internal sealed class SelectedUsersSequence : IEnumerable<userDataSource>
    {
        public wndUsers UsersWindow;

        public SelectedUsersSequence(wndUsers w2, object it, SimpleListItem<userDataSource> it0, IEnumerator<object> @enum, int pc, userDataSource current)
        {
            this.UsersWindow = w2;
        }

        public IEnumerator<userDataSource> GetEnumerator()
        {
            IList selectedItems = UsersWindow.lbUsers.SelectedItems;
            foreach (object item in selectedItems)
            {
                // Every selected item must be a SimpleListItem<userDataSource>; any other type
                // throws InvalidCastException partway through enumeration.
                SimpleListItem<userDataSource> listItem = (SimpleListItem<userDataSource>)item;
                yield return listItem.Data;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Stores a value and writes it to the progress bar only when invoked. WPF's RangeBase coerces
    /// Value into Minimum..Maximum, so with the default 0..100 a stored 150 shows as 100.
    /// </summary>
    [Serializable]
    internal class ProgressUpdater : FSharpFunc<Unit, Unit>
    {
        public ProgressBar ProgressControl;
        public int Progress;

        internal ProgressUpdater(ProgressBar pb, int i)
        {
            this.ProgressControl = pb;
            this.Progress = i;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            ProgressControl.Value = Progress;
            // null is how the F# runtime represents the unit value ().
            return null;
        }
    }

    [Serializable]
    internal class DeleteSubordinateFunc : FSharpFunc<tabblesEntities, int>
    {
        /// <summary>
        /// Only its name is used, as the name of the user to delete.
        /// </summary>
        public userDataSource UserData;

        internal DeleteSubordinateFunc(userDataSource h)
        {
            this.UserData = h;
        }

        /// <summary>
        /// Deletes one subordinate user with the current user's credentials and returns the error
        /// output of the stored procedure.
        /// </summary>
        public override int Invoke(tabblesEntities dd)
        {
            int? error = null;
            int? rc = null;
            userData uid = Misc.getUid();
            // Both rc and error start as null and are filled by the call through ref.
            dd.deleteUserSubordinate(UserData.name, uid.udUserName, uid.udPassword, ref rc, ref error);
            // Checked before error is read, so an authorization failure is raised rather than a read
            // of error.
            Misc.failIfNoAuth(rc);
            // Throws InvalidOperationException if the call returned without setting error.
            return error.Value;
        }
    }

    /// <summary>
    /// Shows the not-supervisor error with the users window as owner; constructing it shows
    /// nothing.
    /// </summary>
    [Serializable]
    internal class NotSupervisorMessage2 : FSharpFunc<Unit, Unit>
    {
        public wndUsers UsersWindow;

        internal NotSupervisorMessage2(wndUsers w2)
        {
            this.UsersWindow = w2;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxUtils.showWithOwner(UsersWindow, BelmeVan.Resource1.youAreNotSupervisor, BelmeVan.Resource1.error);
            return null;
        }
    }

    /// <summary>
    /// Yields, in list order, the user names carried by results of case RdusFailUserNotInYourOrg
    /// and skips every other case, so a list with no such result yields nothing. The constructor
    /// keeps only the list.
    /// </summary>
    [Serializable]
    internal sealed class FailedUsersSequence : IEnumerable<string>
    {
        public FSharpList<resultDeleteUsersSupervisor> Results;

        public FailedUsersSequence(FSharpList<resultDeleteUsersSupervisor> l, resultDeleteUsersSupervisor r, resultDeleteUsersSupervisor.RdusFailUserNotInYourOrg unionCase, IEnumerator<resultDeleteUsersSupervisor> @enum, int pc, string current)
        {
            this.Results = l;
        }

        public IEnumerator<string> GetEnumerator()
        {
            foreach (resultDeleteUsersSupervisor result in Results)
            {
                // The as-cast acts as the union case test: any other case gives null and is
                // skipped.
                resultDeleteUsersSupervisor.RdusFailUserNotInYourOrg failure = result as resultDeleteUsersSupervisor.RdusFailUserNotInYourOrg;
                if (failure != null)
                {
                    yield return failure._username;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Shows the someUsersNotDeletedNotInYourOrg error with the users window as owner when invoked.
    /// </summary>
    [Serializable]
    internal class NotDeletedMessage : FSharpFunc<Unit, Unit>
    {
        public wndUsers UsersWindow;

        internal NotDeletedMessage(wndUsers w2)
        {
            this.UsersWindow = w2;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxUtils.showWithOwner(UsersWindow, BelmeVan.Resource1.someUsersNotDeletedNotInYourOrg, BelmeVan.Resource1.error);
            return null;
        }
    }

    /// <summary>
    /// Shows the opeco text under the infoLong caption, owned by the users window.
    /// </summary>
    [Serializable]
    internal class InfoMessage : FSharpFunc<Unit, Unit>
    {
        public wndUsers UsersWindow;

        internal InfoMessage(wndUsers w2)
        {
            this.UsersWindow = w2;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxUtils.showWithOwner(UsersWindow, BelmeVan.Resource1.opeco, BelmeVan.Resource1.infoLong);
            return null;
        }
    }

    /// <summary>
    /// Wraps a call to fillUserListWithFilter as a unit-to-unit function. It forwards the seven
    /// stored generic values and the window in the order the constructor received them, and its
    /// type parameters only carry those values through unchanged.
    /// </summary>
    [Serializable]
    internal class FillUserListWithFilterAction<TCompute, TSize, TInitCombo, TTextChanged, TKeyDown, TContextMenu, TCreateTabble> : FSharpFunc<Unit, Unit>
    {
        public TCompute computeTabblesForQuickInBg;
        public TSize size_quick_open;
        public TInitCombo initComboArrangeQuick;
        public TTextChanged onTextChangedInQuickDialog_RebuildList;
        public TKeyDown onTextBoxKeyDownQuick;
        public TContextMenu openTabbleContextMenu2;
        public TCreateTabble ui_create_tabble_on_the_fly;
        public wndUsers UsersWindow;

        internal FillUserListWithFilterAction(TCompute computeTabblesForQuickInBg, TSize size_quick_open, TInitCombo initComboArrangeQuick, TTextChanged onTextChangedInQuickDialog_RebuildList, TKeyDown onTextBoxKeyDownQuick, TContextMenu openTabbleContextMenu2, TCreateTabble ui_create_tabble_on_the_fly, wndUsers w2)
        {
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            this.size_quick_open = size_quick_open;
            this.initComboArrangeQuick = initComboArrangeQuick;
            this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
            this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
            this.openTabbleContextMenu2 = openTabbleContextMenu2;
            this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
            this.UsersWindow = w2;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            fillUserListWithFilter<TCompute, TSize, TInitCombo, TTextChanged, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, UsersWindow);
            return null;
        }
    }

    [Serializable]
    internal partial class DeleteUsersWorkflow<TCompute, TSize, TInitCombo, TTextChanged, TKeyDown, TContextMenu, TCreateTabble> : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// The seven generic fields and UsersWindow match FillUserListWithFilterAction one for one,
        /// in the same order.
        /// </summary>
        public TCompute computeTabblesForQuickInBg;
        public TSize size_quick_open;
        public TInitCombo initComboArrangeQuick;
        public TTextChanged onTextChangedInQuickDialog_RebuildList;
        public TKeyDown onTextBoxKeyDownQuick;
        public TContextMenu openTabbleContextMenu2;
        public TCreateTabble ui_create_tabble_on_the_fly;
        public wndUsers UsersWindow;
        /// <summary>
        /// Despite its name, it holds userDataSource objects rather than strings.
        /// </summary>
        public FSharpList<userDataSource> usernames;
        public ProgressBar ProgressBar;

        /// <summary>
        /// Each parameter goes to the field of the same role: w2 becomes UsersWindow and pb becomes
        /// ProgressBar.
        /// </summary>
        internal DeleteUsersWorkflow(TCompute computeTabblesForQuickInBg, TSize size_quick_open, TInitCombo initComboArrangeQuick, TTextChanged onTextChangedInQuickDialog_RebuildList, TKeyDown onTextBoxKeyDownQuick, TContextMenu openTabbleContextMenu2, TCreateTabble ui_create_tabble_on_the_fly, wndUsers w2, FSharpList<userDataSource> usernames, ProgressBar pb)
        {
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            this.size_quick_open = size_quick_open;
            this.initComboArrangeQuick = initComboArrangeQuick;
            this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
            this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
            this.openTabbleContextMenu2 = openTabbleContextMenu2;
            this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
            this.UsersWindow = w2;
            this.usernames = usernames;
            this.ProgressBar = pb;
        }
    }
}
