/*
 * Wraps quick-dialog callbacks and tabble-move results as F# function objects. Each factory takes
 * its first group of arguments in one call and returns a closure that keeps them. That closure's
 * Invoke later receives the remaining arguments, which end with the userData, and passes
 * everything to a single mainRec routine. Small predicate classes test akAndParent values,
 * Ctrl-key state and move results. Two lazy sequences walk a list of moveOrCopyTabblesResult
 * values and yield data from the MocrTabbleMoved cases. The inner list enumerator is disposed only
 * when GenerateNext returns 0 or Close runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class mainRec
{
    internal partial class DropdownFillAction : FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>
    {
        /// <summary>
        /// Takes only the dropdown-disable value. Every other argument of the rebuild comes from
        /// fields of the enclosing partial class, so they must already be set before this runs.
        /// </summary>
        public override Unit Invoke(Misc.QuickOpenDisableDropDownMenu disableDropdown)
        {
            mainSplit2.onTextChangedInQuickDialog_RebuildList<Misc.QuickOpenDisableDropDownMenu>(quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, ts, dialog_win, arm, disableDropdown);
            // F# represents the unit value as null, so returning null is how a Unit-typed Invoke
            // reports that it finished.
            return null;
        }
    }

    /// <summary>
    /// Curried key-down handler in two stages. The five arguments here are fixed first, and the
    /// four in KeyDownClosure follow. As an OptimizedClosures subclass, a caller supplying all five
    /// at once reaches this Invoke directly, while partial application is handled by the base
    /// class.
    /// </summary>
    [Serializable]
    internal class KeyDownFactory : OptimizedClosures.FSharpFunc<KeyEventArgs, BelmeVan.uc_quick_tabble_selector, bool, bool, Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>
    {
        internal KeyDownFactory()
        {
        }

        /// <summary>
        /// Performs no work itself. It only captures the key event, selector, the two allow flags
        /// and the window in a new closure for the second stage.
        /// </summary>
        public override FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>> Invoke(KeyEventArgs ea, BelmeVan.uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd)
        {
            return new KeyDownClosure(this, ea, ts, allow_folder_tabbles, allow_extension_tabbles, wnd);
        }
    }

    /// <summary>
    /// Second stage of the key-down handler. Its fields hold the first-stage arguments until the
    /// action, arrange mode, escape callback and userData arrive.
    /// </summary>
    [Serializable]
    internal class KeyDownClosure : OptimizedClosures.FSharpFunc<FSharpFunc<Unit, Unit>, Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Unit, Unit>, Tabbles_decl.userData, Unit>
    {
        /// <summary>
        /// Reference back to the factory that built this closure. Invoke never reads it.
        /// </summary>
        public KeyDownFactory owner;
        public KeyEventArgs ea;
        public BelmeVan.uc_quick_tabble_selector ts;
        public bool allow_folder_tabbles;
        public bool allow_extension_tabbles;
        public Window wnd;

        internal KeyDownClosure(KeyDownFactory owner, KeyEventArgs ea, BelmeVan.uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd)
        {
            this.owner = owner;
            this.ea = ea;
            this.ts = ts;
            this.allow_folder_tabbles = allow_folder_tabbles;
            this.allow_extension_tabbles = allow_extension_tabbles;
            this.wnd = wnd;
        }

        /// <summary>
        /// Joins the five captured values with the four arguments given here, in the exact order
        /// onTextBoxKeyDownQuick takes them, so the handler runs only once all nine are known.
        /// </summary>
        public override Unit Invoke(FSharpFunc<Unit, Unit> closeDialogAndExecuteMainAction, Tabbles_decl.arrange_mode_quick_dialog arm, FSharpFunc<Unit, Unit> on_esc_pressed, Tabbles_decl.userData uid)
        {
            mainRec.onTextBoxKeyDownQuick(ea, ts, allow_folder_tabbles, allow_extension_tabbles, wnd, closeDialogAndExecuteMainAction, arm, on_esc_pressed, uid);
            return null;
        }
    }

    /// <summary>
    /// Context-menu opener in two stages. Five menu arguments are fixed here, and the userData
    /// comes last through ContextMenuClosure.
    /// </summary>
    [Serializable]
    internal class ContextMenuFactory : OptimizedClosures.FSharpFunc<FSharpList<Misc.AkEntry>, FSharpOption<Button>, Misc.tabble_menu_kind, FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>
    {
        internal ContextMenuFactory()
        {
        }

        /// <summary>
        /// The two options, plac_target and mfp, are stored as given. Whether a button or file
        /// panel is present is decided inside openTabbleContextMenu2, not here.
        /// </summary>
        public override FSharpFunc<Tabbles_decl.userData, Unit> Invoke(FSharpList<Misc.AkEntry> akas, FSharpOption<Button> plac_target, Misc.tabble_menu_kind tkm, FSharpOption<BelmeVan.wnd_file_panel> mfp, FSharpFunc<Unit, Unit> cleanupCode)
        {
            return new ContextMenuClosure(this, akas, plac_target, tkm, mfp, cleanupCode);
        }
    }

    /// <summary>
    /// Holds the menu arguments until a userData is supplied, so the menu can be prepared before
    /// the user data is known.
    /// </summary>
    [Serializable]
    internal class ContextMenuClosure : FSharpFunc<Tabbles_decl.userData, Unit>
    {
        public ContextMenuFactory owner;
        public FSharpList<Misc.AkEntry> akas;
        public FSharpOption<Button> plac_target;
        public Misc.tabble_menu_kind tkm;
        public FSharpOption<BelmeVan.wnd_file_panel> mfp;
        /// <summary>
        /// Callback handed on unchanged to openTabbleContextMenu2. This class never invokes it
        /// itself.
        /// </summary>
        public FSharpFunc<Unit, Unit> cleanupCode;

        internal ContextMenuClosure(ContextMenuFactory owner, FSharpList<Misc.AkEntry> akas, FSharpOption<Button> plac_target, Misc.tabble_menu_kind tkm, FSharpOption<BelmeVan.wnd_file_panel> mfp, FSharpFunc<Unit, Unit> cleanupCode)
        {
            this.owner = owner;
            this.akas = akas;
            this.plac_target = plac_target;
            this.tkm = tkm;
            this.mfp = mfp;
            this.cleanupCode = cleanupCode;
        }

        /// <summary>
        /// Opens the menu only on this final call, passing the captured values followed by uid.
        /// </summary>
        public override Unit Invoke(Tabbles_decl.userData uid)
        {
            mainRec.openTabbleContextMenu2(akas, plac_target, tkm, mfp, cleanupCode, uid);
            return null;
        }
    }

    /// <summary>
    /// Two-stage launcher for creating a tabble from the quick dialog. The flag, optional prefilled
    /// name, selector, window and arrange mode are fixed first.
    /// </summary>
    [Serializable]
    internal class CreateTabbleFactory : OptimizedClosures.FSharpFunc<bool, FSharpOption<string>, BelmeVan.uc_quick_tabble_selector, Window, Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>
    {
        internal CreateTabbleFactory()
        {
        }

        /// <summary>
        /// Builds the closure only. No dialog is shown until that closure receives a userData.
        /// </summary>
        public override FSharpFunc<Tabbles_decl.userData, Unit> Invoke(bool hideFileNamePattern, FSharpOption<string> prefillName, BelmeVan.uc_quick_tabble_selector ts, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm)
        {
            return new CreateTabbleClosure(this, hideFileNamePattern, prefillName, ts, dialog_win, arm);
        }
    }

    [Serializable]
    internal class CreateTabbleClosure : FSharpFunc<Tabbles_decl.userData, Unit>
    {
        public CreateTabbleFactory owner;
        public bool hideFileNamePattern;
        /// <summary>
        /// Optional name passed through unchanged. When it is None, ui_create_tabble_on_the_fly
        /// receives None.
        /// </summary>
        public FSharpOption<string> prefillName;
        public BelmeVan.uc_quick_tabble_selector ts;
        public Window dialog_win;
        public Tabbles_decl.arrange_mode_quick_dialog arm;

        internal CreateTabbleClosure(CreateTabbleFactory owner, bool hideFileNamePattern, FSharpOption<string> prefillName, BelmeVan.uc_quick_tabble_selector ts, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm)
        {
            this.owner = owner;
            this.hideFileNamePattern = hideFileNamePattern;
            this.prefillName = prefillName;
            this.ts = ts;
            this.dialog_win = dialog_win;
            this.arm = arm;
        }

        /// <summary>
        /// Runs ui_create_tabble_on_the_fly with the five captured values followed by uid.
        /// </summary>
        public override Unit Invoke(Tabbles_decl.userData uid)
        {
            mainRec.ui_create_tabble_on_the_fly(hideFileNamePattern, prefillName, ts, dialog_win, arm, uid);
            return null;
        }
    }

    /// <summary>
    /// Two-argument rule editor. Because it derives from OptimizedClosures, a call with both the
    /// rule and the userData goes straight to Invoke without building an intermediate closure.
    /// </summary>
    [Serializable]
    internal class EditRuleHandler2 : OptimizedClosures.FSharpFunc<Tabbles_decl.logicalRule, Tabbles_decl.userData, Unit>
    {
        internal EditRuleHandler2()
        {
        }

        public override Unit Invoke(Tabbles_decl.logicalRule ru, Tabbles_decl.userData uid)
        {
            mainRec.uiEditRuleWithDialog(ru, uid);
            return null;
        }
    }

    /// <summary>
    /// Predicate that matches an akAndParent whose apAk is one of three tabbles held in the
    /// captured userData.
    /// </summary>
    [Serializable]
    internal class FavoriteOrSystemMatch : FSharpFunc<Tabbles_decl.akAndParent, bool>
    {
        /// <summary>
        /// userData captured when the predicate is built. Later changes to its tabble fields are
        /// seen on each Invoke, because the fields are read again every time.
        /// </summary>
        public Tabbles_decl.userData uid;

        internal FavoriteOrSystemMatch(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }

        public override bool Invoke(Tabbles_decl.akAndParent ak)
        {
            // Uses F# generic structural equality and stops at the first match. For example, an
            // apAk equal to udComputerTabble returns true without the favorites test running.
            return ak.apAk.Equals((object)uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer)
                || ak.apAk.Equals((object)uid.udComputerTabble, LanguagePrimitives.GenericEqualityComparer)
                || ak.apAk.Equals((object)uid.udFavoritesTabble, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    /// <summary>
    /// Predicate that keeps only the akAndParent entries whose apAk equals a single parent tabble
    /// fixed at construction.
    /// </summary>
    [Serializable]
    internal class ParentMatchPredicate : FSharpFunc<Tabbles_decl.akAndParent, bool>
    {
        public Tabbles_decl.phTabble akParentDesired;

        internal ParentMatchPredicate(Tabbles_decl.phTabble akParentDesired)
        {
            this.akParentDesired = akParentDesired;
        }

        public override bool Invoke(Tabbles_decl.akAndParent ap)
        {
            // Structural comparison through GenericEqualityComparer, so two distinct phTabble
            // instances with equal contents also match.
            return ap.apAk.Equals((object)akParentDesired, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    /// <summary>
    /// Unit-to-bool probe of live keyboard state. It reads the keys when invoked, not when it is
    /// created.
    /// </summary>
    [Serializable]
    internal class AreBothKeysUp : FSharpFunc<Unit, bool>
    {
        internal AreBothKeysUp()
        {
        }

        public override bool Invoke(Unit unitVar0)
        {
            // Returns true only when neither Ctrl key is held. With LeftCtrl down and RightCtrl up
            // the OR is true, so the result is false.
            return !(Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl));
        }
    }

    /// <summary>
    /// Filter over move results that keeps only tabble moves in which the parent gained a child.
    /// </summary>
    [Serializable]
    internal class MovedTabbleFilter : FSharpFunc<dbFunctionsWithTransactions.moveOrCopyTabblesResult, bool>
    {
        internal MovedTabbleFilter()
        {
        }

        public override bool Invoke(dbFunctionsWithTransactions.moveOrCopyTabblesResult x)
        {
            // Any other union case returns false without being inspected, so only a
            // MocrTabbleMoved result can pass.
            if (x.IsMocrTabbleMoved)
            {
                var moved = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)x;
                return moved.item.parentGainedSomeChild;
            }
            return false;
        }
    }

    /// <summary>
    /// Lazy sequence giving one parentsThatLostTheirLastChild list per MocrTabbleMoved result, in
    /// list order and skipping other cases. From results [moved A with parents [p1], some other
    /// case, moved B with []], it yields [p1] and then the empty list, because an empty list still
    /// counts as a yielded item.
    /// </summary>
    [Serializable]
    internal sealed class MovedTabbleListEnumerator : GeneratedSequenceBase<FSharpList<Tabbles_decl.phTabble>>
    {
        public FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result;
        public dbFunctionsWithTransactions.moveOrCopyTabblesResult currentResult;
        public dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase;
        public dbFunctionsWithTransactions.tabbleMovedInfo movedInfo;
        public IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult> enumerator;
        /// <summary>
        /// 0 means not started, 1 means the enumerator was just obtained, 2 means an item has just
        /// been yielded, and 3 means finished.
        /// </summary>
        public int state;
        /// <summary>
        /// Last yielded list, read through LastGenerated. It is cleared to null once the sequence
        /// ends.
        /// </summary>
        public FSharpList<Tabbles_decl.phTabble> current;

        public MovedTabbleListEnumerator(FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result, dbFunctionsWithTransactions.moveOrCopyTabblesResult currentResult, dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase, dbFunctionsWithTransactions.tabbleMovedInfo movedInfo, IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult> enumerator, int state, FSharpList<Tabbles_decl.phTabble> current)
        {
            this.result = result;
            this.currentResult = currentResult;
            this.unionCase = unionCase;
            this.movedInfo = movedInfo;
            this.enumerator = enumerator;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 when a new item is ready in current, and 0 when the sequence is exhausted.
        /// Every path that reaches the end sets state 3 and disposes the enumerator.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<FSharpList<Tabbles_decl.phTabble>> next)
        {
            switch (state)
            {
                case 0:
                    // The input list is enumerated lazily, on the first GenerateNext call after
                    // construction.
                    enumerator = ((IEnumerable<dbFunctionsWithTransactions.moveOrCopyTabblesResult>)result).GetEnumerator();
                    state = 1;
                    break;
                case 1:
                    return Finish();
                // Resuming after a yield: the previous item's references are released, and the
                // loop then continues from the enumerator's current position.
                case 2:
                    movedInfo = null;
                    unionCase = null;
                    currentResult = null;
                    break;
                // Already finished. Further calls keep returning 0 without touching the
                // enumerator.
                case 3:
                    current = null;
                    return 0;
            }

            while (enumerator.MoveNext())
            {
                currentResult = enumerator.Current;
                if (currentResult.IsMocrTabbleMoved)
                {
                    unionCase = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)currentResult;
                    movedInfo = unionCase.item;
                    state = 2;
                    // State 2 is set before returning, so the next call resumes the loop instead
                    // of restarting it.
                    current = movedInfo.parentsThatLostTheirLastChild;
                    return 1;
                }
                // Non-moved results are dropped, and the loop moves on to the next element.
                currentResult = null;
            }
            return Finish();
        }

        /// <summary>
        /// Shared end path for normal exhaustion and for the state-1 re-entry. The enumerator is
        /// disposed at most once, because it is nulled afterwards.
        /// </summary>
        private int Finish()
        {
            state = 3;
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
            enumerator = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Early termination, for example when a consumer stops iterating. It disposes the inner
        /// enumerator only if enumeration had started.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state == 1 || state == 2)
                    {
                        // State is set to 3 before Dispose. If Dispose throws, the catch records
                        // the error and the while condition still ends the loop.
                        state = 3;
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            // The recorded error is rethrown only after the state is final, so the sequence is
            // never left half-closed.
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Tells the sequence base class whether Close still has an enumerator to release. That is
        /// true only in states 1 and 2.
        /// </summary>
        public override bool CheckClose
        {
            get { return state == 1 || state == 2; }
        }

        public override FSharpList<Tabbles_decl.phTabble> LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// Each new enumeration starts at state 0 over the same result list, so the sequence can be
        /// iterated more than once.
        /// </summary>
        public override IEnumerator<FSharpList<Tabbles_decl.phTabble>> GetFreshEnumerator()
        {
            return new MovedTabbleListEnumerator(result, null, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Same state machine as MovedTabbleListEnumerator, but it yields each moved tableChild only
    /// when childMustBeUpdatedInPanels is set. A moved result with the flag off produces nothing.
    /// </summary>
    [Serializable]
    internal sealed class MovedTabbleEnumerator : GeneratedSequenceBase<Tabbles_decl.phTabble>
    {
        public FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result;
        public dbFunctionsWithTransactions.moveOrCopyTabblesResult resultItem;
        public dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase;
        public dbFunctionsWithTransactions.tabbleMovedInfo movedInfo;
        public IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult> enumerator;
        public int state;
        public Tabbles_decl.phTabble current;

        public MovedTabbleEnumerator(FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result, dbFunctionsWithTransactions.moveOrCopyTabblesResult resultItem, dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase, dbFunctionsWithTransactions.tabbleMovedInfo movedInfo, IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult> enumerator, int state, Tabbles_decl.phTabble current)
        {
            this.result = result;
            this.resultItem = resultItem;
            this.unionCase = unionCase;
            this.movedInfo = movedInfo;
            this.enumerator = enumerator;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current holding a child that needs a panel update, and 0 at the end. It
        /// uses the same states 0 to 3 as the list variant.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tabbles_decl.phTabble> next)
        {
            switch (state)
            {
                case 0:
                    enumerator = ((IEnumerable<dbFunctionsWithTransactions.moveOrCopyTabblesResult>)result).GetEnumerator();
                    state = 1;
                    break;
                case 1:
                    return Finish();
                case 2:
                    movedInfo = null;
                    unionCase = null;
                    resultItem = null;
                    break;
                case 3:
                    current = null;
                    return 0;
            }

            while (enumerator.MoveNext())
            {
                resultItem = enumerator.Current;
                if (resultItem.IsMocrTabbleMoved)
                {
                    unionCase = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)resultItem;
                    movedInfo = unionCase.item;
                    // Checked after the case test. A MocrTabbleMoved result with this flag false
                    // falls through and is cleared, just like a non-moved result.
                    if (movedInfo.childMustBeUpdatedInPanels)
                    {
                        state = 2;
                        current = movedInfo.tableChild;
                        return 1;
                    }
                    // Clears the references to a moved result that was skipped, so they do not
                    // stay reachable while the loop continues.
                    movedInfo = null;
                    unionCase = null;
                }
                resultItem = null;
            }
            return Finish();
        }

        /// <summary>
        /// Sets the terminal state and releases the enumerator. After this, both LastGenerated and
        /// current are null.
        /// </summary>
        private int Finish()
        {
            state = 3;
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
            enumerator = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Same closing rule as the list variant. It disposes only when state is 1 or 2, always
        /// ends in state 3, and rethrows any error from Dispose.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state == 1 || state == 2)
                    {
                        state = 3;
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose
        {
            get { return state == 1 || state == 2; }
        }

        public override Tabbles_decl.phTabble LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// A fresh instance with state 0 over the same result list, independent of any enumeration
        /// already in progress.
        /// </summary>
        public override IEnumerator<Tabbles_decl.phTabble> GetFreshEnumerator()
        {
            return new MovedTabbleEnumerator(result, null, null, null, null, 0, null);
        }
    }
}
