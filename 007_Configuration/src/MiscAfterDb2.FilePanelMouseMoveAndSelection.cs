using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using App.Configuration;
using static Tabbles_decl;
using BelmeVan;

/// <summary>Mouse state of the file panels, sorting, selection of tabbles and the results of tagging folders.</summary>
public static partial class MiscAfterDb2
{
    /// <summary>How a file panel sorts its items: 0 by name, 1 by size, any other by modification date.</summary>
    [Serializable]
    public sealed class file_sort_mode : Misc.TagUnion
    {
        file_sort_mode(int t) : base(t) { }
        public static readonly file_sort_mode Fsm_name = new file_sort_mode(0), Fsm_size = new file_sort_mode(1), Fsm_modification_date = new file_sort_mode(2);
    }

    public abstract partial class right_mouse_button_state_fp
    {
        public static right_mouse_button_state_fp Rmbfp_released { get; } = new _Rmbfp_released();
        public static right_mouse_button_state_fp NewRmbfp_pressed_maybe_dragging_fake(rmb_maybe_dragging_fp item) { return new Rmbfp_pressed_maybe_dragging_fake(item); }
        public int Tag { get { return this is Rmbfp_pressed_maybe_dragging_fake ? 1 : 0; } }
        private rmb_maybe_dragging_fp payload { get { var p = this as Rmbfp_pressed_maybe_dragging_fake; return p != null ? p.item : null; } }
        public bool Equals(right_mouse_button_state_fp o) { return Equals(o, LanguagePrimitives.GenericEqualityComparer); }
        public override bool Equals(object o) { return Equals(o as right_mouse_button_state_fp); }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            var o = obj as right_mouse_button_state_fp;
            return o != null && o.Tag == Tag && ReferenceEquals(o.payload, payload);
        }
        public int GetHashCode(System.Collections.IEqualityComparer comp) { return Tag; }
        public override int GetHashCode() { return Tag; }
    }

    public static partial class UntagChoice
    {
        /// <summary>Equality and order of the two choices follow their tags.</summary>
        public partial class preference
        {
            public bool Equals(preference o) { return o != null && o._tag == _tag; }
            public override bool Equals(object o) { return Equals(o as preference); }
            public bool Equals(object o, System.Collections.IEqualityComparer comp) { return Equals(o as preference); }
            public override int GetHashCode() { return _tag; }
            public int GetHashCode(System.Collections.IEqualityComparer comp) { return _tag; }
            public int CompareTo(preference o) { return o == null ? 1 : _tag.CompareTo(o._tag); }
            public int CompareTo(object o) { return CompareTo((preference)o); }
            public int CompareTo(object o, System.Collections.IComparer comp) { return CompareTo((preference)o); }
        }
    }

    /// <summary>A right press on a file panel: what was pressed.</summary>
    [Serializable]
    public sealed class rmb_maybe_dragging_fp
    {
        internal readonly su_cosa_ho_premuto_fp pressedOn;
        public rmb_maybe_dragging_fp(su_cosa_ho_premuto_fp pressedOn) { this.pressedOn = pressedOn; }
    }

    /// <summary>What a mouse press hit in a file panel: a tabble or a file item.</summary>
    [Serializable]
    public abstract class su_cosa_ho_premuto_fp
    {
        public static su_cosa_ho_premuto_fp NewScfp_tabble(ISelectableTabble item) { return new Scfp_tabble(item); }
        public static su_cosa_ho_premuto_fp NewScfp_file(i_file_item item) { return new Scfp_file(item); }
        [Serializable] public class Scfp_tabble : su_cosa_ho_premuto_fp { public readonly ISelectableTabble item; internal Scfp_tabble(ISelectableTabble item) { this.item = item; } }
        [Serializable] public class Scfp_file : su_cosa_ho_premuto_fp { public readonly i_file_item item; internal Scfp_file(i_file_item item) { this.item = item; } }
    }

    public static left_mouse_button_state_fp g_left_mouse_button_state_fp
    {
        get { return AppSettings.LeftButtonState; }
        set { AppSettings.LeftButtonState = value; }
    }

    public static right_mouse_button_state_fp g_right_mouse_button_state_fp
    {
        get { return AppSettings.RightButtonState; }
        set { AppSettings.RightButtonState = value; }
    }

    /// <summary>The state the picture viewer was last left in.</summary>
    public static WindowState g_pic_viewer_window_state
    {
        get { return AppSettings.InitialWindowState; }
        set { AppSettings.InitialWindowState = value; }
    }

    /// <summary>Whether tagging a folder added its tabbles at once: Tag 0 yes, or no because a tag may not be used (the tag and its name).</summary>
    [Serializable]
    public abstract class increasedTabblesImmediately
    {
        public abstract int Tag { get; }
        public static readonly increasedTabblesImmediately ItiYes = new _ItiYes();
        public static increasedTabblesImmediately NewItiNoBecauseNoPermission(Tuple<phTag, string> item) { return new ItiNoBecauseNoPermission(item); }
        [Serializable] internal class _ItiYes : increasedTabblesImmediately { public override int Tag { get { return 0; } } }
        [Serializable]
        public class ItiNoBecauseNoPermission : increasedTabblesImmediately
        {
            public readonly Tuple<phTag, string> item;
            internal ItiNoBecauseNoPermission(Tuple<phTag, string> item) { this.item = item; }
            public override int Tag { get { return 1; } }
        }
    }

    /// <summary>A folder that was tagged: whether it was flagged, whether its tabbles grew at once, and the folder.</summary>
    [Serializable]
    public sealed class folderCatResult
    {
        internal readonly bool flagged;
        internal readonly increasedTabblesImmediately increasedImmediately;
        internal readonly fileInDbFormat folder;
        public folderCatResult(bool flagged, increasedTabblesImmediately increased, fileInDbFormat folder) { this.flagged = flagged; increasedImmediately = increased; this.folder = folder; }
    }

    internal partial class UsageUpdateAction
    {
        public userData uid;
        public FSharpList<logicalTabbleWithInitData> aks_inserite_dall_utente;
        internal UsageUpdateAction(userData uid, FSharpList<logicalTabbleWithInitData> aks_inserite_dall_utente)
        {
            this.uid = uid;
            this.aks_inserite_dall_utente = aks_inserite_dall_utente;
        }
    }

    // ---- the selection rectangle ----

    /// <summary>True when the point is inside the rectangle (borders included).</summary>
    public static bool rectContainsPoint(Point p, Misc.ScreenRect r)
    {
        return p.X >= r.left && p.X <= r.right && p.Y >= r.top && p.Y <= r.bottom;
    }

    /// <summary>
    /// True when the element overlaps the selection rectangle (corners and sides given in the
    /// file panel's coordinates): a corner of one lies in the other, or their sides cross.
    /// </summary>
    public static bool elementOverlapsSelectionRect(wnd_file_panel fp, Point rtl, Point rtr, Point rbl, Point rbr, Misc.Edge r_e_l, Misc.Edge r_e_r, Misc.Edge r_e_t, Misc.Edge r_e_b, FrameworkElement fwel, Misc.ScreenRect rect)
    {
        Point tl = fwel.TranslatePoint(Misc.p00, fp);
        Point tr = new Point(tl.X + fwel.ActualWidth, tl.Y), bl = new Point(tl.X, tl.Y + fwel.ActualHeight), br = new Point(tr.X, bl.Y);
        var fileRect = new Misc.ScreenRect(tl.X, tl.Y, br.X, br.Y);
        var fileCorners = new[] { tl, tr, bl, br };
        var fileEdges = new[] { new Misc.Edge(tl, bl), new Misc.Edge(tr, br), new Misc.Edge(tl, tr), new Misc.Edge(bl, br) };
        return fileCorners.Any(new RectContainsPointFilter(rect).Invoke)
            || new[] { rtl, rtr, rbl, rbr }.Any(new FileRectContainsPointFilter(fileRect).Invoke)
            || fileEdges.Any(new EdgeCrossesAnyFilter(r_e_l, r_e_r, r_e_t, r_e_b).Invoke);
    }

    /// <summary>
    /// Makes sas the panel's selected tabbles and shows every tabble element of the panel as
    /// selected or not; alsoSideTree includes the elements of its side tree. The elements are
    /// updated on the GUI thread.
    /// </summary>
    public static void aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry> sas, bool alsoSideTree, wnd_file_panel fp)
    {
        fp.sas = sas;
        RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            setSelectedInTree(fp.dp_main_body, sas);
            if (alsoSideTree)
                setSelectedInTree(fp.svTree, sas);
            return null;
        }));
    }

    private static void setSelectedInTree(DependencyObject d, FSharpList<ActiveTabbleEntry> sas)
    {
        var ist = d as ISelectableTabble;
        if (ist != null)
            ist.istIsSelected = sas.Any(s => ReferenceEquals(s.sa_ist, ist));
        int n = VisualTreeHelper.GetChildrenCount(d);
        for (int i = 0; i < n; i++)
            setSelectedInTree(VisualTreeHelper.GetChild(d, i), sas);
    }

    /// <summary>
    /// The mouse moves over a file panel with the left button down: past the drag distance, a
    /// pressed file starts dragging the selected files out (files not on a mounted disk are
    /// shown instead), a pressed tabble starts dragging tabbles, and a press on the empty area
    /// starts a selection rectangle, which then selects the files it touches (added to those
    /// selected when it started) and adds the tabbles it touches to the selected ones.
    /// </summary>
    public static void onMouseMovedFp(MouseEventArgs e, wnd_file_panel fp)
    {
        if (e.LeftButton != MouseButtonState.Pressed)
            return;
        var st = g_left_mouse_button_state_fp;
        Point pos = e.GetPosition(fp);
        Func<Point, bool> farEnough = p0 => Math.Abs(pos.X - p0.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(pos.Y - p0.Y) > SystemParameters.MinimumVerticalDragDistance;
        var file = st as left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_file;
        if (file != null)
        {
            if (!farEnough(file.item.Item2)) return;
            g_left_mouse_button_state_fp = left_mouse_button_state_fp.Lmf_released;
            var ifi = file.item.Item1;
            if (!fp.selected_cts.Contains(ifi.ifi_ct))
                Misc.setta_stato_selected_di_tutti_i_ct_item(new[] { ifi.ifi_ct }, fp);
            var missing = SeqModule.ToList(new MissingFileEnumerator(fp, null, null, null, null, 0, null));
            if (!missing.IsEmpty)
            {
                showDialogWhichDisplaysAndSolvesShadowFiles(missing);
                return;
            }
            try { new StartFileDrop(ifi, SeqModule.ToList(new LocalPathSequence(fp, null, null, null, null, null, null, 0, null))).Invoke(null); }
            catch (Exception ex) when (ex is System.Runtime.InteropServices.COMException || ex is InvalidOperationException) { new DropFailurePopup<Exception>().Invoke(ex); }
            return;
        }
        var tabble = st as left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_tabble;
        var treeTabble = st as left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_tabble_tree;
        if (tabble != null || treeTabble != null)
        {
            var pressed = tabble != null ? tabble.item : treeTabble.item;
            if (!farEnough(pressed.Item3)) return;
            g_left_mouse_button_state_fp = left_mouse_button_state_fp.Lmf_released;
            // A pressed tabble that is among the selected ones drags all of them; otherwise only itself.
            ISelectableTabble ist = pressed.Item1;
            var dragged = fp.sas.Any(s => ReferenceEquals(s.sa_ist, ist)) ? fp.sas.Select(s => s.sa_ist) : new[] { ist };
            var dob = new AkDataObject(ListModule.OfSeq(dragged.Select(x => new akAndParent(x.ist_ak, x.istParent, x.ist_dat))), null,
                tabble != null ? whereDidTheDragStart.WdtsFilePanel : whereDidTheDragStart.WdtsSideTree);
            try
            {
                if (tabble != null) new StartTabbleDrag(ist, dob).Invoke(null);
                else new DragTabbleAction(ist, dob).Invoke(null);
            }
            catch (Exception ex) when (ex is System.Runtime.InteropServices.COMException || ex is InvalidOperationException)
            {
                if (tabble != null) new DropFailurePopupB<Exception>().Invoke(ex);
                else new DropFailurePopupC<Exception>().Invoke(ex);
            }
            return;
        }
        var maybeSel = st as left_mouse_button_state_fp.Lmf_pressed_maybe_drawing_file_and_tabble_sel;
        if (maybeSel != null)
        {
            if (!farEnough(maybeSel.item1)) return;
            st = left_mouse_button_state_fp.NewLmf_pressed_drawing_file_sel_volatile(maybeSel.item1, fp.selected_cts);
            g_left_mouse_button_state_fp = st;
            fp.svFiles.Cursor = Cursors.Cross;
        }
        var sel = st as left_mouse_button_state_fp.Lmf_pressed_drawing_file_sel_volatile;
        if (sel == null)
            return;
        Point a = sel.item1;
        double l = Math.Min(a.X, pos.X), t = Math.Min(a.Y, pos.Y), r = Math.Max(a.X, pos.X), b = Math.Max(a.Y, pos.Y);
        Point rtl = new Point(l, t), rtr = new Point(r, t), rbl = new Point(l, b), rbr = new Point(r, b);
        var rc = fp.rect_selected_files_volatile_;
        var parent = VisualTreeHelper.GetParent(rc) as UIElement;
        Point at = parent != null ? fp.TranslatePoint(rtl, parent) : rtl;
        System.Windows.Controls.Canvas.SetLeft(rc, at.X);
        System.Windows.Controls.Canvas.SetTop(rc, at.Y);
        rc.Width = r - l;
        rc.Height = b - t;
        rc.Visibility = Visibility.Visible;
        var hitTest = new FileItemHitTest(fp, rtl, rtr, rbl, rbr, new Misc.Edge(rtl, rbl), new Misc.Edge(rtr, rbr), new Misc.Edge(rtl, rtr), new Misc.Edge(rbl, rbr), new Misc.ScreenRect(l, t, r, b));
        var hit = Misc.allIfisInFp(fp).Where(hitTest.Invoke).Select(i => i.ifi_ct);
        Misc.setta_stato_selected_di_tutti_i_ct_item(sel.item2.Concat(hit).Distinct(), fp);
        var tabbleHitTest = new TabbleControlHitTest(fp, rtl, rtr, rbl, rbr, hitTest.EdgeLeft, hitTest.EdgeRight, hitTest.EdgeTop, hitTest.EdgeBottom, hitTest.rect);
        var hitTabbles = ListModule.OfSeq(Misc.getActivePanel(fp).Children.OfType<TabbleControl>().Where(tabbleHitTest.Invoke).Where(new TabbleNotInPanel(fp).Invoke).Select(new TabbleControlToSa(fp).Invoke));
        if (!hitTabbles.IsEmpty)
            aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(ListModule.Append(fp.sas, hitTabbles), false, fp);
    }
}
