/*
 * Tray icon behaviour and several small function objects handed to F# code. A right click on the
 * tray icon builds a fresh context menu whose three items are each wired through
 * RuntimeHelpers.CreateEvent, using an add closure, a remove closure and a handler factory. Any
 * other button queues CreateOrActivateFpAction on Misc.execInThread. The remaining classes keep
 * captured values in public fields and forward their arguments to methods on mainRec, mainSplit1
 * or Tabbles_logic. Among them are a one-step scroll helper and a purge loop that never ends.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static Tabbles_decl;
using BelmeVan;
using Db;


static public partial class Tabbles_logic{

  internal partial class QuickCombineDialogAction : OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, wnd_quick_combine, FSharpOption<wnd_file_panel>, userData, Unit>{
    /// <summary>
    /// Forwards the four arguments unchanged to mainRec.continueAfterQuickOpen, and is the
    /// continuation used when quick open starts from the tray menu. Returning null is how a Unit
    /// result is produced from C#.
    /// </summary>
    public override Unit Invoke(FSharpRef<Misc.quick_dialog_result> result, wnd_quick_combine wnd, FSharpOption<wnd_file_panel> mfp, userData uid){
      mainRec.continueAfterQuickOpen(result, wnd, mfp, uid);
      return null;
    }
  }


  /// <summary>
  /// Click handler for the tray menu's quick-open item, holding the user data it needs. It opens
  /// the quick-open dialog with no prefill, parent window or file panel, and leaves the dropdown
  /// menu enabled. When the dialog closes, its result goes to QuickCombineDialogAction.
  /// </summary>
  [Serializable]
  internal sealed class QuickOpenMenuClickHandler{
    public userData uid;
    public QuickOpenMenuClickHandler(userData uid){
      this.uid = uid;
    }
    internal void Invoke(object sender, RoutedEventArgs e){
      mainRec.uiQuickOpenTabbles(null, null, null, new QuickCombineDialogAction(), Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu, uid);
    }
  }


  /// <summary>
  /// Add half of the event built for the recent-files item: subscribes the given delegate to
  /// TargetItem.Click. RemoveRecentClickHandler must target the same MenuItem so that removal
  /// undoes this subscription.
  /// </summary>
  [Serializable]
  internal class AddRecentClickHandler : FSharpFunc<RoutedEventHandler, Unit>{
    public MenuItem TargetItem;
    internal AddRecentClickHandler(MenuItem mi){
      this.TargetItem = mi;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate){
      TargetItem.Click += eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Remove half of the recent-files event: unsubscribes the delegate from TargetItem.Click, where
  /// it has no effect if that delegate was never added.
  /// </summary>
  [Serializable]
  internal class RemoveRecentClickHandler : FSharpFunc<RoutedEventHandler, Unit>{
    public MenuItem TargetItem;
    internal RemoveRecentClickHandler(MenuItem mi){
      this.TargetItem = mi;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate){
      TargetItem.Click -= eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Lets a curried F# function (object, then RoutedEventArgs) serve as a RoutedEventHandler;
  /// InvokeFast supplies both arguments in one call instead of applying them one at a time.
  /// </summary>
  [Serializable]
  internal sealed class ActivateWindowForwarder{
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public ActivateWindowForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback){
      this.callback = callback;
    }
    internal void Invoke(object sender, RoutedEventArgs e){
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }


  /// <summary>
  /// Handler factory for the recent-files event: wraps each F# handler function in a new
  /// ActivateWindowForwarder and returns that forwarder's Invoke as the delegate.
  /// </summary>
  [Serializable]
  internal class ActivateWindowHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>{
    internal ActivateWindowHandlerFactory(){
    }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback){
      return new RoutedEventHandler(new ActivateWindowForwarder(callback).Invoke);
    }
  }


  /// <summary>
  /// Recent-files click handler acting on the global MiscAfterDb.gWndAppliedRules window. A
  /// minimized window is first set back to Normal, so that Show and Activate bring it up at its
  /// normal size and give it focus.
  /// </summary>
  [Serializable]
  internal sealed class ShowAndActivateMainWindow{
    public ShowAndActivateMainWindow(){
    }
    internal void Invoke(object sender, RoutedEventArgs e){
      if(MiscAfterDb.gWndAppliedRules.WindowState==WindowState.Minimized)MiscAfterDb.gWndAppliedRules.WindowState=WindowState.Normal;
      MiscAfterDb.gWndAppliedRules.Show();
      MiscAfterDb.gWndAppliedRules.Activate();
    }
  }


  /// <summary>
  /// Add half of the exit item's event, the same as AddRecentClickHandler but bound to the exit
  /// MenuItem.
  /// </summary>
  [Serializable]
  internal class AddExitClickHandler : FSharpFunc<RoutedEventHandler, Unit>{
    public MenuItem TargetItem;
    internal AddExitClickHandler(MenuItem mi){
      this.TargetItem = mi;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate){
      TargetItem.Click += eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Remove half of the exit item's event; it must be given the same MenuItem as
  /// AddExitClickHandler.
  /// </summary>
  [Serializable]
  internal class RemoveExitClickHandler : FSharpFunc<RoutedEventHandler, Unit>{
    public MenuItem TargetItem;
    internal RemoveExitClickHandler(MenuItem mi){
      this.TargetItem = mi;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate){
      TargetItem.Click -= eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Same forwarding as ActivateWindowForwarder, used for the exit item's handlers.
  /// </summary>
  [Serializable]
  internal sealed class ExitForwarder{
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public ExitForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback){
      this.callback = callback;
    }
    internal void Invoke(object sender, RoutedEventArgs e){
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }


  /// <summary>
  /// Handler factory for the exit event, building one ExitForwarder per F# handler function.
  /// </summary>
  [Serializable]
  internal class ExitHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>{
    internal ExitHandlerFactory(){
    }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback){
      return new RoutedEventHandler(new ExitForwarder(callback).Invoke);
    }
  }


  /// <summary>
  /// Exit click handler. The order matters: the flag Misc.g_close_for_real is set first, then the
  /// tray icon is hidden, disposed and its global cleared so that nothing reuses the disposed
  /// object. The database is saved with a blocking call before shutdown2 starts the shutdown. Any
  /// later code that reads Misc.gTrayIcon will see null.
  /// </summary>
  [Serializable]
  internal sealed class ShutdownApplicationHandler{
    public ShutdownApplicationHandler(){
    }
    internal void Invoke(object sender, RoutedEventArgs e){
      Misc.g_close_for_real = true;
      Misc.gTrayIcon.Visible = false;
      Misc.gTrayIcon.Dispose();
      Misc.gTrayIcon = null;
      mainSplit1.saveDbBlocking(Misc.gUid2);
      Misc.shutdown2(Misc.restartOrShutdown.RosShutdown, true);
    }
  }


  /// <summary>
  /// Wraps mainRec.createOrActivateFp and the captured user data as a Unit-to-Unit function, the
  /// form that Misc.execInThread accepts.
  /// </summary>
  [Serializable]
  internal class CreateOrActivateFpAction : FSharpFunc<Unit, Unit>{
    public userData uid;
    internal CreateOrActivateFpAction(userData uid){
      this.uid = uid;
    }
    public override Unit Invoke(Unit unitVar0){
      mainRec.createOrActivateFp(uid);
      return null;
    }
  }


  /// <summary>
  /// Mouse handler for the tray icon, written against the Windows Forms event signature. The right
  /// button gets a new ContextMenu on every click; any other button runs CreateOrActivateFpAction
  /// through Misc.execInThread.
  /// </summary>
  [Serializable]
  internal sealed class TrayIconMouseHandler{
    public userData uid;
    public TrayIconMouseHandler(userData uid){
      this.uid = uid;
    }
    internal void Invoke(object sender, System.Windows.Forms.MouseEventArgs e){
      if(e.Button==System.Windows.Forms.MouseButtons.Right){
        var menu = new ContextMenu();
        // Display formatting mode is applied to the whole menu, so every item's text uses it.
        TextOptions.SetTextFormattingMode(menu, TextFormattingMode.Display);

        var miQuickOpen = new MenuItem();
        menu.Items.Add(miQuickOpen);
        miQuickOpen.Header = BelmeVan.Resource1.quick_open_tabbles_shortc;
        // InputGestureText only shows the shortcut text beside the header; it binds no key.
        miQuickOpen.InputGestureText = "ALT+C";
        // CreateEvent joins the add closure, remove closure and handler factory into one F# event,
        // and AddHandler subscribes the click delegate through the add closure.
        var quickOpenClick = RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new MenuItemClickAdder(miQuickOpen), new MenuItemClickRemover(miQuickOpen), new RoutedEventHandlerFactory());
        quickOpenClick.AddHandler(new RoutedEventHandler(new QuickOpenMenuClickHandler(uid).Invoke));

        var miRecent = new MenuItem();
        menu.Items.Add(miRecent);
        miRecent.Header = BelmeVan.Resource1.recentlyTaggedFiles;
        var recentClick = RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AddRecentClickHandler(miRecent), new RemoveRecentClickHandler(miRecent), new ActivateWindowHandlerFactory());
        recentClick.AddHandler(new RoutedEventHandler(new ShowAndActivateMainWindow().Invoke));

        var miExit = new MenuItem();
        menu.Items.Add(miExit);
        miExit.Header = BelmeVan.Resource1.exit_tabbles;
        var exitClick = RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AddExitClickHandler(miExit), new RemoveExitClickHandler(miExit), new ExitHandlerFactory());
        exitClick.AddHandler(new RoutedEventHandler(new ShutdownApplicationHandler().Invoke));

        // Opening the menu ends the right-click path; the return keeps that click from also
        // reaching the execInThread call below.
        menu.IsOpen = true;
        return;
      }
      // Left and middle clicks, and any other non-right button, end up here.
      Misc.execInThread.Invoke(new CreateOrActivateFpAction(uid));
    }
  }


  /// <summary>
  /// One scroll step for the file panel. When posTree is set, only svTree is considered, even if
  /// posBody is also set; svFiles is checked only when posTree is None. A point in the bottom tenth
  /// of the viewer scrolls it down by 35, and one in the top tenth scrolls it up by 35. For
  /// example, with ActualHeight 400 the limits are 360 and 40: Y=380 adds 35 to the offset, Y=20
  /// subtracts 35, and Y=200 changes nothing. When both options are None, nothing happens.
  /// </summary>
  [Serializable]
  internal class SmoothScrollAction : FSharpFunc<Unit, Unit>{
    public FSharpOption<Point> posTree;
    public FSharpOption<Point> posBody;
    public wnd_file_panel FilePanel;
    internal SmoothScrollAction(FSharpOption<Point> posTree, FSharpOption<Point> posBody, wnd_file_panel fp){
      this.posTree = posTree;
      this.posBody = posBody;
      this.FilePanel = fp;
    }
    public override Unit Invoke(Unit unitVar0){
      if(posTree!=null){
        var pt = posTree.Value;
        if(pt.Y > FilePanel.svTree.ActualHeight*0.9){
          FilePanel.svTree.ScrollToVerticalOffset(FilePanel.svTree.VerticalOffset + 35.0);
        }
        else if(pt.Y < FilePanel.svTree.ActualHeight*0.1){
          FilePanel.svTree.ScrollToVerticalOffset(FilePanel.svTree.VerticalOffset - 35.0);
        }
      }
      else if(posBody!=null){
        var pb = posBody.Value;
        if(pb.Y > FilePanel.svFiles.ActualHeight*0.9){
          FilePanel.svFiles.ScrollToVerticalOffset(FilePanel.svFiles.VerticalOffset + 35.0);
        }
        else if(pb.Y < FilePanel.svFiles.ActualHeight*0.1){
          FilePanel.svFiles.ScrollToVerticalOffset(FilePanel.svFiles.VerticalOffset - 35.0);
        }
      }
      return null;
    }
  }


  /// <summary>
  /// Parameterless entry point that calls RunSmoothScrollLoop with a null argument; its void
  /// Invoke() shape suits a ThreadStart-style delegate.
  /// </summary>
  [Serializable]
  internal sealed class SmoothScrollLoopRunner{
    public SmoothScrollLoopRunner(){
    }
    internal void Invoke(){
      Tabbles_logic.RunSmoothScrollLoop(null);
    }
  }


  /// <summary>
  /// One purge round: logs the message, purges files that have no tags across the database, then
  /// blocks the running thread for 1,800,000 ms.
  /// </summary>
  [Serializable]
  internal class PurgeUnusedFilesJob : FSharpFunc<tabblesEntities, Unit>{
    internal PurgeUnusedFilesJob(){
    }
    public override Unit Invoke(tabblesEntities dd){
      Misc.myLog.printDisp.Invoke("purging spid tables");
      dd.purgeFilesWithNoTagsInAllDb();
      // wait half an hour before the next purge
      System.Threading.Thread.Sleep(1800000);
      return null;
    }
  }


  /// <summary>
  /// Never returns. Each pass runs one PurgeUnusedFilesJob through sqlServerInterop.ccr, so the
  /// only pause between purges is the sleep inside that job. It must therefore run on a thread that
  /// is allowed to stay busy for good.
  /// </summary>
  [Serializable]
  internal class PurgeLoop : FSharpFunc<Unit, Unit>{
    internal PurgeLoop(){
    }
    public override Unit Invoke(Unit unitVar0){
      while(true){
        sqlServerInterop.ccr<Unit>(new PurgeUnusedFilesJob());
      }
    }
  }


  /// <summary>
  /// Passes the list of update tuples and the user data straight on to
  /// mainRec.onAksModifiedInDbUpdateDesktopAndFps.
  /// </summary>
  [Serializable]
  internal class AksModifiedHandler : OptimizedClosures.FSharpFunc<FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>, userData, Unit>{
    internal AksModifiedHandler(){
    }
    public override Unit Invoke(FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>> aksActions, userData uid){
      mainRec.onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
      return null;
    }
  }


  /// <summary>
  /// Returns the bool from saveDbBlocking unchanged; the user data is optional, so callers may pass
  /// None.
  /// </summary>
  [Serializable]
  internal class SaveDatabaseHandler : FSharpFunc<FSharpOption<userData>, bool>{
    internal SaveDatabaseHandler(){
    }
    public override bool Invoke(FSharpOption<userData> ud){
      return mainSplit1.saveDbBlocking(ud);
    }
  }


  /// <summary>
  /// Forwards a file path in database format and the user data to
  /// mainRec.locateFileInTabblesNewWin.
  /// </summary>
  [Serializable]
  internal class LocateFileHandler : OptimizedClosures.FSharpFunc<fileInDbFormat, userData, Unit>{
    internal LocateFileHandler(){
    }
    public override Unit Invoke(fileInDbFormat fpath, userData uid){
      mainRec.locateFileInTabblesNewWin(fpath, uid);
      return null;
    }
  }


  /// <summary>
  /// Forwards all four arguments, including the optional highlight target, to
  /// mainRec.activateSearchDesktop.
  /// </summary>
  [Serializable]
  internal class ActivateSearchDesktopHandler : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, HtwaHandle, FSharpOption<Misc.ctToHighlight>, userData, Unit>{
    internal ActivateSearchDesktopHandler(){
    }
    public override Unit Invoke(logicalTabbleWithInitData ak, HtwaHandle htwa, FSharpOption<Misc.ctToHighlight> ctToHighlight, userData uid){
      mainRec.activateSearchDesktop(ak, htwa, ctToHighlight, uid);
      return null;
    }
  }


  [Serializable]
  internal class ExplorerMessageHandler : FSharpFunc<Unit, Unit>{
    public userData uid;
    internal ExplorerMessageHandler(userData uid){
      this.uid = uid;
    }
    public override Unit Invoke(Unit unitVar0){
      // Builds new locate and search handlers on each call and passes them with the captured user
      // data; the type argument is fixed to Misc.ctToHighlight to match
      // ActivateSearchDesktopHandler.
      Tabbles_logic.onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow<Misc.ctToHighlight>(new LocateFileHandler(), new ActivateSearchDesktopHandler(), uid);
      return null;
    }
  }


  [Serializable]
  internal class RemoveDriveElementHandler : OptimizedClosures.FSharpFunc<string, string, string, int, Unit>{
    internal RemoveDriveElementHandler(){
    }
    /// <summary>
    /// This handler receives uid as an int, not as userData, and forwards all four values to
    /// removeElementForDrive in the same order.
    /// </summary>
    public override Unit Invoke(string diskId, string pathInDbFormat, string driveLetter, int uid){
      Tabbles_logic.removeElementForDrive(diskId, pathInDbFormat, driveLetter, uid);
      return null;
    }
  }


  /// <summary>
  /// Takes the first five arguments and returns a closure that still waits for the user data, so
  /// nothing is shown until that closure is invoked.
  /// </summary>
  [Serializable]
  internal class QuickOpenDialogFactory : OptimizedClosures.FSharpFunc<FSharpOption<string>, FSharpOption<Window>, FSharpOption<wnd_file_panel>, FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<wnd_quick_combine, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<userData, Unit>>>>, Misc.QuickOpenDisableDropDownMenu, FSharpFunc<userData, Unit>>{
    internal QuickOpenDialogFactory(){
    }
    public override FSharpFunc<userData, Unit> Invoke(FSharpOption<string> prefill, FSharpOption<Window> parent, FSharpOption<wnd_file_panel> mfp, FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<wnd_quick_combine, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<userData, Unit>>>> continuationAfterUserClosesDialog, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu){
      return new QuickOpenDialogClosure(this, prefill, parent, mfp, continuationAfterUserClosesDialog, disableDropdownMenu);
    }
  }


  [Serializable]
  internal class QuickOpenDialogClosure : FSharpFunc<userData, Unit>{
    public QuickOpenDialogFactory Factory;
    public FSharpOption<string> prefill;
    public FSharpOption<Window> parent;
    public FSharpOption<wnd_file_panel> MainFilePanel;
    public FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<wnd_quick_combine, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<userData, Unit>>>> continuationAfterUserClosesDialog;
    public Misc.QuickOpenDisableDropDownMenu disableDropdownMenu;
    internal QuickOpenDialogClosure(QuickOpenDialogFactory factory, FSharpOption<string> prefill, FSharpOption<Window> parent, FSharpOption<wnd_file_panel> mfp, FSharpFunc<FSharpRef<Misc.quick_dialog_result>, FSharpFunc<wnd_quick_combine, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<userData, Unit>>>> continuationAfterUserClosesDialog, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu){
      this.Factory = factory;
      this.prefill = prefill;
      this.parent = parent;
      this.MainFilePanel = mfp;
      this.continuationAfterUserClosesDialog = continuationAfterUserClosesDialog;
      this.disableDropdownMenu = disableDropdownMenu;
    }
    /// <summary>
    /// Runs uiQuickOpenTabbles with the five stored values plus the user data supplied now; the
    /// stored continuation decides what happens once the dialog closes.
    /// </summary>
    public override Unit Invoke(userData uid){
      mainRec.uiQuickOpenTabbles(prefill, parent, MainFilePanel, continuationAfterUserClosesDialog, disableDropdownMenu, uid);
      return null;
    }
  }


  [Serializable]
  internal class ContinueAfterQuickOpenHandler : OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, wnd_quick_combine, FSharpOption<wnd_file_panel>, userData, Unit>{
    internal ContinueAfterQuickOpenHandler(){
    }
    /// <summary>
    /// Same forwarding to continueAfterQuickOpen as QuickCombineDialogAction.
    /// </summary>
    public override Unit Invoke(FSharpRef<Misc.quick_dialog_result> result, wnd_quick_combine wnd, FSharpOption<wnd_file_panel> mfp, userData uid){
      mainRec.continueAfterQuickOpen(result, wnd, mfp, uid);
      return null;
    }
  }


  [Serializable]
  internal sealed partial class DriveInfoEnumerator : GeneratedSequenceBase<DriveInfo>{
    /// <summary>
    /// These fields carry a DriveInfo sequence's position between steps: the captured drive, the
    /// inner enumerator, State as the step counter (set from the pc argument), and current as the
    /// item last produced.
    /// </summary>
    public DriveInfo Drive;
    public System.Collections.Generic.IEnumerator<DriveInfo> @enum;
    public int State;
    public DriveInfo current;
    public DriveInfoEnumerator(DriveInfo di, System.Collections.Generic.IEnumerator<DriveInfo> @enum, int pc, DriveInfo current){
      this.Drive = di;
      this.@enum = @enum;
      this.State = pc;
      this.current = current;
    }
  }
}
