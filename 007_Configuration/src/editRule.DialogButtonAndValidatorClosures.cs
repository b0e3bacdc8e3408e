/*
 * Wires up the rule-editing window and supplies the checks and actions it needs, all as small
 * function objects that each capture the window or a few values and do one job when invoked. The
 * Attach, Detach and Factory types connect curried F# callbacks to WPF events: a Factory wraps a
 * callback in a delegate, and the matching Attach or Detach adds or removes that delegate on a
 * button or text box. The validators and getters read checkbox and text box state only at the
 * moment they are invoked, so their answers follow whatever the user has typed by then. The relay
 * for the end-pattern box writes into the shared reference editRule.currentPatternEnd.
 * LogicalRuleBuilder and TagColorSequence then turn the captured inputs and the current checkbox
 * states into a logicalRule and its list of coloured tags.
 */
using Db;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Windows.Controls;
using System.Data.Linq;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Windows.Media;
using static Tabbles_decl;
using BelmeVan;
public static partial class editRule
{
    /// <summary>
    /// Lets a curried F# handler, which takes the sender and then the event args, be called through
    /// an ordinary (sender, args) delegate signature.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class TextChangedHandlerAdapter
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback;
        public TextChangedHandlerAdapter(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            // InvokeFast passes both arguments in one call instead of applying them one at a time,
            // and the unit result is discarded.
            FSharpFunc<object, TextChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Removes a TextChanged handler from the captured text box. Removal only succeeds with the
    /// very delegate object that was added, so callers must keep the delegate the factory returned
    /// rather than ask the factory for a new one.
    /// </summary>
    [global::System.Serializable]
    internal class FileNamePatternEndBoxDetach : FSharpFunc<TextChangedEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public TextBox eventTarget;
        internal FileNamePatternEndBoxDetach(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            // Removing a delegate that was never added does nothing and raises no error.
            this.eventTarget.TextChanged -= eventDelegate;
            // F# unit is null at run time, so returning null is the unit result.
            return null;
        }
    }

    /// <summary>
    /// Turns a curried F# callback into a TextChangedEventHandler. Each call builds a new adapter,
    /// so two calls with the same callback give delegates that do not compare equal for removal.
    /// </summary>
    [global::System.Serializable]
    internal class FileNamePatternEndBoxFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>>, TextChangedEventHandler>
    {
        internal FileNamePatternEndBoxFactory()
        {
        }
        public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
        {
            return new global::System.Windows.Controls.TextChangedEventHandler(new editRule.TextChangedHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Handles text changes in the end-pattern box by copying its trimmed text into the shared
    /// editRule.currentPatternEnd reference, so later code can read the latest value without going
    /// back to the control.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class FileNamePatternEndBoxRelay
    {
        public BelmeVan.wndEditRule wed;
        public FileNamePatternEndBoxRelay(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            // The text is read from the window's box, not from sender, so this handler gives the
            // same result whichever control raised the event.
            string str = this.wed.txtFileNamePatternEnd.Text.Trim();
            FSharpRef<FSharpOption<string>> currentPatternEnd = editRule.currentPatternEnd;
            FSharpOption<string> contents;
            // Text made only of whitespace counts as empty: "   " trims to "" and stores None,
            // while " .log " stores Some ".log".
            if (string.Equals(str, ""))
            {
                // None is represented as null for F# options.
                contents = null;
            }
            else
            {
                contents = FSharpOption<string>.Some(str);
            }
            // The shared reference is overwritten on every keystroke, so it always holds the
            // result of the latest edit.
            currentPatternEnd.contents = contents;
        }
    }

    /// <summary>
    /// Adds a Click handler to the captured button. Adding the same delegate twice makes it run
    /// twice per click.
    /// </summary>
    [global::System.Serializable]
    internal class CancelButtonAttach : FSharpFunc<RoutedEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal CancelButtonAttach(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from the captured button; like the text box version, it needs the
    /// same delegate object that was attached.
    /// </summary>
    [global::System.Serializable]
    internal class CancelButtonDetach : FSharpFunc<RoutedEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal CancelButtonDetach(Button eventTarget)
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
    /// Adapts a curried F# callback on (sender, RoutedEventArgs) to the RoutedEventHandler
    /// signature.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class RoutedHandlerAdapter
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedHandlerAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried F# callback in a new RoutedEventHandler built on RoutedHandlerAdapter.
    /// </summary>
    [global::System.Serializable]
    internal class CancelButtonFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CancelButtonFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new global::System.Windows.RoutedEventHandler(new editRule.RoutedHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler that closes the edit window without reading or saving anything from it.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class CancelButtonRelay
    {
        public BelmeVan.wndEditRule wed;
        public CancelButtonRelay(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            this.wed.Close();
        }
    }

    /// <summary>
    /// Adds a Click handler to the captured button, for the OK button's callback.
    /// </summary>
    [global::System.Serializable]
    internal class OkButtonAttach : FSharpFunc<RoutedEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal OkButtonAttach(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from the captured button; it needs the exact delegate that was
    /// attached.
    /// </summary>
    [global::System.Serializable]
    internal class OkButtonDetach : FSharpFunc<RoutedEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal OkButtonDetach(Button eventTarget)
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
    /// Adapts a curried F# callback to the RoutedEventHandler signature; it works the same way as
    /// RoutedHandlerAdapter.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class RoutedCallbackAdapter
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedCallbackAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried F# callback in a new RoutedEventHandler built on RoutedCallbackAdapter.
    /// </summary>
    [global::System.Serializable]
    internal class OkButtonFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal OkButtonFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new global::System.Windows.RoutedEventHandler(new editRule.RoutedCallbackAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Deletes the captured rule and then refreshes the rule list, handing on the edit function and
    /// user data so the rebuilt list can open the editor again.
    /// </summary>
    [global::System.Serializable]
    internal class LogicalRuleDeleter : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog;
        public userData uid;
        public logicalRule ruleToEdit;
        internal LogicalRuleDeleter(FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog, userData uid, logicalRule ruleToEdit)
        {
            this.uiEditRuleWithDialog = uiEditRuleWithDialog;
            this.uid = uid;
            this.ruleToEdit = ruleToEdit;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            // The rule is deleted first, and the cache is cleared before the list is refilled.
            // Keep this order so the refill runs after both the delete and the cache reset.
            dbFunctionsWithTransactions.deleteLogicalRule(this.ruleToEdit);
            dbFunctionsWithTransactions.clearRulesCache.Invoke(null);
            // The captured uiEditRuleWithDialog is passed through so the rebuilt list can still
            // open rules in the editor.
            rulesDialog.fillListboxWithRules(this.uiEditRuleWithDialog, this.uid);
            // The popup is given an empty list of (label, action) pairs.
            popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.ruleDeleted, FSharpList<System.Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Returns the folder checkbox state as the raw nullable value, which can be null for an
    /// indeterminate checkbox, and leaves it to the caller to interpret.
    /// </summary>
    [global::System.Serializable]
    internal class FolderCheckedGetter : FSharpFunc<Unit, bool?>
    {
        public BelmeVan.wndEditRule wed;
        internal FolderCheckedGetter(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override bool? Invoke(Unit unitVar0)
        {
            return this.wed.chkFolder.IsChecked;
        }
    }

    /// <summary>
    /// Returns true only when the pattern checkbox is ticked and the pattern box holds text other
    /// than whitespace. A ticked box with "  " gives false, and so does an unticked box with any
    /// text.
    /// </summary>
    [global::System.Serializable]
    internal class PatternInputValidator : FSharpFunc<Unit, bool>
    {
        public BelmeVan.wndEditRule wed;
        internal PatternInputValidator(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override bool Invoke(Unit unitVar0)
        {
            // If the checkbox is not ticked, the text is never read.
            if (Misc.nullableIsTrue(this.wed.chkPattern.IsChecked))
            {
                return !string.Equals(this.wed.txtFileNamePattern.Text.Trim(), "");
            }
            return false;
        }
    }

    /// <summary>
    /// Returns true only when the regular-expression checkbox is ticked and its text box holds text
    /// other than whitespace.
    /// </summary>
    [global::System.Serializable]
    internal class RegExpInputValidator : FSharpFunc<Unit, bool>
    {
        public BelmeVan.wndEditRule wed;
        internal RegExpInputValidator(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override bool Invoke(Unit unitVar0)
        {
            if (Misc.nullableIsTrue(this.wed.chkRegExp.IsChecked))
            {
                return !string.Equals(this.wed.txtRegExp.Text.Trim(), "");
            }
            return false;
        }
    }

    /// <summary>
    /// Returns true when a regular expression was given and its trimmed text will not parse.
    /// Returns false when none was given or when it parses.
    /// </summary>
    [global::System.Serializable]
    internal class RegExpValidityChecker : FSharpFunc<Unit, bool>
    {
        public BelmeVan.wndEditRule wed;
        /// <summary>
        /// Passed in by the caller. When false, the text box is not examined at all.
        /// </summary>
        public bool specificatoUnRegExp;
        internal RegExpValidityChecker(BelmeVan.wndEditRule wed, bool specificatoUnRegExp)
        {
            this.wed = wed;
            this.specificatoUnRegExp = specificatoUnRegExp;
        }
        public override bool Invoke(Unit unitVar0)
        {
            // Example: "(abc" fails to parse and gives true, "ab.*c" parses and gives false. An
            // empty string is a valid pattern and also gives false.
            if (this.specificatoUnRegExp)
            {
                string regExp = this.wed.txtRegExp.Text.Trim();
                try
                {
                    // Matching against a fixed sample string only forces the pattern to be parsed.
                    // Whether it matches is ignored.
                    bool isMatch = Regex.IsMatch("bla bla", regExp, RegexOptions.IgnoreCase);
                    return false;
                }
                catch (global::System.Exception ex)
                {
                    // Regex reports a malformed pattern with ArgumentException, and this check
                    // treats only that as invalid.
                    if (ex is ArgumentException)
                    {
                        return true;
                    }
                    // Any other exception is rethrown unchanged rather than being read as a bad
                    // pattern.
                    throw;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Returns true only when the negative-pattern checkbox is ticked and its text box holds text
    /// other than whitespace.
    /// </summary>
    [global::System.Serializable]
    internal class NegPatternValidator : FSharpFunc<Unit, bool>
    {
        public BelmeVan.wndEditRule wed;
        internal NegPatternValidator(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override bool Invoke(Unit unitVar0)
        {
            if (Misc.nullableIsTrue(this.wed.chkPatternNeg.IsChecked))
            {
                return !string.Equals(this.wed.txtFileNamePatternNeg.Text.Trim(), "");
            }
            return false;
        }
    }

    /// <summary>
    /// Returns true only when the end-pattern checkbox is ticked and its text box holds text other
    /// than whitespace. It reads the box itself, not editRule.currentPatternEnd.
    /// </summary>
    [global::System.Serializable]
    internal class EndPatternValidator : FSharpFunc<Unit, bool>
    {
        public BelmeVan.wndEditRule wed;
        internal EndPatternValidator(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override bool Invoke(Unit unitVar0)
        {
            if (Misc.nullableIsTrue(this.wed.chkPatternEnd.IsChecked))
            {
                return !string.Equals(this.wed.txtFileNamePatternEnd.Text.Trim(), "");
            }
            return false;
        }
    }

    /// <summary>
    /// Shows a modal error box saying that either a folder or a pattern is required. The user's
    /// button choice is ignored.
    /// </summary>
    [global::System.Serializable]
    internal class FolderOrPatternErrorShower : FSharpFunc<Unit, Unit>
    {
        internal FolderOrPatternErrorShower()
        {
        }
        public override Unit Invoke(Unit unitVar0)
        {
            // MessageBox.Show blocks until the user dismisses it, so code run after this waits.
            MessageBoxResult msgBoxResult = MessageBox.Show(BelmeVan.Resource1.eitherFolderOrPattern, BelmeVan.Resource1.error);
            return null;
        }
    }

    /// <summary>
    /// Shows a modal error box about double slashes and ignores which button the user pressed.
    /// </summary>
    [global::System.Serializable]
    internal class DoubleSlashErrorShower : FSharpFunc<Unit, Unit>
    {
        internal DoubleSlashErrorShower()
        {
        }
        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxResult msgBoxResult = MessageBox.Show(BelmeVan.Resource1.tabblesCannotManageDoubleSlash, BelmeVan.Resource1.error);
            return null;
        }
    }

    /// <summary>
    /// Shows a modal error box saying the regular expression is invalid, and ignores which button
    /// the user pressed.
    /// </summary>
    [global::System.Serializable]
    internal class InvalidRegExpErrorShower : FSharpFunc<Unit, Unit>
    {
        internal InvalidRegExpErrorShower()
        {
        }
        public override Unit Invoke(Unit unitVar0)
        {
            MessageBoxResult msgBoxResult = MessageBox.Show(BelmeVan.Resource1.regExpInvalid, BelmeVan.Resource1.error);
            return null;
        }
    }

    /// <summary>
    /// Returns the subfolders checkbox state collapsed to a plain bool.
    /// </summary>
    [global::System.Serializable]
    internal class SubfoldersCheckedGetter : FSharpFunc<Unit, bool>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.wndEditRule wed;
        internal SubfoldersCheckedGetter(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override bool Invoke(Unit unitVar0)
        {
            return Misc.nullableIsTrue(this.wed.chkSubfolders.IsChecked);
        }
    }

    /// <summary>
    /// Returns the regular-expression box text wrapped in Some even when it is empty. Unlike the
    /// validators, it does not trim, so spaces around the text are kept.
    /// </summary>
    [global::System.Serializable]
    internal class RegExpTextGetter : FSharpFunc<Unit, FSharpOption<string>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.wndEditRule wed;
        internal RegExpTextGetter(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override FSharpOption<string> Invoke(Unit unitVar0)
        {
            return FSharpOption<string>.Some(this.wed.txtRegExp.Text);
        }
    }

    /// <summary>
    /// Lazily yields each tag in tabbleSpecificati paired with its colour. The colour is looked up
    /// through getColorOfLogicalTag only as each element is requested.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class TagColorSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<logicalTagWithColor>
    {
        /// <summary>
        /// The source list. It is the only field a fresh enumerator copies.
        /// </summary>
        public FSharpList<phTag> tabbleSpecificati;
        /// <summary>
        /// ta holds the tag being yielded and col holds its looked-up colour. Both are reset before
        /// the next step.
        /// </summary>
        public phTag ta;
        public global::System.Windows.Media.Color col;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<phTag> @enum;
        /// <summary>
        /// Position in the sequence: 0 not started, 1 enumerator obtained, 2 an element has just
        /// been yielded, 3 finished.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public logicalTagWithColor current;
        public TagColorSequence(FSharpList<phTag> tabbleSpecificati, phTag ta, global::System.Windows.Media.Color col, global::System.Collections.Generic.IEnumerator<phTag> @enum, int pc, logicalTagWithColor current)
        {
            this.tabbleSpecificati = tabbleSpecificati;
            this.ta = ta;
            this.col = col;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }
        /// <summary>
        /// Returns 1 after placing the next pair in current, and 0 once the list is used up. For a
        /// list [a; b], the calls return 1 with (a, colour of a), then 1 with (b, colour of b),
        /// then 0, and 0 again after that.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<logicalTagWithColor> next)
        {
            // Once finished, repeated calls keep returning 0 without touching the enumerator.
            if (this.pc == 3)
            {
                this.current = null;
                return 0;
            }
            // State 1 on entry means an earlier step stopped after getting the enumerator but
            // before yielding, and it goes straight to the finishing code.
            if (this.pc != 1)
            {
                // Coming back after a yield: the previous tag and colour are cleared before the
                // enumerator advances.
                if (this.pc == 2)
                {
                    this.col = default(global::System.Windows.Media.Color);
                    this.ta = null;
                }
                else
                {
                    // The first call gets the enumerator. For an empty list the MoveNext below
                    // fails and the call ends the sequence with 0.
                    this.@enum = ((IEnumerable<phTag>)this.tabbleSpecificati).GetEnumerator();
                    this.pc = 1;
                }
                if (this.@enum.MoveNext())
                {
                    this.ta = this.@enum.Current;
                    // One colour lookup is made for each element, so enumerating the sequence
                    // twice looks the colours up twice.
                    this.col = dbFunctionsWithTransactions.getColorOfLogicalTag(this.ta);
                    this.pc = 2;
                    this.current = new logicalTagWithColor(this.ta, this.col);
                    return 1;
                }
            }
            // End of input: the state is set to finished before the enumerator is disposed, so a
            // failure in Dispose cannot cause a second dispose.
            this.pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<phTag>>(this.@enum);
            this.@enum = null;
            this.pc = 3;
            this.current = null;
            return 0;
        }
        /// <summary>
        /// Stops an enumeration early. It disposes the list enumerator if one may be open and marks
        /// the sequence finished.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.pc != 3)
            {
                try
                {
                    // In state 0 no enumerator exists yet, so there is nothing to dispose.
                    if (this.pc != 0)
                    {
                        this.pc = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<phTag>>(this.@enum);
                    }
                    this.pc = 3;
                    this.current = null;
                }
                catch (global::System.Exception caught)
                {
                    ex = caught;
                }
            }
            // An exception from Dispose is held until the state is settled and is then thrown to
            // the caller.
            if (ex != null)
            {
                throw ex;
            }
        }
        /// <summary>
        /// True only in states 1 and 2, when an enumerator may be open and Close has work to do.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.pc)
                {
                    case 0:
                    case 3:
                        {
                            return false;
                        }
                    default:
                        {
                            return true;
                        }
                }
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override logicalTagWithColor LastGenerated
        {
            get
            {
                return this.current;
            }
        }
        /// <summary>
        /// Each new enumeration starts from state 0 with only the source list, so it runs
        /// independently of this instance's position.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override global::System.Collections.Generic.IEnumerator<logicalTagWithColor> GetFreshEnumerator()
        {
            return new editRule.TagColorSequence(this.tabbleSpecificati, null, default(global::System.Windows.Media.Color), null, 0, null);
        }
    }

    /// <summary>
    /// Builds the logicalRule from the values captured by its constructor and the option checkboxes
    /// read when it is invoked. Checkbox changes made after construction are therefore included.
    /// </summary>
    [global::System.Serializable]
    internal class LogicalRuleBuilder : FSharpFunc<Unit, logicalRule>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.wndEditRule wed;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public userData uid;
        public FSharpList<string> patternSpecificati;
        public FSharpList<string> patternSpecificatiNeg;
        public FSharpOption<rulePath> pathSpecificato;
        public FSharpOption<string> regExpSpecificata;
        public FSharpList<logicalTagWithColor> tabbleSpecificatiWithCol;
        public FSharpOption<string> patternEndSpecificato;
        internal LogicalRuleBuilder(BelmeVan.wndEditRule wed, userData uid, FSharpList<string> patternSpecificati, FSharpList<string> patternSpecificatiNeg, FSharpOption<rulePath> pathSpecificato, FSharpOption<string> regExpSpecificata, FSharpList<logicalTagWithColor> tabbleSpecificatiWithCol, FSharpOption<string> patternEndSpecificato)
        {
            this.wed = wed;
            this.uid = uid;
            this.patternSpecificati = patternSpecificati;
            this.patternSpecificatiNeg = patternSpecificatiNeg;
            this.pathSpecificato = pathSpecificato;
            this.regExpSpecificata = regExpSpecificata;
            this.tabbleSpecificatiWithCol = tabbleSpecificatiWithCol;
            this.patternEndSpecificato = patternEndSpecificato;
        }
        public override logicalRule Invoke(Unit unitVar0)
        {
            // Argument order: owner id from uid.udUid, path, regular expression, coloured tags,
            // include pattern, exclude pattern, end pattern, one-click flag. Each pattern list is
            // combined with its own whole-word and full-path checkboxes; the Neg boxes go with the
            // exclude list.
            return new logicalRule(this.uid.udUid, this.pathSpecificato, this.regExpSpecificata, this.tabbleSpecificatiWithCol, new ruPattern(this.patternSpecificati, Misc.nullableIsTrue(this.wed.chkWholeWord.IsChecked), Misc.nullableIsTrue(this.wed.chkMatchFullPath.IsChecked)), new ruPattern(this.patternSpecificatiNeg, Misc.nullableIsTrue(this.wed.chkWholeWordNeg.IsChecked), Misc.nullableIsTrue(this.wed.chkMatchFullPathNeg.IsChecked)), this.patternEndSpecificato, Misc.nullableIsTrue(this.wed.chkOneClickTagging.IsChecked));
        }
    }

    /// <summary>
    /// Reads the five main option checkboxes in one call, each collapsed to a plain bool.
    /// </summary>
    [global::System.Serializable]
    internal class ToggleStatesGetter : FSharpFunc<Unit, Tuple<bool, bool, bool, bool, bool>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.wndEditRule wed;
        internal ToggleStatesGetter(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override Tuple<bool, bool, bool, bool, bool> Invoke(Unit unitVar0)
        {
            // Tuple order is folder, pattern, regular expression, negative pattern, end pattern,
            // so callers depend on these positions.
            return new Tuple<bool, bool, bool, bool, bool>(Misc.nullableIsTrue(this.wed.chkFolder.IsChecked), Misc.nullableIsTrue(this.wed.chkPattern.IsChecked), Misc.nullableIsTrue(this.wed.chkRegExp.IsChecked), Misc.nullableIsTrue(this.wed.chkPatternNeg.IsChecked), Misc.nullableIsTrue(this.wed.chkPatternEnd.IsChecked));
        }
    }

    /// <summary>
    /// Closes the edit window when invoked. It has the same effect as CancelButtonRelay but is
    /// called as a unit function rather than an event handler.
    /// </summary>
    [global::System.Serializable]
    internal class WindowCloseAction : FSharpFunc<Unit, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public BelmeVan.wndEditRule wed;
        internal WindowCloseAction(BelmeVan.wndEditRule wed)
        {
            this.wed = wed;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.wed.Close();
            return null;
        }
    }
}
