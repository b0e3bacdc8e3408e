/*
 * Side-panel tabble control. Its main constructor picks a nucleus control by nucleusKind, adds it
 * to gridSide1, and then exposes that nucleus (itn) and its render scale through several
 * interfaces. Most setters pass text, colour, icon and badge state straight to itn, so they need
 * the main constructor to have run and itn to be set. Selection state lives in m_selected:
 * changing it animates the nucleus selection circle and swaps the row background. On deselect,
 * itnSelected is cleared only after the shrink animation ends. tcSetSingleColumnLayout switches
 * the row to a stretched one-item-per-row layout.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using ShellLib;
using static Tabbles_decl;
using System.Windows;
using f_shell;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace BelmeVan
{
    public partial class ucTabbleSide : UserControl, TabbleControl, tabble_panel_item, ISelectableTabble
    {
        /// <summary>
        /// Backing store shared by tcInitTabbleElementData and ist_dat, so both properties read and
        /// write the same value.
        /// </summary>
        Tabbles_decl.initTabbleElementData mInitTabbleElementData;
        /// <summary>
        /// Nucleus control that the main constructor adds to gridSide1. It stays null after the
        /// parameterless constructor, or when a null folder path stops construction early.
        /// </summary>
        public ITabbleNucleus itn;
        /// <summary>
        /// Render scale of the chosen nucleus. It is readonly, so only a constructor can set it,
        /// and it stays null with the parameterless constructor.
        /// </summary>
        private readonly ScaleTransform m_renderTransformScaleOfNucleus;
        /// <summary>
        /// Set through tcLabParent and read through istParent.
        /// </summary>
        private labParentsForMoving akStrParent;
        /// <summary>
        /// Last selection state. istIsSelected compares the new value against it to decide whether
        /// to play an animation.
        /// </summary>
        private bool m_selected = false;
        private phTabble m_ak;


        public initTabbleElementData tcInitTabbleElementData
        {
            get => mInitTabbleElementData;
            set => mInitTabbleElementData = value;
        }
        
        public initTabbleElementData ist_dat
        {
            get => mInitTabbleElementData;
            set => mInitTabbleElementData = value;
        }

        public Color tcColorText
        {
            get
            {
                // The cast throws InvalidCastException if Foreground is not a SolidColorBrush; the
                // setter below always stores one.
                var scb = ((SolidColorBrush)txt1.Foreground);
                return scb.Color;
            }
            set
            {
                var scb = new SolidColorBrush(value);
                // A frozen brush cannot be changed later, so the colour changes only by setting
                // this property again, which replaces the brush.
                scb.Freeze();
                txt1.Foreground = scb;
            }
        }

        /// <summary>
        /// Stretches the control, its selection border and its grid to the full panel width and
        /// shows the separator, giving one item per row.
        /// </summary>
        public void tcSetSingleColumnLayout(bool verySmallIcons)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch;
            rectSeparator1.Visibility = Visibility.Visible;
            borderSelection1.HorizontalAlignment = HorizontalAlignment.Stretch;
            gridSide1.HorizontalAlignment = HorizontalAlignment.Stretch;

            // NaN means auto size in WPF, so these clear any fixed widths and let the stretch
            // alignment take effect.
            Width = Double.NaN;
            rectSeparator1.Width = Double.NaN;
            borderSelection1.Width = Double.NaN;
            gridSide1.Width = Double.NaN;

            // The first column holds the nucleus: 45 units for very small icons, otherwise 98. The
            // second column takes all remaining width for the text.
            if (verySmallIcons)
            {
                columnTabble1.Width = new GridLength(45.0);
            }
            else
                columnTabble1.Width = new GridLength(98.0);

            columnTabble2.Width = new GridLength(1.0, GridUnitType.Star);

            borderSelection1.Margin = new Thickness(0.0);

            txt1.FontSize = 14.0;
        }

        public ucTabbleSide()
        {
            tcIsPulsating = false;
            InitializeComponent();
        }

        /// <summary>
        /// Switches the row background between the mouse-over brush and the transparent brush,
        /// looking up both as resources on each call.
        /// </summary>
        public void tcSetMouseOverAspect(bool mouseOver)
        {
            Brush brush;
            if (mouseOver)
            {
                brush = (Brush)FindResource("BrushBgMouseOverFileItem");
                brush.Freeze();
                borderSelection1.Background = brush;
            }
            else
            {
                brush = (Brush)FindResource("BrushTransparent");
                brush.Freeze();
                borderSelection1.Background = brush;
            }
        }

        bool isPulsating = false;
        public bool tcIsPulsating { get => isPulsating; set => isPulsating = value; }

        /// <summary>
        /// Each of these UIElement properties returns the control itself, so drag, double-click and
        /// right-click are detected over the whole row.
        /// </summary>
        public UIElement tc_broadest_element_for_detecting_drag_and_double_click { get { return this; } }
        public UIElement ist_uiel { get { return this; } }

        public UIElement ist_uiel_for_detecting_right_mouse_click { get => this; }

        /// <summary>
        /// Defaults to the desktop canvas until ist_wctpti is set.
        /// </summary>
        what_canvas_to_put_tabble_into m_wctpti = what_canvas_to_put_tabble_into.WctptiDesktop;
        public what_canvas_to_put_tabble_into ist_wctpti
        {
            get => m_wctpti;
            set => m_wctpti = value;
        }

        public labParentsForMoving istParent { get { return akStrParent; } }

        /// <summary>
        /// Write-only forwarders like this one pass the value straight to itn, so they need itn to
        /// be non-null.
        /// </summary>
        public Color tcColor { set { itn.itnColor = value; } }

        public Brush tcShortTextFgBrush
        {
            set
            {
                itn.itnTextBrush = value;
            }
        }

        /// <summary>
        /// A null brush hides the nucleus icon instead of clearing the brush. An unsealed brush is
        /// set to Uniform stretch so the image keeps its aspect ratio.
        /// </summary>
        public TileBrush tcNucl
        {
            set
            {
                if (value != null)
                {
                    if (!value.IsSealed)
                        value.Stretch = Stretch.Uniform; // earlier I called Freeze here, but a bug appeared: in Bin, two copies of ucTabble, the nucleus of only one of which was alive (and of the other dead), were juxtaposed, and combining these two tabbles, one could nonsensically hover over the dead nucleus. Moreover, only one animated rotating nucleus was shown, and an animation was begun that was never finished. These seem to be effects of freezing. So don't freeze anymore.
                    itn.itnBrushIcon = value;
                }
                else itn.itnIconVisible = false;
            }
        }
        /// <summary>
        /// Null is stored as an empty string, so itnText never receives null from here.
        /// </summary>
        public string tcTextShort
        {
            set
            {
                if (value != null)
                {
                    itn.itnText = value;
                }
                else
                {
                    itn.itnText = "";
                }
            }
        }

        /// <summary>
        /// The getter reports false when there is no nucleus or no ball; otherwise it reports
        /// whether the ball is visible.
        /// </summary>
        public bool tcHasSubTabbles
        {
            get
            {
                if (itn == null) return false;
                if (itn.itnBall == null) return false;
                return itn.itnBall.Visibility == Visibility.Visible;
            }
            set
            {
                // Showing the ball hides its number label, so the ball appears without a number.
                // This branch dereferences itn without a null check.
                if (value)
                {
                    if (itn.itnBall != null)
                    {
                        itn.itnBall.Visibility = Visibility.Visible;
                        itn.itnBall.lblNumber.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    // Clearing the flag when there is no nucleus throws a plain Exception.
                    if (itn == null)
                    {
                        throw new Exception("itn null");
                    }
                    // Hidden rather than Collapsed keeps the ball's layout space.
                    if (itn.itnBall != null)
                        itn.itnBall.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Shows or hides the nucleus plus image. A nucleus without one ignores the value.
        /// </summary>
        public bool tcIsCombinable
        {
            set
            {
                if (value)
                {
                    if (itn.itnImgPlus != null)
                    {
                        itn.itnImgPlus.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    if (itn.itnImgPlus != null)
                    {
                        itn.itnImgPlus.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        public labParentsForMoving tcLabParent { set => akStrParent = value; }

        /// <summary>
        /// Null brushes are ignored, as are nuclei without a ball, so the current fill stays.
        /// </summary>
        public SolidColorBrush tcBrushSmallBall
        {
            set
            {
                if (value != null)
                {
                    if (itn.itnBall != null)
                    {
                        itn.itnBall.circle.Fill = value;
                    }
                }
            }
        }

        // consturctor for more specific tabwhat items
        public ucTabbleSide(bool smallIcon, phTabble a_ak, nucleusKind nk, float marginNucleusLeftRight, float nucleusScale, ImageSource bitmapTabbles, bool selected, string folderPath, bool showLinkOverlay, initTabbleElementData aInitTabbleElementData, ref bool errorYouPassedNullFolderPath)
        {
            // Main constructor. For each nucleusKind it builds a nucleus control with
            // marginNucleusLeftRight on its left and right, adds it to gridSide1 and keeps its
            // render scale. errorYouPassedNullFolderPath reports a null folderPath for the folder
            // and diskWinIcon kinds; in that case no nucleus is added.
            tcIsPulsating = false;
            InitializeComponent();
            float MarginNucleusLeftRight = marginNucleusLeftRight;
            mInitTabbleElementData = aInitTabbleElementData;
            // Reset first, so the caller sees false on every path that does not hit a null folder
            // path.
            errorYouPassedNullFolderPath = false;

            if (nk == nucleusKind.round)
            {
                var _itn = new ucTabbleNucleusRound();
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }
            else if (nk == nucleusKind.computer)
            {
                var _itn = new ucTabbleNucleusComputer();
                // The shell icon is optional: if no bitmap comes back, img.Source is left as it
                // is.
                var bo = c_icon_of_path._SystemIcon(false, ShellApi.CSIDL.CSIDL_DRIVES);
                if (Microsoft.FSharp.Core.FSharpOption<System.Windows.Media.Imaging.BitmapSource>.get_IsSome(bo))
                {
                    _itn.img.Source = bo.Value;
                }
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }
            else if (nk == nucleusKind.workspace)
            {
                // Workspace reuses the computer nucleus but shows the bitmap passed in by the
                // caller instead of a shell icon.
                var _itn = new ucTabbleNucleusComputer();
                _itn.img.Source = bitmapTabbles;
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }	
            else if (nk == nucleusKind.favorites)
            {
                var _itn = new ucTabbleNucleusComputer();
                var bo = c_icon_of_path._SystemIcon(false, ShellApi.CSIDL.CSIDL_FAVORITES);
                if (Microsoft.FSharp.Core.FSharpOption<System.Windows.Media.Imaging.BitmapSource>.get_IsSome(bo))
                {
                    _itn.img.Source = bo.Value;
                }
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }
            else if (nk == nucleusKind.diskWinIcon)
            {
                // If the icon lookup throws FileNotFoundException, the catch below falls back to a
                // plain disk nucleus. A null path needs no fallback because it only sets the error
                // flag.
                try
                {
                    if (folderPath == null)
                    {
                        errorYouPassedNullFolderPath = true;
                    }
                    else
                    {
                        bool showOverlay = true;
                        // Any path starting with a backslash is replaced by a fixed drive path and
                        // drawn without an overlay, so the icon lookup never runs on the original
                        // path.
                        if (folderPath.StartsWith("\\"))
                        {
                            folderPath = "U:\\";
                            showOverlay = false;
                        }
                        var _itn = new ucTabbleNucleusComputer();
                        var bo = c_icon_of_path._icon_of_path(folderPath, smallIcon, showOverlay, false); // links are never folder links
                        if (Microsoft.FSharp.Core.FSharpOption<System.Windows.Media.Imaging.BitmapSource>.get_IsSome(bo))
                        {
                            _itn.img.Source = bo.Value;
                        }
                        m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                        _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                        gridSide1.Children.Add(_itn);
                        itn = _itn;
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                    var _itn = new ucTabbleNucleusDisk();
                    m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                    _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                    gridSide1.Children.Add(_itn);
                    itn = _itn;
                }
            }
            else if (nk == nucleusKind.square)
            {
                var _itn = new ucTabbleNucleusSquare();
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }
            else if (nk == nucleusKind.folder)
            {
                // Unlike diskWinIcon, this branch has no FileNotFoundException fallback, so such
                // an exception from the icon lookup propagates out of the constructor.
                if (folderPath == null) // error control
                {
                    errorYouPassedNullFolderPath = true;
                }
                else
                {
                    bool showOverlay = true;
                    // Same backslash rule as diskWinIcon, but here the link overlay is also turned
                    // off, overriding showLinkOverlay.
                    if (folderPath.StartsWith("\\"))
                    {
                        folderPath = "U:\\";
                        showOverlay = false;
                        showLinkOverlay = false;
                    }
                    var _itn = new ucTabbleNucleusComputer();
                    var bo = c_icon_of_path._icon_of_path(folderPath, smallIcon, showOverlay, showLinkOverlay);
                    if (Microsoft.FSharp.Core.FSharpOption<System.Windows.Media.Imaging.BitmapSource>.get_IsSome(bo))
                    {
                        _itn.img.Source = bo.Value;
                    }
                    m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                    _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                    gridSide1.Children.Add(_itn);
                    itn = _itn;
                }
            }
            else if (nk == nucleusKind.isAFolder)
            {
                // isAFolder, like the square, round and disk kinds, uses a dedicated nucleus
                // control with no icon lookup.
                var _itn = new ucTabbleNucleusFolder();
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }
            else if (nk == nucleusKind.disk)
            {
                var _itn = new ucTabbleNucleusDisk();
                m_renderTransformScaleOfNucleus = _itn.renderTransformScale1;
                _itn.Margin = new Thickness(MarginNucleusLeftRight, 0.0, MarginNucleusLeftRight, 0.0);
                gridSide1.Children.Add(_itn);
                itn = _itn;
            }
            // Of the kinds above, only a null folder path leaves itn unset. Returning here skips
            // the scale and selection setup below, which dereference itn.
            if (errorYouPassedNullFolderPath)
                return;
            // This layout scale resizes the whole nucleus. It is separate from
            // m_renderTransformScaleOfNucleus, the render scale exposed by
            // tcNucleusRenderTransformScale.
            itn.itnLayoutTransformScaleWholeNucleus.ScaleX = nucleusScale;
            itn.itnLayoutTransformScaleWholeNucleus.ScaleY = nucleusScale;

            m_ak = a_ak;
            // The initial selection is applied without animation: only m_selected and itnSelected
            // are set, and the row background is not touched.
            m_selected = selected;
            if (selected)
            {
                itn.itnSelected = true;
            }
            else
            {
                itn.itnSelected = false;
            }
        }

        public UIElement idi_uiel { get { return this; } }

        public TextBlock txt { get { return txt1; } }

        public FrameworkElement tc_fwel { get { return this; } }

        public Shape tc_mouse_sensitive_nucleus { get { return itn.itnMouseSensitiveNucleus; } }

        /// <summary>
        /// Animates only when the state changes; setting the same value again just reapplies the
        /// row background.
        /// </summary>
        public bool istIsSelected
        {
            get
            {
                return m_selected;
            }
            set
            {
                bool oldSelected = m_selected;
                m_selected = value;

                // In both directions the selection circle scales between 0.5 and 1.0 over 0.1
                // seconds.
                Duration dur = new Duration(System.TimeSpan.FromSeconds(0.1));

                if (value && !oldSelected)
                {
                    var animScaleX = new DoubleAnimation() { To = 1.0, From = 0.5, Duration = dur };
                    itn.itnRenderTransformScaleSelectionCircle.BeginAnimation(ScaleTransform.ScaleXProperty, animScaleX);
                    itn.itnRenderTransformScaleSelectionCircle.BeginAnimation(ScaleTransform.ScaleYProperty, animScaleX);
                    // Selecting sets itnSelected at once, so the circle is shown while it grows.
                    itn.itnSelected = true;
                }
                else if (!value && oldSelected)
                {
                    DoubleAnimation animScaleX;
                    animScaleX = new DoubleAnimation() { To = 0.5, From = 1.0, Duration = dur };
                    // Deselecting leaves itnSelected true until the X animation completes, so the
                    // circle stays visible while it shrinks; a2_Completed then clears it.
                    animScaleX.Completed += new EventHandler(a2_Completed);
                    itn.itnRenderTransformScaleSelectionCircle.BeginAnimation(ScaleTransform.ScaleXProperty, animScaleX);
                    DoubleAnimation animScaleY = new DoubleAnimation() { To = 0.5, From = 1.0, Duration = dur };
                    itn.itnRenderTransformScaleSelectionCircle.BeginAnimation(ScaleTransform.ScaleYProperty, animScaleY);
                }

                if (value)
                {
                    var abrush = (Brush)FindResource("BrushFileItemSelected");
                    borderSelection1.Background = abrush;
                }
                else
                {
                    borderSelection1.Background = null;
                }
            }
        }
        /// <summary>
        /// Handler for the end of the deselect shrink animation on ScaleX.
        /// </summary>
        private void a2_Completed(object sender, EventArgs e)
        {
            itn.itnSelected = false;
        }

        public UIElement uiel { get { return this; } }

        /// <summary>
        /// Always true, so the panel may sort this item.
        /// </summary>
        public bool sortable { get { return true; } }

        public tabble_panel_item tpii { get { return this; } }

        public ISelectableTabble tc_ist { get { return this; } }

        /// <summary>
        /// ak and ist_ak share m_ak; only ak can replace it.
        /// </summary>
        public phTabble ak { get { return m_ak; } set { m_ak = value; } }

        public phTabble ist_ak { get { return m_ak; } }

        /// <summary>
        /// Null when the parameterless constructor or a null folder path was used.
        /// </summary>
        public ScaleTransform tcNucleusRenderTransformScale
        {
            get
            {
                return m_renderTransformScaleOfNucleus;
            }
        }

        public ITabbleNucleus tcNucleus
        {
            get
            {
                return itn;
            }
        }

        public TextBlock tcLblText
        {
            get
            {
                return txt1;
            }
        }
    }
}
