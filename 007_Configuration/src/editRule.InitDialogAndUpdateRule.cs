/*
 * Sets up and runs the window that creates or edits a file-tagging rule. The rule's folder,
 * tabbles and patterns live in the shared current* refs while the window is open:
 * loadCurrentOfRule seeds them from the rule and input handlers keep them up to date. OK validates
 * the inputs, then saves off the UI thread; UpdateRule rebuilds the rule on the dispatcher,
 * replaces or adds it in the database, then clears the rules cache. mainRec.uiEditRuleWithDialog
 * opens the window modally on an existing rule.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class editRule
{
    /// <summary>
    /// Wires the rule editor: each condition's check box enables its input, the inputs feed the
    /// shared current* values, OK checks the rule and saves it, Cancel closes. An existing rule
    /// fills the dialog first. The tabbles button picks the rule's tabbles in the quick dialog that
    /// the quick-dialog arguments make.
    /// </summary>
    public static void initEditSingleRuleDialog<a, b, c>(a quickFillTreeBg, b riempi_lista_tabble_recenti_per_dialog_bg,
        FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg,
        FSharpRef<Size> size_quick_open, wndEditRule wed, FSharpOption<logicalRule> ruleToEdit,
        FSharpFunc<uc_quick_tabble_selector, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick,
        FSharpFunc<a, FSharpFunc<b, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList,
        FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>> onTextBoxKeyDownQuick,
        FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<c>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>> openTabbleContextMenu2,
        FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>> ui_create_tabble_on_the_fly,
        FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog, userData uid)
    {
        // The current* refs are shared statics, so they are reset here before any handler runs;
        // otherwise values left by an earlier editor would be saved with this rule.
        loadCurrentOfRule(ruleToEdit);
        // Fill runs before the enableWith handlers are attached, so the check boxes it sets do not
        // fire them; the enabled states come from fillEditDialogFromRule itself.
        if (ruleToEdit != null)
            fillEditDialogFromRule(wed, ruleToEdit.Value);
        // Each check box later switches its own inputs on and off; a folder box, for example, also
        // governs the subfolders box.
        enableWith(wed.chkFolder, wed.btnFolder, wed.chkSubfolders);
        enableWith(wed.chkPattern, wed.txtFileNamePattern, wed.chkWholeWord, wed.chkMatchFullPath);
        enableWith(wed.chkPatternNeg, wed.txtFileNamePatternNeg, wed.chkWholeWordNeg, wed.chkMatchFullPathNeg);
        enableWith(wed.chkPatternEnd, wed.txtFileNamePatternEnd);
        enableWith(wed.chkRegExp, wed.txtRegExp);
        enableWith(wed.chkTabbles, wed.btnTargetTabble);
        // The whole text is reparsed on every change, so currentPatterns always matches the box,
        // e.g. "*.jpg, ,*.png " gives ["*.jpg"; "*.png"].
        wed.txtFileNamePattern.TextChanged += (s, e) => currentPatterns.contents = patternsOfText(wed.txtFileNamePattern.Text);
        wed.txtFileNamePatternNeg.TextChanged += (s, e) => currentPatternsNeg.contents = patternsOfText(wed.txtFileNamePatternNeg.Text);
        wed.txtFileNamePatternEnd.TextChanged += new FileNamePatternEndBoxRelay(wed).Invoke;
        wed.btnFolder.Click += (s, e) =>
        {
            // The folder is chosen with the Windows Forms folder browser; cancelling leaves both
            // currentPath and the label as they were.
            var dlg = new System.Windows.Forms.FolderBrowserDialog();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            // A folder that cannot be mapped to a disk id and database-form path comes back as
            // None (null), and the choice is dropped.
            FSharpOption<diskIdAndPathInDbFormat> dp = maybeGetDiskIdAndPartialPathOfFullPath.Invoke(dlg.SelectedPath);
            if (dp == null)
                return;
            // currentPath keeps the disk-id form used for saving, while the label shows the full
            // path exactly as picked.
            currentPath.contents = FSharpOption<pathAndDiskId>.Some(new pathAndDiskId(dp.Value.diskId, dp.Value.pathInDbFormat));
            wed.lblFolder.Text = dlg.SelectedPath;
        };
        wed.btnTargetTabble.Click += (s, e) =>
        {
            // The third argument is None (null). A None result leaves the earlier tabble choice
            // untouched.
            FSharpOption<FSharpList<phTabble>> chosen = MiscAfterDb2.uiChooseTabblesGeneralPurpose<a, b, userData, c>(quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, null,
                computeTabblesForQuickInBg, size_quick_open, wed, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, uid);
            if (chosen == null)
                return;
            // Only choices that are Pts holding a PtsTag are kept; any other kind of pick is
            // dropped without notice.
            currentLabels.contents = ListModule.OfSeq(chosen.Value.OfType<phTabble.Pts>().Select(t => t.Item).OfType<physicalTabbleSet.PtsTag>().Select(t => t.Item));
            wed.btnTargetTabble.Content = string.Join(", ", currentLabels.contents.Select(x => x.pgName));
        };
        // Each help button shows the help text for the field next to it.
        showHelpOn(wed, wed.btnHelpFileNameContains, uc_impara_espressioni_regolari_help_shell.FileNameContainsHelpTextM);
        showHelpOn(wed, wed.btnHelpFileNameDoesNotContain, uc_impara_espressioni_regolari_help_shell.FileNameDoesNotContainHelpTextM);
        showHelpOn(wed, wed.btnHelpFileType, uc_impara_espressioni_regolari_help_shell.FileNameFileTypeHelpTextM);
        showHelpOn(wed, wed.btnHelpRegExp, uc_impara_espressioni_regolari_help_shell.FileNameRegularExpressionHelpTextM);
        showHelpOn(wed, wed.btnHelpFolder, uc_impara_espressioni_regolari_help_shell.FileNameFolderHelpTextM);
        showHelpOn(wed, wed.btnHelpSytador, uc_impara_espressioni_regolari_help_shell.FileNameTabbleHelpTextM);
        showHelpOn(wed, wed.btnHelpOneClickTag, uc_impara_espressioni_regolari_help_shell.FileNameOneClickTagHelpTextM);
        wed.btnCancel.Click += new CancelButtonRelay(wed).Invoke;
        // ruleToEdit goes along so that saving replaces this same rule rather than adding a second
        // one.
        wed.btnOk.Click += (s, e) => onOkClicked(wed, ruleToEdit, uiEditRuleWithDialog, uid);
    }

    /// <summary>
    /// What the editor holds while it is open: the folder, tabbles, patterns (those the name must
    /// and must not contain) and end of name of the rule being edited, or none for a new rule.
    /// Saving reads them back.
    /// </summary>
    public static void loadCurrentOfRule(FSharpOption<logicalRule> ruleToEdit)
    {
        // An F# None option arrives as null, so a new rule gives ru = null and every current value
        // starts empty.
        logicalRule ru = ruleToEdit == null ? null : ruleToEdit.Value;
        // Only the disk id and path are copied; subfolder matching is not part of pathAndDiskId.
        currentPath.contents = ru == null || ru.ruPath == null ? null : FSharpOption<pathAndDiskId>.Some(new pathAndDiskId(ru.ruPath.Value.rpDiskId, ru.ruPath.Value.rpPathInDbFormat));
        // The colour wrapper is stripped, keeping the bare tag of each entry.
        currentLabels.contents = ru == null ? FSharpList<phTag>.Empty : SeqModule.ToList(ru.ruTags.Select(x => x.ltcLt));
        currentPatterns.contents = ru == null ? FSharpList<string>.Empty : ru.ruPatterns.rpnPatterns;
        currentPatternsNeg.contents = ru == null ? FSharpList<string>.Empty : ru.ruPatternsNeg.rpnPatterns;
        currentPatternEnd.contents = ru == null ? null : ru.ruPatternEnd;
    }

    /// <summary>A help button shows its field's help text over the editor.</summary>
    static void showHelpOn(wndEditRule wed, Button btn, Func<string> helpText)
    {
        // helpText is called on each click, so the text is fetched only when shown; the box is
        // owned by the editor window.
        btn.Click += (s, e) => MessageBoxUtils.showWithOwner(wed, helpText(), Resource1.infoLong);
    }

    /// <summary>
    /// Only later Checked and Unchecked events are handled; the inputs' current enabled state is
    /// not touched here.
    /// </summary>
    static void enableWith(CheckBox chk, params Control[] inputs)
    {
        chk.Checked += (s, e) => { foreach (Control x in inputs) x.IsEnabled = true; };
        chk.Unchecked += (s, e) => { foreach (Control x in inputs) x.IsEnabled = false; };
    }

    /// <summary>Patterns are typed separated by commas, as fillEditDialogFromRule shows them.</summary>
    static FSharpList<string> patternsOfText(string t)
    {
        // Splits on commas, trims each part and drops empty parts, e.g. "a,,b" gives ["a"; "b"];
        // empty text gives the empty list.
        return ListModule.OfSeq(t.Split(',').Select(x => x.Trim()).Where(x => x != ""));
    }

    /// <summary>
    /// A rule that neither tags nor asks (one-click tagging) does nothing: an existing one may be
    /// deleted, a new one is refused. Otherwise folder, pattern or regular expression must be
    /// given and valid, and the rule is saved off the UI thread.
    /// </summary>
    static void onOkClicked(wndEditRule wed, FSharpOption<logicalRule> ruleToEdit, FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog, userData uid)
    {
        // A checked tabbles box with no tabble chosen counts as not tagging.
        bool tabble = nullableIsTrue(wed.chkTabbles.IsChecked) && currentLabels.contents.TailOrNull != null;
        if (!tabble && !nullableIsTrue(wed.chkOneClickTagging.IsChecked))
        {
            // A new rule that does nothing is refused and the window stays open; for an existing
            // one the user is asked whether to delete it, and No also keeps the window open.
            if (ruleToEdit == null)
                MessageBox.Show(Resource1.labelNotSpe_2, Resource1.error);
            else if (MessageBox.Show(Resource1.ruleDoesNothing, Resource1.delete, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // The window closes before the deletion is run through execInThread.
                wed.Close();
                execInThread.Invoke(new LogicalRuleDeleter(uiEditRuleWithDialog, uid, ruleToEdit.Value));
            }
            return;
        }
        // A folder counts only when its box is checked and a folder has actually been picked.
        bool folder = nullableIsTrue(new FolderCheckedGetter(wed).Invoke(null)) && currentPath.contents != null;
        bool pattern = new PatternInputValidator(wed).Invoke(null);
        bool regExp = new RegExpInputValidator(wed).Invoke(null);
        bool patternNeg = new NegPatternValidator(wed).Invoke(null);
        bool patternEnd = new EndPatternValidator(wed).Invoke(null);
        // At least one of folder, pattern or regular expression is needed; the must-not-contain
        // and end-of-name patterns alone are not enough.
        if (!folder && !pattern && !regExp)
            new FolderOrPatternErrorShower().Invoke(null);
        else if (pattern && wed.txtFileNamePattern.Text.Contains("\\\\"))
            new DoubleSlashErrorShower().Invoke(null);
        else if (new RegExpValidityChecker(wed, regExp).Invoke(null))
            new InvalidRegExpErrorShower().Invoke(null);
        else
            execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                SaveRule(wed, ruleToEdit, uiEditRuleWithDialog, uid, tabble, folder, pattern, regExp, patternNeg, patternEnd, null);
                return null;
            }));
    }

    /// <summary>Stores the rule: an edited rule replaces the old one (deleted first), a new one is added; the rules cache is then cleared.</summary>
    internal static void UpdateRule(wndEditRule wed, userData uid, FSharpList<string> patterns, FSharpList<string> patternsNeg, FSharpOption<rulePath> path, FSharpOption<string> regexp, FSharpList<phTag> labels, FSharpOption<string> patternEnd, FSharpOption<logicalRule> old)
    {
        // The rule is built through RunOnDispatcher at Normal priority, so the window's controls
        // are read on its UI thread. It gets an empty tag list, and only its flags (show popup,
        // whole word, match whole path) are read below.
        logicalRule ru = RunOnDispatcher<object, logicalRule>(null, System.Windows.Threading.DispatcherPriority.Normal, new LogicalRuleBuilder(wed, uid, patterns, patternsNeg, path, regexp, FSharpList<logicalTagWithColor>.Empty, patternEnd));
        // The old rule is deleted before the new one is added, so an edit replaces the rule
        // instead of leaving two.
        if (old != null)
            dbFunctionsWithTransactions.deleteLogicalRule(old.Value);
        dbFunctionsWithTransactions.addRuleResult res = dbFunctionsWithTransactions.addRule(path, regexp, labels, patterns, patternEnd, patternsNeg, ru.ruShowPopup, uid.udUid,
            ru.ruPatterns.rpnWholeWord, ru.ruPatterns.rpnMatchWholePath, ru.ruPatternsNeg.rpnWholeWord, ru.ruPatternsNeg.rpnMatchWholePath, null);
        // A result Tag of 0 is passed to fail2 with a key saying that some tag no longer exists.
        if (res.Tag == 0)
            fail2<Unit>("ArrCannotCreateRuleSomeTagDoesNotExistAnymore");
        // The rules cache is cleared after the add, so later reads see the changed rule.
        dbFunctionsWithTransactions.clearRulesCache.Invoke(null);
    }
}

public static partial class mainRec
{
    /// <summary>Opens the rule editor on an existing rule, over the rules window.</summary>
    public static void uiEditRuleWithDialog(logicalRule ru, userData uid)
    {
        var wed = new wndEditRule();
        // The editor is owned by the rules window, so it stays above it.
        setOwnerSafe(wed, Globals.gWndRules);
        // The type arguments fix the shapes of the quick-dialog helpers; Some(ru) makes the editor
        // load and later replace this rule.
        editRule.initEditSingleRuleDialog<
            FSharpFunc<System.Threading.CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
            FSharpFunc<System.Threading.CancellationToken, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>,
            wnd_file_panel>(new Tabbles_logic.QuickFillStart(), new Tabbles_logic.QuickOpenStart(), new Tabbles_logic.QuickDialogComputeAction(), g_size_quick_open, wed, FSharpOption<logicalRule>.Some(ru), new Tabbles_logic.ListItemsLoader(), new Tabbles_logic.CriterionTextMatcher(), new Tabbles_logic.FileNamePatternMatcher(), new Tabbles_logic.QuickOpenDialogHandler(), new Tabbles_logic.QuickDialogFactory(), new Tabbles_logic.RuleEditDialogOpener(), uid);
        // The global flag stays true only while the modal ShowDialog call blocks, and is reset
        // once the editor closes.
        mainSplit2.gHideFileNamePatternToCreateRule = true;
        wed.ShowDialog();
        mainSplit2.gHideFileNamePatternToCreateRule = false;
    }
}
