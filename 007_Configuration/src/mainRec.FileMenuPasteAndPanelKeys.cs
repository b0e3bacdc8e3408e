/*
 * Builds the Edit menu and the keyboard, activation and hotkey handling for a wnd_file_panel,
 * using small closure classes that capture the panel and the userData. Each wiring follows one
 * pattern: an add function, a remove function and a handler-factory function go to
 * RuntimeHelpers.CreateEvent to form an F# event, and AddHandler then attaches a delegate bound to
 * a holder object's Invoke. The holders read and write panel state (miEdit, ats, selected_cts)
 * when the event fires, not when the handler is built. Search and parent-directory navigation are
 * wrapped as F# function values so they can be passed to execInThread or go_to_parent_dir.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    internal sealed partial class CallbackHolder
    {
        /// <summary>
        /// Stores a curried two-argument F# function so a plain WPF delegate can later be bound to
        /// Invoke.
        /// </summary>
        public CallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast passes sender and args in one call rather than applying the curried
            // function twice.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Handler-factory argument for CreateEvent: turns a curried F# callback into a
    /// RoutedEventHandler by wrapping it in a new CallbackHolder.
    /// </summary>
    internal class RoutedEventHandlerFactory14 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory14()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// Projection used with ListModule.Map to pull the phTabble out of each active tabble entry.
    /// </summary>
    internal class TabbleSelector : FSharpFunc<activeTabbleAndData, phTabble>
    {
        internal TabbleSelector()
        {
        }

        public override phTabble Invoke(activeTabbleAndData at)
        {
            return at.atdAt.at_ak;
        }
    }

    /// <summary>
    /// Click target for the Paste menu item; it keeps the panel and user so the tabble list is read
    /// at click time, not when the menu is built.
    /// </summary>
    internal sealed class ClipboardPasteHandler
    {
        public wnd_file_panel FilePanel;
        public userData uid;

        public ClipboardPasteHandler(wnd_file_panel fp, userData uid)
        {
            this.FilePanel = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Maps every entry of FilePanel.ats to its at_ak value; an empty ats gives an empty
            // list, which is passed on unchanged.
            FSharpList<phTabble> taks = ListModule.Map<activeTabbleAndData, phTabble>(new TabbleSelector(), FilePanel.ats);

            ui_riempi_tabble_da_clipboard(taks, FilePanel, uid);
        }
    }

    /// <summary>
    /// Add function for CreateEvent: subscribes the given delegate to the menu item's Click event.
    /// </summary>
    internal class AddClickHandler7 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal AddClickHandler7(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            // Returning null is how an F# function returning unit is satisfied from C#.
            return null;
        }
    }

    /// <summary>
    /// Remove function paired with AddClickHandler7; it unsubscribes the delegate from Click.
    /// </summary>
    internal class RemoveClickHandler6 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal RemoveClickHandler6(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter shape as CallbackHolder for RoutedEventArgs callbacks, used by the deselect-all
    /// item's event.
    /// </summary>
    internal sealed class KeyEventCallback
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public KeyEventCallback(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Handler-factory for the deselect-all item; it wraps the callback in a KeyEventCallback and
    /// returns a RoutedEventHandler.
    /// </summary>
    internal class KeyEventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal KeyEventHandlerFactory2()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new KeyEventCallback(callback).Invoke);
        }
    }

    /// <summary>
    /// Click target for "deselect all files"; it clears the panel's selection model and then the
    /// item visuals.
    /// </summary>
    internal sealed class ClearSelectionHandler
    {
        public wnd_file_panel FilePanel;

        public ClearSelectionHandler(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The stored selection is emptied first, so the Delete shortcut sees no selection
            // afterward even though the visual refresh comes second.
            FilePanel.selected_cts = FSharpList<ctInDbFormat>.Empty;
            Misc.setta_stato_selected_di_tutti_i_ct_item(FSharpList<ctInDbFormat>.Empty, FilePanel);
        }
    }

    /// <summary>
    /// Rebuilds the panel's Edit menu each time Invoke is called, with Paste, a separator and
    /// Deselect all.
    /// </summary>
    internal sealed class FileMenuBuilder
    {
        public wnd_file_panel FilePanel;
        public userData uid;

        public FileMenuBuilder(wnd_file_panel fp, userData uid)
        {
            this.FilePanel = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps repeated calls from stacking duplicate items and duplicate
            // Click subscriptions onto the menu.
            FilePanel.miEdit.Items.Clear();
            MenuItem editMenu = FilePanel.miEdit;

            MenuItem pasteItem = new MenuItem();
            // InputGestureText is display-only text in WPF; the Ctrl+V key itself is not bound by
            // setting it.
            pasteItem.InputGestureText = "CTRL+v";
            pasteItem.Header = BelmeVan.Resource1.paste;
            // CreateEvent receives the add/remove pair and the handler factory; AddHandler then
            // subscribes the clipboard-paste delegate to the item's Click.
            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
                new MenuClickAttacher(pasteItem),
                new MenuClickDetacher(pasteItem),
                new RoutedEventHandlerFactory14())
                .AddHandler(new RoutedEventHandler(new ClipboardPasteHandler(FilePanel, uid).Invoke));
            editMenu.Items.Add(pasteItem);

            // The separator sits between Paste and Deselect all, so the item order is paste,
            // separator, deselect.
            editMenu.Items.Add(new Separator());

            MenuItem deselectItem = new MenuItem();
            deselectItem.Header = BelmeVan.Resource1.deselect_all_files;
            editMenu.Items.Add(deselectItem);
            // Here the item is added to the menu before its Click handler is attached; either
            // order works because nothing fires in between.
            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
                new AddClickHandler7(deselectItem),
                new RemoveClickHandler6(deselectItem),
                new KeyEventHandlerFactory2())
                .AddHandler(new RoutedEventHandler(new ClearSelectionHandler(FilePanel).Invoke));
        }
    }

    /// <summary>
    /// Add function for the panel's KeyDown event.
    /// </summary>
    internal class KeyDownAdder : FSharpFunc<KeyEventHandler, Unit>
    {
        public wnd_file_panel FilePanel;

        internal KeyDownAdder(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            FilePanel.KeyDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove function for the panel's KeyDown event.
    /// </summary>
    internal class KeyDownRemover : FSharpFunc<KeyEventHandler, Unit>
    {
        public wnd_file_panel FilePanel;

        internal KeyDownRemover(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            FilePanel.KeyDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter that binds a curried F# KeyEventArgs callback to a KeyEventHandler-compatible
    /// Invoke.
    /// </summary>
    internal sealed class KeyEventArgsCallback
    {
        public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;

        public KeyEventArgsCallback(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, KeyEventArgs e)
        {
            FSharpFunc<object, KeyEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Handler-factory for KeyDown events; it wraps the callback in a KeyEventArgsCallback.
    /// </summary>
    internal class KeyEventArgsHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>
    {
        internal KeyEventArgsHandlerFactory()
        {
        }

        public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            return new KeyEventHandler(new KeyEventArgsCallback(callback).Invoke);
        }
    }

    /// <summary>
    /// Zero-argument closure that opens the tagged-files search for one user; it is built on the UI
    /// side and run through execInThread.
    /// </summary>
    internal class SearchActivation : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel FilePanel;
        public userData uid;
        public phTabble Tabble;
        public HtwaHandle htwa;
        public initTabbleElementData InitData;

        internal SearchActivation(wnd_file_panel fp, userData uid, phTabble ak, HtwaHandle htwa, initTabbleElementData dat)
        {
            this.FilePanel = fp;
            this.uid = uid;
            this.Tabble = ak;
            this.htwa = htwa;
            this.InitData = dat;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Fixed choices: save_undo_info is true, null is F# None for the file to highlight,
            // the file filter is reset, and the tree is not force-rebuilt.
            activateSearchFp(Tabble, htwa, true, FilePanel, null,
                Misc.reset_file_filter.Rf_reset_filter,
                Misc.forceRebuildTree.ForceRebuildTreeNo,
                uid, InitData);
            return null;
        }
    }

    /// <summary>
    /// activateSearchFp as a first-class function: Invoke takes the first five arguments and
    /// returns a closure waiting for the remaining four.
    /// </summary>
    internal class SearchFpFactory : OptimizedClosures.FSharpFunc<phTabble, HtwaHandle, bool, wnd_file_panel, FSharpOption<Misc.ctToHighlight>,
        FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, Unit>>>>>
    {
        internal SearchFpFactory()
        {
        }

        public override FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, Unit>>>> Invoke(
            phTabble ak, HtwaHandle htwa, bool save_undo_info, wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
        {
            // Partial application; the first five arguments are copied into a SearchFpInvoker
            // rather than acted on now.
            return new SearchFpInvoker(this, ak, htwa, save_undo_info, fp, ctToHighlight);
        }
    }

    /// <summary>
    /// Second stage of SearchFpFactory, holding the five captured arguments until the last four
    /// arrive.
    /// </summary>
    internal class SearchFpInvoker : OptimizedClosures.FSharpFunc<Misc.reset_file_filter, Misc.forceRebuildTree, userData, initTabbleElementData, Unit>
    {
        public SearchFpFactory Factory;
        public phTabble Tabble;
        public HtwaHandle htwa;
        public bool save_undo_info;
        public wnd_file_panel FilePanel;
        public FSharpOption<Misc.ctToHighlight> ctToHighlight;

        internal SearchFpInvoker(SearchFpFactory factory, phTabble ak, HtwaHandle htwa, bool save_undo_info, wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
        {
            this.Factory = factory;
            this.Tabble = ak;
            this.htwa = htwa;
            this.save_undo_info = save_undo_info;
            this.FilePanel = fp;
            this.ctToHighlight = ctToHighlight;
        }

        public override Unit Invoke(Misc.reset_file_filter rf, Misc.forceRebuildTree frt, userData uid, initTabbleElementData dat)
        {
            // All nine arguments are now known, so activateSearchFp runs with them in its declared
            // order.
            activateSearchFp(Tabble, htwa, save_undo_info, FilePanel, ctToHighlight, rf, frt, uid, dat);
            return null;
        }
    }

    /// <summary>
    /// Zero-argument closure that runs parent-directory navigation for the panel.
    /// </summary>
    internal class ParentDirNavigation : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel FilePanel;
        public userData uid;

        internal ParentDirNavigation(wnd_file_panel fp, userData uid)
        {
            this.FilePanel = fp;
            this.uid = uid;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // A fresh SearchFpFactory hands go_to_parent_dir a way to start the search without it
            // naming activateSearchFp.
            go_to_parent_dir(FilePanel, uid, new SearchFpFactory());
            return null;
        }
    }

    /// <summary>
    /// KeyDown target for the panel; the checks run in order and the first match wins, so one
    /// keystroke triggers at most one action.
    /// </summary>
    internal sealed class FilePanelKeyHandler
    {
        public wnd_file_panel FilePanel;
        public userData uid;

        public FilePanelKeyHandler(wnd_file_panel fp, userData uid)
        {
            this.FilePanel = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, KeyEventArgs e)
        {
            // Gestures are built on every keystroke; Matches compares the key and the exact
            // modifier set, so for example Ctrl+Shift+N does not match Ctrl+N.
            KeyGesture collapseKg = new KeyGesture(Key.Y, ModifierKeys.Alt);
            KeyGesture newWindowKg = new KeyGesture(Key.N, ModifierKeys.Control);
            KeyGesture parentDirKg = new KeyGesture(Key.Back);
            KeyGesture taggedFilesKg = new KeyGesture(Key.T, ModifierKeys.Alt);
            KeyGesture deleteKg = new KeyGesture(Key.Delete);

            // Ctrl+N opens a new window and returns without marking the event handled.
            if (newWindowKg.Matches(null, e))
            {
                openNewWindow();
                return;
            }

            if (deleteKg.Matches(null, e))
            {
                FSharpList<ctInDbFormat> selected = FilePanel.selected_cts;

                // An F# empty list has a null tail, so this detects no selection and shows an
                // error popup instead of deleting.
                if (selected.TailOrNull == null)
                {
                    popup.showPopup2(BelmeVan.Resource1.error,
                        BelmeVan.Resource1.you_havent,
                        FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal,
                        Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                    return;
                }

                // Selected items are removed from disk and database with DoNotUpdateAks, and the
                // panel is passed as Some so the call can refer back to it.
                MiscAfterDb.uiDeleteCtsFromDiskAndDb(Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks, selected, FSharpOption<wnd_file_panel>.Some(FilePanel));
                return;
            }

            if (collapseKg.Matches(null, e))
            {
                MiscAfterDb2.fpTreeCollapse(FilePanel, uid);

                // Marking Handled stops the Alt+Y key event from going further in WPF routing.
                e.Handled = true;
                return;
            }

            if (taggedFilesKg.Matches(null, e))
            {
                // Alt+T builds the is-tagged tabble set for this user's udUid and a ground-floor
                // starting point of Htwagf_none.
                phTabble taggedFiles = phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(uid.udUid));
                HtwaHandle navigateTo = HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none);

                // The display name is computed from a second, equal tabble value for the same
                // udUid, together with the "--istagged" option and the user's generic color and
                // user name.
                initTabbleElementData np = new initTabbleElementData(
                    Misc.stringOfAkForTabble(
                        Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName,
                        phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(uid.udUid))),
                    FSharpOption<string>.Some("--istagged"), false, true, uid.udColorGeneric,
                    false, FSharpOption<string>.Some(uid.udUserName), false);

                // The search goes through execInThread as a SearchActivation closure rather than
                // being called directly here.
                Misc.execInThread.Invoke(new SearchActivation(FilePanel, uid, taggedFiles, navigateTo, np));

                e.Handled = true;
                return;
            }

            // Backspace runs parent-directory navigation through execInThread; Handled is left
            // unset, as in the Ctrl+N and Delete branches.
            if (parentDirKg.Matches(null, e))
            {
                Misc.execInThread.Invoke(new ParentDirNavigation(FilePanel, uid));
            }
        }
    }

    /// <summary>
    /// Add function for the panel window's Activated event.
    /// </summary>
    internal class ActivatedAdder : FSharpFunc<EventHandler, Unit>
    {
        public wnd_file_panel FilePanel;

        internal ActivatedAdder(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            FilePanel.Activated += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove function for the panel window's Activated event.
    /// </summary>
    internal class ActivatedRemover : FSharpFunc<EventHandler, Unit>
    {
        public wnd_file_panel FilePanel;

        internal ActivatedRemover(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            FilePanel.Activated -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter binding a curried F# EventArgs callback to an EventHandler-compatible Invoke.
    /// </summary>
    internal sealed class EventCallback
    {
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public EventCallback(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, EventArgs e)
        {
            FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Handler-factory producing EventHandler delegates through EventCallback.
    /// </summary>
    internal class EventHandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        internal EventHandlerFactory5()
        {
        }

        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new EventCallback(callback).Invoke);
        }
    }

    /// <summary>
    /// Unregisters the application's global hotkey from the hidden window when its event fires, and
    /// reports failure in a popup.
    /// </summary>
    internal sealed class GlobalHotkeyUnregister
    {
        public GlobalHotkeyUnregister()
        {
        }

        internal void Invoke(object sender, EventArgs e)
        {
            // The hotkey is handled only when the Alt+C global shortcut setting is on; otherwise
            // nothing happens.
            if (!configFile.gGlobalShortcutAltC)
            {
                return;
            }

            FSharpOption<IntPtr> foh = wndInvisible.HiddenWindowHandle;

            // The handle is an F# option, and None is null, so without a hidden window there is
            // nothing to unregister.
            if (foh == null)
            {
                return;
            }

            IntPtr pt = foh.Value;

            bool bret;

            // An exception from UnregisterHotKey counts the same as a false return, so both reach
            // the error report.
            try
            {
                bret = Misc.UnregisterHotKey(pt, Misc.gIdHotKeyTabbles);
            }
            catch (Exception)
            {
                bret = false;
            }

            if (!bret)
            {
                try
                {
                    // A Win32Exception built with no arguments takes the calling thread's last
                    // Win32 error code, so its message describes the failure just recorded.
                    System.ComponentModel.Win32Exception we2 = new System.ComponentModel.Win32Exception();
                    string s2 = we2.Message;

                    popup.showPopup2(BelmeVan.Resource1.infoShort,
                        s2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty,
                        popupKind.PkNormal, Misc.popupColor.PopupColorError,
                        null, FSharpList<phTag>.Empty);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Add function for the panel window's Deactivated event.
    /// </summary>
    internal class DeactivatedAdder : FSharpFunc<EventHandler, Unit>
    {
        public wnd_file_panel FilePanel;

        internal DeactivatedAdder(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            FilePanel.Deactivated += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove function for the panel window's Deactivated event.
    /// </summary>
    internal class DeactivatedRemover : FSharpFunc<EventHandler, Unit>
    {
        public wnd_file_panel FilePanel;

        internal DeactivatedRemover(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            FilePanel.Deactivated -= eventDelegate;
            return null;
        }
    }
}
