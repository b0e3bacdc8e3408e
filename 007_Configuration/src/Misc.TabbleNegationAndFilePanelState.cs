using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

/// <summary>Tabbles as values (negation, names, folders) and helpers of the file panels and their windows.</summary>
public static partial class Misc
{
    // ---- tabbles ----

    /// <summary>A negative tabble: items without a tag, without an extension, untagged or not links.</summary>
    public static bool ak_is_neg(phTabble ak)
    {
        var w = ak as phTabble.Ptw;
        return w != null && (w.Item is physicalTabbleWhere.PtwDoesNotHaveTag || w.Item is physicalTabbleWhere.PtwExtensionIsNot
            || w.Item is physicalTabbleWhere.PtwIsNotTagged || w.Item is physicalTabbleWhere.PtwIsNotAnUrl);
    }

    /// <summary>The negation of a tabble that has one: a tag, an extension, "tagged" or "link".</summary>
    public static phTabble negaAk(phTabble ak, int uid)
    {
        var s = ak as phTabble.Pts;
        if (s != null)
        {
            var t = s.Item as physicalTabbleSet.PtsTag;
            if (t != null) return phTabble.NewPtw(physicalTabbleWhere.NewPtwDoesNotHaveTag(t.Item, uid));
            var tg = s.Item as physicalTabbleSet.PtsIsTagged;
            if (tg != null) return phTabble.NewPtw(physicalTabbleWhere.NewPtwIsNotTagged(tg.Item));
            var u = s.Item as physicalTabbleSet.PtsIsUrl;
            if (u != null) return phTabble.NewPtw(physicalTabbleWhere.NewPtwIsNotAnUrl(u.Item));
        }
        else
        {
            var e = ((phTabble.Ptw)ak).Item as physicalTabbleWhere.PtwExtensionIs;
            if (e != null) return phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIsNot(e.Item));
        }
        return fail2<phTabble>("this tabble cannot be negated");
    }

    /// <summary>The positive tabble of a negative one; any other tabble is returned as it is.</summary>
    public static phTabble makePositive<a>(phTabble ak, a uid)
    {
        var w = ak as phTabble.Ptw;
        if (w == null) return ak;
        var t = w.Item as physicalTabbleWhere.PtwDoesNotHaveTag;
        if (t != null) return phTabble.NewPts(physicalTabbleSet.NewPtsTag(t.item1));
        var e = w.Item as physicalTabbleWhere.PtwExtensionIsNot;
        if (e != null) return phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIs(e.Item));
        var nt = w.Item as physicalTabbleWhere.PtwIsNotTagged;
        if (nt != null) return phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(nt.Item));
        var nu = w.Item as physicalTabbleWhere.PtwIsNotAnUrl;
        if (nu != null) return phTabble.NewPts(physicalTabbleSet.NewPtsIsUrl(nu.Item));
        return ak;
    }

    private static logicalFolderShortcut folderOfTabble(phTabble ak)
    {
        var s = ak as phTabble.Pts;
        var f = s != null ? s.Item as physicalTabbleSet.PtsFolder : null;
        return f != null ? f.Item : null;
    }

    private static bool samePathInDb(string p1, string p2)
    {
        return string.Equals(removeTrailingSlash(p1), removeTrailingSlash(p2), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>True when ak is a folder tabble directly inside the folder f.</summary>
    public static bool folderTabbleIsParentOfTabble(logicalFolderShortcut f, phTabble ak)
    {
        var g = folderOfTabble(ak);
        return g != null && g.lfDiskId == f.lfDiskId && samePathInDb(Path.GetDirectoryName(g.lfPathInDbFormat) ?? "", f.lfPathInDbFormat);
    }

    /// <summary>Equal tabbles, where two folder tabbles of the same folder are equal whatever their names.</summary>
    public static bool tabbleEqualIgnoringFolderName(phTabble a, phTabble b)
    {
        var fa = folderOfTabble(a);
        var fb = folderOfTabble(b);
        if (fa != null && fb != null)
            return fa.lfDiskId == fb.lfDiskId && samePathInDb(fa.lfPathInDbFormat, fb.lfPathInDbFormat);
        return a.Equals(b);
    }

    public static string stringOfTabbleWithInitData2(whatNameForFolderTabble wn, logicalTabbleWithInitData lti)
    {
        return stringOfAkForTabble(wn, lti.ltiLt);
    }

    // ---- how a tabble was opened ----

    /// <summary>Where a tabble element opens from, given the canvas it sits in.</summary>
    public static HtwaHandle htwa_of_wctpti(what_canvas_to_put_tabble_into wctpti, ISelectableTabble ist, FSharpOption<wnd_file_panel> fp)
    {
        switch (wctpti.Tag)
        {
            case what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
                return HtwaHandle.Htwa_from_atb;
            case what_canvas_to_put_tabble_into.Tags.Wctpti_dialog:
            case what_canvas_to_put_tabble_into.Tags.WctTabblesMenu:
                return HtwaHandle.Htwa_from_dialog;
            case what_canvas_to_put_tabble_into.Tags.WctptiDesktop:
                return HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none);
            default:
                return fp == null ? HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none)
                    : HtwaHandle.NewHtwa_from_file_panel(htwagf.NewHtwagf_some(Tuple.Create(ist.ist_uiel, ist.ist_uiel.TranslatePoint(p00, fp.Value.canvas_anim))));
        }
    }

    /// <summary>Where a tabble chosen in a menu opens from: its canvas, and the point of the file panel the menu was at.</summary>
    public static HtwaHandle htwaOfAka(AkEntry aka, FSharpOption<wnd_file_panel> fp)
    {
        switch (aka.canvas.Tag)
        {
            case what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
                return HtwaHandle.Htwa_from_atb;
            case what_canvas_to_put_tabble_into.Tags.Wctpti_dialog:
            case what_canvas_to_put_tabble_into.Tags.WctTabblesMenu:
                return HtwaHandle.Htwa_from_dialog;
        }
        var at = aka.placement as TabbleMenuPlacement.AkpFilePanel;
        if (at != null && fp != null)
            return HtwaHandle.NewHtwa_from_file_panel(htwagf.NewHtwagf_some(Tuple.Create((UIElement)fp.Value.canvas_anim, at.Item)));
        return HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none);
    }

    // ---- file panels ----

    /// <summary>The panel holding the file items: a stack for the list views, a wrap panel for the icon views.</summary>
    public static Panel getActivePanel(wnd_file_panel fp)
    {
        return gFileViewMode.Tag <= 2 ? (Panel)fp.spFiles : fp.wpFiles;
    }

    public static FSharpList<i_file_item> allIfisInFp(wnd_file_panel fp)
    {
        return ListModule.OfSeq(getActivePanel(fp).Children.OfType<i_file_item>());
    }

    /// <summary>Makes sel the panel's selection and shows every file item as selected or not.</summary>
    public static void setta_stato_selected_di_tutti_i_ct_item(IEnumerable<ctInDbFormat> sel, wnd_file_panel fp)
    {
        fp.selected_cts = ListModule.OfSeq(sel);
        foreach (var ifi in allIfisInFp(fp))
            ifi.ifi_state = fp.selected_cts.Contains(ifi.ifi_ct) ? ifi_st.selected : ifi_st.normal;
    }

    /// <summary>The search text of a panel, or "" while the box shows its hint.</summary>
    public static string trasforma_pattern_togliendo_search(string text)
    {
        return text == BelmeVan.Resource1.search_tabbles_2 ? "" : text.Trim();
    }

    /// <summary>
    /// The search box of a panel shows a hint, in grey, until it gets the focus; a box that has
    /// the focus is emptied instead. Runs on the GUI thread.
    /// </summary>
    public static void textbox_set_default_text_fp(string hint, wnd_file_panel fp)
    {
        RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            bool typing = fp.txt_search.IsKeyboardFocused;
            fp.txt_search.Text = typing ? "" : hint;
            fp.txt_search.Foreground = typing ? gBlack : System.Windows.Media.Brushes.Gray;
            return null;
        }));
    }

    /// <summary>Puts the hint back in the search box; true when a filter was typed.</summary>
    public static bool reset_filter_fp(wnd_file_panel fp)
    {
        bool hadFilter = RunOnDispatcher<object, bool>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, bool>.FromConverter(_ => trasforma_pattern_togliendo_search(fp.txt_search.Text) != ""));
        textbox_set_default_text_fp(BelmeVan.Resource1.search_tabbles_2, fp);
        return hadFilter;
    }

    public static TabbleControl tcOfAtbBlock(atb_block ab)
    {
        return ab.sp.Children.OfType<TabbleControl>().First();
    }

    /// <summary>Keeps a drag hint window inside the screen.</summary>
    public static Point drag_explan_adjust_pos(Point p, Window w)
    {
        double x = Math.Min(p.X, SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth - w.ActualWidth);
        double y = Math.Min(p.Y, SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight - w.ActualHeight);
        return new Point(Math.Max(x, SystemParameters.VirtualScreenLeft), Math.Max(y, SystemParameters.VirtualScreenTop));
    }

    /// <summary>Sets the owner of a window; an owner that was never shown is ignored.</summary>
    public static void setOwnerSafe(Window w, Window owner)
    {
        try { w.Owner = owner; }
        catch (InvalidOperationException e) { myLog.printDisp.Invoke("setOwnerSafe: " + e.Message); }
    }

    // ---- clipboard and web ----

    /// <summary>
    /// The clipboard may be held by another program: up to 10 tries, 100 ms apart. Callers run it
    /// off the GUI thread; the clipboard itself is set there.
    /// </summary>
    public static bool setClipboardTextWithRetry(string text)
    {
        for (int i = 0; i < 10; i++)
        {
            try { RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ => { Clipboard.SetText(text); return null; })); return true; }
            catch (System.Runtime.InteropServices.COMException) { Thread.Sleep(100); }
        }
        return false;
    }

    /// <summary>The title of a web page, downloaded on the calling thread; None when it cannot be read.</summary>
    public static FSharpOption<string> titleOfUrl_mustExecInThread(string url)
    {
        try
        {
            using (var wc = new WebClient())
            {
                wc.Encoding = System.Text.Encoding.UTF8;
                var m = Regex.Match(wc.DownloadString(url), @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return m.Success ? FSharpOption<string>.Some(WebUtility.HtmlDecode(m.Groups[1].Value).Trim()) : null;
            }
        }
        catch (Exception e) when (e is WebException || e is ArgumentException || e is NotSupportedException || e is UriFormatException)
        {
            myLog.printDisp.Invoke("cannot read the title of " + url + ": " + e.Message);
            return null;
        }
    }
}
