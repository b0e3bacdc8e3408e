/*
 * Builds and removes the items for tabbles chosen in the quick dialog, all kept as children of the
 * selector's wp_tabbles panel. AddQuickTabbleItem reuses the item whose m_ak matches the
 * placeholder, or builds a new ucTabbleTree. A new item gets a right-click handler that opens the
 * tabble menu and a left-click handler that removes it, and the border flashes if the panel was
 * empty. Removal runs the removal animation, takes the item out of the panel, refreshes the
 * chosen-tabbles menu button, calls wnd_riattiva_gli_item_che_lo_richiedono and returns focus to
 * txt_tabble. CreateQuickTabbleItem builds a new item on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelmeVan;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class mainRec
  {
  internal partial class ItemClickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
    /// <summary>
    /// Wraps the curried F# callback in NewItemLeftButtonAdapter and hands back its Invoke as a WPF
    /// mouse button handler.
    /// </summary>
    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
      {
      return new MouseButtonEventHandler(new NewItemLeftButtonAdapter(callback).Invoke);
      }
    }

  //remove the tabble from the quick dialog
  internal sealed class RemoveTabbleOnClick
    {
    /// <summary>
    /// Captured when the item is wired up; Invoke works on these fields and ignores sender and e.
    /// </summary>
    public uc_quick_tabble_selector Selector;
    public Tabbles_decl.arrange_mode_quick_dialog ArrangeMode;
    public Tabbles_decl.userData uid;
    public ucTabbleTree new_item;

    public RemoveTabbleOnClick(uc_quick_tabble_selector selector, Tabbles_decl.arrange_mode_quick_dialog arrangeMode, Tabbles_decl.userData uid, ucTabbleTree new_item)
      {
      this.Selector = selector;
      this.ArrangeMode = arrangeMode;
      this.uid = uid;
      this.new_item = new_item;
      }

    internal void Invoke(object sender, MouseButtonEventArgs e)
      {
      // The animation is called while new_item is still in the panel, and the menu button is
      // refreshed only after the removal, so it sees the reduced count.
      animateTabbleRemovedFromQuickDialog(new_item, Selector, ArrangeMode, uid);
      Selector.wp_tabbles.Children.Remove(new_item);
      UpdateChosenTabblesMenuButton(Selector, null);
      mainSplit2.wnd_riattiva_gli_item_che_lo_richiedono(Selector);
      Tabbles_decl.setFocus(Selector.txt_tabble);
      }
    }

  //quick dialog
  internal class CreateQuickTabbleItem : FSharpFunc<Unit, Unit>
    {
    public string tabble_name;
    public Tabbles_decl.phTabble Placeholder;
    public uc_quick_tabble_selector Selector;
    public Window dialog_win;
    public Tabbles_decl.arrange_mode_quick_dialog ArrangeMode;
    public Tabbles_decl.userData uid;
    public Tabbles_decl.initTabbleElementData InitData;

    internal CreateQuickTabbleItem(string tabble_name, Tabbles_decl.phTabble placeholder, uc_quick_tabble_selector selector, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arrangeMode, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData initData)
      {
      this.tabble_name = tabble_name;
      this.Placeholder = placeholder;
      this.Selector = selector;
      this.dialog_win = dialog_win;
      this.ArrangeMode = arrangeMode;
      this.uid = uid;
      this.InitData = initData;
      }

    public override Unit Invoke(Unit unitVar0)
      {
      // Unlike AddQuickTabbleItem, this does not look for an existing item with the same
      // placeholder, so each call adds another item.
      var tt = new ucTabbleTree(tabble_name, Placeholder, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, Tabbles_decl.labParentsForMoving.LpNotAvailable, InitData);
      tt.Cursor = Cursors.Hand;
      var tabbleControl = uiCreateTabbleElementOfAk<object>(Placeholder, Tabbles_decl.labParentsForMoving.LpNotAvailable, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, false, null, null, false, uid, InitData);
      tt.PreviewMouseRightButtonDown += new DialogTabbleMenuHandler(Placeholder, dialog_win, uid, InitData).Invoke;
      tt.border_icon.Child = tabbleControl.uiel; //put uiel inside the border
      // The handler holds tt itself, so a left click removes exactly this item.
      tt.MouseLeftButtonDown += new RemoveTabbleOnClick(Selector, ArrangeMode, uid, tt).Invoke;
      var children_count = Selector.wp_tabbles.Children.Count; //the children count before adding the new element
      Selector.wp_tabbles.Children.Add(tt);
      UpdateChosenTabblesMenuButton(Selector, null);

      if (children_count == 0) //if this is the first element added flash the border
        {
        Misc.fai_lampeggiare_bordo(Misc.bordo_o_rett.NewBor_border(Selector.border_flash), 3.0, Misc.flash_max_intensity.Fmi_low, false);
        }

      // After the add, the new item is scrolled into view and typing focus goes back to the search
      // box.
      tt.BringIntoView();
      Tabbles_decl.setFocus(Selector.txt_tabble);
      // Null is the F# unit value returned by this FSharpFunc.
      return null;
      }
    }

  /// <summary>
  /// Lazily yields each item in the panel whose m_ak equals the placeholder under F# generic
  /// (structural) equality. Every child is cast to ucTabbleTree, so a child of any other type
  /// throws InvalidCastException when the sequence is enumerated.
  /// </summary>
  private static IEnumerable<ucTabbleTree> MatchingTabbleSequence(Tabbles_decl.phTabble placeholder, uc_quick_tabble_selector selector)
    {
    foreach (UIElement child in selector.wp_tabbles.Children)
      {
      var tabble = (ucTabbleTree)child;
      if (placeholder.Equals((object)tabble.m_ak, LanguagePrimitives.GenericEqualityComparer))
        {
        yield return tabble;
        }
      }
    }

  internal sealed class OpenTabbleMenuHandler
    {
    public Tabbles_decl.phTabble Placeholder;
    public Window dialog_win;
    public Tabbles_decl.userData uid;
    public Tabbles_decl.initTabbleElementData InitData;

    public OpenTabbleMenuHandler(Tabbles_decl.phTabble placeholder, Window dialog_win, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData initData)
      {
      this.Placeholder = placeholder;
      this.dialog_win = dialog_win;
      this.uid = uid;
      this.InitData = initData;
      }

    internal void Invoke(object sender, MouseButtonEventArgs e)
      {
      // The menu is opened for this one tabble, so the entry list and the dialog's tabble list
      // each hold a single element.
      var akEntry = new Misc.AkEntry(Placeholder, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, InitData);
      var menuData = new Misc.DialogMenuData(null, dialog_win, FSharpList<Tabbles_decl.logicalTabbleWithInitData>.Cons(new Tabbles_decl.logicalTabbleWithInitData(Placeholder, InitData), FSharpList<Tabbles_decl.logicalTabbleWithInitData>.Empty));
      // The last callback does nothing and returns unit.
      openTabbleContextMenu2(FSharpList<Misc.AkEntry>.Cons(akEntry, FSharpList<Misc.AkEntry>.Empty), null, Misc.tabble_menu_kind.NewTkm_quick_dialog(menuData), null, FSharpFunc<Unit, Unit>.FromConverter(_ => null), uid);
      }
    }

  //remove the tabble from the quick dialog
  internal sealed class RemoveTabbleOnLeftClick
    {
    public uc_quick_tabble_selector Selector;
    public Tabbles_decl.arrange_mode_quick_dialog ArrangeMode;
    public Tabbles_decl.userData uid;
    public ucTabbleTree Tabble;

    /// <summary>
    /// Same removal steps as RemoveTabbleOnClick; this class is the one AddQuickTabbleItem
    /// attaches.
    /// </summary>
    public RemoveTabbleOnLeftClick(uc_quick_tabble_selector selector, Tabbles_decl.arrange_mode_quick_dialog arrangeMode, Tabbles_decl.userData uid, ucTabbleTree tabble)
      {
      this.Selector = selector;
      this.ArrangeMode = arrangeMode;
      this.uid = uid;
      this.Tabble = tabble;
      }

    internal void Invoke(object sender, MouseButtonEventArgs e)
      {
      animateTabbleRemovedFromQuickDialog(Tabble, Selector, ArrangeMode, uid);
      Selector.wp_tabbles.Children.Remove(Tabble);
      UpdateChosenTabblesMenuButton(Selector, null);
      mainSplit2.wnd_riattiva_gli_item_che_lo_richiedono(Selector);
      Tabbles_decl.setFocus(Selector.txt_tabble);
      }
    }

  internal class AddQuickTabbleItem : FSharpFunc<Unit, Unit>
    {
    public UIElement chosenKit;
    public Tabbles_decl.phTabble Placeholder;
    public string akStr;
    public uc_quick_tabble_selector Selector;
    public Window dialog_win;
    public Tabbles_decl.arrange_mode_quick_dialog ArrangeMode;
    public Tabbles_decl.userData uid;
    public Tabbles_decl.initTabbleElementData InitData;

    internal AddQuickTabbleItem(UIElement chosenKit, Tabbles_decl.phTabble placeholder, string akStr, uc_quick_tabble_selector selector, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arrangeMode, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData initData)
      {
      this.chosenKit = chosenKit;
      this.Placeholder = placeholder;
      this.akStr = akStr;
      this.Selector = selector;
      this.dialog_win = dialog_win;
      this.ArrangeMode = arrangeMode;
      this.uid = uid;
      this.InitData = initData;
      }

    public override Unit Invoke(Unit unitVar0)
      {
      //reuse the item already in the dialog, if there is one
      var existing = MatchingTabbleSequence(Placeholder, Selector).ToList();
      ucTabbleTree tt;
      bool isNew;
      // Only the first match is used; if several items share the placeholder, the rest are left
      // alone.
      if (existing.Count > 0)
        {
        tt = existing[0];
        isNew = false;
        }
      else
        {
        tt = new ucTabbleTree(akStr, Placeholder, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, Tabbles_decl.labParentsForMoving.LpNotAvailable, InitData);
        isNew = true;
        }

      // An item that already exists is not wired or added again, so its handlers are never
      // attached twice; it is only brought into view and animated below.
      if (isNew)
        {
        // This extra initialisation runs only on this path, not in CreateQuickTabbleItem.
        MiscAfterDb.initUcTabbleTree(tt);
        var tabbleControl = uiCreateTabbleElementOfAk<object>(Placeholder, Tabbles_decl.labParentsForMoving.LpNotAvailable, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, false, null, null, false, uid, InitData);
        tt.PreviewMouseRightButtonDown += new OpenTabbleMenuHandler(Placeholder, dialog_win, uid, InitData).Invoke;
        tt.border_icon.Child = tabbleControl.uiel; //put uiel inside the border
        tt.MouseLeftButtonDown += new RemoveTabbleOnLeftClick(Selector, ArrangeMode, uid, tt).Invoke;
        // Read before Add, so a value of 0 means this is the first item in the panel.
        var children_count = Selector.wp_tabbles.Children.Count; //the children count before adding the new element
        Selector.wp_tabbles.Children.Add(tt);
        UpdateChosenTabblesMenuButton(Selector, null);
        if (children_count == 0) //if this is the first element added flash the border
          {
          Misc.fai_lampeggiare_bordo(Misc.bordo_o_rett.NewBor_border(Selector.border_flash), 3.0, Misc.flash_max_intensity.Fmi_low, false);
          }
        }

      tt.BringIntoView();
      // Clears the selection in whichever source list is showing: flat mode resets
      // lv_recent_tabbles to no selection, and tree mode deselects the current TreeViewItem. Tree
      // mode skips this when nothing is selected.
      if (ArrangeMode.IsAmqFlat)
        {
        Selector.lv_recent_tabbles.SelectedIndex = -1;
        }
      else
        {
        var selectedItem = (TreeViewItem)Selector.tv_cats.SelectedItem;
        if (selectedItem != null)
          {
          selectedItem.IsSelected = false;
          }
        }
      // Runs for both new and reused items, animating from chosenKit to tt.
      animateTabbleAddedToQuickDialog(chosenKit, Placeholder, akStr, Selector, tt, uid);
      Tabbles_decl.setFocus(Selector.txt_tabble);
      // Null is the F# unit value returned by this FSharpFunc.
      return null;
      }
    }

  [Serializable]
  internal partial class FolderParentFilter : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
    {
    /// <summary>
    /// The folder this filter over active tabbles and their data is built for.
    /// </summary>
    public Tabbles_decl.logicalFolderShortcut Folder;
    }
  }
