/*
 * Builds the arrange (sort) mode of the quick selector from three toggle buttons and rebuilds a
 * help menu. initComboArrangeQuick records the dialog kind globally, sets the buttons from the
 * stored mode, and wires each button's click to ApplyArrangeModeQuick. ApplyArrangeModeQuick reads
 * the checked button and stores the mode in one of two global slots, chosen by dialog kind. It
 * then starts a background recomputation of the list and returns focus to the text box. The help
 * menu is emptied and refilled on every open, and a separate helper formats license expiration
 * text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using BelmeVan;
using System.IO;
using Microsoft.Win32;
using System.Web;

using Application = System.Windows.Application;

public static partial class mainRec{

    internal static void ApplyArrangeModeQuick(uc_quick_tabble_selector ts, Misc.che_cosa_sto_digitando_da_tastiera ccs, Window dialog_win,
     Unit unitVar0) {
 
		// The buttons are checked in order: name, then recently added, then recently opened. If
		// none is checked, the value comes from fail2 with a message.
		var arrangeMode = Misc.nullableIsTrue(ts.btnSortByName.IsChecked) ? Tabbles_decl.arrange_mode_quick_dialog.Amq_tree : 
			Misc.nullableIsTrue(ts.btnSortByRecentAddedToFiles.IsChecked) ? Tabbles_decl.arrange_mode_quick_dialog.NewAmqFlat(Tabbles_decl.compact_sort.Cs_recent_link) :
			Misc.nullableIsTrue(ts.btnSortByRecentOpen.IsChecked) ? Tabbles_decl.arrange_mode_quick_dialog.NewAmqFlat(Tabbles_decl.compact_sort.Cs_recent_usage) :
			Tabbles_decl.fail2<Tabbles_decl.arrange_mode_quick_dialog>  ("nothing checked r49uir84") ;

		// Only quick open (and the quick open window, which types to combine tabbles) keeps its own
		// arrange mode. Every other handled dialog kind shares the quick tag mode, so changing it in
		// one of them changes it for all of them.
		switch (ccs.Tag){ 
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_quick_open       : Misc.gArrangeModeQuickOpen = arrangeMode; break;
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_filter_tag       : Misc.gArrangeModeQuickTag = arrangeMode; break;
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_filter_2_tags    : Misc.gArrangeModeQuickTag = arrangeMode; break;
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_move_tabble      : Misc.gArrangeModeQuickTag = arrangeMode; break;
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_favorite_new_tabble : Misc.gArrangeModeQuickTag = arrangeMode; break ;
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_tabbles_to_add_to_files : Misc.gArrangeModeQuickTag = arrangeMode; break ;
		case Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_combo_tabble     : Misc.gArrangeModeQuickOpen = arrangeMode; break;
		}

		// Tags missing from the switch change neither global slot. They still get a list computed
		// with the chosen mode, typed as quick tag.
		var quickType = 
			ccs.Tag == Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_quick_open || ccs.Tag == Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_combo_tabble ? Misc.quickDialogType.QuickOpen 
				: Misc.quickDialogType.QuickTag;

		// A new id from getUid goes with each request. The selector, window and mode are handed to
		// ArrangeQuickCompletion for when the background work ends.
		mainSplit2.computeTabblesForQuickInBg(  arrangeMode, quickType, Misc.getUid(), 
			new ArrangeQuickCompletion(ts, dialog_win, arrangeMode) ) ;


		// Focus returns to the text box and the options popup closes, so the user can keep typing
		// right after changing the sort.
		Tabbles_decl.setFocus(ts.txt_tabble);
		ts.btnMoreOptions.IsOpen = false;

	}


	static
        public void initComboArrangeQuick(uc_quick_tabble_selector ts, 
                                          Misc.che_cosa_sto_digitando_da_tastiera ccs, 
                                          Window dialog_win){
      
		// The dialog kind is kept globally so that other code can see which quick dialog is open.
		Misc.quickDialogState.gCcs = FSharpOption<Misc.che_cosa_sto_digitando_da_tastiera>.Some(ccs);

		// Quick open and combo share one stored mode and all other kinds share the other, matching
		// the slots written in ApplyArrangeModeQuick.
		var arrangeModeStored = 
		  ccs.Tag == Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_quick_open || ccs.Tag == Misc.che_cosa_sto_digitando_da_tastiera.Tags.ccs_combo_tabble ? Misc.gArrangeModeQuickOpen
			: Misc.gArrangeModeQuickTag;


        // A tree mode checks only the name button. For a flat mode, sort tag 0 checks recent open
        // and any other tag checks recent added, so exactly one button ends up checked.
        ts.btnSortByName.IsChecked = arrangeModeStored.IsAmqFlat ? false : true;
        ts.btnSortByRecentAddedToFiles.IsChecked = 
			arrangeModeStored.IsAmqFlat && ((Tabbles_decl.arrange_mode_quick_dialog.AmqFlat) arrangeModeStored).Item.Tag != 0;

        ts.btnSortByRecentOpen.IsChecked = 
			arrangeModeStored.IsAmqFlat && ((Tabbles_decl.arrange_mode_quick_dialog.AmqFlat) arrangeModeStored).Item.Tag == 0;

		// Handlers are added, not replaced, on each call. The unused unit argument is passed as
		// null.
		ts.btnSortByName.Click += delegate {
            ApplyArrangeModeQuick(ts, ccs, dialog_win, null);
        };

		ts.btnSortByRecentAddedToFiles.Click += delegate {
            ApplyArrangeModeQuick(ts, ccs, dialog_win, null);
        };

		ts.btnSortByRecentOpen.Click += delegate {
            ApplyArrangeModeQuick(ts, ccs, dialog_win, null);
        };
	}




    /// <summary>
    /// With no expiration the result is empty. Otherwise it is a leading space, the localized
    /// label, the date in the current culture's short format, and a period.
    /// </summary>
    internal static string ExpirationDateText(Tabbles_decl.licenseData x) {
		return x.ldExpiration == null ? "" : " " + Resource1.expirationDate + " " + 
                x.ldExpiration.Value.ToShortDateString() + ".";
    }

	static public void open_help_menu2(MenuItem me, wnd_file_panel fp){

		// Clearing first keeps items from piling up each time the menu is opened.
		me.Items.Clear();

		var mi = new MenuItem();
		mi.Header = Resource1.about_tabbles;
		var index = me.Items.Add(mi);
		mi.Click += new RoutedEventHandler(new AboutBoxOpener().Invoke);

		mi = new MenuItem();
		mi.Header = Resource1.enter_reg;
		index = me.Items.Add(mi);
		mi.Click += new RoutedEventHandler(new RegisterWindowOpener().Invoke);


		mi = new MenuItem();
		mi.Click += new RoutedEventHandler(new CheckForUpdatesClickHandler(fp).Invoke);
		mi.Header = Resource1.checkfo;
		index = me.Items.Add(mi);



        // The helper adds its server info entry here, between the update check and the manual.
        MiscAfterDb.addMenuItemShowServerInfo(me);
		
		
		mi = new MenuItem();
		mi.Click += new RoutedEventHandler(new ShowManualClickHandler().Invoke);
		mi.Header = Resource1.manual;
		index = me.Items.Add(mi);

		mi = new MenuItem();
		mi.Header = Resource1.reena;
		mi.Click += new RoutedEventHandler(new ShowReenaClickHandler(fp).Invoke);
		index = me.Items.Add(mi);

		// The separator splits the application's own commands from the items that open web pages.
		index = me.Items.Add(new Separator());


		// Process.Start hands each address to the system's default handler, usually the browser.
		mi = new MenuItem();
		mi.Click += delegate {
			System.Diagnostics.Process.Start("http://www.product-site.example/forum/index.php?action=vthread&forum=9&topic=7");
		};
		mi.Header = Resource1.tabblesForum;
		index = me.Items.Add(mi);
		
		mi = new MenuItem();
		mi.Click += delegate {
			System.Diagnostics.Process.Start("http://www.product-site.example/forum/index.php?action=vthread&forum=9&topic=6");
		};
		mi.Header = Resource1.reportBug;
		index = me.Items.Add(mi);

		
		mi = new MenuItem();
		mi.Click += delegate {
			// The same resource string is used both as the address to open and as the item's
			// header.
			System.Diagnostics.Process.Start(Resource1.tabblesHomePage);
		};
		mi.Header = Resource1.tabblesHomePage;
		index = me.Items.Add(mi);


		
	
	}
	
}
