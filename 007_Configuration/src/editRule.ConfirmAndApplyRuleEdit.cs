/*
 * Handles confirming a rule edit. The click handler checks on the UI thread that the rule does
 * something, then hands an ApplyRuleEdit closure to Misc.execInThread. ApplyRuleEdit reads the
 * remaining window choices back through RunOnDispatcher, rejects three invalid combinations with a
 * message, and otherwise passes every flag to saveEditedRule. CloseWindowAction is an F# closure
 * that closes the window. The two sequence classes are F# sequence state machines over a rule's
 * ruTags: one yields each tag's ltcLt, the other that value's pgName.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using dbg = System.Diagnostics.Debug;
using BelmeVan;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class editRule{

	/// <summary>
	/// An F# unit-to-unit closure over the window; returning null is how F# represents the unit
	/// value.
	/// </summary>
	internal class CloseWindowAction : FSharpFunc<Unit, Unit> {
		public BelmeVan.wndEditRule editWindow;

		internal CloseWindowAction(BelmeVan.wndEditRule editWindow) {
			this.editWindow = editWindow;
		}

		public override Unit Invoke(Unit unitVar0) {
			editWindow.Close();
			return null;
		}
	}

	internal class ApplyRuleEdit : FSharpFunc<Unit, Unit> {
		public BelmeVan.wndEditRule editWindow;
		public FSharpOption<Tabbles_decl.logicalRule> ruleToEdit;
		public FSharpFunc<Tabbles_decl.logicalRule, FSharpFunc<Tabbles_decl.userData, Unit>> uiEditRuleWithDialog;
		public Tabbles_decl.userData uid;
		public bool specificatoUnTabble;

		internal ApplyRuleEdit(BelmeVan.wndEditRule editWindow, FSharpOption<Tabbles_decl.logicalRule> ruleToEdit
			, FSharpFunc<Tabbles_decl.logicalRule, FSharpFunc<Tabbles_decl.userData, Unit>> uiEditRuleWithDialog, Tabbles_decl.userData uid
			, bool specificatoUnTabble) {
			this.editWindow = editWindow;
			this.ruleToEdit = ruleToEdit;
			this.uiEditRuleWithDialog = uiEditRuleWithDialog;
			this.uid = uid;
			this.specificatoUnTabble = specificatoUnTabble;
		}

		/// <summary>
		/// Each read of window controls and each message box goes through RunOnDispatcher rather
		/// than touching the window directly.
		/// </summary>
		public override Unit Invoke(Unit unitVar0) {
			// This counts as file-specific only when the file radio is checked and a path has been
			// chosen.
			var specificToAFile =
				Misc.nullableIsTrue(Tabbles_decl.RunOnDispatcher<object, bool?>(null, DispatcherPriority.Normal, new editRule.FileRadioCheckedQuery(editWindow)))
				&& editRule.currentPath.contents != null;
			bool pathIsNotLocal;
			if(specificToAFile){
				var currentPathValue = editRule.currentPath.contents;
				if(currentPathValue != null){
					var fullPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(currentPathValue.Value.diskId, currentPathValue.Value.path);
					// The path is rejected when it cannot be resolved to a full local path, or
					// when pathStartsWithLetter says that path does not begin with a letter.
					pathIsNotLocal = fullPath == null || !Misc.pathStartsWithLetter(fullPath.Value);
				}else{
					// specificToAFile already required a non-null path, so this branch is reached
					// only if currentPath changed between the two reads.
					pathIsNotLocal = Tabbles_decl.fail2<bool>("vfifoekszm,.e2");
				}
			}else{
				pathIsNotLocal = false;
			}
			var labelsAreSpecified = Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new editRule.LabelsCheckedQuery(editWindow));
			var specificTags = Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new editRule.TagsCheckedQuery(editWindow));
			// tagsIncomplete takes specificTags as input, so it must be read after it.
			var tagsIncomplete = Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new editRule.TagsIncompleteQuery(editWindow, specificTags));
			var tagsOnAllPlaces = Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new editRule.TagsOnAllTabblesQuery(editWindow));
			var specificAskUser = Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new editRule.AskUserCheckedQuery(editWindow));
			// A rule with no file, labels, ask-user or tags chosen targets nothing;
			// tagsOnAllPlaces on its own does not make it specific.
			var ruleIsGeneral =
					! specificToAFile
				&&	! labelsAreSpecified
				&&	! specificAskUser
				&&	! specificTags
				;
			// The checks run in this order, and the first that fails shows its message and returns
			// without saving.
			if(ruleIsGeneral){
				return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new editRule.ShowNoRuleTypeMessage());
			}
			if(pathIsNotLocal){
				return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new editRule.ShowPathNotLocalMessage());
			}
			if(tagsIncomplete){
				return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new editRule.ShowTagsIncompleteMessage());
			}
			// This is reached only when all three checks pass.
			editRule.saveEditedRule(editWindow, ruleToEdit, uiEditRuleWithDialog, uid, specificatoUnTabble,
				specificToAFile, labelsAreSpecified, specificTags, tagsOnAllPlaces, specificAskUser, null);
			return null;
		}
	}

	internal sealed class ConfirmClickHandler {
		public BelmeVan.wndEditRule editWindow;
		public FSharpOption<Tabbles_decl.logicalRule> ruleToEdit;
		public FSharpFunc<Tabbles_decl.logicalRule, FSharpFunc<Tabbles_decl.userData, Unit>> uiEditRuleWithDialog;
		public Tabbles_decl.userData uid;

		public ConfirmClickHandler(BelmeVan.wndEditRule editWindow, FSharpOption<Tabbles_decl.logicalRule> ruleToEdit
			, FSharpFunc<Tabbles_decl.logicalRule, FSharpFunc<Tabbles_decl.userData, Unit>> uiEditRuleWithDialog, Tabbles_decl.userData uid) {
			this.editWindow = editWindow;
			this.ruleToEdit = ruleToEdit;
			this.uiEditRuleWithDialog = uiEditRuleWithDialog;
			this.uid = uid;
		}

		internal void Invoke(object sender, RoutedEventArgs e) {
			// Labels count only when the checkbox is ticked and currentLabels is a non-empty F#
			// list, since an empty F# list has a null TailOrNull.
			var specificatoUnTabble =
				Misc.nullableIsTrue(editWindow.chkTabbles.IsChecked)
				&& editRule.currentLabels.contents.TailOrNull != null;
			if(!specificatoUnTabble && !Misc.nullableIsTrue(editWindow.chkOneClickTagging.IsChecked)){
				// ruleToEdit is an F# option where null means None, so this branch covers editing
				// an existing rule.
				if(ruleToEdit != null){
					Tabbles_decl.logicalRule ruleToEdit2 = ruleToEdit.Value;
					var dialogResult = MessageBox.Show(
						BelmeVan.Resource1.ruleDoesNothing
						, BelmeVan.Resource1.delete
						, MessageBoxButton.YesNo
						);
					// The window is closed first, then the dialog action is queued on another
					// thread with the unwrapped rule.
					if(dialogResult == MessageBoxResult.Yes){
						editWindow.Close();
						Misc.execInThread.Invoke(new editRule.EditRuleWithDialogAction(uiEditRuleWithDialog, uid, ruleToEdit2));
					}
					return;
				}
				// A new rule with nothing chosen only gets an error, and the window stays open.
				MessageBox.Show(
					BelmeVan.Resource1.labelNotSpe_2
					, BelmeVan.Resource1.error
					);
				return;
			}
			// The remaining validation and the save continue on another thread.
			Misc.execInThread.Invoke(new editRule.ApplyRuleEdit(editWindow, ruleToEdit, uiEditRuleWithDialog, uid, specificatoUnTabble));
		}
	}

	/// <summary>
	/// F# sequence state machine. State 0 means not started, 1 means the enumerator is open, 2
	/// means an item was yielded, and 3 means finished.
	/// </summary>
	internal sealed class RuleTagSequence : GeneratedSequenceBase<Tabbles_decl.phTag> {
		public Tabbles_decl.logicalRule rule;
		public Tabbles_decl.logicalTagWithColor currentTag;
		public IEnumerator<Tabbles_decl.logicalTagWithColor> @enum;
		public int state;
		public Tabbles_decl.phTag current;

		public RuleTagSequence(Tabbles_decl.logicalRule rule, Tabbles_decl.logicalTagWithColor currentTag
			, IEnumerator<Tabbles_decl.logicalTagWithColor> @enum, int state, Tabbles_decl.phTag current) {
			this.rule = rule;
			this.currentTag = currentTag;
			this.@enum = @enum;
			this.state = state;
			this.current = current;
		}

		/// <summary>
		/// Returns 1 after putting a value in current, and 0 at the end. With two tags: the first
		/// call opens the enumerator and yields tag one (state 2), and the second clears currentTag
		/// and yields tag two. The third finds MoveNext false, sets state 3, disposes the
		/// enumerator and returns 0.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<Tabbles_decl.phTag> next) {
			if(state == 3){
				current = null;
				return 0;
			}
			// Entering in state 1 skips straight to finishing.
			if(state != 1){
				if(state == 2){
					currentTag = null;
				}else{
					@enum = ((IEnumerable<Tabbles_decl.logicalTagWithColor>)rule.ruTags).GetEnumerator();
					state = 1;
				}
				if(@enum.MoveNext()){
					currentTag = @enum.Current;
					state = 2;
					current = currentTag.ltcLt;
					return 1;
				}
			}
			state = 3;
			if(@enum != null){
				@enum.Dispose();
			}
			@enum = null;
			current = null;
			return 0;
		}

		/// <summary>
		/// Disposes the enumerator only if enumeration had started, loops until state is 3, and
		/// rethrows the last exception caught.
		/// </summary>
		public override void Close() {
			Exception error = null;
			while(state != 3){
				try{
					if(state != 0){
						state = 3;
						if(@enum != null){
							@enum.Dispose();
						}
					}
					state = 3;
					current = null;
				}catch(Exception ex){
					error = ex;
				}
			}
			if(error != null){
				throw error;
			}
		}

		/// <summary>
		/// True only while partly enumerated, when an open enumerator may still need disposing.
		/// </summary>
		public override bool CheckClose {
			get { return state != 0 && state != 3; }
		}

		public override Tabbles_decl.phTag LastGenerated {
			get { return current; }
		}

		/// <summary>
		/// Each fresh enumerator starts at state 0 over the same rule, so enumerating again
		/// re-reads ruTags.
		/// </summary>
		public override IEnumerator<Tabbles_decl.phTag> GetFreshEnumerator() {
			return new editRule.RuleTagSequence(rule, null, null, 0, null);
		}
	}

	/// <summary>
	/// Same state machine and states as RuleTagSequence, but it yields the pgName of each tag's
	/// ltcLt.
	/// </summary>
	internal sealed class RulePageNameSequence : GeneratedSequenceBase<string> {
		public Tabbles_decl.logicalRule rule;
		public Tabbles_decl.logicalTagWithColor currentTag;
		public IEnumerator<Tabbles_decl.logicalTagWithColor> @enum;
		public int state;
		public string current;

		public RulePageNameSequence(Tabbles_decl.logicalRule rule, Tabbles_decl.logicalTagWithColor currentTag
			, IEnumerator<Tabbles_decl.logicalTagWithColor> @enum, int state, string current) {
			this.rule = rule;
			this.currentTag = currentTag;
			this.@enum = @enum;
			this.state = state;
			this.current = current;
		}

		public override int GenerateNext(ref IEnumerable<string> next) {
			if(state == 3){
				current = null;
				return 0;
			}
			if(state != 1){
				if(state == 2){
					currentTag = null;
				}else{
					@enum = ((IEnumerable<Tabbles_decl.logicalTagWithColor>)rule.ruTags).GetEnumerator();
					state = 1;
				}
				if(@enum.MoveNext()){
					currentTag = @enum.Current;
					state = 2;
					// Nothing removes duplicates, so tags sharing a pgName yield it once each.
					current = currentTag.ltcLt.pgName;
					return 1;
				}
			}
			state = 3;
			if(@enum != null){
				@enum.Dispose();
			}
			@enum = null;
			current = null;
			return 0;
		}

		/// <summary>
		/// Same disposal and rethrow rules as RuleTagSequence.Close.
		/// </summary>
		public override void Close() {
			Exception error = null;
			while(state != 3){
				try{
					if(state != 0){
						state = 3;
						if(@enum != null){
							@enum.Dispose();
						}
					}
					state = 3;
					current = null;
				}catch(Exception ex){
					error = ex;
				}
			}
			if(error != null){
				throw error;
			}
		}

		public override bool CheckClose {
			get { return state != 0 && state != 3; }
		}

		public override string LastGenerated {
			get { return current; }
		}

		public override IEnumerator<string> GetFreshEnumerator() {
			return new editRule.RulePageNameSequence(rule, null, null, 0, null);
		}
	}
}
