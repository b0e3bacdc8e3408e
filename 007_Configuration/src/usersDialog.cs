/*
 * Holds the users dialog's shared state and the batch routines behind it: user filtering, checking
 * whether supervised users agree, a summary of an import, activating licenses and deleting users.
 * State lives in App.Configuration.UsersDialogState and is reached through static properties, so
 * the dialog's handlers and background jobs all see the same objects. The activation and deletion
 * batches run off the UI thread, each of them walking F# lists one item at a time. They post
 * progress-bar updates through Tabbles_decl.RunOnDispatcher and call the database through
 * sqlServerInterop.ccr. The compare, hash and equality helpers give resultActivateUsers values
 * structural semantics over their tag and fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;

public static partial class usersDialog
{

	/// <summary>
	/// Static, backed by App.Configuration.UsersDialogState, so every caller reads and writes the same slot.
	/// </summary>
	public static FSharpOption<Tuple<Task, CancellationTokenSource>> gThreadRebuildingUserList
	{
		get
		{
            return App.Configuration.UsersDialogState.threadRebuildingUserList;
		}
		set
		{
            App.Configuration.UsersDialogState.threadRebuildingUserList = value;
		}
	}

	/// <summary>
	/// Getter only: callers receive the one shared set and add or remove entries in it, so changes
	/// made by any handler are seen by the others until something clears the set.
	/// </summary>
	public static HashSet<ucGroupUser> groupsAltered
	{
		get
		{
            return App.Configuration.UsersDialogState.groupsAltered;
		}
	}

	/// <summary>
	/// Returns the shared F# ref cell rather than its contents, so callers store a new option
	/// through the cell's Value and every later reader sees it.
	/// </summary>
	public static FSharpRef<FSharpOption<string>> usernameOriginal
	{
		get
		{
            return App.Configuration.UsersDialogState.usernameOriginal;
		}
	}

	/// <summary>
	/// Same shared-ref pattern as usernameOriginal, holding an optional password string in its own
	/// cell.
	/// </summary>
	public static FSharpRef<FSharpOption<string>> pwdOriginal
	{
		get
		{
            return App.Configuration.UsersDialogState.pwdOriginal;
		}
	}

	internal static int CompareActivateUsers(usersDialog.resultActivateUsers @this, usersDialog.resultActivateUsers obj, Unit unitVar)
	{
		switch (@this.Tag)
		{
        // Cases 1 and 3 hold only a username, cases 4 and 5 only a serial, and each is compared
        // ordinally on that one field.
        case 1:
        {
            usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)@this;
            usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg2 = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)obj;
            return string.CompareOrdinal(rauFailUserNotInYourOrg._username, rauFailUserNotInYourOrg2._username);
        }
        case 2:
        {
            usersDialog.resultActivateUsers.RauOk rauOk = (usersDialog.resultActivateUsers.RauOk)@this;
            usersDialog.resultActivateUsers.RauOk rauOk2 = (usersDialog.resultActivateUsers.RauOk)obj;
            // RauOk carries two fields: username decides first and serial breaks ties. For example
            // ("ann","B") sorts after ("ann","A") but before ("bob","A").
            int num = string.CompareOrdinal(rauOk._username, rauOk2._username);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            return string.CompareOrdinal(rauOk._serial, rauOk2._serial);
        }
        case 3:
        {
            usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)@this;
            usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord2 = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)obj;
            return string.CompareOrdinal(rauFailAuthFailureUserSubord._username, rauFailAuthFailureUserSubord2._username);
        }
        case 4:
        {
            usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)@this;
            usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser2 = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)obj;
            return string.CompareOrdinal(rauFailLicenseUsedByAnotherUser._serial, rauFailLicenseUsedByAnotherUser2._serial);
        }
        case 5:
        {
            usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)@this;
            usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid2 = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)obj;
            return string.CompareOrdinal(rauFailLicenseInvalid._serial, rauFailLicenseInvalid2._serial);
        }
        // Cases with no fields are equal to anything of the same tag.
        default:
            return 0;
        }
	}

	/// <summary>
	/// Full ordering: values with different tags are ordered by tag number alone, and only values
	/// with the same tag fall through to the per-field comparison.
	/// </summary>
	internal static int CompareActivateUsersByTag(usersDialog.resultActivateUsers @this, usersDialog.resultActivateUsers objCast, Unit unitVar)
	{
		int tag = @this._tag;
		int tag2 = objCast._tag;
		if (tag == tag2)
		{
			switch (@this.Tag)
			{
            case 1:
            {
                usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)@this;
                usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg2 = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)objCast;
                return string.CompareOrdinal(rauFailUserNotInYourOrg._username, rauFailUserNotInYourOrg2._username);
            }
            case 2:
            {
                usersDialog.resultActivateUsers.RauOk rauOk = (usersDialog.resultActivateUsers.RauOk)@this;
                usersDialog.resultActivateUsers.RauOk rauOk2 = (usersDialog.resultActivateUsers.RauOk)objCast;
                int num = string.CompareOrdinal(rauOk._username, rauOk2._username);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return string.CompareOrdinal(rauOk._serial, rauOk2._serial);
            }
            case 3:
            {
                usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)@this;
                usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord2 = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)objCast;
                return string.CompareOrdinal(rauFailAuthFailureUserSubord._username, rauFailAuthFailureUserSubord2._username);
            }
            case 4:
            {
                usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)@this;
                usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser2 = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)objCast;
                return string.CompareOrdinal(rauFailLicenseUsedByAnotherUser._serial, rauFailLicenseUsedByAnotherUser2._serial);
            }
            case 5:
            {
                usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)@this;
                usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid2 = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)objCast;
                return string.CompareOrdinal(rauFailLicenseInvalid._serial, rauFailLicenseInvalid2._serial);
            }
            default:
                return 0;
            }
		}
		// The sign carries the order, so tag 2 against tag 5 returns -3, putting the first value
		// before the second.
		return tag - tag2;
	}

	/// <summary>
	/// Hash that stays consistent with EqualsActivateUsers: it seeds with the tag number and folds
	/// in each field's string hash using a fixed constant plus shifted copies of the running value.
	/// A null field adds 0.
	/// </summary>
	internal static int HashActivateUsers(usersDialog.resultActivateUsers @this, Unit unitVar)
	{
		int num = 0;
		switch (@this.Tag)
		{
		case 1:
		{
			usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)@this;
			num = 1;
			int num2 = -1640531527;
			string text = rauFailUserNotInYourOrg._username;
			int num3;
			if (text == null)
			{
				num3 = 0;
			}
			else
			{
				num3 = text.GetHashCode();
			}
			// Worked example for tag 1 with a null username: num starts at 1, (1<<6)+(1>>2) is 64,
			// so the result is -1640531527 + 0 + 64 = -1640531463.
			num = num2 + (num3 + ((num << 6) + (num >> 2)));
			return num;
		}
		case 2:
		{
			usersDialog.resultActivateUsers.RauOk rauOk = (usersDialog.resultActivateUsers.RauOk)@this;
			num = 2;
			int num4 = -1640531527;
			// For RauOk the serial is folded in first and the username second. Swapping this order
			// changes the hash values but not which values count as equal.
			string text = rauOk._serial;
			int num5;
			if (text == null)
			{
				num5 = 0;
			}
			else
			{
				num5 = text.GetHashCode();
			}
			num = num4 + (num5 + ((num << 6) + (num >> 2)));
			int num6 = -1640531527;
			text = rauOk._username;
			int num7;
			if (text == null)
			{
				num7 = 0;
			}
			else
			{
				num7 = text.GetHashCode();
			}
			num = num6 + (num7 + ((num << 6) + (num >> 2)));
			return num;
		}
		case 3:
		{
			usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)@this;
			num = 3;
			int num8 = -1640531527;
			string text = rauFailAuthFailureUserSubord._username;
			int num9;
			if (text == null)
			{
				num9 = 0;
			}
			else
			{
				num9 = text.GetHashCode();
			}
			num = num8 + (num9 + ((num << 6) + (num >> 2)));
			return num;
		}
		case 4:
		{
			usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)@this;
			num = 4;
			int num10 = -1640531527;
			string text = rauFailLicenseUsedByAnotherUser._serial;
			int num11;
			if (text == null)
			{
				num11 = 0;
			}
			else
			{
				num11 = text.GetHashCode();
			}
			num = num10 + (num11 + ((num << 6) + (num >> 2)));
			return num;
		}
		case 5:
		{
			usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)@this;
			num = 5;
			int num12 = -1640531527;
			string text = rauFailLicenseInvalid._serial;
			int num13;
			if (text == null)
			{
				num13 = 0;
			}
			else
			{
				num13 = text.GetHashCode();
			}
			num = num12 + (num13 + ((num << 6) + (num >> 2)));
			return num;
		}
		// Cases with no fields all hash to 0, matching EqualsActivateUsers, which treats any two
		// values of the same such tag as equal.
		default:
			num = 0;
			return num;
		}
	}

	/// <summary>
	/// Structural equality: false for null or for an object of another type, false when the tags
	/// differ, and otherwise an ordinal string comparison of the case's fields.
	/// </summary>
	internal static bool EqualsActivateUsers(usersDialog.resultActivateUsers @this, object obj, Unit unitVar)
	{
		usersDialog.resultActivateUsers resultActivateUsers = obj as usersDialog.resultActivateUsers;
		if (resultActivateUsers != null)
		{
			int tag = @this._tag;
			int tag2 = resultActivateUsers._tag;
			if (tag == tag2)
			{
				switch (@this.Tag)
				{
                case 1:
                {
                    usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)@this;
                    usersDialog.resultActivateUsers.RauFailUserNotInYourOrg rauFailUserNotInYourOrg2 = (usersDialog.resultActivateUsers.RauFailUserNotInYourOrg)resultActivateUsers;
                    return string.Equals(rauFailUserNotInYourOrg._username, rauFailUserNotInYourOrg2._username);
                }
                case 2:
                {
                    usersDialog.resultActivateUsers.RauOk rauOk = (usersDialog.resultActivateUsers.RauOk)@this;
                    usersDialog.resultActivateUsers.RauOk rauOk2 = (usersDialog.resultActivateUsers.RauOk)resultActivateUsers;
                    // RauOk values are equal only when both the username and the serial match.
                    if (string.Equals(rauOk._username, rauOk2._username))
                    {
                        return string.Equals(rauOk._serial, rauOk2._serial);
                    }
                    return false;
                }
                case 3:
                {
                    usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)@this;
                    usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord rauFailAuthFailureUserSubord2 = (usersDialog.resultActivateUsers.RauFailAuthFailureUserSubord)resultActivateUsers;
                    return string.Equals(rauFailAuthFailureUserSubord._username, rauFailAuthFailureUserSubord2._username);
                }
                case 4:
                {
                    usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)@this;
                    usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser rauFailLicenseUsedByAnotherUser2 = (usersDialog.resultActivateUsers.RauFailLicenseUsedByAnotherUser)resultActivateUsers;
                    return string.Equals(rauFailLicenseUsedByAnotherUser._serial, rauFailLicenseUsedByAnotherUser2._serial);
                }
                case 5:
                {
                    usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)@this;
                    usersDialog.resultActivateUsers.RauFailLicenseInvalid rauFailLicenseInvalid2 = (usersDialog.resultActivateUsers.RauFailLicenseInvalid)resultActivateUsers;
                    return string.Equals(rauFailLicenseInvalid._serial, rauFailLicenseInvalid2._serial);
                }
                default:
                    return true;
                }
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// The seven generic parameters are never read. Only wndUsers is used, to take the search text
	/// and start a new worker thread that rebuilds the list.
	/// </summary>
	public static void fillUserListWithFilter<a, b, c, d, e, f, g>(a computeTabblesForQuickInBg, b size_quick_open, c initComboArrangeQuick, d onTextChangedInQuickDialog_RebuildList, e onTextBoxKeyDownQuick, f openTabbleContextMenu2, g ui_create_tabble_on_the_fly, wndUsers wndUsers)
	{
		// Lower-casing with the invariant culture and trimming here, on the calling thread, means
		// the worker gets a plain string and never touches the TextBox.
		string filter = wndUsers.txtSearch.Text.ToLowerInvariant().Trim();
		Misc.execInThreadForceNewThread2(new FilterUsersWorker(), new FilterUsersThreadBody(wndUsers, filter));
	}

	/// <summary>
	/// Applies one boolean field of every supervised user and returns true if all users have it
	/// true, false if all have it false, and null when they differ. This suits a tri-state control.
	/// </summary>
	internal static bool? SupervisorUsersAgreement(sqlServerInterop.usersInfoForSupervisor dat, FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool> field)
	{
		bool d = ListModule.ForAll<sqlServerInterop.userInfoForSupervisor>(new SupervisorMatchPredicate(field), dat.users);
		bool b = ListModule.ForAll<sqlServerInterop.userInfoForSupervisor>(new SupervisorMismatchPredicate(field), dat.users);
        // The true check runs first, so an empty user list, for which both ForAll calls hold,
        // yields true rather than false.
        if (d)
		{
			return new bool?(true);
		}
		if (b)
		{
			return new bool?(false);
		}
		return null;
	}

	/// <summary>
	/// Counts three groups of import results and builds a three-line message, then hands it to
	/// ImportCompletedHandler on the UI dispatcher. The seven leading generic parameters are only
	/// passed through to that handler.
	/// </summary>
	internal static void BuildImportSummary<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble, TResults>(TCompute computeTabblesForQuickInBg, TSize size_quick_open, TInitCombo initComboArrangeQuick, TRebuildList onTextChangedInQuickDialog_RebuildList, TKeyDown onTextBoxKeyDownQuick, TContextMenu openTabbleContextMenu2, TCreateTabble ui_create_tabble_on_the_fly, wndUsers w2, wndActiveDirImportUsers wImport, TResults returnValue, Unit unitVar) where TResults : IEnumerable<Misc.importUserResult>
	{
		// Each generator is run to a list just to count its items. length feeds the email-skipped
		// line, length2 the username-skipped line and length3 the imported line.
		int length = SeqModule.ToList<int>(new FilterResultsGenerator<TResults>(returnValue, null, null, 0, 0)).Length;
		int length2 = SeqModule.ToList<int>(new FailedUserEnumerator<TResults>(returnValue, null, null, 0, 0)).Length;
		int length3 = SeqModule.ToList<int>(new SucceededUserEnumerator<TResults>(returnValue, null, null, 0, 0)).Length;
		// The resource strings carry a "{N}" placeholder. The invariant culture keeps the digits
		// free of locale formatting, so 12 imports become "12".
		string text = BelmeVan.Resource1.usersImported.Replace("{N}", length3.ToString(CultureInfo.InvariantCulture));
		string text2 = BelmeVan.Resource1.usersSkippedBecauseUsernameAlreadyExists.Replace("{N}", length2.ToString(CultureInfo.InvariantCulture));
		string text3 = BelmeVan.Resource1.usersSkippedBecauseEmailAlreadyExists.Replace("{N}", length.ToString(CultureInfo.InvariantCulture));
		string text4 = text + Environment.NewLine + text2 + Environment.NewLine + text3;
		// Posting to the dispatcher is needed because this code runs off the UI thread and the
		// handler works with the windows w2 and wImport.
		Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ImportCompletedHandler<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, w2, wImport, text4));
	}

	/// <summary>
	/// Wraps the import windows and pass-through arguments in a function that the import job calls
	/// with an optional result sequence once it finishes.
	/// </summary>
	internal static FSharpFunc<FSharpOption<TResults>, Unit> CreateUserImportHandler<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble, TResults>(TCompute computeTabblesForQuickInBg, TSize size_quick_open, TInitCombo initComboArrangeQuick, TRebuildList onTextChangedInQuickDialog_RebuildList, TKeyDown onTextBoxKeyDownQuick, TContextMenu openTabbleContextMenu2, TCreateTabble ui_create_tabble_on_the_fly, wndUsers w2, wndActiveDirImportUsers wImport) where TResults : IEnumerable<Misc.importUserResult>
	{
		return new ImportResultHandler<TResults, TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, w2, wImport);
	}

	/// <summary>
	/// Pairs usernames with serials, activating one license per step, and returns every outcome
	/// newest first. It is written as a loop that rebinds its parameters, so long lists do not grow
	/// the stack. It stops as soon as either list is empty, and anything left in the other list is
	/// ignored.
	/// </summary>
	internal static FSharpList<usersDialog.resultActivateUsers> ActivateUsersBatch(ProgressBar pb, int i, FSharpList<string> usersTodo, FSharpList<string> serialsTodo, FSharpList<usersDialog.resultActivateUsers> done_)
	{
		for (;;)
		{
			if (usersTodo.TailOrNull != null)
			{
				FSharpList<string> fsharpList = usersTodo;
				if (serialsTodo.TailOrNull == null)
				{
					break;
				}
				FSharpList<string> fsharpList2 = serialsTodo;
				string headOrDefault = fsharpList.HeadOrDefault;
				FSharpList<string> tailOrNull = fsharpList.TailOrNull;
				FSharpList<string> tailOrNull2 = fsharpList2.TailOrNull;
				string headOrDefault2 = fsharpList2.HeadOrDefault;
				// Posted to the UI thread once per attempt, before the outcome is known. i counts
				// attempts, not successful activations.
				Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ProgressBarUpdater(pb, i));
				// A serial that does not parse as tag 3 is dropped and recorded as invalid, while
				// the same user is put back at the head of the list to try the next serial.
				if (Licensing.serial_parse(headOrDefault2).Tag != 3)
				{
					ProgressBar pb2 = pb;
					int i2 = i + 1;
					FSharpList<string> usersTodo2 = FSharpList<string>.Cons(headOrDefault, tailOrNull);
					FSharpList<string> fsharpList3 = tailOrNull2;
					FSharpList<usersDialog.resultActivateUsers> done_2 = FSharpList<usersDialog.resultActivateUsers>.Cons(usersDialog.resultActivateUsers.NewRauFailLicenseInvalid(headOrDefault2), done_);
					serialsTodo = fsharpList3;
					usersTodo = usersTodo2;
					i = i2;
					pb = pb2;
					done_ = done_2;
				}
				else
				{
                    Tabbles_decl.userData userData = Misc.getUid();
					// ccr returns a triple from the database call. Item1 is checked first, then
					// Item3, then Item2, so when several codes are set the earlier check decides
					// the outcome.
					Tuple<int, int, int> d = sqlServerInterop.ccr<Tuple<int, int, int>>(new ActivateSubordinateFunc(headOrDefault, headOrDefault2, userData));
					int num = d.Item1;
					int num2 = d.Item2;
					int num3 = d.Item3;
					// A code of 1 or 2 in Item1, or 1 in Item3, removes the user but keeps the
					// serial for the next user. A code of 3 in Item2 keeps the user and discards
					// the serial.
					if (num == 1)
					{
						ProgressBar pb3 = pb;
						int i3 = i + 1;
						FSharpList<string> usersTodo3 = tailOrNull;
						FSharpList<string> fsharpList4 = FSharpList<string>.Cons(headOrDefault2, tailOrNull2);
						FSharpList<usersDialog.resultActivateUsers> done_3 = FSharpList<usersDialog.resultActivateUsers>.Cons(usersDialog.resultActivateUsers.RauFailNotSupervisor, done_);
						serialsTodo = fsharpList4;
						usersTodo = usersTodo3;
						i = i3;
						pb = pb3;
						done_ = done_3;
					}
					else if (num == 2)
					{
						ProgressBar pb4 = pb;
						int i4 = i + 1;
						FSharpList<string> usersTodo4 = tailOrNull;
						FSharpList<string> fsharpList5 = FSharpList<string>.Cons(headOrDefault2, tailOrNull2);
						FSharpList<usersDialog.resultActivateUsers> done_4 = FSharpList<usersDialog.resultActivateUsers>.Cons(usersDialog.resultActivateUsers.NewRauFailUserNotInYourOrg(headOrDefault), done_);
						serialsTodo = fsharpList5;
						usersTodo = usersTodo4;
						i = i4;
						pb = pb4;
						done_ = done_4;
					}
					else if (num3 == 1)
					{
						ProgressBar pb5 = pb;
						int i5 = i + 1;
						FSharpList<string> usersTodo5 = tailOrNull;
						FSharpList<string> fsharpList6 = FSharpList<string>.Cons(headOrDefault2, tailOrNull2);
						FSharpList<usersDialog.resultActivateUsers> done_5 = FSharpList<usersDialog.resultActivateUsers>.Cons(usersDialog.resultActivateUsers.NewRauFailAuthFailureUserSubord(headOrDefault), done_);
						serialsTodo = fsharpList6;
						usersTodo = usersTodo5;
						i = i5;
						pb = pb5;
						done_ = done_5;
					}
					else if (num2 == 3)
					{
						ProgressBar pb6 = pb;
						int i6 = i + 1;
						FSharpList<string> usersTodo6 = FSharpList<string>.Cons(headOrDefault, tailOrNull);
						FSharpList<string> fsharpList7 = tailOrNull2;
						FSharpList<usersDialog.resultActivateUsers> done_6 = FSharpList<usersDialog.resultActivateUsers>.Cons(usersDialog.resultActivateUsers.NewRauFailLicenseUsedByAnotherUser(headOrDefault2), done_);
						serialsTodo = fsharpList7;
						usersTodo = usersTodo6;
						i = i6;
						pb = pb6;
						done_ = done_6;
					}
					else
					{
						// When the activated account is the one currently logged in, its cached
						// user data is reloaded from the database with the stored credentials.
						if (string.Equals(headOrDefault, userData.udUserName))
						{
							MiscAfterDb.updateUidFromDb(userData.udUserName, userData.udPassword);
						}
						// Success uses up both the user and the serial.
						ProgressBar pb7 = pb;
						int i7 = i + 1;
						FSharpList<string> usersTodo7 = tailOrNull;
						FSharpList<string> fsharpList8 = tailOrNull2;
						FSharpList<usersDialog.resultActivateUsers> done_7 = FSharpList<usersDialog.resultActivateUsers>.Cons(usersDialog.resultActivateUsers.NewRauOk(headOrDefault, headOrDefault2), done_);
						serialsTodo = fsharpList8;
						usersTodo = usersTodo7;
						i = i7;
						pb = pb7;
						done_ = done_7;
					}
				}
			}
			else
			{
				break;
			}
		}
		return done_;
	}

	/// <summary>
	/// Builds the background job for the activation window, which later receives a ProgressBar to
	/// report through. It carries the parallel username and serial lists.
	/// </summary>
	internal static FSharpFunc<TArg, FSharpFunc<ProgressBar, Unit>> CreateActivateUsersHandler<TArg>(FSharpList<string> usernames, wndActivateUsersBatch w3, FSharpList<string> serials)
	{
		return new ActivationWorker<TArg>(usernames, w3, serials);
	}

	/// <summary>
	/// Deletes users one by one and collects per-user outcomes newest first inside an RduSupervisor
	/// value. done_ must start as _RduUserListEmpty or RduSupervisor, and any other case goes to
	/// fail2.
	/// </summary>
	internal static resultDeleteUsers DeleteUsersBatch(ProgressBar pb, int i, FSharpList<userDataSource> todo, resultDeleteUsers done_)
	{
		while (todo.TailOrNull != null)
		{
			FSharpList<userDataSource> fsharpList = todo;
			FSharpList<userDataSource> tailOrNull = fsharpList.TailOrNull;
			userDataSource headOrDefault = fsharpList.HeadOrDefault;
			Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ProgressUpdater(pb, i));

            // The database call returns a code: 1 ends the whole batch at once, 2 marks the user
            // as outside the organisation, and any other value counts as a successful delete.
            int num = sqlServerInterop.ccr<int>(new DeleteSubordinateFunc(headOrDefault));
			if (num == 1)
			{
				// The outcomes collected so far are not returned on this path. The caller only
				// ever sees RduFailNotSupervisor.
				return resultDeleteUsers.RduFailNotSupervisor;
			}
            resultDeleteUsers.RduSupervisor item;
            FSharpList<resultDeleteUsersSupervisor> item2;
			if (num == 2)
			{
				ProgressBar pb2 = pb;
				int i2 = i + 1;
				FSharpList<userDataSource> fsharpList2 = tailOrNull;
				resultDeleteUsers rdu = done_;
				resultDeleteUsers done_2;
                if (!(rdu is resultDeleteUsers.RduSupervisor))
				{
					// On the first recorded outcome the empty marker is replaced by a one-item
					// list, and after that outcomes are consed onto the existing list.
					if (!(rdu is resultDeleteUsers._RduUserListEmpty))
					{
						done_2 = Tabbles_decl.fail2<resultDeleteUsers>("jfdf9484juif4uf");
					}
					else
					{
						done_2 = resultDeleteUsers.NewRduSupervisor(FSharpList<resultDeleteUsersSupervisor>.Cons(resultDeleteUsersSupervisor.NewRdusFailUserNotInYourOrg(headOrDefault.name), FSharpList<resultDeleteUsersSupervisor>.Empty));
					}
				}
				else
				{
					item = (resultDeleteUsers.RduSupervisor)done_;
					item2 = item.item;
					done_2 = resultDeleteUsers.NewRduSupervisor(FSharpList<resultDeleteUsersSupervisor>.Cons(resultDeleteUsersSupervisor.NewRdusFailUserNotInYourOrg(headOrDefault.name), item2));
				}
				done_ = done_2;
				todo = fsharpList2;
				i = i2;
				pb = pb2;
			}
			else
			{
				ProgressBar pb3 = pb;
				int i3 = i + 1;
				FSharpList<userDataSource> fsharpList3 = tailOrNull;
				resultDeleteUsers rdu = done_;
				resultDeleteUsers done_3;
                if (!(rdu is resultDeleteUsers.RduSupervisor))
				{
					if (!(rdu is resultDeleteUsers._RduUserListEmpty))
					{
						done_3 = Tabbles_decl.fail2<resultDeleteUsers>("4r4frkljjfnr9fi4olvnjj");
					}
					else
					{
						done_3 = resultDeleteUsers.NewRduSupervisor(FSharpList<resultDeleteUsersSupervisor>.Cons(resultDeleteUsersSupervisor.NewRdusOk(headOrDefault.name), FSharpList<resultDeleteUsersSupervisor>.Empty));
					}
				}
				else
				{
					item = (resultDeleteUsers.RduSupervisor)done_;
					item2 = item.item;
					done_3 = resultDeleteUsers.NewRduSupervisor(FSharpList<resultDeleteUsersSupervisor>.Cons(resultDeleteUsersSupervisor.NewRdusOk(headOrDefault.name), item2));
				}
				done_ = done_3;
				todo = fsharpList3;
				i = i3;
				pb = pb3;
			}
		}
		return done_;
	}

	/// <summary>
	/// Builds the deletion job for the users window. The seven leading generic parameters are only
	/// carried along into DeleteUsersBackgroundJob.
	/// </summary>
	internal static FSharpFunc<TArg, FSharpFunc<ProgressBar, Unit>> CreateDeleteUsersHandler<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble, TArg>(TCompute computeTabblesForQuickInBg, TSize size_quick_open, TInitCombo initComboArrangeQuick, TRebuildList onTextChangedInQuickDialog_RebuildList, TKeyDown onTextBoxKeyDownQuick, TContextMenu openTabbleContextMenu2, TCreateTabble ui_create_tabble_on_the_fly, wndUsers w2, FSharpList<userDataSource> usernames)
	{
		return new DeleteUsersBackgroundJob<TArg, TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, w2, usernames);
	}

	/// <summary>
	/// Returns a username only when at most one user is selected and the trimmed text box is not
	/// empty. Otherwise it returns None, which F# represents as null.
	/// </summary>
	internal static FSharpOption<string> GetSingleUsernameFilter(FSharpList<string> usernames, TextBox txt)
	{
		if (usernames.Length > 1)
		{
			return null;
		}
		string text = txt.Text.Trim();
		if (string.Equals(text, ""))
		{
			return null;
		}
		return FSharpOption<string>.Some(text);
	}

	/// <summary>
	/// Maps a possibly three-state CheckBox to an option: an indeterminate (null) state gives None,
	/// and checked or unchecked gives Some true or Some false.
	/// </summary>
	internal static FSharpOption<bool> ReadCheckBoxOption(CheckBox ch)
	{
		bool? isChecked = ch.IsChecked;
		if (isChecked != null)
		{
			isChecked = ch.IsChecked;
			return FSharpOption<bool>.Some(isChecked.Value);
		}
		return null;
	}
}
