/*
 * Supplies small F# function objects used while filling a quick tabble selection dialog and a tree
 * panel. IndexedTabbleAction builds one tree item per indexed entry and hands it, with its index,
 * to a list adder. It checks a cancellation token before the build and again before the add.
 * NoMatchMessageAdder shows a message when the list stayed empty for a given pattern, three
 * expanders copy global collapsed flags into TreeViewItem.IsExpanded at call time, and TreeClearer
 * empties a panel's tree. TabbleFrontierEnumerator lazily yields the first phTabble of each
 * frontier entry, while two curried chains gather fifteen and fourteen arguments over three stages
 * before calling their background routine.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using Xceed.Wpf.Toolkit;

public static partial class mainRec
{
    internal partial class IndexedTabbleAction : OptimizedClosures.FSharpFunc<int, global::Tabbles_decl.logicalTabbleWithInitData, Unit>
    {
        /// <summary>
        /// Splits the entry into ltiLt and ltiDat and builds a nucleus element from them. It wraps
        /// that element in a ucTabbleTree through the function returned by Tabbles_decl.gui2 for
        /// priority dp, then passes the tree and indice to RecentListItemAdder through gui2 again.
        /// </summary>
        public override Unit Invoke(int indice, global::Tabbles_decl.logicalTabbleWithInitData lti)
        {
            // CancellationToken is a struct, so the field is copied into a local before
            // ThrowIfCancellationRequested is called; the copy still reflects the state of the
            // same source.
            global::System.Threading.CancellationToken canc2 = this.canc;
            // Stops before any element is built if cancellation was already requested; the
            // OperationCanceledException propagates to the caller.
            canc2.ThrowIfCancellationRequested();
            var ak = lti.ltiLt;
            var iDat = lti.ltiDat;
            // The nucleus is created first because the tree builder below takes it as its last
            // argument, together with the same ak and iDat.
            global::System.Windows.FrameworkElement ucTabbleNucleus = global::mainSplit2.uiCreateTabbleNucleusForLowMemoryOfAk(this.dp, ak, false, this.uid, iDat);
            // The builder captures every value the tree item needs, including lv_recenti, the
            // pattern and the matching criterion, so the whole construction happens inside this
            // single gui2 call.
            var uct2 = Tabbles_decl.gui2<global::BelmeVan.ucTabbleTree>(this.dp).Invoke(new TabbleTreeItemBuilder(this.lv_recenti, this.wp_tabbles, this.ts, this.ho_digitato_qualcosa, this.pat, this.mc, this.dialog_win, this.arm, this.uid, this.kitsInAtb, ak, iDat, ucTabbleNucleus));
            // Re-read so that the check below sees a cancellation requested while the nucleus and
            // tree were being built.
            canc2 = this.canc;
            // If cancellation arrived during the build, the finished tree is dropped and never
            // added to lv_recenti.
            canc2.ThrowIfCancellationRequested();
            // indice travels with the tree to the adder, along with ho_digitato_qualcosa, so the
            // adder receives the entry's position as well as the typing flag.
            return Tabbles_decl.gui2<Unit>(this.dp).Invoke(new RecentListItemAdder(this.lv_recenti, this.ho_digitato_qualcosa, indice, uct2));
        }
    }

    /// <summary>
    /// Adds a single placeholder message to the recent list when the list ended up with no items
    /// although a pattern was given; otherwise it leaves the list untouched. Both branches return
    /// null, which is how F# represents unit.
    /// </summary>
    [Serializable]
    internal class NoMatchMessageAdder : FSharpFunc<Unit, Unit>
    {
        public System.Windows.Controls.ListView lv_recenti;

        public string pat;

        internal NoMatchMessageAdder(global::System.Windows.Controls.ListView lv_recenti, string pat)
            : base()
        {
            this.lv_recenti = lv_recenti;
            this.pat = pat;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Both tests must hold: with pat equal to "" an empty list gets no message. A null pat
            // is not equal to "" here, so it still gets the message, and String.Replace with a
            // null replacement simply removes the {T} marker from the text.
            if (lv_recenti.Items.Count == 0 && !string.Equals(pat, ""))
            {
                // Example: no items and pat "abc" give one TextBlock whose text is the resource
                // string with every {T} replaced by abc. IsHitTestVisible false keeps the message
                // from taking mouse input, so it cannot be clicked like a real entry.
                var ti = new System.Windows.Controls.TextBlock
                             {
                                 IsHitTestVisible = false, 
                                 Margin = new Thickness(8.0), 
                                 Text = BelmeVan.Resource1.noTabbleFoundMatchingText.Replace("{T}", pat),
                                 Foreground = new System.Windows.Media.SolidColorBrush(Misc.colorOfPleaseWaitTextInQuickDialog)
                             };

                var j = lv_recenti.Items.Add(ti);
                return null;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Predicate that tests each candidate phTabble against the one captured at construction.
    /// </summary>
    [Serializable]
    internal class PhTabbleMatcher : FSharpFunc<global::Tabbles_decl.phTabble, bool>
    {
        public global::Tabbles_decl.phTabble ak;

        internal PhTabbleMatcher(global::Tabbles_decl.phTabble ak)
            : base()
        {
            this.ak = ak;
        }

        public override bool Invoke(global::Tabbles_decl.phTabble x)
        {
            // Uses F# generic equality, so the result follows whatever equality phTabble defines,
            // which is structural for F# records and unions.
            return x.Equals(ak, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    /// <summary>
    /// Sets the captured tree item's expansion from the global favorites flag. The flag is read
    /// when Invoke runs, not when the object is built, so a later change of the flag is honoured;
    /// for example, gCollapsedFavorites true gives IsExpanded false.
    /// </summary>
    [Serializable]
    internal class FavoritesExpander : FSharpFunc<Unit, Unit>
    {
        public global::System.Windows.Controls.TreeViewItem tvi;

        internal FavoritesExpander(global::System.Windows.Controls.TreeViewItem tvi)
            : base()
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            tvi.IsExpanded = !global::mainSplit1.gCollapsedFavorites;
            return null;
        }
    }

    /// <summary>
    /// Same rule for this node: IsExpanded becomes the negation of mainSplit1.gCollapsedComputer,
    /// read at invocation time.
    /// </summary>
    [Serializable]
    internal class ComputerExpander : FSharpFunc<Unit, Unit>
    {
        public global::System.Windows.Controls.TreeViewItem tvi;

        internal ComputerExpander(global::System.Windows.Controls.TreeViewItem tvi)
            : base()
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            tvi.IsExpanded = !global::mainSplit1.gCollapsedComputer;
            return null;
        }
    }

    /// <summary>
    /// Same rule again, this time driven by mainSplit1.gCollapsedWorkspace read at invocation time.
    /// </summary>
    [Serializable]
    internal class WorkspaceExpander : FSharpFunc<Unit, Unit>
    {
        public global::System.Windows.Controls.TreeViewItem tvi;

        internal WorkspaceExpander(global::System.Windows.Controls.TreeViewItem tvi)
            : base()
        {
            this.tvi = tvi;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            tvi.IsExpanded = !global::mainSplit1.gCollapsedWorkspace;
            return null;
        }
    }

    /// <summary>
    /// Empties the tree held by the captured file panel window. Items.Clear touches a WPF control,
    /// which only its owning dispatcher thread may access.
    /// </summary>
    [Serializable]
    internal class TreeClearer : FSharpFunc<Unit, Unit>
    {
        public global::BelmeVan.wnd_file_panel fp;

        internal TreeClearer(global::BelmeVan.wnd_file_panel fp)
            : base()
        {
            this.fp = fp;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            fp.tv.Items.Clear();
            return null;
        }
    }

    /// <summary>
    /// Lazy sequence over startFrontier that yields the head of the phTabble list in each frontier
    /// tuple, ignoring the TreeViewItem option and labParentsForMoving parts. Its state lives in
    /// pc: 0 means not started, 1 enumerator just opened, 2 an item just yielded, and 3 finished.
    /// Example: a frontier of ([a; b], ..) and ([c], ..) yields a, then c.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class TabbleFrontierEnumerator : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Tabbles_decl.phTabble>
    {
        /// <summary>
        /// Source list; it is the only state GetFreshEnumerator carries into a new instance.
        /// </summary>
        public FSharpList<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>> startFrontier;

        /// <summary>
        /// The frontier tuple read most recently; it is held only between yields and cleared on the
        /// next step.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving> matchValue;

        public FSharpList<global::Tabbles_decl.phTabble> akL;

        /// <summary>
        /// Enumerator over startFrontier, opened on the first step and disposed once the sequence
        /// ends or is closed.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>> @enum;

        /// <summary>
        /// State code read by GenerateNext, Close and CheckClose, as described on the class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Tabbles_decl.phTabble current;

        public TabbleFrontierEnumerator(FSharpList<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>> startFrontier, Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving> matchValue, FSharpList<global::Tabbles_decl.phTabble> akL, global::System.Collections.Generic.IEnumerator<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>> @enum, int pc, global::Tabbles_decl.phTabble current)
            : base()
        {
            this.startFrontier = startFrontier;
            this.matchValue = matchValue;
            this.akL = akL;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 when current holds a new item and 0 when the sequence is done; next is never
        /// assigned because each step yields a single value.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Tabbles_decl.phTabble> next)
        {
            // A finished sequence stays finished, so repeated calls keep returning 0.
            if (this.pc == 3)
            {
                this.current = default(global::Tabbles_decl.phTabble);
                return 0;
            }

            // pc 1 is only set inside this method and is replaced before the method returns, so a
            // call that starts with pc 1 goes straight to finishing.
            if (this.pc != 1)
            {
                if (this.pc == 2)
                {
                    // Drops the references to the previous tuple before advancing, so the
                    // enumerator does not hold them longer than needed.
                    this.akL = null;
                    this.matchValue = null;
                }
                else
                {
                    // First call: opens the enumerator over the frontier list and moves to state 1
                    // before reading the first tuple.
                    @enum = ((global::System.Collections.Generic.IEnumerable<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>>)startFrontier).GetEnumerator();
                    this.pc = 1;
                }

                if (@enum.MoveNext())
                {
                    this.matchValue = @enum.Current;
                    this.akL = this.matchValue.Item1;
                    this.pc = 2;
                    // Head of an empty phTabble list throws, so every frontier tuple must carry at
                    // least one element for enumeration to succeed.
                    this.current = this.akL.Head;
                    return 1;
                }
            }

            // Reached when the frontier is exhausted. The enumerator is disposed and set to null,
            // and because pc is now 3, Close skips a second disposal.
            this.pc = 3;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>>>(@enum);
            @enum = null;
            this.current = default(global::Tabbles_decl.phTabble);
            return 0;
        }

        /// <summary>
        /// Ends the sequence early from any state. Setting pc to 3 before disposing means a
        /// throwing Dispose still ends the loop; the exception is kept and rethrown once the state
        /// is final.
        /// </summary>
        public override void Close()
        {
            global::System.Exception ex = null;

            while (this.pc != 3)
            {
                try
                {
                    // In state 0 no enumerator has been opened yet, so there is nothing to
                    // dispose.
                    if (this.pc != 0)
                    {
                        this.pc = 3;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<Tuple<FSharpList<global::Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, global::Tabbles_decl.labParentsForMoving>>>(@enum);
                    }
                    this.pc = 3;
                    this.current = default(global::Tabbles_decl.phTabble);
                }
                catch (global::System.Exception exception_)
                {
                    ex = exception_;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Tells the sequence machinery whether Close has work to do; only states 1 and 2 may hold
        /// an open enumerator.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.pc)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override global::Tabbles_decl.phTabble LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Starts over at pc 0 with only startFrontier shared, so each enumeration walks the
        /// frontier from its beginning, independently of the others.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override global::System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble> GetFreshEnumerator()
        {
            return new global::mainRec.TabbleFrontierEnumerator(this.startFrontier, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Reads Misc.gShowTagsOfSubordinateUsers on every call, so the caller sees the flag's current
    /// value rather than one fixed at construction.
    /// </summary>
    [Serializable]
    internal class ShowSubordinateTagsFlag2 : FSharpFunc<Unit, bool>
    {
        internal ShowSubordinateTagsFlag2()
            : base()
        {
        }

        public override bool Invoke(Unit unitVar0)
        {
            return global::Misc.gShowTagsOfSubordinateUsers;
        }
    }

    /// <summary>
    /// First stage of a three-step curried function ending in quickFillTreeBg. It takes the
    /// cancellation token, the typing state, the precomputed tree data, the user data and a
    /// dispatcher priority, and returns a stage waiting for the next five values.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeFactory2 : OptimizedClosures.FSharpFunc<global::System.Threading.CancellationToken, global::Misc.che_cosa_sto_digitando_da_tastiera, global::Misc.suggestedTabblesComputationResult, global::Tabbles_decl.userData, global::System.Windows.Threading.DispatcherPriority, FSharpFunc<global::System.Windows.Controls.TreeView, FSharpFunc<global::System.Windows.Controls.WrapPanel, FSharpFunc<global::BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::System.Windows.Style, FSharpFunc<global::Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
    {
        internal QuickFillTreeFactory2()
            : base()
        {
        }

        /// <summary>
        /// No work is done here; the five arguments are only captured for the later stages.
        /// </summary>
        public override FSharpFunc<global::System.Windows.Controls.TreeView, FSharpFunc<global::System.Windows.Controls.WrapPanel, FSharpFunc<global::BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::System.Windows.Style, FSharpFunc<global::Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(global::System.Threading.CancellationToken cancToken, global::Misc.che_cosa_sto_digitando_da_tastiera ccsddt, global::Misc.suggestedTabblesComputationResult treeData, global::Tabbles_decl.userData uid, global::System.Windows.Threading.DispatcherPriority dp)
        {
            return new QuickFillTreeStage1(this, cancToken, ccsddt, treeData, uid, dp);
        }
    }

    /// <summary>
    /// Second stage, holding the first five arguments. Its Invoke accepts the tree view, the wrap
    /// panel, the selector control, the ho_digitato_qualcosa flag and the pattern.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeStage1 : OptimizedClosures.FSharpFunc<global::System.Windows.Controls.TreeView, global::System.Windows.Controls.WrapPanel, global::BelmeVan.uc_quick_tabble_selector, bool, string, FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::System.Windows.Style, FSharpFunc<global::Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public QuickFillTreeFactory2 factory;

        public global::System.Threading.CancellationToken cancToken;

        public global::Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

        public global::Misc.suggestedTabblesComputationResult treeData;

        public global::Tabbles_decl.userData uid;

        public global::System.Windows.Threading.DispatcherPriority dp;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal QuickFillTreeStage1(QuickFillTreeFactory2 factory, global::System.Threading.CancellationToken cancToken, global::Misc.che_cosa_sto_digitando_da_tastiera ccsddt, global::Misc.suggestedTabblesComputationResult treeData, global::Tabbles_decl.userData uid, global::System.Windows.Threading.DispatcherPriority dp)
            : base()
        {
            this.factory = factory;
            this.cancToken = cancToken;
            this.ccsddt = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.dp = dp;
        }

        /// <summary>
        /// Copies the captured values into locals and hands them, plus the five new ones, to the
        /// last stage; nothing on screen changes yet.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::System.Windows.Style, FSharpFunc<global::Misc.QuickOpenDisableDropDownMenu, Unit>>>>> Invoke(global::System.Windows.Controls.TreeView tv, global::System.Windows.Controls.WrapPanel wp_tabbles, global::BelmeVan.uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            var factory = this.factory;
            var cancToken = this.cancToken;
            var ccsddt = this.ccsddt;
            var treeData = this.treeData;
            var uid = this.uid;
            var dp = this.dp;
            return new QuickFillTreeInvoker2(factory, cancToken, ccsddt, treeData, uid, dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Final stage: once the remaining five values arrive, it calls quickFillTreeBg with all
    /// fifteen arguments.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeInvoker2 : OptimizedClosures.FSharpFunc<global::Misc.matching_criterion, global::System.Windows.Window, global::Tabbles_decl.arrange_mode_quick_dialog, global::System.Windows.Style, global::Misc.QuickOpenDisableDropDownMenu, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public QuickFillTreeFactory2 factory;

        public global::System.Threading.CancellationToken cancToken;

        public global::Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

        public global::Misc.suggestedTabblesComputationResult treeData;

        public global::Tabbles_decl.userData uid;

        public global::System.Windows.Threading.DispatcherPriority dp;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public QuickFillTreeStage1 stage;

        public global::System.Windows.Controls.TreeView tv;

        public global::System.Windows.Controls.WrapPanel wp_tabbles;

        public global::BelmeVan.uc_quick_tabble_selector ts;

        public bool ho_digitato_qualcosa;

        public string pat;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal QuickFillTreeInvoker2(QuickFillTreeFactory2 factory, global::System.Threading.CancellationToken cancToken, global::Misc.che_cosa_sto_digitando_da_tastiera ccsddt, global::Misc.suggestedTabblesComputationResult treeData, global::Tabbles_decl.userData uid, global::System.Windows.Threading.DispatcherPriority dp, QuickFillTreeStage1 stage, global::System.Windows.Controls.TreeView tv, global::System.Windows.Controls.WrapPanel wp_tabbles, global::BelmeVan.uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
            : base()
        {
            this.factory = factory;
            this.cancToken = cancToken;
            this.ccsddt = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.dp = dp;
            this.stage = stage;
            this.tv = tv;
            this.wp_tabbles = wp_tabbles;
            this.ts = ts;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        /// <summary>
        /// The argument order must match quickFillTreeBg's parameter list exactly. The last five
        /// values come straight from this call and the rest from the captured fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override Unit Invoke(global::Misc.matching_criterion mc, global::System.Windows.Window dialog_win, global::Tabbles_decl.arrange_mode_quick_dialog arm, global::System.Windows.Style tviStyle, global::Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
        {
            var cancToken = this.cancToken;
            var ccsddt = this.ccsddt;
            var treeData = this.treeData;
            var uid = this.uid;
            var dp = this.dp;
            var tv = this.tv;
            var wp_tabbles = this.wp_tabbles;
            var ts = this.ts;
            var ho_digitato_qualcosa = this.ho_digitato_qualcosa;
            var pat = this.pat;
            // Any result is discarded and null is returned as unit, so the only effect is that of
            // quickFillTreeBg itself.
            global::mainRec.quickFillTreeBg(cancToken, ccsddt, treeData, uid, dp, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// First of three stages that collect the fourteen arguments of
    /// riempi_lista_tabble_recenti_per_dialog_bg: the token, a dispatcher priority, the target
    /// ListView, the devoVedereSoloTabbleNormaliLocali flag and the wrap panel.
    /// </summary>
    [Serializable]
    internal class RecentTabbleListFactory : OptimizedClosures.FSharpFunc<global::System.Threading.CancellationToken, global::System.Windows.Threading.DispatcherPriority, global::System.Windows.Controls.ListView, bool, global::System.Windows.Controls.WrapPanel, FSharpFunc<global::BelmeVan.uc_quick_tabble_selector, FSharpFunc<global::Tabbles_decl.compact_sort, FSharpFunc<FSharpList<global::Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::Tabbles_decl.userData, Unit>>>>>>>>>>
    {
        internal RecentTabbleListFactory()
            : base()
        {
        }

        public override FSharpFunc<global::BelmeVan.uc_quick_tabble_selector, FSharpFunc<global::Tabbles_decl.compact_sort, FSharpFunc<FSharpList<global::Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::Tabbles_decl.userData, Unit>>>>>>>>> Invoke(global::System.Threading.CancellationToken canc, global::System.Windows.Threading.DispatcherPriority dp, global::System.Windows.Controls.ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, global::System.Windows.Controls.WrapPanel wp_tabbles)
        {
            return new RecentTabbleListStage1(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
        }
    }

    /// <summary>
    /// Second stage; it adds the selector control, the compact_sort value, the list of matching
    /// entries, the typing flag and the pattern.
    /// </summary>
    [Serializable]
    internal class RecentTabbleListStage1 : OptimizedClosures.FSharpFunc<global::BelmeVan.uc_quick_tabble_selector, global::Tabbles_decl.compact_sort, FSharpList<global::Tabbles_decl.logicalTabbleWithInitData>, bool, string, FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::Tabbles_decl.userData, Unit>>>>>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public RecentTabbleListFactory factory;

        public global::System.Threading.CancellationToken canc;

        public global::System.Windows.Threading.DispatcherPriority dp;

        public global::System.Windows.Controls.ListView lv_recenti;

        public bool devoVedereSoloTabbleNormaliLocali;

        public global::System.Windows.Controls.WrapPanel wp_tabbles;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal RecentTabbleListStage1(RecentTabbleListFactory factory, global::System.Threading.CancellationToken canc, global::System.Windows.Threading.DispatcherPriority dp, global::System.Windows.Controls.ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, global::System.Windows.Controls.WrapPanel wp_tabbles)
            : base()
        {
            this.factory = factory;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
        }

        /// <summary>
        /// aks_che_matchano_col_pat is captured as given. F# lists are immutable, so the final call
        /// receives exactly the entries present at this point.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<global::Misc.matching_criterion, FSharpFunc<global::System.Windows.Window, FSharpFunc<global::Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<global::Tabbles_decl.userData, Unit>>>> Invoke(global::BelmeVan.uc_quick_tabble_selector ts, global::Tabbles_decl.compact_sort cs, FSharpList<global::Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            var factory = this.factory;
            var canc = this.canc;
            var dp = this.dp;
            var lv_recenti = this.lv_recenti;
            var devoVedereSoloTabbleNormaliLocali = this.devoVedereSoloTabbleNormaliLocali;
            var wp_tabbles = this.wp_tabbles;
            return new RecentTabbleListInvoker(factory, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Last stage; it waits for the matching criterion, the dialog window, the arrange mode and the
    /// user data, then starts the fill.
    /// </summary>
    [Serializable]
    internal class RecentTabbleListInvoker : OptimizedClosures.FSharpFunc<global::Misc.matching_criterion, global::System.Windows.Window, global::Tabbles_decl.arrange_mode_quick_dialog, global::Tabbles_decl.userData, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public RecentTabbleListFactory factory;

        public global::System.Threading.CancellationToken canc;

        public global::System.Windows.Threading.DispatcherPriority dp;

        public global::System.Windows.Controls.ListView lv_recenti;

        public bool devoVedereSoloTabbleNormaliLocali;

        public global::System.Windows.Controls.WrapPanel wp_tabbles;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public RecentTabbleListStage1 stage;

        public global::BelmeVan.uc_quick_tabble_selector ts;

        public global::Tabbles_decl.compact_sort cs;

        public FSharpList<global::Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat;

        public bool ho_digitato_qualcosa;

        public string pat;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal RecentTabbleListInvoker(RecentTabbleListFactory factory, global::System.Threading.CancellationToken canc, global::System.Windows.Threading.DispatcherPriority dp, global::System.Windows.Controls.ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, global::System.Windows.Controls.WrapPanel wp_tabbles, RecentTabbleListStage1 stage, global::BelmeVan.uc_quick_tabble_selector ts, global::Tabbles_decl.compact_sort cs, FSharpList<global::Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
            : base()
        {
            this.factory = factory;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
            this.stage = stage;
            this.ts = ts;
            this.cs = cs;
            this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        /// <summary>
        /// Merges the ten captured values with the four new ones in the parameter order of
        /// riempi_lista_tabble_recenti_per_dialog_bg; nothing runs until this call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override Unit Invoke(global::Misc.matching_criterion mc, global::System.Windows.Window dialog_win, global::Tabbles_decl.arrange_mode_quick_dialog arm, global::Tabbles_decl.userData uid)
        {
            var canc = this.canc;
            var dp = this.dp;
            var lv_recenti = this.lv_recenti;
            var devoVedereSoloTabbleNormaliLocali = this.devoVedereSoloTabbleNormaliLocali;
            var wp_tabbles = this.wp_tabbles;
            var ts = this.ts;
            var cs = this.cs;
            var aks_che_matchano_col_pat = this.aks_che_matchano_col_pat;
            var ho_digitato_qualcosa = this.ho_digitato_qualcosa;
            var pat = this.pat;
            // canc is passed unchanged, so cancelling its source also affects the fill started
            // here.
            global::mainRec.riempi_lista_tabble_recenti_per_dialog_bg(canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat, mc, dialog_win, arm, uid);
            return null;
        }
    }
}
