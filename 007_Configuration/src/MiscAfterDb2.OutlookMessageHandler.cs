/*
 * Routes XML messages from Outlook by the local name of the root element. It can tag emails,
 * locate an email among its tabbles, or open a quick tag-combination dialog whose outcome sends a
 * search request back to Outlook. OutlookMessageHandler.Invoke reads the root, logs it and runs
 * the matching branch, mostly through the UI dispatcher; any other name goes to
 * handleMessageFromOutlookRealOrDelayed. For the quick-open branch, a chain of curried closure
 * wrappers hands a shared result cell and the dialog window on to quickCombineContinuation. The
 * file also defines a two-case union, preference, for untag choices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Microsoft.FSharp.Core;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Data.SqlClient;
using System.Windows.Interop;
using SendKeys = System.Windows.Forms.SendKeys;
using System.ServiceModel.Web;
using Microsoft.FSharp.Collections;
using System.Windows.Controls.Primitives;
using BelmeVan;

public static partial class MiscAfterDb2
{
    internal partial class UsageUpdateAction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Puts the user-entered tabbles into TabbleSortComparer's order and wraps them in a combo
        /// formula. That one formula is then recorded in the visited-locations history and used for
        /// the database usage update. History and usage therefore see the tabbles in the comparer's
        /// order, not the order they were entered.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            Tabbles_decl.formulaWithData formula = Tabbles_decl.formulaWithData.NewFkdCombo(
                ListModule.SortWith<Tabbles_decl.logicalTabbleWithInitData>(
                    new TabbleSortComparer(), aks_inserite_dall_utente));
            Misc.updateVisitedLocationsHistory(formula);
            dbFunctionsWithTransactions.update_usage_of_formula<int>(
                Tabbles_decl.formulaOfFormulaWithData(formula), uid.udUid);
            // null stands for the F# unit value returned by every Invoke in this file.
            return null;
        }
    }

    /// <summary>
    /// Runs when the quick-combine dialog has closed. It turns the tabbles selected in the window
    /// into a find_emails_which_have_these_tags request for Outlook, and also starts the usage
    /// update for that selection.
    /// </summary>
    [Serializable]
    internal class QuickCombineResultHandler<TArg> :
        OptimizedClosures.FSharpFunc<wnd_quick_combine, TArg, Tabbles_decl.userData, Unit>
    {
        /// <summary>
        /// Shared reference cell, read only when Invoke runs, so it holds the value stored by the
        /// time the dialog closed rather than at construction.
        /// </summary>
        public FSharpRef<Misc.quick_dialog_result> result;

        internal QuickCombineResultHandler(FSharpRef<Misc.quick_dialog_result> result)
        {
            this.result = result;
        }

        public override Unit Invoke(wnd_quick_combine wnd, TArg mfp, Tabbles_decl.userData uid)
        {
            // Only the result case with tag 2 goes on; every other case returns without reading
            // the window, touching usage or contacting Outlook.
            if (result.contents.Tag != 2)
            {
                return null;
            }

            // The window is a WPF object, so its selection is read through the dispatcher on the
            // thread that owns it, and the list is returned to this caller.
            FSharpList<Tabbles_decl.logicalTabbleWithInitData> tabbles =
                Tabbles_decl.RunOnDispatcher<object, FSharpList<Tabbles_decl.logicalTabbleWithInitData>>(
                    null, DispatcherPriority.Normal, new SelectedTabblesGetter(wnd));
            FSharpList<XElement> tagElements = SeqModule.ToList<XElement>(
                new EmailSearchTagElements(tabbles, null, null, null, null, null, 0, null));
            // With no tag elements nothing is sent and no usage is recorded, so an empty selection
            // leaves no trace.
            if (tagElements.IsEmpty)
            {
                return null;
            }

            // The usage update starts on a new thread and is not awaited, so the database write
            // may still be running after the request below has been sent to Outlook.
            Misc.execInThreadForceNewThread.Invoke(new UsageUpdateAction(uid, tabbles));
            XElement request = new XElement(XName.Get("find_emails_which_have_these_tags"), tagElements);
            Misc.sendXmlToOutlook(new XDocument(request));
            return null;
        }
    }

    /// <summary>
    /// Generic type function passed as contAfterClose in the quick-open branch. Each call to
    /// Specialize yields a QuickCombineInvoker for the requested TArg that keeps a reference back
    /// to this instance.
    /// </summary>
    [Serializable]
    internal class QuickCombineTypeFunc : FSharpTypeFunc
    {
        internal QuickCombineTypeFunc()
        {
        }

        public override object Specialize<TArg>()
        {
            return new QuickCombineInvoker<TArg>(this);
        }
    }

    [Serializable]
    internal class QuickCombineInvoker<TArg> :
        OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, wnd_quick_combine, TArg, Tabbles_decl.userData, Unit>
    {
        public QuickCombineTypeFunc TypeFunc;

        internal QuickCombineInvoker(QuickCombineTypeFunc typeFunc)
        {
            TypeFunc = typeFunc;
        }

        /// <summary>
        /// Builds the continuation for the given result cell and applies it to window, argument and
        /// user data in one InvokeFast call, without making each partial application separately.
        /// </summary>
        public override Unit Invoke(FSharpRef<Misc.quick_dialog_result> result, wnd_quick_combine wnd, TArg mfp, Tabbles_decl.userData uid)
        {
            return FSharpFunc<wnd_quick_combine, TArg>.InvokeFast<Tabbles_decl.userData, Unit>(
                quickCombineContinuation<TArg>(result), wnd, mfp, uid);
        }
    }

    /// <summary>
    /// Final stage of the curried chain; it passes the user data unchanged to the wrapped action.
    /// </summary>
    [Serializable]
    internal class UserDataActionWrapper : FSharpFunc<Tabbles_decl.userData, Unit>
    {
        public FSharpFunc<Tabbles_decl.userData, Unit> InnerAction;

        internal UserDataActionWrapper(FSharpFunc<Tabbles_decl.userData, Unit> innerAction)
        {
            InnerAction = innerAction;
        }

        public override Unit Invoke(Tabbles_decl.userData ud)
        {
            return InnerAction.Invoke(ud);
        }
    }

    [Serializable]
    internal class CurriedUserDataWrapper<TArg> : FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>
    {
        public FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>> InnerFunc;

        internal CurriedUserDataWrapper(FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>> innerFunc)
        {
            InnerFunc = innerFunc;
        }

        /// <summary>
        /// Applies the inner function to the argument, then wraps the function it returns, so each
        /// later stage is again a separate closure object.
        /// </summary>
        public override FSharpFunc<Tabbles_decl.userData, Unit> Invoke(TArg arg)
        {
            FSharpFunc<Tabbles_decl.userData, Unit> next = InnerFunc.Invoke(arg);
            return new UserDataActionWrapper(next);
        }
    }

    /// <summary>
    /// Adapts a continuation that takes any wnd_quick_combine into one that takes TWindow. The
    /// constraint lets the TWindow value be passed to InnerFunc as it is.
    /// </summary>
    [Serializable]
    internal class QuickComboCurryWrapper<TWindow, TArg> :
        FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>
        where TWindow : wnd_quick_combine
    {
        public FSharpFunc<wnd_quick_combine, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>> InnerFunc;

        internal QuickComboCurryWrapper(FSharpFunc<wnd_quick_combine, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>> innerFunc)
        {
            InnerFunc = innerFunc;
        }

        public override FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>> Invoke(TWindow wnd)
        {
            FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>> next = InnerFunc.Invoke(wnd);
            return new CurriedUserDataWrapper<TArg>(next);
        }
    }

    [Serializable]
    internal class QuickComboFactory<TWindow, TArg> :
        FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>>
        where TWindow : wnd_quick_combine
    {
        internal QuickComboFactory()
        {
        }

        /// <summary>
        /// Called with the dialog's result cell. It builds quickCombineContinuation for that cell
        /// and adapts its window parameter to TWindow, so the same cell reaches the later stages.
        /// </summary>
        public override FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>> Invoke(FSharpRef<Misc.quick_dialog_result> result)
        {
            FSharpFunc<wnd_quick_combine, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>> continuation =
                quickCombineContinuation<TArg>(result);
            return new QuickComboCurryWrapper<TWindow, TArg>(continuation);
        }
    }

    /// <summary>
    /// Work item run on the dispatcher for quick_open_tags_in_outlook. It opens the quick-open
    /// tabbles UI with the factory above as the callback that receives the result cell.
    /// </summary>
    [Serializable]
    internal class QuickOpenTabblesAction<TOpt1, TOpt2, TOpt3, TWindow, TArg> : FSharpFunc<Unit, Unit>
        where TWindow : wnd_quick_combine
    {
        public FSharpFunc<FSharpOption<TOpt1>, FSharpFunc<FSharpOption<TOpt2>, FSharpFunc<FSharpOption<TOpt3>,
            FSharpFunc<FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>>,
            FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles;
        public Tabbles_decl.userData ud;
        public FSharpTypeFunc contAfterClose;

        internal QuickOpenTabblesAction(
            FSharpFunc<FSharpOption<TOpt1>, FSharpFunc<FSharpOption<TOpt2>, FSharpFunc<FSharpOption<TOpt3>,
                FSharpFunc<FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>>,
                FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles,
            Tabbles_decl.userData ud,
            FSharpTypeFunc contAfterClose)
        {
            this.uiQuickOpenTabbles = uiQuickOpenTabbles;
            this.ud = ud;
            this.contAfterClose = contAfterClose;
        }

        /// <summary>
        /// onClose is a new factory on every run, so no state is carried from one dialog to the
        /// next.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            QuickComboFactory<TWindow, TArg> onClose = new QuickComboFactory<TWindow, TArg>();
            Misc.QuickOpenDisableDropDownMenu menuOption = Misc.QuickOpenDisableDropDownMenu.Qod_disableDropdownMenu;
            // The three option arguments are null, which is how F# None is represented. The
            // drop-down menu is disabled, and the function produced by those five arguments is
            // finally applied to ud.
            return FSharpFunc<FSharpOption<TOpt1>, FSharpOption<TOpt2>>.InvokeFast<
                    FSharpOption<TOpt3>,
                    FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>>,
                    Misc.QuickOpenDisableDropDownMenu,
                    FSharpFunc<Tabbles_decl.userData, Unit>>(
                    uiQuickOpenTabbles, null, null, null, onClose, menuOption)
                .Invoke(ud);
        }
    }

    /// <summary>
    /// Entry point for one Outlook message. It holds the three UI operations it may call and the
    /// received document.
    /// </summary>
    [Serializable]
    internal class OutlookMessageHandler<TOpt1, TOpt2, TOpt3, TWindow, TArg> : FSharpFunc<Unit, Unit>
        where TWindow : wnd_quick_combine
    {
        public FSharpFunc<FSharpOption<TOpt1>, FSharpFunc<FSharpOption<TOpt2>, FSharpFunc<FSharpOption<TOpt3>,
            FSharpFunc<FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>>,
            FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles;
        public FSharpFunc<FSharpOption<Misc.ctToHighlight>,
            FSharpFunc<FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>,
            FSharpFunc<Tabbles_decl.userData, Unit>>> createComboSearchDesktop;
        public FSharpFunc<FSharpList<Tabbles_decl.ctInDbFormat>,
            FSharpFunc<Misc.whoCalledQuickCategorize, FSharpFunc<bool, FSharpFunc<Tabbles_decl.userData, Unit>>>> uiQuickTagOrUntagCts;
        /// <summary>
        /// Root must be present; Invoke reads it without a null check.
        /// </summary>
        public XDocument xdoc;

        internal OutlookMessageHandler(
            FSharpFunc<FSharpOption<TOpt1>, FSharpFunc<FSharpOption<TOpt2>, FSharpFunc<FSharpOption<TOpt3>,
                FSharpFunc<FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<TWindow, FSharpFunc<TArg, FSharpFunc<Tabbles_decl.userData, Unit>>>>,
                FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles,
            FSharpFunc<FSharpOption<Misc.ctToHighlight>,
                FSharpFunc<FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>,
                FSharpFunc<Tabbles_decl.userData, Unit>>> createComboSearchDesktop,
            FSharpFunc<FSharpList<Tabbles_decl.ctInDbFormat>,
                FSharpFunc<Misc.whoCalledQuickCategorize, FSharpFunc<bool, FSharpFunc<Tabbles_decl.userData, Unit>>>> uiQuickTagOrUntagCts,
            XDocument xdoc)
        {
            this.uiQuickOpenTabbles = uiQuickOpenTabbles;
            this.createComboSearchDesktop = createComboSearchDesktop;
            this.uiQuickTagOrUntagCts = uiQuickTagOrUntagCts;
            this.xdoc = xdoc;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The user data is fetched once and used by every branch, including the tags written,
            // the item built and the UI calls.
            Tabbles_decl.userData ud = Misc.getUid();
            XElement root = xdoc.Root;
            Misc.myLog.printDisp.Invoke(string.Concat("msg from outlook: ", root.ToString()));

            // Each email element becomes a ct item through EmailCtSequence, and the whole list is
            // built here on the calling thread. Only the quick tag/untag UI is then run on the
            // dispatcher.
            if (string.Equals(root.Name.LocalName, "i_need_to_tag_emails"))
            {
                IEnumerable<XElement> emails = root.Elements(XName.Get("email"));
                FSharpList<Tabbles_decl.ctInDbFormat> cts = SeqModule.ToList<Tabbles_decl.ctInDbFormat>(
                    new EmailCtSequence(ud, emails, null, null, null, null, 0, null));
                return Tabbles_decl.RunOnDispatcher<object, Unit>(
                    null, DispatcherPriority.Normal, new QuickTagEmailsAction(uiQuickTagOrUntagCts, ud, cts));
            }

            if (string.Equals(root.Name.LocalName, "locate_email"))
            {
                // Both subject and command_line are required: when one is absent, Attribute
                // returns null and reading Value throws.
                string subject = root.Attribute(XName.Get("subject")).Value;
                string commandLine = root.Attribute(XName.Get("command_line")).Value;
                // The generic item gets the command line, the user's uid and the subject, in that
                // argument order. getTabblesOfCtIncludingFextensionWithData then looks up which
                // tabbles it has.
                Tabbles_decl.ctInDbFormat ct = Tabbles_decl.ctInDbFormat.NewCtGen(
                    new Tabbles_decl.logicalGeneric(commandLine, ud.udUid, subject));
                FSharpList<Tabbles_decl.logicalTabbleWithInitData> tabbles =
                    dbFunctionsWithTransactions.getTabblesOfCtIncludingFextensionWithData("locate-in-outlook", ct, ud);
                // An email with no tabbles shows an error popup and stops, so the search desktop
                // is never opened with an empty list.
                if (tabbles.IsEmpty)
                {
                    popup.showPopupNoLists(Resource1.error, Resource1.theGivenEmailIsNotTagged,
                        Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError);
                    return null;
                }

                // Unlike the other branches, this runs on the current thread and not through
                // RunOnDispatcher. It opens a combo search desktop with the located email marked
                // for highlight (flag true), and each tabble is paired with a handle by
                // TabbleHtwaSequence.
                return FSharpFunc<FSharpOption<Misc.ctToHighlight>,
                        FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>>
                    .InvokeFast<Tabbles_decl.userData, Unit>(
                        createComboSearchDesktop,
                        FSharpOption<Misc.ctToHighlight>.Some(new Misc.ctToHighlight(ct, true)),
                        SeqModule.ToList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>(
                            new TabbleHtwaSequence(tabbles, null, null, 0, null)),
                        ud);
            }

            if (string.Equals(root.Name.LocalName, "quick_open_tags_in_outlook"))
            {
                // The type function is created and passed into the action, but the close logic
                // reaches quickCombineContinuation through the factory built in
                // QuickOpenTabblesAction.Invoke.
                FSharpTypeFunc contAfterClose = new QuickCombineTypeFunc();
                return Tabbles_decl.RunOnDispatcher<object, Unit>(
                    null, DispatcherPriority.Normal,
                    new QuickOpenTabblesAction<TOpt1, TOpt2, TOpt3, TWindow, TArg>(uiQuickOpenTabbles, ud, contAfterClose));
            }

            // Any root name other than the three above is handed on unchanged, and this handler
            // returns without further work.
            handleMessageFromOutlookRealOrDelayed(xdoc.Root);
            return null;
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class UntagChoice
    {
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Auto,
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(
            Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public partial class preference :
            IEquatable<preference>, IStructuralEquatable,
            IComparable<preference>, IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// 0 for ArnYesSimple and 1 for ArnYesRecursive; no other value is ever assigned.
            /// </summary>
            internal readonly int _tag;

            public int Tag => _tag;
            public bool IsArnYesSimple => Tag == 0;
            public bool IsArnYesRecursive => Tag == 1;

            /// <summary>
            /// Neither case carries data, so each case has a single shared instance that the static
            /// properties return, and no new object is made per use.
            /// </summary>
            internal static readonly preference _unique_ArnYesSimple =
                new preference(0);

            internal static readonly preference _unique_ArnYesRecursive =
                new preference(1);

            internal preference(int _tag)
            {
                this._tag = _tag;
            }

            public static preference ArnYesSimple
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(
                    Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_ArnYesSimple;
                }
            }

            public static preference ArnYesRecursive
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(
                    Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_ArnYesRecursive;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute. The "%+0.8A" structured format renders the
            /// value through F# printf, so the debugger shows the case name.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<
                        Microsoft.FSharp.Core.FSharpFunc<MiscAfterDb2.UntagChoice.preference, string>>(
                            new Microsoft.FSharp.Core.PrintfFormat<
                                Microsoft.FSharp.Core.FSharpFunc<
                                    MiscAfterDb2.UntagChoice.preference, string>,
                                Microsoft.FSharp.Core.Unit,
                                string,
                                string,
                                string>("%+0.8A")).Invoke(this);
            }
        }
    }
}
