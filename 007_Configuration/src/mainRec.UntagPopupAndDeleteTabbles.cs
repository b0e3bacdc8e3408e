/*
 * Shows the result popup after an item is untagged, hands untag and tabble-delete work to
 * Misc.execInThread as action objects, rebuilds every file panel inside Tabbles_decl.critSec, and
 * fills a file's context menu. The popup step turns a single item into a tag summary, an optional
 * icon and a display name, then picks its message by how many tags were removed. Each context menu
 * entry stores a Misc.command3 in its Tag, and the click handler, built with uid, acts on it.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

using Microsoft.FSharp.Collections;
using static Tabbles_decl;
using System.Windows;
using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BelmeVan;
using System.Windows.Media;

public static partial class mainRec
  {
  /// <summary>
  /// Only file items get an icon; URL and generic items show the popup with no image.
  /// </summary>
  internal static void ShowUntagPopupForCt(FSharpList<phTag> akStrL, ctInDbFormat singolaCartella, Unit unitVar)
  {
    var files2 = dbFunctionsWithTransactions.getTagsOfCtsMerged("10 ", FSharpList<ctInDbFormat>.Cons(singolaCartella, FSharpList<ctInDbFormat>.Empty));
    FSharpOption<ImageSource> imgOpt;
    // Any case other than CtUrl or CtGen is cast to CtFile here and again when building the name.
    if (!(singolaCartella is ctInDbFormat.CtUrl) && !(singolaCartella is ctInDbFormat.CtGen))
    {
      var itm = ((ctInDbFormat.CtFile)singolaCartella).Item;
      imgOpt = FSharpOption<ImageSource>.Some(MiscBeforeDb.icon_of_file_from_registry(Misc.iconSize.NewIpuHighResVista(Misc.regularJumbo.Regular), itm));
    }
    else
    {
      // Null is how F# represents None for an option, so the popup gets no image.
      imgOpt = null;
    }
    var ffname = singolaCartella is ctInDbFormat.CtUrl
                 ? ((ctInDbFormat.CtUrl)singolaCartella).Item.luDesc
                 : singolaCartella is ctInDbFormat.CtGen
                   ? ((ctInDbFormat.CtGen)singolaCartella).Item.lgDesc
                   : Path.GetFileName(((ctInDbFormat.CtFile)singolaCartella).Item.fiPathInDbFormat);
    // Checks for exactly one tag: a one-element list has a non-null tail whose own tail is null.
    // For [t], the tail is Empty, and Empty.TailOrNull is null.
    if (akStrL.TailOrNull != null && akStrL.TailOrNull.TailOrNull == null)
      popup.showPopup2(Resource1.infoLong, Resource1.detached1_2r.Replace("(F)", ffname).Replace("(T)", akStrL.HeadOrDefault.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorNormal, imgOpt, files2);
    else
      popup.showPopup2(Resource1.infoLong, Resource1.untaggedAsRequested.Replace("(F)", ffname), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorNormal, imgOpt, files2);
  }

  public static void untagCtsMaybeRecursiveAndPopup(FSharpList<ctInDbFormat> cts, FSharpList<phTag> akStrL, Window owner, userData uid)
  {
    Misc.execInThread.Invoke(new UntagFilesAction(cts, akStrL, owner));
  }

  public static void deleteTabblesWithoutConfirmationAndUpdatePanels(FSharpList<phTabble> aks, userData uid)
  {
    Misc.execInThread.Invoke(new DeleteTabblesAndReport(aks, uid));
  }

  public static void deleteTabblesWithConfirmationAndUpdatePanels(FSharpOption<wnd_file_panel> wndOwner, FSharpFunc<Unit, Unit> contIfSuccess, FSharpList<phTabble> aks, userData uid)
  {
    System.Windows.Clipboard.Clear();
    Misc.execInThread.Invoke(new DeleteTabblesWithConfirmation(wndOwner, contIfSuccess, aks, uid));
  }

  public static void rebuildAllFilePanels(Misc.forceRebuildTree frt)
  {
    // The rebuild runs inside the critical section, so it cannot interleave with other work
    // guarded by critSec.
    Tabbles_decl.critSec<Unit>(new RebuildAllFilePanelsAction2(frt));
  }

  internal static void AddFileContextMenuItems(ItemsControl cm, wnd_file_panel fp, userData uid, ctInDbFormat ct, Unit unitVar)
  {
    // The precondition is that ct is a CtFile; other cases throw InvalidCastException.
    var itm = ((ctInDbFormat.CtFile)ct).Item;
    if (itm.fiIsDir)
      {
      var menu_item = new MenuItem();
      var hea = new TextBlock();
      hea.Inlines.Add(new Bold(new Run(Resource1.enter_folder)));
      menu_item.Header = hea;
      menu_item.VerticalAlignment = System.Windows.VerticalAlignment.Center;
      var pos = Mouse.GetPosition(fp);
      // The enter-folder command carries the mouse position relative to the panel, shifted 50
      // units left.
      menu_item.Tag = new Misc.command3(fp, Misc.command2.NewC2_enter_dir(itm, false, new Point(pos.X - 50, pos.Y)));
      // Wires the click through attach and detach wrappers; the handler built with uid runs the
      // command stored in Tag.
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachMenuEnterHandler(menu_item), new DetachMenuEnterHandler(menu_item), new MenuEventForwarderFactory()).AddHandler(new RoutedEventHandler(new FileActionInvoker1(uid).Invoke));
      cm.Items.Add(menu_item);
      }
    else
      {
      var menu_item = new MenuItem();
      var hea = new TextBlock();
      hea.Inlines.Add(new Bold(new Run(Resource1.openw_2)));
      menu_item.Header = hea;
      menu_item.VerticalAlignment = VerticalAlignment.Center;
      // Non-folder files get an open-with-Explorer command on the same item.
      menu_item.Tag = new Misc.command3(fp, Misc.command2.NewC2_open_with_explorer(ct));
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new ClickSubscriber1(menu_item), new ClickUnsubscriber1(menu_item), new HandlerFactory1()).AddHandler(new RoutedEventHandler(new FileActionInvoker2(uid).Invoke));
      cm.Items.Add(menu_item);
      }
  }
  }
