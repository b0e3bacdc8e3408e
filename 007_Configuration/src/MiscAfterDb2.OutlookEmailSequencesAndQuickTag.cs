using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

/// <summary>The mail add-in's requests: the tagged e-mails, and the search for e-mails with given tags.</summary>
public static partial class MiscAfterDb2
{
    /// <summary>What happens when the quick-open dialog of the mail add-in closes (see QuickCombineResultHandler).</summary>
    internal static FSharpFunc<wnd_quick_combine, FSharpFunc<TArg, FSharpFunc<userData, Unit>>> quickCombineContinuation<TArg>(FSharpRef<Misc.quick_dialog_result> result)
    {
        return new QuickCombineResultHandler<TArg>(result);
    }

    /// <summary>Messages of the mail add-in that no other branch handles are written to the log.</summary>
    internal static void handleMessageFromOutlookRealOrDelayed(XElement root)
    {
        Misc.myLog.printDisp.Invoke("msg from outlook not handled: " + root.Name.LocalName);
    }

    /// <summary>Tabbles in the order of their names, so one set of tags always gives the same combination.</summary>
    [Serializable]
    internal class TabbleSortComparer : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, logicalTabbleWithInitData, int>
    {
        public override int Invoke(logicalTabbleWithInitData a, logicalTabbleWithInitData b)
        {
            return Misc.atom_comparison_by_name(a.ltiLt, b.ltiLt);
        }
    }

    /// <summary>The tabbles chosen in the quick-open dialog (read on its dispatcher).</summary>
    [Serializable]
    internal class SelectedTabblesGetter : FSharpFunc<Unit, FSharpList<logicalTabbleWithInitData>>
    {
        public wnd_quick_combine wnd;
        internal SelectedTabblesGetter(wnd_quick_combine wnd) { this.wnd = wnd; }
        public override FSharpList<logicalTabbleWithInitData> Invoke(Unit unitVar0)
        {
            return SeqModule.ToList(new mainRec.TabbleSearchSource(wnd, null, null, null, null, 0, null));
        }
    }

    /// <summary>A lazily built sequence over the items of a source, in the shape the module's sequences are created with.</summary>
    internal abstract class MappedSequence<a, b> : IEnumerable<b>
    {
        protected abstract IEnumerable<b> items();
        public IEnumerator<b> GetEnumerator() { return items().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One &lt;tag name="..."/&gt; element per tag (of the tag tabbles among the given ones).</summary>
    internal sealed class EmailSearchTagElements : MappedSequence<logicalTabbleWithInitData, XElement>
    {
        public FSharpList<logicalTabbleWithInitData> tabbles;
        internal EmailSearchTagElements(FSharpList<logicalTabbleWithInitData> tabbles, object s1, object s2, object s3, object s4, object s5, int pc, XElement current) { this.tabbles = tabbles; }
        protected override IEnumerable<XElement> items()
        {
            foreach (var t in tabbles)
            {
                var s = t.ltiLt as phTabble.Pts;
                var tag = s != null ? s.Item as physicalTabbleSet.PtsTag : null;
                if (tag != null) yield return new XElement(XName.Get("tag"), new XAttribute(XName.Get("name"), tag.Item.pgName));
            }
        }
    }

    /// <summary>The e-mails the add-in sent (subject and command line), as generic items of the user.</summary>
    internal sealed class EmailCtSequence : MappedSequence<XElement, ctInDbFormat>
    {
        public userData ud;
        public IEnumerable<XElement> emails;
        internal EmailCtSequence(userData ud, IEnumerable<XElement> emails, object s1, object s2, object s3, object s4, int pc, ctInDbFormat current) { this.ud = ud; this.emails = emails; }
        protected override IEnumerable<ctInDbFormat> items()
        {
            foreach (var e in emails)
                yield return ctInDbFormat.NewCtGen(new logicalGeneric(e.Attribute(XName.Get("command_line")).Value, ud.udUid, e.Attribute(XName.Get("subject")).Value));
        }
    }

    /// <summary>Each tabble of the located e-mail opens from the ground floor.</summary>
    internal sealed class TabbleHtwaSequence : MappedSequence<logicalTabbleWithInitData, Tuple<logicalTabbleWithInitData, HtwaHandle>>
    {
        public FSharpList<logicalTabbleWithInitData> tabbles;
        internal TabbleHtwaSequence(FSharpList<logicalTabbleWithInitData> tabbles, object s1, object s2, int pc, object current) { this.tabbles = tabbles; }
        protected override IEnumerable<Tuple<logicalTabbleWithInitData, HtwaHandle>> items()
        {
            return tabbles.Select(t => Tuple.Create(t, HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none)));
        }
    }

    /// <summary>Opens the quick-tag dialog for the e-mails, called from the mail add-in.</summary>
    [Serializable]
    internal class QuickTagEmailsAction : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<Misc.whoCalledQuickCategorize, FSharpFunc<bool, FSharpFunc<userData, Unit>>>> uiQuickTagOrUntagCts;
        public userData ud;
        public FSharpList<ctInDbFormat> cts;
        internal QuickTagEmailsAction(FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<Misc.whoCalledQuickCategorize, FSharpFunc<bool, FSharpFunc<userData, Unit>>>> uiQuickTagOrUntagCts, userData ud, FSharpList<ctInDbFormat> cts)
        {
            this.uiQuickTagOrUntagCts = uiQuickTagOrUntagCts;
            this.ud = ud;
            this.cts = cts;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            return FSharpFunc<FSharpList<ctInDbFormat>, Misc.whoCalledQuickCategorize>.InvokeFast(uiQuickTagOrUntagCts, cts, Misc.whoCalledQuickCategorize.WcqPopupMessage, false, ud);
        }
    }
}
