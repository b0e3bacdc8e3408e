using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

namespace BelmeVan
{
    /// <summary>
    /// State of a file row: the background follows it (mouse_over and normal have their own
    /// brushes, selected gets the selection brush).
    /// </summary>
    public enum ifi_st { normal, mouse_over, selected }

    /// <summary>
    /// What ucTabbleSide puts in the middle of a tabble.
    /// </summary>
    public enum nucleusKind { round, computer, workspace, favorites, diskWinIcon, square, folder, isAFolder, disk }

    /// <summary>
    /// A row of the file panel (ucFileItemSide, ucFileItemUltraCompact).
    /// </summary>
    public interface i_file_item
    {
        ctInDbFormat ifi_ct { get; set; }
        FrameworkElement ifi_fwel { get; }
        Image ifi_file_icon { get; }
        FSharpOption<UIElement> ifi_elemento_mouseover_enlarge { get; }
        popup_file_info ifi_popup_file_info { get; }
        ifi_st ifi_state { get; set; }
        bool ifi_highlighted { get; set; }
        TextBlock ifiLblFileName { get; }
        TextBlock ifiLblFilePath { get; }
        TextBlock ifiLblTabblesTitle { get; }
        TextBlock ifiLblFilePathTitle { get; }
        FSharpOption<Image> ifi_img_enlarge { get; }
        FSharpOption<ucTabbleBall> ifiTabbleBall { get; }
        FSharpOption<Image> ifiImgNoEntry { get; }
        FSharpOption<Image> ifiDisconnectedDisk { get; }
        void set_icon(ImageSource b);
    }

    public interface IHasWpTabbles
    {
        WrapPanel wpTabbles { get; }
    }

    /// <summary>
    /// An element of the file list that is not a file (separators, messages).
    /// </summary>
    public interface i_file_panel_item
    {
        UIElement uiel { get; }
    }

    public interface tabble_panel_item
    {
        UIElement uiel { get; }
        bool sortable { get; }
    }

    /// <summary>
    /// A tabble shown somewhere that can be selected (side panel, tree, under a file).
    /// </summary>
    public interface ISelectableTabble
    {
        UIElement ist_uiel { get; }
        UIElement ist_uiel_for_detecting_right_mouse_click { get; }
        phTabble ist_ak { get; }
        initTabbleElementData ist_dat { get; set; }
        labParentsForMoving istParent { get; }
        what_canvas_to_put_tabble_into ist_wctpti { get; set; }
        bool istIsSelected { get; set; }
    }

    /// <summary>
    /// The round (or icon) centre of a tabble.
    /// </summary>
    public interface ITabbleNucleus
    {
        Color itnColor { set; }
        Brush itnTextBrush { set; }
        TileBrush itnBrushIcon { set; }
        bool itnIconVisible { set; }
        string itnText { set; }
        /// <summary>null for kinds without the small ball.</summary>
        ucTabbleBall itnBall { get; }
        /// <summary>null for kinds without the plus image.</summary>
        Image itnImgPlus { get; }
        ScaleTransform itnLayoutTransformScaleWholeNucleus { get; }
        bool itnSelected { set; }
        Shape itnMouseSensitiveNucleus { get; }
        ScaleTransform itnRenderTransformScaleSelectionCircle { get; }
        FrameworkElement itnFwel { get; }
        bool itnHandVisible { set; }
    }

    /// <summary>
    /// A tabble element of the side panel.
    /// </summary>
    public interface TabbleControl
    {
        UIElement uiel { get; }
        phTabble ak { get; set; }
        ISelectableTabble tc_ist { get; }
        ITabbleNucleus tcNucleus { get; }
        ScaleTransform tcNucleusRenderTransformScale { get; }
        bool tcIsPulsating { get; set; }
        Shape tc_mouse_sensitive_nucleus { get; }
        void tcSetMouseOverAspect(bool mouseOver);
        FrameworkElement tc_fwel { get; }
        TileBrush tcNucl { set; }
        Color tcColor { set; }
        Brush tcShortTextFgBrush { set; }
        string tcTextShort { set; }
        SolidColorBrush tcBrushSmallBall { set; }
        labParentsForMoving tcLabParent { set; }
        bool tcHasSubTabbles { get; set; }
        bool tcIsCombinable { set; }
        UIElement tc_broadest_element_for_detecting_drag_and_double_click { get; }
        TextBlock tcLblText { get; }
        initTabbleElementData tcInitTabbleElementData { get; }
    }

    /// <summary>
    /// A window holding a quick tabble selector.
    /// </summary>
    public interface windowWithSytaDorelector
    {
        Window wnd { get; }
        uc_quick_tabble_selector ts { get; }
    }

    /// <summary>
    /// A tabble active in a file panel, with where it was activated from and the element that
    /// shows it.
    /// </summary>
    public sealed class ActiveTabbleEntry
    {
        public ActiveTabbleEntry(phTabble sa_ak, HtwaHandle sa_htwa, ISelectableTabble sa_ist)
        {
            this.sa_ak = sa_ak;
            this.sa_htwa = sa_htwa;
            this.sa_ist = sa_ist;
        }

        public phTabble sa_ak { get; }
        public HtwaHandle sa_htwa { get; }
        public ISelectableTabble sa_ist { get; }
    }

    /// <summary>
    /// A list entry carrying its data.
    /// </summary>
    public class SimpleListItem<T>
    {
        public T Data { get; set; }
        /// <summary>The text a list shows for the entry: its data's own text.</summary>
        public override string ToString() { return Data == null ? "" : Data.ToString(); }
    }
}
