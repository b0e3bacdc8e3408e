/*
 * Supplies the WPF event plumbing and UI actions behind a file panel. It has adapters that let F#
 * event helpers attach and detach Click handlers on menu items and buttons, a handler that opens a
 * modal disk-information window, and a routine that reveals the first batch of file items in the
 * active panel. The disk-info path reads volume data synchronously and fills size, serial and
 * path. It then loads the disk label from the database on a new thread and writes it back through
 * the dispatcher. CtHighlightMapper is a two-argument closure object carrying the state for a
 * mapping over an index and a ct value.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Db;
using BelmeVan;
using System.Windows.Input;
using System.Windows.Threading;

public static partial class mainRec
{
    static internal void CopyDirPathItemClickHandler(Tabbles_decl.userData uid, object sender, RoutedEventArgs e)
    {
        // Forwards all three arguments unchanged; nothing else happens here.
        file_action_clicked(uid, sender, e);
    }

    static internal Microsoft.FSharp.Core.FSharpFunc<RoutedEventHandler, Unit>
        SeeDiskItemAddHandler(MenuItem mShowDiskInfo)
    {
        // Returns an F# function that subscribes the given delegate to the menu item's Click;
        // returning null stands for F# unit. With the remove function and the converter it forms
        // the add/remove/convert triple that RuntimeHelpers.CreateEvent takes.
        return FSharpFunc<RoutedEventHandler, Unit>.FromConverter(eventDelegate => { mShowDiskInfo.Click += eventDelegate; return null; });
    }

    static internal Microsoft.FSharp.Core.FSharpFunc<RoutedEventHandler, Unit>
        SeeDiskItemRemoveHandler(MenuItem mShowDiskInfo)
    {
        return FSharpFunc<RoutedEventHandler, Unit>.FromConverter(eventDelegate => { mShowDiskInfo.Click -= eventDelegate; return null; });
    }

    static internal Microsoft.FSharp.Core.FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
        SeeDiskItemHandlerConverter()
    {
        // Turns a curried F# callback (sender, then args) into a RoutedEventHandler; InvokeFast
        // applies both arguments in one call instead of two partial applications.
        return FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>.FromConverter(
            callback => new RoutedEventHandler((sender, e) => FSharpFunc<object, RoutedEventArgs>.InvokeFast(callback, sender, e)));
    }

    static internal Microsoft.FSharp.Core.FSharpFunc<RoutedEventHandler, Unit>
        ButtonClickAdder3(Button eventTarget)
    {
        // Same subscribe adapter as for the menu item, but for a Button's Click.
        return FSharpFunc<RoutedEventHandler, Unit>.FromConverter(eventDelegate => { eventTarget.Click += eventDelegate; return null; });
    }

    static internal Microsoft.FSharp.Core.FSharpFunc<RoutedEventHandler, Unit>
        ButtonClickRemover3(Button eventTarget)
    {
        return FSharpFunc<RoutedEventHandler, Unit>.FromConverter(eventDelegate => { eventTarget.Click -= eventDelegate; return null; });
    }

    static internal Microsoft.FSharp.Core.FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
        CallbackEventHandlerFactory()
    {
        // Identical in behaviour to SeeDiskItemHandlerConverter; used for the OK button event
        // built below.
        return FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>.FromConverter(
            callback => new RoutedEventHandler((sender, e) => FSharpFunc<object, RoutedEventArgs>.InvokeFast(callback, sender, e)));
    }

    static internal Unit SeeDiskItemClickHandler(Tabbles_decl.fileInDbFormat fi, wnd_file_panel fp)
    {
        // On RgviOk a dialog opens; on RgviFail only the debug string is logged and no window
        // appears.
        Tabbles_decl.resultGetVolumeInfoOfDiskId _matchVal0 = DiskId.getVolumeInfoOfDiskId(fi.fiDiskId);
        if (_matchVal0 is Tabbles_decl.resultGetVolumeInfoOfDiskId.RgviOk) {
            Tabbles_decl.resultGetVolumeInfoOfDiskId.RgviOk firstOk0 = ((Tabbles_decl.resultGetVolumeInfoOfDiskId.RgviOk)(_matchVal0));
            Tabbles_decl.volumeInfo x = firstOk0.Item;
            // The window is created before the background thread starts so that thread's closure
            // can capture it.
            wndShowDiskId wndInfo = new wndShowDiskId();
            // The label lookup runs on a forced new thread so the database call does not hold up
            // the dialog. The text box is then updated through RunOnDispatcher, because WPF
            // controls may only be changed on the thread that owns them.
            Misc.execInThreadForceNewThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(unitVar0 => {
                FSharpOption<string> a = sqlServerInterop.ccr<FSharpOption<string>>(FSharpFunc<tabblesEntities, FSharpOption<string>>.FromConverter(dd => {
                        string b = null;
                        // The database call returns the label through the ref string. optionOfObj
                        // makes a null label None, which F# represents as null, so the test below
                        // picks the placeholder text.
                        dd.getDiskLabelOfDiskId(fi.fiDiskId, ref b);
                        return Misc.optionOfObj<string>(b); }));
                if (a != null) {
                    string diskLabel = a.Value;
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
                                FSharpFunc<Unit, Unit>.FromConverter(u => { wndInfo.txtDiskUniqueName.Text = diskLabel;
                                return null; }));
                } else {
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
                                FSharpFunc<Unit, Unit>.FromConverter(u => { wndInfo.txtDiskUniqueName.Text = Resource1.youHaventSetAUniqueNameForThisDisk;
                                return null; }));
                }
            }));
            Misc.setOwnerSafe(wndInfo, fp);
            wndInfo.txtDiskSize.Text = Convert.ToString(x.viSize);
            wndInfo.txtSerial.Text = Convert.ToString(x.viVolumeSerial);
            wndInfo.txtPath.Text = fi.fiPathInDbFormat;
            Button btnOk = wndInfo.btnOk;
            // CreateEvent wraps the add/remove/convert functions into an F# event; the handler
            // added here closes the window when OK is clicked.
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>
                                    (ButtonClickAdder3(btnOk), ButtonClickRemover3(btnOk), CallbackEventHandlerFactory())
                            .AddHandler(new RoutedEventHandler((sender, e) => { wndInfo.Close(); }));

            // ShowDialog blocks until the window closes but keeps pumping messages. So the label
            // update queued by the background thread can arrive while the dialog is open.
            wndInfo.ShowDialog();
            return null;
        } else {
            Tabbles_decl.resultGetVolumeInfoOfDiskId.RgviFail fail0 = ((Tabbles_decl.resultGetVolumeInfoOfDiskId.RgviFail)(_matchVal0));
            Misc.myLog.printDisp.Invoke(fail0.strDebug);
            return null;
        }
    }

    /// <summary>
    /// Lazily yields, in child order, only the children that implement i_file_item; other elements
    /// are skipped.
    /// </summary>
    static internal IEnumerable<i_file_item> FileItemSequence(Panel pan)
    {
        foreach (UIElement ch in pan.Children) {
            i_file_item v = ch as i_file_item;
            if (v != null) {
                yield return v;
            }
        }
    }

    /// <summary>
    /// Makes only the first howManyFilesToShowAtOnce items visible. With 5 items and a batch of 3,
    /// indices 0–2 become Visible and 3–4 keep their current visibility. A batch of zero or less
    /// changes nothing.
    /// </summary>
    static internal void ShowFilesBatchAction(BelmeVan.wnd_file_panel fp, int howManyFilesToShowAtOnce)
    {
        Panel act_pan = Misc.getActivePanel(fp);
        IEnumerable<i_file_item> objs = FileItemSequence(act_pan);
        FSharpList<i_file_item> objsAsList = SeqModule.ToList(objs);
        Microsoft.FSharp.Collections.SeqModule.IterateIndexed(
            FSharpFunc<int, FSharpFunc<i_file_item, Unit>>.FromConverter(i => FSharpFunc<i_file_item, Unit>.FromConverter(ifi => { if (i < howManyFilesToShowAtOnce) { ifi.ifi_fwel.Visibility = Visibility.Visible; } return null; }))
                                                            , (IEnumerable<i_file_item>)objsAsList );
        // Both the active panel and the window get the arrow cursor back once the batch is shown.
        act_pan.Cursor = Cursors.Arrow;
        fp.Cursor = Cursors.Arrow;

    }

    static internal Tuple<Tabbles_decl.ctInDbFormat, string> AnnotateCtWithNameFunc(Tabbles_decl.ctInDbFormat ct)
    {
        // Pairs a ct with a name via Misc.annotateCtWithName, exposed as a standalone function.
        return Misc.annotateCtWithName(ct);
    }

    internal sealed partial class CtHighlightMapper : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Tabbles_decl.ctInDbFormat, bool>
    {
        /// <summary>
        /// These public fields hold the state this closure carries into its two-argument (int, ct)
        /// to bool mapping; each is set once by the constructor.
        /// </summary>
        public System.Threading.CancellationToken cancToken;
        public BelmeVan.wnd_file_panel fp;
        public FSharpOption<Misc.ctToHighlight> ctToHighlight;
        public bool thereIsAFolderInAtb;
        public string file_filter_untrimmed;
        public DispatcherPriority Priority;
        public Tabbles_decl.userData uid;
        public int howManyFilesToShowAtOnce;
        /// <summary>
        /// Optional lookup from each ct to the list of logical tabbles with init data that belong
        /// to it.
        /// </summary>
        public FSharpOption<Dictionary<Tabbles_decl.ctInDbFormat, FSharpList<Tabbles_decl.logicalTabbleWithInitData>>> dicCts;

        /// <summary>
        /// Copies each argument into the field of the same name, except dp, which is stored as
        /// Priority.
        /// </summary>
        internal CtHighlightMapper(System.Threading.CancellationToken cancToken, BelmeVan.wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight, bool thereIsAFolderInAtb, string file_filter_untrimmed, DispatcherPriority dp, Tabbles_decl.userData uid, int howManyFilesToShowAtOnce, FSharpOption<Dictionary<Tabbles_decl.ctInDbFormat, FSharpList<Tabbles_decl.logicalTabbleWithInitData>>> dicCts)
        {
            this.cancToken = cancToken;
            this.fp = fp;
            this.ctToHighlight = ctToHighlight;
            this.thereIsAFolderInAtb = thereIsAFolderInAtb;
            this.file_filter_untrimmed = file_filter_untrimmed;
            this.Priority = dp;
            this.uid = uid;
            this.howManyFilesToShowAtOnce = howManyFilesToShowAtOnce;
            this.dicCts = dicCts;
        }
    }

}
