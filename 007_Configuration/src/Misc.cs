/*
 * Runs F# functions on background tasks with the UI culture taken from g_lang, either returning at
 * once or blocking until a result or a deadlock report arrives. It shows a fading plus, minus or
 * right-arrow indicator on an atb_block according to the kind of phTabble. It also turns phTabble
 * values into display names, orders them, and builds localized tag summaries for content and tag
 * lists. The remaining helpers search ancestry through a children dictionary, memoize functions
 * with clear and remove hooks, and record visited locations under critSec.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

public static partial class Misc
{
    /// <summary>
    /// Sets the UI culture first so that any resource strings f loads are in g_lang. Then it passes
    /// f's result to cont. If f or cont throws, the exception goes to the crash dialog and is
    /// swallowed, so cont is skipped when f fails.
    /// </summary>
    internal static void RunInThreadWithCulture<a>(FSharpFunc<a, Unit> cont, FSharpFunc<Unit, a> f)
    {
        try
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_lang);
            cont.Invoke(f.Invoke(null));
        }
        catch (Exception exc)
        {
            showCrashDialog(exc, null, "execInThread - ");
        }
    }

    /// <summary>
    /// On a background thread the work runs inline on the caller, without touching the culture, and
    /// exceptions reach the caller. Otherwise a new Task is started and this returns at once; cont
    /// then runs on the task's thread, not on the caller's.
    /// </summary>
    public static void computeInThreadNonBlocking<a>(FSharpFunc<a, Unit> cont, FSharpFunc<Unit, a> f)
    {
        if (Thread.CurrentThread.IsBackground)
            cont.Invoke(f.Invoke(null));
        else
        {
            new Task(() => RunInThreadWithCulture(cont, f)).Start();
        }
    }

    /// <summary>
    /// Task body for the blocking variant. It fills res only when f returns. A DeadlockFound is not
    /// shown here; its text goes into threadAborted so the waiting caller can report it. Any other
    /// exception is shown here and leaves res empty.
    /// </summary>
    internal static void ComputeInThreadBlockingBody<a>(FSharpFunc<Unit, a> f, FSharpRef<FSharpOption<a>> res, FSharpRef<FSharpOption<string>> threadAborted)
    {
        try
        {
            // Records false for this thread in gThreadCanCallDispatcherInvoke for the whole run of
            // f; the finally block removes the entry on every exit path, including the early
            // return.
            var added = gThreadCanCallDispatcherInvoke.AddOrUpdate(Thread.CurrentThread, false, (_, __) => false);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_lang);
            var r = f.Invoke(null);
            res.contents = FSharpOption<a>.Some(r);
        }
        catch (Exception exc)
        {
            if (exc is DeadlockFound)
            {
                threadAborted.contents = FSharpOption<string>.Some(((DeadlockFound)exc).Data0);
                return;
            }
            showCrashDialog(exc, null, "computeInThreadBlocking - ");
        }
        finally
        {
            bool removed;
            gThreadCanCallDispatcherInvoke.TryRemove(Thread.CurrentThread, out removed);
        }
    }

    /// <summary>
    /// A background caller runs f inline. Any other caller starts a Task and blocks in Wait until
    /// it ends, then reads the two cells the task filled.
    /// </summary>
    public static a computeInThreadBlocking_deadlockIfFuncCallsGuiOrDb<a>(FSharpFunc<Unit, a> f)
    {
        if (Thread.CurrentThread.IsBackground)
            return f.Invoke(null);
        else
        {
            // Reference cells shared with the task lambda; contents of null means None until the
            // task sets them.
            FSharpRef<FSharpOption<a>> res = new FSharpRef<FSharpOption<a>>(null);
            FSharpRef<FSharpOption<string>> threadAborted = new FSharpRef<FSharpOption<string>>(null);
            var tsk = new Task(() => ComputeInThreadBlockingBody(f, res, threadAborted));
            tsk.Start();
            tsk.Wait();
            {
                var _input = threadAborted.contents;
                if (_input != null)
                {
                    var stackTrace = _input.Value;
                    // After the report, execution continues. Since DeadlockFound is thrown out of
                    // f, res is still empty here and fail2 below is reached.
                    showCrashDialog(new DeadlockFound(stackTrace), null, "computeInThreadBlocking - deadlock found. stackTrace: " + stackTrace);
                }
            }
            {
                var _input1 = res.contents;
                if (_input1 != null)
                {
                    var aaa = _input1.Value;
                    return aaa;
                }
            }
            // Reached when f threw, because the task body sets res only after f returns.
            return fail2<a>("function did not terminate 8ueu8d");
        }
    }

    /// <summary>
    /// Passes a TruncateLogAction to execInThread; no work is done on the calling thread here.
    /// </summary>
    public static void truncateLogIfNeeded()
    {
        execInThread.Invoke(new TruncateLogAction());
    }

    /// <summary>
    /// Fades one indicator from opacity 0 to 1 over durata_animaz, starting 0.4 s later; the other
    /// two are hidden. A Pts folder shows the right arrow, and the three negating Ptw kinds show
    /// the minus. Every other case falls through to the plus.
    /// </summary>
    internal static void ShowPlusMinusAnimation(atb_block ab, phTabble at_ak, Duration durata_animaz)
    {
        var da = new DoubleAnimation();
        da.From = 0;
        da.To = 1;
        da.Duration = durata_animaz;
        da.BeginTime = TimeSpan.FromSeconds(0.4);
        if (at_ak is phTabble.Pts)
        {
            var _input = (phTabble.Pts)at_ak;
            if (_input.Item.Tag == physicalTabbleSet.Tags.PtsFolder)
            {
                ab.img_plus.Visibility = Visibility.Hidden;
                ab.img_minus.Visibility = Visibility.Hidden;
                // Opacity is set to 0 before the animation starts so the arrow stays invisible
                // during the 0.4 s BeginTime delay.
                ab.pathRightArrow.Opacity = 0;
                ab.pathRightArrow.BeginAnimation(UIElement.OpacityProperty, da);
                return;
            }
        }
        else
        {
            // Anything that is not Pts is cast to Ptw, so a phTabble is taken to be one of these
            // two cases.
            var _input1 = (phTabble.Ptw)at_ak;
            switch (_input1.Item.Tag)
            {
                case physicalTabbleWhere.Tags.PtwExtensionIsNot:
                case physicalTabbleWhere.Tags.PtwDoesNotHaveTag:
                case physicalTabbleWhere.Tags.PtwIsNotTagged:
                    {
                        ab.img_plus.Visibility = Visibility.Hidden;
                        ab.pathRightArrow.Visibility = Visibility.Hidden;
                        ab.img_minus.Opacity = 0;
                        ab.img_minus.BeginAnimation(UIElement.OpacityProperty, da);
                        return;
                    }
            }
        }
        ab.img_minus.Visibility = Visibility.Hidden;
        ab.pathRightArrow.Visibility = Visibility.Hidden;
        ab.img_plus.Opacity = 0;
        ab.img_plus.BeginAnimation(UIElement.OpacityProperty, da);
    }

    /// <summary>
    /// Uses the animated path only when at_ak is absent from the list, compared with Equals. For a
    /// listed item the indicators are set at once without animation by hiding two of them: minus
    /// for negating Ptw kinds, the arrow for Pts folders, and the plus otherwise. The remaining one
    /// keeps its current visibility and opacity.
    /// </summary>
    public static void ab_set_plus_or_minus(atb_block ab, IEnumerable<phTabble> aksCheHoToltoDallAtbMaDovevanoStarci, phTabble at_ak, Duration durata_animaz)
    {
        if (!aksCheHoToltoDallAtbMaDovevanoStarci.Any(f => f.Equals(at_ak)))
            ShowPlusMinusAnimation(ab, at_ak, durata_animaz);
        else
        {
            if (at_ak is phTabble.Ptw)
            {
                var _input = (phTabble.Ptw)at_ak;
                switch (_input.Item.Tag)
                {
                    case physicalTabbleWhere.Tags.PtwExtensionIsNot:
                    case physicalTabbleWhere.Tags.PtwDoesNotHaveTag:
                    case physicalTabbleWhere.Tags.PtwIsNotTagged:
                        {
                            ab.img_plus.Visibility = Visibility.Hidden;
                            ab.pathRightArrow.Visibility = Visibility.Hidden;
                            return;
                        }
                }
            }
            else
            {
                var _input1 = (phTabble.Pts)at_ak;
                if (_input1.Item.Tag == physicalTabbleSet.Tags.PtsFolder)
                {
                    ab.img_plus.Visibility = Visibility.Hidden;
                    ab.img_minus.Visibility = Visibility.Hidden;
                    return;
                }
            }
            ab.img_minus.Visibility = Visibility.Hidden;
            ab.pathRightArrow.Visibility = Visibility.Hidden;
        }
    }

    /// <summary>
    /// Takes the last path segment of lfPathInDbFormat. An empty segment falls back to lfName, and
    /// a segment of exactly two characters gets a backslash appended, so "ab" becomes "ab\".
    /// </summary>
    internal static string GetFolderShortcutName(logicalFolderShortcut fok)
    {
        var _input = Path.GetFileName(fok.lfPathInDbFormat);
        if (string.IsNullOrEmpty(_input))
            return fok.lfName;
        else
        {
            if (_input.Length == 2)
                return _input + @"\";
            else
                return _input;
        }
    }

    /// <summary>
    /// Extension kinds give the extension without its first character, so ".txt" becomes "txt".
    /// Both tagged kinds give the "tagged" resource, and unmatched kinds give String21. Folders use
    /// lfName in file-name mode and the shortcut name otherwise. Only PtwDoesNotHaveTag and PtsTag
    /// break out of the switch to the tag naming at the end.
    /// </summary>
    public static string stringOfAkForTabble(whatNameForFolderTabble wn, phTabble f1)
    {
        phTag tag;
        if (f1 is phTabble.Ptw)
        {
            var _input = ((phTabble.Ptw)f1).Item;
            switch (_input.Tag)
            {
                case physicalTabbleWhere.Tags.PtwExtensionIs:
                case physicalTabbleWhere.Tags.PtwExtensionIsNot:
                    {
                        var _input1 = _input is physicalTabbleWhere.PtwExtensionIs
                            ? ((physicalTabbleWhere.PtwExtensionIs)_input).Item
                            : ((physicalTabbleWhere.PtwExtensionIsNot)_input).Item;
                        if (_input1 is logicalFileType.LftFile)
                        {
                            var lftfile = (logicalFileType.LftFile)_input1;
                            try
                            {
                                // Substring(1) throws on an empty extension; the catch then
                                // returns the extension unchanged.
                                return lftfile.Item.lfeExt.Substring(1);
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                return lftfile.Item.lfeExt;
                            }
                        }
                        else
                            return BelmeVan.Resource1.is_a_folder;
                    }
                case physicalTabbleWhere.Tags.PtwDoesNotHaveTag:
                    {
                        tag = ((physicalTabbleWhere.PtwDoesNotHaveTag)_input).Item1;
                        break;
                    }
                case physicalTabbleWhere.Tags.PtwIsNotTagged:
                    {
                        return BelmeVan.Resource1.tagged;
                    }
                default:
                    {
                        return BelmeVan.Resource1.String21;
                    }
            }
        }
        else
        {
            var _input = ((phTabble.Pts)f1).Item;
            switch (_input.Tag)
            {
                case physicalTabbleSet.Tags.PtsTag:
                    {
                        tag = ((physicalTabbleSet.PtsTag)_input).Item;
                        break;
                    }
                case physicalTabbleSet.Tags.PtsFolder:
                    {
                        var fok = ((physicalTabbleSet.PtsFolder)_input).Item;
                        if (wn.Tag == whatNameForFolderTabble.Tags.WhatNameForFolderTabble_fileName)
                            return fok.lfName;
                        else
                            return GetFolderShortcutName(fok);
                    }
                case physicalTabbleSet.Tags.PtsIsTagged:
                    {
                        return BelmeVan.Resource1.tagged;
                    }
                default:
                    {
                        return BelmeVan.Resource1.String21;
                    }
            }
        }
        // The workspace, favorites and computer tags of the current uid are shown with localized
        // names; any other tag shows its pgName.
        var _input2 = getUid();
        if (_input2.udWorkspaceTag.Equals(tag))
            return BelmeVan.Resource1.workspace;
        else if (_input2.udFavoritesTag.Equals(tag))
            return BelmeVan.Resource1.favorites;
        else if (_input2.udComputerTag.Equals(tag))
            return BelmeVan.Resource1.computer;
        else
            return tag.pgName;
    }

    /// <summary>
    /// Built once so every read of stringOfAkForTabbleQuick returns the same delegate in file-name
    /// mode.
    /// </summary>
    private static readonly FSharpFunc<phTabble, string> stringOfAkForTabbleQuickFunc =
        FSharpFunc<phTabble, string>.FromConverter(f1 => stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_fileName, f1));

    public static FSharpFunc<phTabble, string> stringOfAkForTabbleQuick { get { return stringOfAkForTabbleQuickFunc; } }

    /// <summary>
    /// Sorts anything named as favorites first, then computer, then PtwIsNotTagged, then the rest
    /// by case-insensitive name. Favorites and computer are detected by comparing display strings
    /// with the localized resources. For example, n1 = computer and n2 = "abc" gives -1.
    /// </summary>
    public static int atom_comparison_by_name(phTabble f1, phTabble f2)
    {
        var n1 = stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_fileName, f1);
        var n2 = stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_fileName, f2);
        var fav = BelmeVan.Resource1.favorites;
        if (string.Equals(n1, fav)) return string.Equals(n2, fav) ? 0 : -1;
        else if (string.Equals(n2, fav)) return 1;
        var com = BelmeVan.Resource1.computer;
        if (string.Equals(n1, com)) return string.Equals(n2, com) ? 0 : -1;
        else if (string.Equals(n2, com)) return 1;
        if (f1 is phTabble.Ptw && ((phTabble.Ptw)f1).Item.Tag == physicalTabbleWhere.Tags.PtwIsNotTagged)
            return f2 is phTabble.Ptw && ((phTabble.Ptw)f2).Item.Tag == physicalTabbleWhere.Tags.PtwIsNotTagged ? 0 : -1;
        else if (f2 is phTabble.Ptw && ((phTabble.Ptw)f2).Item.Tag == physicalTabbleWhere.Tags.PtwIsNotTagged)
            return 1;
        else
            return String.Compare(n1, n2, true);
    }

    /// cts2 non empty.  aks non empty
    public static string createTagStringForCts(FSharpList<ctInDbFormat> cts2, FSharpList<phTag> aks)
    {
        {
            // A non-null TailOrNull means the list is non-empty, and a null second tail means it
            // has exactly one element. That gives four cases: one item and one tag, many items and
            // one tag, one item and many tags, or many of both. Counts are written in invariant
            // culture into the {F} and {T} placeholders.
            var _input = cts2;
            if (_input.TailOrNull != null)
            {
                {
                    var _input1 = aks;
                    if (_input1.TailOrNull != null)
                    {
                        if (_input1.TailOrNull.TailOrNull == null)
                        {
                            if (_input.TailOrNull.TailOrNull == null)
                            {
                                var c = _input.HeadOrDefault;
                                var tag = _input1.HeadOrDefault;
                                // The item name is the URL or generic description, or else the
                                // file name of the path; anything that is neither CtUrl nor CtGen
                                // is cast to CtFile.
                                var f1 = c is ctInDbFormat.CtUrl ? ((ctInDbFormat.CtUrl)c).Item.luDesc : c is ctInDbFormat.CtGen ? ((ctInDbFormat.CtGen)c).Item.lgDesc : Path.GetFileName(((ctInDbFormat.CtFile)c).Item.fiPathInDbFormat);
                                return BelmeVan.Resource1.tagFT.Replace("{F}", f1).Replace("{T}", tag.pgName);
                            }
                            else
                            {
                                var tag = _input1.HeadOrDefault;
                                var f1 = BelmeVan.Resource1.tagFsT.Replace("{F}", cts2.Length.ToString(CultureInfo.InvariantCulture));
                                return f1.Replace("{T}", tag.pgName);
                            }
                        }
                        else
                        {
                            if (_input.TailOrNull.TailOrNull == null)
                            {
                                var c = _input.HeadOrDefault;
                                var f1 = c is ctInDbFormat.CtUrl ? ((ctInDbFormat.CtUrl)c).Item.luDesc : c is ctInDbFormat.CtGen ? ((ctInDbFormat.CtGen)c).Item.lgDesc : Path.GetFileName(((ctInDbFormat.CtFile)c).Item.fiPathInDbFormat);
                                var f2 = BelmeVan.Resource1.tagFTs.Replace("{F}", f1);
                                return f2.Replace("{T}", aks.Length.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                var f1 = BelmeVan.Resource1.tagFsTs.Replace("{F}", cts2.Length.ToString(CultureInfo.InvariantCulture));
                                return f1.Replace("{T}", aks.Length.ToString(CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
            }
        }
        // Reached when either list is empty.
        return fail2<string>("empty n9igomld");
    }

    /// return tc is (a child of tp)
    internal static bool IsDirectChild(Dictionary<phTabble, FSharpSet<phTabble>> childrenDic, phTabble tp, phTabble tc)
    {
        // Looks up tp's children with an empty set as the default, then tests membership with
        // Equals.
        var m = itemDefault(childrenDic, tp, SetModule.Empty<phTabble>());
        return m.Any(f => f.Equals(tc));
    }

    /// assumes that all paths between fr and ak2 are in db (i.e. record is fully populated and parentFolders in childrenDic are full too)
    public static bool tabbleIsAncestorOfTabbleNoDbAccess(FSharpList<FSharpList<phTabble>> fr, phTabble ak2, Dictionary<phTabble, FSharpSet<phTabble>> childrenDic)
    {
        // fr is a worklist of paths whose head is the newest node. Paths that revisit a node are
        // dropped. Only PtsTag nodes are expanded, with their children appended at the end, so the
        // search runs breadth-first. For example, with fr = [[A]], children A→{B} and B→{C}, and
        // ak2 = C, A is expanded to [[B;A]], and then C is a direct child of B, so the result is
        // true.
        while (true)
        {
            if (fr.TailOrNull == null)
                return false;
            var _input = fr;
            // An empty path in the worklist is rejected through fail2.
            if (_input.HeadOrDefault.TailOrNull == null)
                return fail2<bool>("5f5g5edcbvh");
            var tl = _input.TailOrNull;
            var path = _input.HeadOrDefault;
            var top = path.TailOrNull;
            var p = path.HeadOrDefault;
            if (top.Any(c => c.Equals(p)))
            {
                fr = tl;
                continue;
            }
            if (IsDirectChild(childrenDic, p, ak2))
                return true;
            else if (p is phTabble.Pts && ((phTabble.Pts)p).Item.Tag == physicalTabbleSet.Tags.PtsTag)
            {
                var s3 = itemDefault(childrenDic, p, SetModule.Empty<phTabble>());
                fr = ListModule.Append(
                    tl, SeqModule.ToList(s3.Select(c => FSharpList<phTabble>.Cons(c, path))));
                continue;
            }
            else
            {
                fr = tl;
                continue;
            }
        }
    }

    /// <summary>
    /// Any exception from the indexer, such as a missing key, yields None, represented as null.
    /// </summary>
    public static FSharpOption<b> itemDicMaybe<a, b>(Dictionary<a, b> dic, a key)
    {
        try
        {
            return FSharpOption<b>.Some(dic[key]);
        }
        catch (Exception) { return null; }
    }

    /// <summary>
    /// Returns the memoized function, a clear action and a remove-one-key action, all sharing one
    /// ConcurrentDictionary. Two threads that miss on the same key may both run f; AddOrUpdate
    /// keeps the later value, and each caller returns its own result.
    /// </summary>
    public static Tuple<FSharpFunc<T1, b>, FSharpFunc<Unit, Unit>, FSharpFunc<T1, Unit>> memoize<a, T1, b>(a strDebug, FSharpFunc<T1, b> f)
    {
        var dic = new ConcurrentDictionary<T1, b>();
        var m = FSharpFunc<T1, b>.FromConverter(x =>
            {
                b outD;
                if (dic.TryGetValue(x, out outD))
                    return outD;
                else
                {
                    var res = f.Invoke(x);
                    var _dum = dic.AddOrUpdate(x, res, (_, __) => res);
                    return res;
                }
            });
        var mClear = FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                dic.Clear();
                return null;
            });
        return Tuple.Create(m, mClear, FSharpFunc<T1, Unit>.FromConverter(x =>
            {
                b outD;
                var _dum = dic.TryRemove(x, out outD);
                return null;
            }));
    }

    /// <summary>
    /// A plain Dictionary; the update path below goes through critSec.
    /// </summary>
    private static readonly Dictionary<formula_key, historyData> visitedLocationsHistory = new Dictionary<formula_key, historyData>();

    public static Dictionary<formula_key, historyData> gVisitedLocationsHistory { get { return visitedLocationsHistory; } }

    public static void updateVisitedLocationsHistory(formulaWithData fkd)
    {
        // The timestamp is taken before entering critSec and handed to HistoryUpdater with the
        // formula.
        var n = DateTime.Now;
        critSec<Unit>(new HistoryUpdater(fkd, n));
    }

    /// <summary>
    /// Reading Value on a Nullable without a value throws InvalidOperationException.
    /// </summary>
    public static b rmnull<b> (Nullable<b> a) where b : struct
    {
        return a.Value;
    }
}
