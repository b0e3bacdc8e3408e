/*
 * Event handlers and small F# function objects behind file-menu commands, clipboard reads and
 * tabble filtering. Moving a folder in the database takes two dialogs. MoveFileOpenHandler shows
 * the first dialog and wires its replace button to MoveFileConfirmHandler. That handler resolves
 * both typed paths to a disk id and partial path, calls the database update, and opens a second
 * dialog listing the changed paths, whose apply button goes to MoveFilesClickHandler. Restart and
 * shutdown handlers tear down the tray icon, save the database blocking and then call
 * Misc.shutdown2. The remaining classes are Click subscribe/unsubscribe pairs, adapters from
 * curried callbacks to RoutedEventHandler, clipboard readers, path-to-entry mappers, tests on
 * phTabble cases and a sequence generator that filters folder tabbles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;

public static partial class mainRec
{
    internal sealed partial class MoveFileConfirmHandler
    {
        /// <summary>
        /// When the old path does not resolve, its error is shown and the new path is never
        /// checked, so if both fail only the old path's drive letter is reported.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Trimming and then removing a trailing slash makes typed paths with stray spaces or a
            // final separator resolve alike; an empty text box gives an empty string here.
            string part1 = Misc.removeTrailingSlash(Window.txt_old.Text.Trim());
            string part2 = Misc.removeTrailingSlash(Window.txt_new.Text.Trim());

            // Each lookup yields an F# option, in which null stands for None; the null checks
            // below test exactly that.
            Microsoft.FSharp.Core.FSharpOption<Misc.diskIdAndPathInDbFormat> dbOfOld = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(part1);
            Microsoft.FSharp.Core.FSharpOption<Misc.diskIdAndPathInDbFormat> dbOfNew = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(part2);

            if (dbOfOld != null)
            {
                Misc.diskIdAndPathInDbFormat daOld = dbOfOld.Value;
                if (dbOfNew != null)
                {
                    Misc.diskIdAndPathInDbFormat daNew = dbOfNew.Value;
                    // Both sides go in as pathAndDiskId values built from the resolved parts and
                    // are tagged as a move, not a rename. The result carries a tooLong count and
                    // the list of changed paths read below.
                    dbFunctionsWithTransactions.resultUpdatePathOfFolderAndDescendants res5 = dbFunctionsWithTransactions.dbUpdatePathOfFolderAndDescendants(dbFunctionsWithTransactions.movedOrRenamed.MorMoved,
                        new Misc.pathAndDiskId(daOld.dpaDiskId, daOld.dpaPathInDbFormat), new Misc.pathAndDiskId(daNew.dpaDiskId, daNew.dpaPathInDbFormat), true);

                    // Closed only after the database call returns, so the first dialog stays open
                    // while that call runs.
                    Window.Close();
                    // A positive res5.tooLong aborts with the too-long-path notice. In that case the
                    // preview of changed paths is never built.
                    if (res5.tooLong > 0){
                        popup.showPopup(Resource1.infoLong, Resource1.someFilePathWouldBecomeTooLong,
                            Microsoft.FSharp.Collections.FSharpList<Tuple<string, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
                    }else{ // success

                        Microsoft.FSharp.Collections.FSharpList<dbFunctionsWithTransactions.pathChanged> afterMove = res5.changed;
                        // In an F# list only the empty list has a null tail, so this branch means
                        // no changed path came back.
                        if (afterMove.TailOrNull == null)
                        {
                            popup.showPopup(Resource1.infoLong, Resource1.no_files_match,
                               Microsoft.FSharp.Collections.FSharpList<Tuple<string, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
                        }else{
                            wnd_move_file_in_db_2 wnd = new wnd_move_file_in_db_2();
                            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            // Capacity is a rough 100 characters per changed entry, e.g. 7 changes
                            // reserve 700; the builder grows past that when lines are longer.
                            System.Text.StringBuilder text = appendPathChangeLines(new System.Text.StringBuilder(afterMove.Length * 100),
                                afterMove);
                            wnd.txt.Text = text.ToString();

                            System.Windows.Controls.Button btn = wnd.btn_apply;
                            // CreateEvent turns the subscribe and unsubscribe objects into an F#
                            // event over the apply button's Click. The handler gets the same
                            // changed list that is shown in the text box, plus the second window.
                            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
                                new ButtonClickSubscribeTwo(btn), new ButtonClickUnsubscribeTwo(btn), new CallbackHandlerFactoryFour())
                                .AddHandler(new RoutedEventHandler(new MoveFilesClickHandler(afterMove, wnd).Invoke));
                            // Modal: control returns here only after the second window closes, and
                            // its dialog result is not read.
                            bool? ddd = wnd.ShowDialog();
                        }  
                    }               
                }else{
                    // The message names the drive as the first character of the typed path.
                    // Math.Min keeps Substring valid for an empty string, which gives an empty
                    // letter instead of throwing.
                    string dn = part2.Substring(0, Math.Min(1, part2.Length));
                    MessageBox.Show(Resource1.noMountedDiskWithLetter.Replace("{L}", dn), Resource1.error);
                }
            }else{
                // Same drive-letter message for the old path; it is shown whatever the new path
                // holds.
                string dn = part1.Substring(0, Math.Min(1, part1.Length));
                MessageBox.Show(Resource1.noMountedDiskWithLetter.Replace("{L}", dn), Resource1.error);
            }
        }
    }

    [System.Serializable()]
    internal sealed class MoveFileOpenHandler
    {
        public MoveFileOpenHandler() { }

        /// <summary>
        /// Each click builds a new first dialog, so nothing carries over from an earlier move.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            wnd_move_file_in_db wnd = new wnd_move_file_in_db();
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            System.Windows.Controls.Button btn = wnd.btn_replace;
            // The replace button's Click is bound to a MoveFileConfirmHandler holding this window,
            // which reads its text boxes and closes it.
            RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
                new ButtonClickSubscribe(btn), new ButtonClickUnsubscribe(btn), new CallbackHandlerFactoryThree())
                .AddHandler(new RoutedEventHandler(new MoveFileConfirmHandler(wnd).Invoke));
            bool? ddd = wnd.ShowDialog();
        }
    }

    [System.Serializable()]
    internal class ItemClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal ItemClickSubscriber(MenuItem Menu) { this.Menu = Menu; }

        /// <summary>
        /// Compiled F# represents unit as null, hence the null return. Adding the same delegate
        /// twice makes Click raise it twice.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            return null;
        }
    }

    [System.Serializable()]
    internal class ItemClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal ItemClickUnsubscriber(MenuItem Menu) { this.Menu = Menu; }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removes one registration of the delegate; removing a delegate that was never added
            // has no effect.
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    [System.Serializable()]
    internal sealed class RoutedEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) { this.callback = callback; }

        /// <summary>
        /// InvokeFast applies the curried callback to sender and then to the args in one call; the
        /// unit result is discarded.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [System.Serializable()]
    internal class RoutedEventHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory3() { }
        /// <summary>
        /// Each call wraps the callback in a new forwarder, so the exact delegate returned here is
        /// the one that must be passed when unsubscribing.
        /// </summary>
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventForwarder(callback).Invoke;
        }
    }

    [System.Serializable()]
    internal sealed class RestartForUserSwitchHandler
    {
        public RestartForUserSwitchHandler() { }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Blocks until dismissed and the result is ignored, so every way of closing the box
            // leads on to the restart.
            MessageBoxResult result = MessageBox.Show(Resource1.youCanNowRestartTabblesToLoginAsDifferentUser, Resource1.infoShort);
            // Set first, ahead of the tray icon teardown, the save and the restart call.
            Misc.g_close_for_real = true;
            // Assumes the tray icon still exists. It is hidden, disposed and then nulled, so any
            // later read of gTrayIcon sees null.
            Misc.gTrayIcon.Visible = false;
            Misc.gTrayIcon.Dispose();
            Misc.gTrayIcon = null;
            // Saved with a null argument, where the shutdown handler passes Misc.gUid2. The
            // returned flag is not checked, so the restart goes ahead even if this returns false.
            bool z = mainSplit1.saveDbBlocking(null);
            Misc.shutdown2(Misc.restartOrShutdown.RosRestart, true);
        }
    }

    [System.Serializable()]
    internal class MenuClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal MenuClickSubscriber(MenuItem Menu) { this.Menu = Menu; }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Same Click registration as ItemClickSubscriber, kept as a separate function type.
            Menu.Click += eventDelegate;
            return null;
        }
    }

    [System.Serializable()]
    internal class MenuClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal MenuClickUnsubscriber(MenuItem Menu) { this.Menu = Menu; }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    [System.Serializable()]
    internal sealed class RoutedEventForwarderAlt
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedEventForwarderAlt(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) { this.callback = callback; }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Same forwarding as RoutedEventForwarder: the curried callback gets sender and args
            // in a single call.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [System.Serializable()]
    internal class RoutedEventHandlerFactoryAlt2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactoryAlt2() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventForwarderAlt(callback).Invoke;
        }
    }

    [System.Serializable()]
    internal sealed class ShutdownHandler
    {
        public ShutdownHandler() { }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Same teardown order as the restart handler, but the save gets Misc.gUid2 and
            // shutdown2 is asked for a shutdown.
            Misc.g_close_for_real = true;
            Misc.gTrayIcon.Visible = false;
            Misc.gTrayIcon.Dispose();
            Misc.gTrayIcon = null;
            bool z = mainSplit1.saveDbBlocking(Misc.gUid2);
            Misc.shutdown2(Misc.restartOrShutdown.RosShutdown, true);
        }
    }

    [System.Serializable()]
    internal class ClipboardTextGetter : FSharpFunc<Unit, string>
    {
        internal ClipboardTextGetter() { }
        public override string Invoke(Unit unitVar0)
        {
            // Surrounding whitespace is trimmed, so a copied path ending in a newline or space
            // arrives without it.
            return System.Windows.Clipboard.GetText().Trim();
        }
    }

    [System.Serializable()]
    internal class ClipboardFileDropGetter : FSharpFunc<Unit, string[]>
    {
        internal ClipboardFileDropGetter() { }
        public override string[] Invoke(Unit unitVar0)
        {
            // GetData returns null when the clipboard holds no file-drop data, and the cast passes
            // that null through, so callers must handle a null array.
            return (string[])System.Windows.Clipboard.GetData(System.Windows.DataFormats.FileDrop);
        }
    }

    [System.Serializable()]
    internal class DiskEntryMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>
    {
        public string f_str;
        internal DiskEntryMapper(string f_str) { this.f_str = f_str; }
        /// <summary>
        /// The directory flag comes from the full path captured at construction, not from the
        /// partial path in aa, and is read from disk when this runs.
        /// </summary>
        public override Tabbles_decl.ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat aa)
        {
            return Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(aa.dpaPathInDbFormat, aa.dpaDiskId, DirectoryChecker.directoryExists(f_str)));
        }
    }

    [System.Serializable()]
    internal class PathToCtMapper : FSharpFunc<string, Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.ctInDbFormat>>
    {
        internal PathToCtMapper() { }

        /// <summary>
        /// Turns a full path into an optional file entry. The disk lookup's option and a mapper
        /// bound to the same path go to Misc.propagaNone, which builds the result.
        /// </summary>
        public override Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.ctInDbFormat> Invoke(string f_str)
        {
            return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>(
                Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(f_str), new DiskEntryMapper(f_str));
        }
    }

    [System.Serializable()]
    internal class IsPtsWithTagZeroTest : FSharpFunc<Tabbles_decl.phTabble, bool>
    {
        internal IsPtsWithTagZeroTest() { }
        /// <summary>
        /// True only for the Pts case whose inner set is PtsTag; every other case returns false.
        /// </summary>
        public override bool Invoke(Tabbles_decl.phTabble ak)
        {
            if (ak is Tabbles_decl.phTabble.Pts)
            {
                Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts)ak;
                return (pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsTag);
            }
            else
            {
                return false;
            }
        }
    }

    [System.Serializable()]
    internal class IsPtsWithTagOneTest : FSharpFunc<Tabbles_decl.phTabble, bool>
    {
        internal IsPtsWithTagOneTest() { }
        /// <summary>
        /// True only for the Pts case whose inner set is PtsFolder; every other case returns false.
        /// </summary>
        public override bool Invoke(Tabbles_decl.phTabble ak)
        {
            if (ak is Tabbles_decl.phTabble.Pts)
            {
                Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts)ak;
                return (pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder);
            }
            else
            {
                return false;
            }
        }
    }

    [System.Serializable()]
    internal class PtsTagExtractor2 : FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.phTag>
    {
        internal PtsTagExtractor2() { }
        /// <summary>
        /// Pairs with IsPtsWithTagZeroTest: an item that test accepts unwraps here to its phTag.
        /// Any other input goes to fail2 with a fixed message string.
        /// </summary>
        public override Tabbles_decl.phTag Invoke(Tabbles_decl.phTabble ak)
        {
            if (ak is Tabbles_decl.phTabble.Pts)
            {
                Tabbles_decl.phTabble.Pts pts = (Tabbles_decl.phTabble.Pts)ak;
                if ((pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsTag))
                {
                    Tabbles_decl.phTag x = ((Tabbles_decl.physicalTabbleSet.PtsTag)pts.Item).Item;
                    return x;
                }
                else
                {
                    return Tabbles_decl.fail2<Tabbles_decl.phTag>("slxc972à");
                }
            }
            else
            {
                return Tabbles_decl.fail2<Tabbles_decl.phTag>("slxc972à");
            }
        }
    }

    [System.Serializable()]
    internal class FolderParentTest : FSharpFunc<Tabbles_decl.phTabble, bool>
    {
        public Tabbles_decl.logicalFolderShortcut Folder;
        internal FolderParentTest(Tabbles_decl.logicalFolderShortcut Folder) { this.Folder = Folder; }
        /// <summary>
        /// Binds one folder shortcut so the parent check can be handed to SeqModule.Exists over a
        /// whole list.
        /// </summary>
        public override bool Invoke(Tabbles_decl.phTabble ak2)
        {
            return Misc.folderTabbleIsParentOfTabble(Folder, ak2);
        }
    }

    /// <summary>
    /// Lazy sequence over Tabbles that yields a PtsFolder entry only when
    /// Misc.folderTabbleIsParentOfTabble reports its folder as parent of no entry in the same list.
    /// For example, with folder entries A and B, where that helper says A is parent of B and B is
    /// parent of nothing, only B is yielded. Each entry scans the whole list, so the work grows
    /// with the square of its length.
    /// </summary>
    [System.Serializable()]
    internal sealed class PtsFolderExpander : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.phTabble>
    {
        /// <summary>
        /// The input list; it is enumerated once and also scanned in full for every folder entry.
        /// </summary>
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> Tabbles;
        public Tabbles_decl.phTabble CurrentTabble;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public global::Tabbles_decl.phTabble Item;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble> enum0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public global::Tabbles_decl.phTabble current;
        public PtsFolderExpander(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> Tabbles, Tabbles_decl.phTabble CurrentTabble, System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble> @enum, Tabbles_decl.phTabble Item, System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble> enum0, int State, global::Tabbles_decl.phTabble current)
        {
            this.Tabbles = Tabbles;
            this.CurrentTabble = CurrentTabble;
            this.@enum = @enum;
            this.Item = Item;
            this.enum0 = enum0;
            this.State = State;
            this.current = current;
        }
        /// <summary>
        /// Returns 1 after putting the yielded item in current, and 0 when finished. The switch
        /// resumes where the last call stopped, then the loop alternates between draining the inner
        /// enumerator and advancing the outer one.
        /// </summary>
        public override int GenerateNext(ref System.Collections.Generic.IEnumerable<global::Tabbles_decl.phTabble> next) 
        {
            switch (State)
            {
                case 0:
                    @enum = ((System.Collections.Generic.IEnumerable<Tabbles_decl.phTabble>)Tabbles).GetEnumerator();
                    State = 1;
                    break;
                // Resuming after a yield: clear the item and go back to draining the inner
                // enumerator.
                case 3:
                    Item = null;
                    State = 2;
                    break;
                // Already finished: any further call keeps returning 0.
                case 4:
                    current = null;
                    return 0;
            }
            while (true)
            {
                if (State == 2)
                {
                    if (enum0.MoveNext())
                    {
                        Item = enum0.Current;
                        State = 3;
                        current = Item;
                        return 1;
                    }
                    // Inner sequence drained: it is disposed before the outer list moves on.
                    State = 1;
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble>>(enum0);
                    enum0 = null;
                    CurrentTabble = null;
                }

                // End of list: the outer enumerator is disposed and the state becomes 4, so later
                // calls stop at the switch.
                if (!@enum.MoveNext())
                {
                    State = 4;
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble>>(@enum);
                    @enum = null;
                    current = null;
                    return 0;
                }

                CurrentTabble = @enum.Current;
                System.Collections.Generic.IEnumerable<Tabbles_decl.phTabble> items;
                Tabbles_decl.phTabble.Pts pts = CurrentTabble as Tabbles_decl.phTabble.Pts;
                // Entries that are not Pts give null from the as-cast, so they take the else
                // branch along with non-folder Pts.
                if (pts != null && pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder)
                {
                    Tabbles_decl.logicalFolderShortcut fok = ((Tabbles_decl.physicalTabbleSet.PtsFolder)pts.Item).Item;
                    // The scan covers the whole list, this entry included, so whether a folder is
                    // kept also depends on what the helper returns for the folder against itself.
                    if (SeqModule.Exists<Tabbles_decl.phTabble>(new FolderParentTest(fok), Tabbles))
                    {
                        items = SeqModule.Empty<Tabbles_decl.phTabble>();
                    }
                    else
                    {
                        items = SeqModule.Singleton<Tabbles_decl.phTabble>(CurrentTabble);
                    }
                }
                else
                {
                    // Entries that are not folder Pts go to fail2 with a fixed message; if that
                    // call returns, the entry contributes nothing.
                    Tabbles_decl.fail2<Unit>("assumption cv v,fmnvfnrk4");
                    items = SeqModule.Empty<Tabbles_decl.phTabble>();
                }
                enum0 = items.GetEnumerator();
                State = 2;
            }
        }
        /// <summary>
        /// Disposes the inner and then the outer enumerator. The state is moved forward before each
        /// dispose, so a throwing dispose cannot stall the loop, and the last exception caught is
        /// rethrown once state 4 is reached.
        /// </summary>
        public override void Close() 
        {
            Exception copyOfStruct = null;
            while (State != 4)
            {
                try
                {
                    if (State == 2 || State == 3)
                    {
                        State = 1;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble>>(enum0);
                    }
                    if (State == 1)
                    {
                        State = 4;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble>>(@enum);
                    }
                    State = 4;
                    current = null;
                }
                catch (global::System.Exception exn)
                {
                    copyOfStruct = exn;
                }
            }
            if ((copyOfStruct != null))
            {
                throw copyOfStruct;
            }
        }
        /// <summary>
        /// True only in states 1 to 3, the ones where an enumerator may still be open for Close to
        /// dispose.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 0:
                    case 4:
                        return false;
                    default:
                        return true;
                }
            }
        }
        [DebuggerNonUserCode()]
        public override global::Tabbles_decl.phTabble LastGenerated
        {
            get { return current; }
        }
        [DebuggerNonUserCode()]
        public override System.Collections.Generic.IEnumerator<global::Tabbles_decl.phTabble> GetFreshEnumerator()
        {
            return new PtsFolderExpander(Tabbles, null, null, null, null, 0, null);
        }
    }

    [System.Serializable()]
    internal partial class PasteClipboardAction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Selected tabbles and user data held by this function value, fixed when it is
        /// constructed.
        /// </summary>
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> SelectedTabbles;
        public Tabbles_decl.userData uid;
        internal PasteClipboardAction(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> SelectedTabbles, Tabbles_decl.userData uid)
        {
            this.SelectedTabbles = SelectedTabbles; this.uid = uid;
        }
    }
}
