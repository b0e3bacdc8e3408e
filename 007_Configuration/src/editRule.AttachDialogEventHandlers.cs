/*
 * Wires WPF event handlers onto the controls of the single-rule edit dialog held in wed. Most
 * checkbox Checked/Unchecked handlers and every pattern TextChanged handler set
 * wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single to false, so a change to the rule's
 * conditions resets that flag. Help buttons show a text through edxrule.inf, with the dialog
 * window as owner. The target-tabble and OK buttons get delegates that
 * edxrule.pickTabbleForQuickOpen and edxrule.editRule build once, at setup, from the callbacks
 * passed in. Each call subscribes a fresh set of handlers, so running it twice on the same wed
 * makes every handler fire twice.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Automation;
using static Tabbles_decl;
using BelmeVan;
using Config;
using static Misc;


static public partial class editRule
{



    /// <summary>
    /// Calls none of the F# function parameters itself. It forwards the quick-open callbacks to
    /// pickTabbleForQuickOpen, and forwards ruleToEdit and uiEditRuleWithDialog to editRule. The
    /// type parameters a and b only carry the two background fillers through to those calls, and c
    /// appears only in openTabbleContextMenu2's signature. ruleToEdit may be None; this method
    /// passes it on without inspecting it.
    /// </summary>
    static public void initEditSingleRuleDialog<a, b, c>(
        a quickFillTreeBg,
        b riempi_lista_tabble_recenti_per_dialog_bg,
        FSharpFunc<  // QUESTA FUNCTION è LA QUICK OPEN/path fragments
            arrange_mode_quick_dialog,
            FSharpFunc<  //quick or quick_for_path
                quickDialogType,
                FSharpFunc<userData,
                    FSharpFunc<FSharpFunc<Unit, Unit>,
                        Unit
                        >>>>
                computeSytadorForQuickInBg,
        FSharpRef<Size> size_quick_open,
        wndEditRule wed,
        FSharpOption<logicalRule> ruleToEdit,
        FSharpFunc<uc_quick_tabble_selector, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick,
        FSharpFunc<a, FSharpFunc<b, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList,
        FSharpFunc<KeyEventArgs, 
            FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, 
            FSharpFunc<userData, Unit>>>>>>>>> onTextBoxKeyDownQuick,
        FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<System.Windows.Controls.Button>, FSharpFunc<tabble_menu_kind,
                FSharpFunc<FSharpOption<c>,
                FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>> openTabbleContextMenu2,
        FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>> ui_create_tabble_on_the_fly,
        FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog,
        userData uid)
        {
            // d is reused for each checkbox in turn. The lambdas read wed, not d, so reassigning d
            // does not change what earlier handlers act on.
            var d = wed.chkFolder;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                    wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkPattern;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkRegExp;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkRegExp;
            // chkRegExp gets a second Checked handler. Both run on each tick: the one above clears
            // the flag, and this one locks out the negative pattern.
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                CheckBox rb2 = wed.chkPatternNeg;
                // IsChecked is a nullable bool, so comparing with true skips both the unchecked
                // and the indeterminate state.
                if (wed.chkRegExp.IsChecked == true)
                {
                    rb2.IsEnabled = false;
                    // If chkPatternNeg was ticked, this raises its Unchecked event. Its handler,
                    // subscribed further down in this method, then clears the redundant flag as
                    // well, because all wiring is done before the user can click.
                    rb2.IsChecked = false;
                }
            });
            d = wed.chkPatternNeg;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkSytador;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            // chkSytador gets two identical Checked handlers, so the flag is written twice for
            // each tick. The result is the same as writing it once.
            d = wed.chkSytador;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkPatternEnd;
            d.Checked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            // From here the Unchecked side is wired. chkRegExp and chkSytador get no Unchecked
            // handler, so unticking either of them leaves the redundant flag as it was.
            d = wed.chkFolder;
            d.Unchecked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkPattern;
            d.Unchecked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkPatternNeg;
            d.Unchecked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            d = wed.chkPatternEnd;
            d.Unchecked += new RoutedEventHandler(
            (sender, e) =>
            {
                CheckBox rb = sender as CheckBox;
                wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
            });
            // Each help button calls edxrule.inf with the dialog window wed.w, a help text from
            // uc_impara_espressioni_regolari_help_shell and an empty string. They differ only in
            // which text method they call.
            Button btn = wed.btnHelpFileNameDoesNotContain;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameDoesNotContainHelpTextM(), "");
            });
            btn = wed.btnHelpFileNameContains;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameContainsHelpTextM(), "");
            });
            btn = wed.btnHelpRegExp;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameRegularExpressionHelpTextM(), "");
            });
            btn = wed.btnHelpFileType;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameFileTypeHelpTextM(), "");
            });
            btn = wed.btnHelpFolder;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameFolderHelpTextM(), "");
            });
            btn = wed.btnHelpOneClickTag;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameOneClickTagHelpTextM(), "");
            });
            btn = wed.btnHelpSytador;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.inf(wed.w, uc_impara_espressioni_regolari_help_shell.FileNameTabbleHelpTextM(), "");
            });
            // Passes txtFileNamePattern to edxrule.pickFile. If pickFile changes that box's text,
            // the TextChanged handler wired below clears the redundant flag.
            btn = wed.btnFolder;
            btn.Click += new RoutedEventHandler(
            (sender, e) =>
            {
                Button rb = sender as Button;
                edxrule.pickFile(wed.txtFileNamePattern);
            });
            btn = wed.btnTargetTabble;
            // pickTabbleForQuickOpen runs here, once, while the dialog is being set up, and the
            // delegate it returns is what gets subscribed. Changing any of the forwarded callbacks
            // later has no effect on this handler. uid is passed, but ruleToEdit and
            // uiEditRuleWithDialog are not.
            btn.Click += edxrule.pickTabbleForQuickOpen(quickFillTreeBg,
            riempi_lista_tabble_recenti_per_dialog_bg, computeSytadorForQuickInBg, size_quick_open, wed, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList,
            onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, uid)
;


            // WPF raises TextChanged for programmatic edits as well as typing. Any code that fills
            // these three boxes after this wiring therefore also clears the redundant flag.
            var t = wed.txtFileNamePattern;
            t.TextChanged += new System.Windows.Controls.TextChangedEventHandler(
                (sender, e) =>
                {
                TextBox rb = sender as TextBox;
                    wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
                });

            t = wed.txtFileNamePatternNeg;
            t.TextChanged += new System.Windows.Controls.TextChangedEventHandler(
                (sender, e) =>
                {
                TextBox rb = sender as TextBox;
                    wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
                });

            t = wed.txtFileNamePatternEnd;
            t.TextChanged += new System.Windows.Controls.TextChangedEventHandler(
                (sender, e) =>
                {
                TextBox rb = sender as TextBox;
                    wed.that_rule_is_redundant_apply_it_to_hybridbwidget_single = false;
                });


            // Cancel sets DialogResult to true and then closes the window. Code that reads the
            // result therefore sees true for Cancel as well, unless OK's handler sets it
            // otherwise.
            btn = wed.btnCancel;
            btn.Click += new RoutedEventHandler(
                (sender, e) =>
                {
                    Button rb = sender as Button;
                    
                        // Setting DialogResult throws InvalidOperationException when the window
                        // was not opened with ShowDialog. Catching it lets the Close call below
                        // run in that case too.
                        try
                        {
                            wed.w.DialogResult = true;
                        }
                        catch (Exception exc)
                        {
                            ;
                        }
                        wed.w.Close();
                    
                });

            btn = wed.btnOk;
            // editRule is called now to build the OK handler. It receives wed, the optional rule,
            // the edit callback and uid, and this is the only place ruleToEdit and
            // uiEditRuleWithDialog are used.
            btn.Click += edxrule.editRule(wed, ruleToEdit, uiEditRuleWithDialog, uid);
        
    }

}
