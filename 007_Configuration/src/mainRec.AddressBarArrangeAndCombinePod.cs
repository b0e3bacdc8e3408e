/*
 * Holds helpers that arrange the file panel's address bar of blocks and its combine pod. They are
 * written as F# function objects and as plain handler objects, so they can be passed to F# list
 * functions and to WPF events. ArrangeBlockAction uses SameTabblePredicate to find the entry in
 * FilePanel.ats that matches each block's control, then calls flyNewAddressBarTabble with or
 * without a start point. AnimationFinishedHandler removes tfake's element from the animation
 * canvas and shows the real control again. PtsVisibilityFilter and CombinePodFilter are predicates
 * over tabble entries and over panel children.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;

public static partial class mainRec
{

    /// <summary>
    /// Yields, in child order, only the children of sp_atb that are atb_block and skips anything
    /// else, such as a combine pod. Being an iterator, it reads the children when enumerated, not
    /// when called.
    /// </summary>
    internal static IEnumerable<atb_block> PanelBlockSequence(wnd_file_panel fp)
    {
        foreach (UIElement ch in fp.sp_atb.Children) {
            if (ch is atb_block) yield return (atb_block)ch;
        }
    }

    /// <summary>
    /// Holds when an entry's key and the control's key are equal after both go through
    /// Misc.makePositive with the same uid, so raw keys are never compared directly. ListUtils.pick
    /// uses it to select the first matching entry.
    /// </summary>
    [Serializable]
    internal class SameTabblePredicate : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
    {
        public Tabbles_decl.userData uid;
        public TabbleControl TabbleControl;

        internal SameTabblePredicate(Tabbles_decl.userData uid, TabbleControl tc)
        {
            this.uid = uid;
            this.TabbleControl = tc;
        }

        public override bool Invoke(Tabbles_decl.activeTabbleAndData x)
        {
            Tabbles_decl.phTabble a = Misc.makePositive<Tabbles_decl.userData>(x.atdAt.at_ak, uid);
            Tabbles_decl.phTabble b = Misc.makePositive<Tabbles_decl.userData>(TabbleControl.ak, uid);
            // Uses F# generic structural equality, so union cases and their contents must match,
            // not the references.
            return a.Equals((object)b, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    internal sealed class AnimationFinishedHandler
    {
        public wnd_file_panel FilePanel;
        public TabbleControl TabbleControl;
        public TabbleControl tfake;

        public AnimationFinishedHandler(wnd_file_panel fp, TabbleControl tc, TabbleControl tfake)
        {
            this.FilePanel = fp;
            this.TabbleControl = tc;
            this.tfake = tfake;
        }

        /// <summary>
        /// Its signature matches EventHandler, so it can be attached to a completion event.
        /// Removing tfake's element and making the real control Visible happen together in one
        /// call.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        {
            FilePanel.canvas_anim.Children.Remove(tfake.uiel);
            TabbleControl.uiel.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Matches each shown block to its open tabble by key and starts flyNewAddressBarTabble with the block's control.
    /// </summary>
    [Serializable]
    internal class ArrangeBlockAction : FSharpFunc<atb_block, Unit>
    {
        public wnd_file_panel FilePanel;
        public Tabbles_decl.userData uid;
        public Duration durata_animaz;

        internal ArrangeBlockAction(wnd_file_panel fp, Tabbles_decl.userData uid, Duration durata_animaz)
        {
            this.FilePanel = fp;
            this.uid = uid;
            this.durata_animaz = durata_animaz;
        }

        public override Unit Invoke(atb_block ab)
        {
            // Forces a layout pass so the block's control has its current position before it is
            // located and handed to flyNewAddressBarTabble.
            ab.UpdateLayout();
            TabbleControl tc2 = Misc.tcOfAtbBlock(ab);
            // F# represents None as null, so the null check that follows means no open tabble
            // matched the block's control.
            FSharpOption<Tabbles_decl.activeTabbleAndData> at = ListUtils.pick<Tabbles_decl.activeTabbleAndData>(new SameTabblePredicate(uid, tc2), FilePanel.ats);
            if (at != null) {
                Tabbles_decl.activeTabbleAndData dade = at.Value;
                Tabbles_decl.HtwaHandle anon_2 = dade.atdAt.at_htwa;
                // The casts show that tag 2 is Htwa_from_file_panel and tag 0 is
                // Htwa_from_ground_floor. Any other tag does nothing and returns unit.
                switch (anon_2.Tag) {
                    case 2:
                        {
                            Tabbles_decl.HtwaHandle.Htwa_from_file_panel anon_2_2 = (Tabbles_decl.HtwaHandle.Htwa_from_file_panel)anon_2;
                            if (anon_2_2.Item is Tabbles_decl.htwagf.Htwagf_some)
                            {
                                Tabbles_decl.htwagf.Htwagf_some anon_2_3 = (Tabbles_decl.htwagf.Htwagf_some)anon_2_2.Item;
                                Point p = anon_2_3.Item.Item2;
                                // The start point is passed on only when the file-panel handle
                                // carries one; otherwise flyNewAddressBarTabble gets no point.
                                flyNewAddressBarTabble(FilePanel, uid, durata_animaz, tc2, FSharpOption<Point>.Some(p));
                            }
                            else { flyNewAddressBarTabble(FilePanel, uid, durata_animaz, tc2, null); }
                            // Null is the runtime value of F# unit, so returning it ends the
                            // action normally.
                            return null;
                        }
                    case 0:
                        {
                            Tabbles_decl.HtwaHandle.Htwa_from_ground_floor anon_2_4 = (Tabbles_decl.HtwaHandle.Htwa_from_ground_floor)anon_2;
                            if (anon_2_4.Item is Tabbles_decl.htwagf.Htwagf_some)
                            {
                                // A ground-floor handle that carries a point is not flown; it is
                                // reported through fail2 instead.
                                return Tabbles_decl.fail2<Unit>("bv9fobggbl");
                            }
                            else { flyNewAddressBarTabble(FilePanel, uid, durata_animaz, tc2, null); }
                            return null;
                        }
                    default:
                        return null;
                }
            }
            else
            {
                // Reached when no entry in FilePanel.ats matches the block, which is treated as a
                // failure.
                return Tabbles_decl.fail2<Unit>("sc81.,s-£");
            }
        }
    }

    [Serializable]
    internal class PtsVisibilityFilter : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
    {
        internal PtsVisibilityFilter()
        {
        }

        /// <summary>
        /// Returns false only for a Pts key whose set is tagged PtsFolder; every other key, Pts or
        /// not, passes.
        /// </summary>
        public override bool Invoke(Tabbles_decl.activeTabbleAndData at)
        {
            Tabbles_decl.phTabble anon_1 = at.atdAt.at_ak;
            if (anon_1 is Tabbles_decl.phTabble.Pts)
            {
                Tabbles_decl.phTabble.Pts anon_1_2 = (Tabbles_decl.phTabble.Pts)anon_1;
                return !(anon_1_2.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder);
            }
            return true;
        }
    }

    /// <summary>
    /// Unlike PanelBlockSequence, it yields every child of sp_atb, so a filter such as
    /// CombinePodFilter can pick out elements that are not blocks.
    /// </summary>
    internal static IEnumerable<UIElement> PanelChildrenSequence2(wnd_file_panel fp)
    {
        foreach (UIElement ch in fp.sp_atb.Children) {
            yield return ch;
        }
    }

    [Serializable]
    internal class CombinePodFilter : FSharpFunc<UIElement, bool>
    {
        internal CombinePodFilter()
        {
        }

        public override bool Invoke(UIElement ch)
        {
            // A type test only: any ucCombinePod child matches, whatever its state.
            return ch is ucCombinePod;
        }
    }

    [Serializable]
    internal sealed class CombineTipClickHandler
    {
        public CombineTipClickHandler()
        {
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // Sets the shared counter gCountShowCombineTipInAtb to 100, then opens the help page
            // through openUrlInBrowserSafe.
            Globals.gCountShowCombineTipInAtb = 100;
            Tabbles_decl.openUrlInBrowserSafe("http://manual.example/wiki/index.php?title=Tabbles_Manual_%28EN%29#The_Combine_function:_see_the_files_that_several_tabbles_have_in_common.");
        }
    }

    [Serializable]
    internal sealed partial class CombinePodRemover
    {
        /// <summary>
        /// Both the panel and the pod are captured at construction and stay public fields, so they
        /// can be read when the remover runs.
        /// </summary>
        public wnd_file_panel FilePanel;
        public ucCombinePod CombinePod;

        public CombinePodRemover(wnd_file_panel fp, ucCombinePod ucp)
        {
            this.FilePanel = fp;
            this.CombinePod = ucp;
        }
    }
}
