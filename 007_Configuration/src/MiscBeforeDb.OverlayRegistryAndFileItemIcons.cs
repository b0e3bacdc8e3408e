/*
 * Holds static state for overlay messages and a list of image file extensions, plus small function
 * objects that update how one file item looks on screen. FileItemUpdater is the main piece. It is
 * built with every value that describes one file, URL or command entry, and when invoked it sets
 * the item's icons, labels, popup info, highlight and selection state, preview mouse handlers and
 * the tag elements shown below the item. It tests selection with CtFormatEqualityPredicate and
 * fills the tag panel with TabbleAdder. The icon setter classes capture an item and an image now
 * and apply it with set_icon later, when invoked with unit.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static Tabbles_decl;
using BelmeVan;

namespace App.Configuration
{
  /// <summary>
  /// Process-wide mutable values with no synchronisation in this code, so every reader and writer
  /// shares the same instances.
  /// </summary>
  internal static class OverlayRegistry
  {
    /// <summary>
    /// Starts enabled; only its initial value is set here.
    /// </summary>
    internal static bool IsEnabled = true;

    /// <summary>
    /// Seven entries, each lowercase with a leading dot, in the form Path.GetExtension returns, so
    /// a case-sensitive lookup would miss ".PNG".
    /// </summary>
    internal static readonly FSharpList<string> ImageExtensions = FSharpList<string>.Cons(".png", FSharpList<string>.Cons(".jpg", FSharpList<string>.Cons(".bmp", FSharpList<string>.Cons(".gif", FSharpList<string>.Cons(".tga", FSharpList<string>.Cons(".jpeg", FSharpList<string>.Cons(".tif", FSharpList<string>.Empty)))))));

    internal static bool IsProcessing = false;

    /// <summary>
    /// PendingMessages and SentMessages hold the same message type, while SpecialMessages holds a
    /// different one; Queue keeps first-in, first-out order.
    /// </summary>
    internal static readonly Queue<MiscBeforeDb.messageFromOverlayHandler> PendingMessages = new Queue<MiscBeforeDb.messageFromOverlayHandler>();

    internal static readonly Queue<MiscBeforeDb.messageFromOverlayHandler> SentMessages = new Queue<MiscBeforeDb.messageFromOverlayHandler>();

    internal static readonly Queue<MiscBeforeDb.messageToOverlayHandlerSpecial> SpecialMessages = new Queue<MiscBeforeDb.messageToOverlayHandlerSpecial>();

    /// <summary>
    /// Starts at zero; only its initial value is set here.
    /// </summary>
    internal static int Counter = 0;
  }
}

public static partial class MiscBeforeDb
{
  internal sealed partial class MouseCallbackInvoker
  {
    /// <summary>
    /// Passes sender and e to the curried callback in a single InvokeFast call, so an F# function
    /// of two arguments can serve as a WPF MouseEventHandler.
    /// </summary>
    internal void Invoke(object sender, MouseEventArgs e)
    {
      FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class MouseEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>
  {
    internal MouseEventHandlerFactory()
    {
    }

    /// <summary>
    /// Wraps the callback in a MouseCallbackInvoker and returns its Invoke as a delegate;
    /// FileItemUpdater passes this factory to CreateEvent for the leave-handler pair.
    /// </summary>
    public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
    {
      return new MouseEventHandler(new MiscBeforeDb.MouseCallbackInvoker(callback).Invoke);
    }
  }

  [Serializable]
  internal sealed class EnlargeVisibilityHandler
  {
    public i_file_item FileItem;

    public EnlargeVisibilityHandler(i_file_item ifi)
    {
      this.FileItem = ifi;
    }

    /// <summary>
    /// Ignores sender and event args and calls Misc.aggiorna_vis_enlarge with the captured item; it
    /// is registered as the third preview handler in FileItemUpdater.
    /// </summary>
    internal void Invoke(object sender, MouseEventArgs e)
    {
      Misc.aggiorna_vis_enlarge(this.FileItem);
    }
  }

  [Serializable]
  internal class CtFormatEqualityPredicate : FSharpFunc<ctInDbFormat, bool>
  {
    public ctInDbFormat Format;

    internal CtFormatEqualityPredicate(ctInDbFormat ct1)
    {
      this.Format = ct1;
    }

    /// <summary>
    /// Structural equality through GenericEqualityComparer, so two separately built but equal
    /// entries match; FileItemUpdater uses it with SeqModule.Exists over selected_cts.
    /// </summary>
    public override bool Invoke(ctInDbFormat ct2)
    {
      return ct2.Equals((object) this.Format, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  [Serializable]
  internal class TabbleAdder : FSharpFunc<ISelectableTabble, Unit>
  {
    public IHasWpTabbles Host;

    internal TabbleAdder(IHasWpTabbles fi)
    {
      this.Host = fi;
    }

    public override Unit Invoke(ISelectableTabble but)
    {
      // The index returned by Children.Add is not used; each call appends one element to the
      // host's wpTabbles panel.
      int num = ((Panel) this.Host.wpTabbles).Children.Add(but.ist_uiel);
      return (Unit) null;
    }
  }

  [Serializable]
  internal class FileItemUpdater : FSharpFunc<Unit, Unit>
  {
    public bool thereIsAFolderInAtb;
    public string pattern;
    public i_file_item FileItem;
    public ctInDbFormat CtFormat;
    public wnd_file_panel FilePanel;
    public userData uid;
    /// <summary>
    /// Curried function of four arguments (tag list, panel, entry, user data) that returns the UI
    /// elements to place below the item.
    /// </summary>
    public FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<wnd_file_panel, FSharpFunc<ctInDbFormat, FSharpFunc<userData, FSharpList<ISelectableTabble>>>>> createTextTabbles;
    public bool fileIsOnDetachedDisk;
    public bool fileCanBeOpenedWithDoubleClick;
    public string readable_name;
    public string filePathFull;
    public bool previewMustBeVisible;
    public FSharpOption<string> size;
    public FSharpOption<string> date;
    public FSharpOption<FSharpList<logicalTabbleWithInitData>> aks_da_mettere_attorno_al_file;
    public FSharpOption<FSharpList<logicalTabbleWithInitData>> mtags;

    internal FileItemUpdater(bool thereIsAFolderInAtb, string pattern, i_file_item ifi, ctInDbFormat ct1, wnd_file_panel fp, userData uid, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<wnd_file_panel, FSharpFunc<ctInDbFormat, FSharpFunc<userData, FSharpList<ISelectableTabble>>>>> createTextTabbles, bool fileIsOnDetachedDisk, bool fileCanBeOpenedWithDoubleClick, string readable_name, string filePathFull, bool previewMustBeVisible, FSharpOption<string> size, FSharpOption<string> date, FSharpOption<FSharpList<logicalTabbleWithInitData>> aks_da_mettere_attorno_al_file, FSharpOption<FSharpList<logicalTabbleWithInitData>> mtags)
    {
      this.thereIsAFolderInAtb = thereIsAFolderInAtb;
      this.pattern = pattern;
      this.FileItem = ifi;
      this.CtFormat = ct1;
      this.FilePanel = fp;
      this.uid = uid;
      this.createTextTabbles = createTextTabbles;
      this.fileIsOnDetachedDisk = fileIsOnDetachedDisk;
      this.fileCanBeOpenedWithDoubleClick = fileCanBeOpenedWithDoubleClick;
      this.readable_name = readable_name;
      this.filePathFull = filePathFull;
      this.previewMustBeVisible = previewMustBeVisible;
      this.size = size;
      this.date = date;
      this.aks_da_mettere_attorno_al_file = aks_da_mettere_attorno_al_file;
      this.mtags = mtags;
    }

    /// <summary>
    /// The steps read ifi_ct after it is assigned below, so the highlight test and tag creation see
    /// the new entry rather than the old one.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      FSharpOption<Image> deconstructedVar6;
      if ((deconstructedVar6 = this.FileItem.ifiImgNoEntry) != null)
      {
        FSharpOption<Image> fsharpOption = deconstructedVar6;
        Image imgNoEntry = fsharpOption.Value;
        // The no-entry image is visible only when the file is neither on a detached disk nor
        // openable by double click; e.g. detached false and openable false gives Visible.
        imgNoEntry.Visibility = this.fileIsOnDetachedDisk || this.fileCanBeOpenedWithDoubleClick ? Visibility.Collapsed : Visibility.Visible;
      }
      FSharpOption<Image> deconstructedVar7;
      if ((deconstructedVar7 = this.FileItem.ifiDisconnectedDisk) != null)
      {
        FSharpOption<Image> fsharpOption = deconstructedVar7;
        Image image = fsharpOption.Value;
        image.Visibility = this.fileIsOnDetachedDisk ? Visibility.Visible : Visibility.Collapsed;
      }
      // Must precede the highlight comparison and the createTextTabbles call, both of which read
      // ifi_ct.
      this.FileItem.ifi_ct = this.CtFormat;
      // Items without a file name label skip this text setup entirely.
      if (this.FileItem.ifiLblFileName != null)
        MiscBeforeDb.initTextblockFileItemSide2(this.thereIsAFolderInAtb, this.pattern, this.FileItem, this.readable_name, this.filePathFull, this.CtFormat, this.size, this.date);
      FSharpOption<ucTabbleBall> deconstructedVar8;
      if ((deconstructedVar8 = this.FileItem.ifiTabbleBall) != null)
      {
        FSharpOption<ucTabbleBall> fsharpOption = deconstructedVar8;
        ucTabbleBall uctabbleBall = fsharpOption.Value;
        ((System.Windows.Shapes.Shape) uctabbleBall.circle).Fill = (Brush) new SolidColorBrush(Tabbles_decl.windowsColorOfColor(this.uid.udColorGeneric));
      }
      FSharpOption<ctInDbFormat> lastHighlighted = this.FilePanel.last_highlighted_ct;
      // A None last_highlighted_ct leaves the item unhighlighted; otherwise it is highlighted only
      // on structural equality with the entry.
      this.FileItem.ifi_highlighted = lastHighlighted != null && lastHighlighted.Value.Equals((object) this.FileItem.ifi_ct, LanguagePrimitives.GenericEqualityComparer);
      FSharpOption<Image> deconstructedVar9;
      if ((deconstructedVar9 = this.FileItem.ifi_img_enlarge) != null)
      {
        FSharpOption<Image> fsharpOption = deconstructedVar9;
        ((UIElement) fsharpOption.Value).Visibility = Visibility.Collapsed;
      }
      if (this.FileItem.ifi_popup_file_info != null)
      {
        ctInDbFormat ct = this.CtFormat;
        string str;
        // Folder text depends on the entry kind: a URL shows luUrl, CtGen shows its command line,
        // and every remaining case is cast to CtFile.
        if (!(ct is ctInDbFormat.CtUrl))
        {
          if (!(ct is ctInDbFormat.CtGen))
          {
            ctInDbFormat.CtFile ctFile = (ctInDbFormat.CtFile) ct;
            fileInDbFormat fileInDbFormat = ctFile.Item;
            // GetDirectoryName drops the last segment, e.g. "C:\a\b.txt" becomes "C:\a"; the
            // helper supplies a partial path when the disk is unmounted.
            str = Path.GetDirectoryName(Misc.getFullPathOrPartialPathIfUnmounted(fileInDbFormat.fiDiskId, fileInDbFormat.fiPathInDbFormat));
          }
          else
          {
            ctInDbFormat.CtGen ctGen = (ctInDbFormat.CtGen) ct;
            str = ctGen.Item.lgCommandLine;
          }
        }
        else
        {
          ctInDbFormat.CtUrl ctUrl = (ctInDbFormat.CtUrl) ct;
          str = ctUrl.Item.luUrl;
        }
        string msg = str;
        this.FileItem.ifi_popup_file_info.lbl_folder.Text = msg;
        this.FileItem.ifi_popup_file_info.lbl_file_name.Text = this.readable_name;
        // When mtags is None the tag label is left untouched and keeps whatever text it had
        // before.
        if (this.mtags != null)
        {
          FSharpOption<FSharpList<logicalTabbleWithInitData>> mtags = this.mtags;
          FSharpList<logicalTabbleWithInitData> have_tabbleFromDb = mtags.Value;
          // Tag names from TagStringSequence are joined with ", ", e.g. two tags "work" and
          // "draft" give "work, draft".
          this.FileItem.ifi_popup_file_info.lblTabbles.Text = ListUtils.aggregateStringList(", ", SeqModule.ToList<string>((IEnumerable<string>) new MiscBeforeDb.TagStringSequence(have_tabbleFromDb, null, null, 0, null)));
        }
        popup_file_info popupFileInfo = this.FileItem.ifi_popup_file_info;
        string text;
        // None size and None date both show the " — " placeholder.
        if (this.size == null)
        {
          text = " — ";
        }
        else
        {
          FSharpOption<string> size = this.size;
          text = size.Value;
        }
        popupFileInfo.lblSize.Text = text;
        popup_file_info popupFileInfo2 = this.FileItem.ifi_popup_file_info;
        string text2;
        if (this.date == null)
        {
          text2 = " — ";
        }
        else
        {
          FSharpOption<string> date = this.date;
          text2 = date.Value;
        }
        popupFileInfo2.lblDateModified.Text = text2;
      }
      // With preview enabled, three mouse handlers are attached to the mouse-over element;
      // otherwise the enlarged image is simply kept collapsed.
      if (this.previewMustBeVisible)
      {
        FSharpOption<UIElement> deconstructedVar10;
        if ((deconstructedVar10 = this.FileItem.ifi_elemento_mouseover_enlarge) != null)
        {
          FSharpOption<UIElement> fsharpOption = deconstructedVar10;
          UIElement element = fsharpOption.Value;
          // CreateEvent pairs an add wrapper and a remove wrapper with a delegate factory to form
          // an event, and AddHandler subscribes the item-specific handler to it.
          RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(new MiscBeforeDb.AddMouseHandlerWrapper(element), new MiscBeforeDb.RemoveMouseHandlerWrapper(element), new MiscBeforeDb.EnlargeHandlerFactory()).AddHandler(new MouseEventHandler(new MiscBeforeDb.EnlargeMouseHandler(this.FileItem).Invoke));
          RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(new MiscBeforeDb.AddPreviewMouseHandlerWrapper(element), new MiscBeforeDb.RemovePreviewMouseHandlerWrapper(element), new MiscBeforeDb.PreviewHandlerFactory()).AddHandler(new MouseEventHandler(new MiscBeforeDb.PreviewMouseHandler(this.FileItem).Invoke));
          RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(new MiscBeforeDb.AddLeaveMouseHandlerWrapper(element), new MiscBeforeDb.RemoveLeaveMouseHandlerWrapper(element), new MiscBeforeDb.MouseEventHandlerFactory()).AddHandler(new MouseEventHandler(new MiscBeforeDb.EnlargeVisibilityHandler(this.FileItem).Invoke));
        }
      }
      else
      {
        FSharpOption<Image> deconstructedVar11;
        if ((deconstructedVar11 = this.FileItem.ifi_img_enlarge) != null)
        {
          ((UIElement) deconstructedVar11.Value).Visibility = Visibility.Collapsed;
        }
      }
      // The item is marked selected when any entry in the panel's selected_cts is structurally
      // equal to this one, otherwise normal.
      this.FileItem.ifi_state = SeqModule.Exists<ctInDbFormat>(new MiscBeforeDb.CtFormatEqualityPredicate(this.CtFormat), (IEnumerable<ctInDbFormat>) this.FilePanel.selected_cts) ? ifi_st.selected : ifi_st.normal;
      FSharpOption<ucTabbleBall> deconstructedVar12;
      if ((deconstructedVar12 = this.FileItem.ifiTabbleBall) != null)
      {
        // Runs after the ball's fill colour is set above and passes mtags, which may be None.
        MiscBeforeDb.showTabbleCountInBall(this.mtags, deconstructedVar12, null);
      }
      if (this.aks_da_mettere_attorno_al_file != null)
      {
        FSharpOption<FSharpList<logicalTabbleWithInitData>> attorno_al_file = this.aks_da_mettere_attorno_al_file;
        FSharpList<logicalTabbleWithInitData> wp_tabbles = attorno_al_file.Value;
        // Tags are placed below the item only when the view mode tag is 2 and
        // gShowTabblesBelowFiles is on; otherwise the panel is not touched.
        if (Misc.gFileViewMode.Tag == 2)
        {
          if (Misc.gShowTabblesBelowFiles)
          {
            IHasWpTabbles wpTabbles = (IHasWpTabbles) this.FileItem;
            ((Panel) wpTabbles.wpTabbles).Children.Clear();
            FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<wnd_file_panel, FSharpFunc<ctInDbFormat, FSharpFunc<userData, FSharpList<ISelectableTabble>>>>> createTextTabbles = this.createTextTabbles;
            FSharpList<logicalTabbleWithInitData> tabblesToCreate = wp_tabbles;
            wnd_file_panel fp = this.FilePanel;
            ctInDbFormat fileCt = this.FileItem.ifi_ct;
            userData uid = this.uid;
            // createTextTabbles is applied to all four arguments in one InvokeFast call, and each
            // element it returns is appended to the item's panel by TabbleAdder.
            ListModule.Iterate<ISelectableTabble>((FSharpFunc<ISelectableTabble, Unit>) new MiscBeforeDb.TabbleAdder(wpTabbles), FSharpFunc<FSharpList<logicalTabbleWithInitData>, wnd_file_panel>.InvokeFast<ctInDbFormat, userData, FSharpList<ISelectableTabble>>(createTextTabbles, tabblesToCreate, fp, fileCt, uid));
          }
        }
      }
      this.FileItem.ifi_fwel.VerticalAlignment = VerticalAlignment.Stretch;
      if (this.FileItem.ifi_highlighted)
      {
        // Only a highlighted item scrolls itself into view; both paths return unit.
        this.FileItem.ifi_fwel.BringIntoView();
        return (Unit) null;
      }
      return (Unit) null;
    }
  }

  [Serializable]
  internal class EmailIconSetter : FSharpFunc<Unit, Unit>
  {
    public i_file_item FileItem;

    internal EmailIconSetter(i_file_item ifi)
    {
      this.FileItem = ifi;
    }

    /// <summary>
    /// Always applies the global email icon, whatever the view mode.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      this.FileItem.set_icon(Globals.gIconEmail);
      return (Unit) null;
    }
  }

  [Serializable]
  internal class InternetIconSetter : FSharpFunc<Unit, Unit>
  {
    public i_file_item FileItem;

    internal InternetIconSetter(i_file_item ifi)
    {
      this.FileItem = ifi;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Very large icon mode gets the jumbo internet icon; medium and every other mode get the
      // extra-large one.
      this.FileItem.set_icon(Misc.gFileViewMode.IsVeryLargeIcons ? Globals.gIconInternetJumbo : (Misc.gFileViewMode.IsMediumIcons ? Globals.gIconInternetExtraLarge : Globals.gIconInternetExtraLarge));
      return (Unit) null;
    }
  }

  [Serializable]
  internal class IconSetter : FSharpFunc<Unit, Unit>
  {
    public i_file_item FileItem;
    public ImageSource Icon;

    internal IconSetter(i_file_item ifi, ImageSource ic)
    {
      this.FileItem = ifi;
      this.Icon = ic;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Applies the image chosen when the setter was built, letting the choice be made early and
      // applied later.
      this.FileItem.set_icon(this.Icon);
      return (Unit) null;
    }
  }

  [Serializable]
  internal class BitmapIconSetter : FSharpFunc<Unit, Unit>
  {
    public i_file_item FileItem;
    public BitmapSource Bitmap;

    internal BitmapIconSetter(i_file_item ifi, BitmapSource bi)
    {
      this.FileItem = ifi;
      this.Bitmap = bi;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Same as IconSetter, but takes a BitmapSource, which is cast up to ImageSource for
      // set_icon.
      this.FileItem.set_icon((ImageSource) this.Bitmap);
      return (Unit) null;
    }
  }
}
