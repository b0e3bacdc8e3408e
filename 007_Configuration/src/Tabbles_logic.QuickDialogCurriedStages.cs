/*
 * Builds the dialog's handlers as F# curried functions by hand, with each class holding one stage
 * of arguments. A factory class takes the first batch of arguments and returns a second closure
 * that keeps them. That closure waits for the remaining arguments, then passes everything in one
 * call to a method on mainRec or mainSplit2 and returns null, which is how F# represents unit. The
 * classes derive from OptimizedClosures, so an F# caller that supplies every argument of a stage
 * at once reaches the multi-argument Invoke directly. A caller that supplies fewer gets
 * intermediate closures built by the base class. The closures share no state apart from the values
 * captured in their fields.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Misc;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;

public static partial class Tabbles_logic
{
   /// <summary>
   /// First stage of the recent-tabbles fill. It holds the six values given to its constructor and,
   /// through Invoke, takes five more. It returns a function that still needs the matching
   /// criterion, window, arrange mode and user data.
   /// </summary>
   [Serializable]
   internal class RecentTabblesFillFactory : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, compact_sort, FSharpList<logicalTabbleWithInitData>, bool, string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>
   {
      /// <summary>
      /// These six public fields hold the first-stage arguments for the closure's lifetime. The
      /// child closure reads them back through Parent, so replacing one here after Invoke changes
      /// what the later fill call receives.
      /// </summary>
      public QuickOpenStart State;

      public CancellationToken canc;

      public DispatcherPriority dp;

      public ListView lv_recenti;

      public bool devoVedereSoloTabbleNormaliLocali;

      public WrapPanel wp_tabbles;

      internal RecentTabblesFillFactory(QuickOpenStart a, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
      {
         State = a;
         this.canc = canc;
         this.dp = dp;
         this.lv_recenti = lv_recenti;
         this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
         this.wp_tabbles = wp_tabbles;
      }

      /// <summary>
      /// Takes the second batch of arguments and returns a new RecentTabblesFillAction without
      /// doing any work. Calling the resulting function repeatedly with different criteria reuses
      /// the same captured list and pattern.
      /// </summary>
      public override FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>> Invoke(uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
      {
         // Passes the first-stage values both directly and through this. The action stores both,
         // but its Invoke reads the first-stage values from Parent.
         return new RecentTabblesFillAction(State, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
      }
   }

   /// <summary>
   /// Final stage of the recent-tabbles fill. It stores the first-stage values, a link to its
   /// factory and the five second-stage values. Its four-argument Invoke completes the call.
   /// </summary>
   [Serializable]
   internal class RecentTabblesFillAction : OptimizedClosures.FSharpFunc<matching_criterion, Window, arrange_mode_quick_dialog, userData, Unit>
   {
      public QuickOpenStart State;

      public CancellationToken canc;

      public DispatcherPriority dp;

      public ListView lv_recenti;

      public bool devoVedereSoloTabbleNormaliLocali;

      public WrapPanel wp_tabbles;

      /// <summary>
      /// The factory that created this closure. Invoke takes the cancellation token, priority, list
      /// view, flag and wrap panel from here rather than from the copies in this object.
      /// </summary>
      public RecentTabblesFillFactory Parent;

      public uc_quick_tabble_selector ts;

      public compact_sort cs;

      public FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat;

      public bool ho_digitato_qualcosa;

      public string pat;

      internal RecentTabblesFillAction(QuickOpenStart a, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles, RecentTabblesFillFactory b, uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
      {
         State = a;
         this.canc = canc;
         this.dp = dp;
         this.lv_recenti = lv_recenti;
         this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
         this.wp_tabbles = wp_tabbles;
         Parent = b;
         this.ts = ts;
         this.cs = cs;
         this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
         this.ho_digitato_qualcosa = ho_digitato_qualcosa;
         this.pat = pat;
      }

      /// <summary>
      /// Runs once all fourteen values are available: five from the factory, five from the second
      /// stage and the four given here. It then calls the background fill.
      /// </summary>
      public override Unit Invoke(matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, userData uid)
      {
         QuickOpenStart a = Parent.State;
         CancellationToken canc = Parent.canc;
         DispatcherPriority dp = Parent.dp;
         ListView lv_recenti = Parent.lv_recenti;
         bool devoVedereSoloTabbleNormaliLocali = Parent.devoVedereSoloTabbleNormaliLocali;
         WrapPanel wp_tabbles = Parent.wp_tabbles;
         uc_quick_tabble_selector ts = this.ts;
         compact_sort cs = this.cs;
         FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat = this.aks_che_matchano_col_pat;
         bool ho_digitato_qualcosa = this.ho_digitato_qualcosa;
         string pat = this.pat;
         // Argument order puts the factory's values first, then the second-stage ones, then this
         // call's four. Keep that order if the stages are changed, because several neighbouring
         // parameters share a type (the two bool flags, for example) and would not fail to compile
         // if swapped.
         mainRec.riempi_lista_tabble_recenti_per_dialog_bg(canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat, mc, dialog_win, arm, uid);
         // Null is the runtime value of F# unit, so callers that ignore the result are unaffected.
         return null;
      }
   }

   /// <summary>
   /// A closure with no fields that adapts computeTabblesForQuickInBg to a four-argument function
   /// value. The caller can then pass it where a curried function is expected.
   /// </summary>
   [Serializable]
   internal class QuickDialogComputeAction : OptimizedClosures.FSharpFunc<arrange_mode_quick_dialog, quickDialogType, userData, FSharpFunc<Unit, Unit>, Unit>
   {
      internal QuickDialogComputeAction()
      {
      }

      public override Unit Invoke(arrange_mode_quick_dialog arm, quickDialogType quickType, userData uid, FSharpFunc<Unit, Unit> cont)
      {
         // The continuation is passed through unchanged. Whether and when it runs is decided by
         // computeTabblesForQuickInBg, not here.
         mainSplit2.computeTabblesForQuickInBg(arm, quickType, uid, cont);
         return null;
      }
   }

   /// <summary>
   /// A closure with no fields that forwards the selector, typing state and dialog window to
   /// initComboArrangeQuick in a single call.
   /// </summary>
   [Serializable]
   internal class ListItemsLoader : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, che_cosa_sto_digitando_da_tastiera, Window, Unit>
   {
      internal ListItemsLoader()
      {
      }

      public override Unit Invoke(uc_quick_tabble_selector ts, che_cosa_sto_digitando_da_tastiera ccs, Window dialog_win)
      {
         mainRec.initComboArrangeQuick(ts, ccs, dialog_win);
         return null;
      }
   }

   /// <summary>
   /// First stage of the text-changed rebuild. It receives two background fill functions as plain
   /// curried values (one for a tree view, one for the recent list) along with the selector, window
   /// and arrange mode. It returns a function that still waits for the drop-down setting.
   /// </summary>
   [Serializable]
   internal class CriterionTextMatcher : OptimizedClosures.FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, uc_quick_tabble_selector, Window, arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>
   {
      internal CriterionTextMatcher()
      {
      }

      public override FSharpFunc<QuickOpenDisableDropDownMenu, Unit> Invoke(FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
      {
         // Nothing runs yet. The handler keeps the arguments so that the rebuild can later be
         // triggered with only the drop-down value, for example from an event handler that knows
         // nothing else.
         return new QuickTextChangedRebuildHandler(this, quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, ts, dialog_win, arm);
      }
   }

   /// <summary>
   /// Closure over the five values from CriterionTextMatcher. Invoking it with a
   /// QuickOpenDisableDropDownMenu value starts the list rebuild.
   /// </summary>
   [Serializable]
   internal class QuickTextChangedRebuildHandler : FSharpFunc<QuickOpenDisableDropDownMenu, Unit>
   {
      /// <summary>
      /// The factory that produced this handler. Invoke copies it into a local but does not pass it
      /// on.
      /// </summary>
      public CriterionTextMatcher Factory;

      public FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg;

      public FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg;

      public uc_quick_tabble_selector ts;

      public Window dialog_win;

      public arrange_mode_quick_dialog arm;

      internal QuickTextChangedRebuildHandler(CriterionTextMatcher a, FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
      {
         Factory = a;
         this.quickFillTreeBg = quickFillTreeBg;
         this.riempi_lista_tabble_recenti_per_dialog_bg = riempi_lista_tabble_recenti_per_dialog_bg;
         this.ts = ts;
         this.dialog_win = dialog_win;
         this.arm = arm;
      }

      /// <summary>
      /// Each call forwards the same captured functions, selector, window and arrange mode. Only
      /// the drop-down setting can differ between calls.
      /// </summary>
      public override Unit Invoke(QuickOpenDisableDropDownMenu disableDropdown)
      {
         CriterionTextMatcher a = Factory;
         FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> b = quickFillTreeBg;
         FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> c = riempi_lista_tabble_recenti_per_dialog_bg;
         uc_quick_tabble_selector d = ts;
         Window e = dialog_win;
         arrange_mode_quick_dialog f = arm;
         // The two fill functions go to onTextChangedInQuickDialog_RebuildList as arguments, not
         // as direct calls. The rebuild therefore uses whatever implementations the factory was
         // given.
         mainSplit2.onTextChangedInQuickDialog_RebuildList(b, c, d, e, f, disableDropdown);
         return null;
      }
   }

   /// <summary>
   /// First stage of the text box key-down handling. It captures the key event, selector, two
   /// permission flags and window, then returns a function that waits for the dialog callbacks,
   /// arrange mode and user data.
   /// </summary>
   [Serializable]
   internal class FileNamePatternMatcher : OptimizedClosures.FSharpFunc<KeyEventArgs, uc_quick_tabble_selector, bool, bool, Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>
   {
      internal FileNamePatternMatcher()
      {
      }

      public override FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>> Invoke(KeyEventArgs ea, uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd)
      {
         // The KeyEventArgs object itself is captured, not a snapshot of its fields. Properties
         // read later by onTextBoxKeyDownQuick reflect the object's state at that time.
         return new QuickTextBoxKeyDownHandler2(this, ea, ts, allow_folder_tabbles, allow_extension_tabbles, wnd);
      }
   }

   /// <summary>
   /// Holds the five first-stage key-down values. Its four-argument Invoke supplies the
   /// close-and-run action, the arrange mode, the Escape callback and the user data.
   /// </summary>
   [Serializable]
   internal class QuickTextBoxKeyDownHandler2 : OptimizedClosures.FSharpFunc<FSharpFunc<Unit, Unit>, arrange_mode_quick_dialog, FSharpFunc<Unit, Unit>, userData, Unit>
   {
      public FileNamePatternMatcher Factory;

      public KeyEventArgs ea;

      public uc_quick_tabble_selector ts;

      public bool allow_folder_tabbles;

      public bool allow_extension_tabbles;

      public Window wnd;

      internal QuickTextBoxKeyDownHandler2(FileNamePatternMatcher a, KeyEventArgs ea, uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd)
      {
         Factory = a;
         this.ea = ea;
         this.ts = ts;
         this.allow_folder_tabbles = allow_folder_tabbles;
         this.allow_extension_tabbles = allow_extension_tabbles;
         this.wnd = wnd;
      }

      /// <summary>
      /// The two FSharpFunc&lt;Unit, Unit&gt; parameters share a type, so their positions matter.
      /// The first is the close-and-run action and the third is the Escape callback, and they are
      /// passed on in that same order.
      /// </summary>
      public override Unit Invoke(FSharpFunc<Unit, Unit> closeDialogAndExecuteMainAction, arrange_mode_quick_dialog arm, FSharpFunc<Unit, Unit> on_esc_pressed, userData uid)
      {
         FileNamePatternMatcher a = Factory;
         KeyEventArgs ea = this.ea;
         uc_quick_tabble_selector ts = this.ts;
         bool allow_folder_tabbles = this.allow_folder_tabbles;
         bool allow_extension_tabbles = this.allow_extension_tabbles;
         Window wnd = this.wnd;
         // All nine values reach onTextBoxKeyDownQuick in one call: the five captured ones first,
         // then the four given here.
         mainRec.onTextBoxKeyDownQuick(ea, ts, allow_folder_tabbles, allow_extension_tabbles, wnd, closeDialogAndExecuteMainAction, arm, on_esc_pressed, uid);
         return null;
      }
   }

   /// <summary>
   /// First stage of opening a tabble menu. It takes the entries, optional placement button, menu
   /// kind, optional file panel and cleanup callback, and returns a function of user data.
   /// </summary>
   [Serializable]
   internal class QuickOpenDialogHandler : OptimizedClosures.FSharpFunc<FSharpList<AkEntry>, FSharpOption<Button>, tabble_menu_kind, FSharpOption<wnd_file_panel>, FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>
   {
      internal QuickOpenDialogHandler()
      {
      }

      public override FSharpFunc<userData, Unit> Invoke(FSharpList<AkEntry> akas, FSharpOption<Button> plac_target, tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp, FSharpFunc<Unit, Unit> cleanupCode)
      {
         // Returns a TabbleContextMenuOpener over the five values. The menu work happens only when
         // that function is later applied to a userData value.
         return new TabbleContextMenuOpener(this, akas, plac_target, tkm, mfp, cleanupCode);
      }
   }
}
