/*
 * Builds the WPF event wiring for a file panel's shortcut menu out of small F# function objects
 * and closures. A menu item can get up to three pieces: an add handler that subscribes a
 * RoutedEventHandler to the item's Click event (SubmenuOpened for the advanced item), a remove
 * handler that unsubscribes it, and a converter that wraps a curried F# callback in a forwarder so
 * it can serve as a RoutedEventHandler. Click closures carry the captured state. Rename, delete,
 * properties and copy-path pass the user data, sender and args to mainRec.file_action_clicked,
 * while sync passes the panel, user data and file entry to sync.onSyncClicked. The shortcut item
 * opens the new-tabble dialog for a folder shortcut, and CreateTabbleResultHandler2 opens a
 * workspace search when the dialog reports success. F# unit values travel as null, which is why
 * the Unit-returning Invoke methods return null.
 */
using System;
using System.IO;

using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Controls;


using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using BelmeVan;


public static partial class mainRec {

/// <summary>
/// Holds one curried F# callback and exposes it with the two-argument (sender, args) signature that
/// RoutedEventHandler expects.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class CallbackForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public CallbackForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    // InvokeFast applies both arguments in one call when the callback is an optimized two-argument
    // closure, and otherwise applies sender, then args, one at a time; the Unit result is
    // discarded.
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Turns a curried F# callback into a RoutedEventHandler for the shortcut item. Each call builds a
/// new CallbackForwarder, so two conversions of the same callback yield delegates that are not
/// equal.
/// </summary>
[Serializable]
internal class ShortcutItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal ShortcutItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new CallbackForwarder(callback).Invoke);
  }
}

/// <summary>
/// Continuation handed to the new-tabble dialog call. It receives the dialog outcome and keeps the
/// panel and user data needed to open the resulting workspace view.
/// </summary>
[Serializable]
internal class CreateTabbleResultHandler2 : FSharpFunc<mainSplit1.resCreateTabble, Unit> {
  // Fields
  public BelmeVan.wnd_file_panel FilePanel;
  /// <summary>
  /// User data whose workspace tabble, generic colour and user name feed the search activation
  /// below.
  /// </summary>
  public Tabbles_decl.userData uid;

  // Methods
  internal CreateTabbleResultHandler2(BelmeVan.wnd_file_panel FilePanel, Tabbles_decl.userData uid) {
    this.FilePanel = FilePanel;
    this.uid = uid;
  }

  public override Unit Invoke(mainSplit1.resCreateTabble cre) {
    // Branches on the union case tag of the result. Only tags 1, 2 and 3 have behaviour; any other
    // tag reaches the default and does nothing.
    switch (cre.Tag) {
      case 1:
      case 3:
        // Cases 1 and 3 go to Tabbles_decl.fail2 with a fixed code string, typed as Unit so its
        // result can be returned directly.
        return Tabbles_decl.fail2<Unit>("g9iufifkkde34");
      case 2:
        // In case 2, activates a search in this file panel on the user's workspace tabble. It
        // starts from an Htwagf_none ground-floor handle, passes the Rf_reset_filter and
        // ForceRebuildTreeNo options, and builds element data from the user's generic colour and
        // user name.
        mainRec.activateSearchFp(this.uid.udWorkspaceTabble, Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none), true, this.FilePanel, null,
              Misc.reset_file_filter.Rf_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, this.uid,
              new Tabbles_decl.initTabbleElementData("--unused-fi9kf4if4r", FSharpOption<String>.Some("--ws"), false, true, this.uid.udColorGeneric, false, FSharpOption<String>.Some(this.uid.udUserName), false));
        // Unit is null, so returning null reports completion with no value.
        return null;
      default:
        return null;
    }
  }
}

/// <summary>
/// Closure for the shortcut item's click. It captures the panel, the user data and the clicked file
/// entry, and turns them into a request to create a tabble from a folder shortcut.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class ShortcutItemClickHandler {
  // Fields
  public BelmeVan.wnd_file_panel FilePanel;
  public Tabbles_decl.userData uid;
  /// <summary>
  /// The file the menu was opened for; its disk id and stored path become the shortcut target.
  /// </summary>
  public Tabbles_decl.fileInDbFormat FileEntry;

  // Methods
  public ShortcutItemClickHandler(BelmeVan.wnd_file_panel FilePanel, Tabbles_decl.userData uid, Tabbles_decl.fileInDbFormat FileEntry) {
    this.FilePanel = FilePanel;
    this.uid = uid;
    this.FileEntry = FileEntry;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    // Display text for the new shortcut, normally just the last path segment: a stored path ending
    // in \Projects\Alpha gives Alpha.
    System.String pathForDisplay;
    // If Path.GetFileName throws, the name falls back to Misc.getFullPathOrPartialPathIfUnmounted
    // with the disk id. The dialog still gets some text, and the exception does not escape the
    // click event.
    try
      {pathForDisplay = System.IO.Path.GetFileName(
          this.FileEntry.fiPathInDbFormat);
      }
    catch (Exception)
      {pathForDisplay = Misc.getFullPathOrPartialPathIfUnmounted(
          this.FileEntry.fiDiskId, this.FileEntry.fiPathInDbFormat);
      }

    // Builds a logicalFolderShortcut from the entry's disk id, stored path, the user's id and the
    // display name, and parents the new tabble under the workspace. The outcome is handed to a
    // CreateTabbleResultHandler2 bound to the same panel and user.
    mainRec.uiCreateNewTabbleWithDialogPart2ChecksFolder_2(
            new Tabbles_decl.logicalFolderShortcut(this.FileEntry.fiDiskId, this.FileEntry.fiPathInDbFormat, this.uid.udUid, pathForDisplay),
              this.uid.udIdColorGeneric, this.uid, dbFunctionsWithTransactions.parent.ParWorkspace,
              new CreateTabbleResultHandler2(this.FilePanel, this.uid));
  }
}

/// <summary>
/// Subscribe half of the rename item's pair: attaches whatever delegate it is given to the Click
/// event of the captured MenuItem.
/// </summary>
[Serializable]
internal class RenameItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem Menu;

  // Methods
  internal RenameItemAddHandler(MenuItem Menu) {
    this.Menu = Menu;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.Menu.Click += eventDelegate;
    return null;
  }
}

/// <summary>
/// Unsubscribe half. .NET removes a delegate only if an equal one is attached, and delegates bound
/// to different forwarder instances are not equal, so this must receive the same delegate the add
/// handler got. An unknown delegate is ignored silently.
/// </summary>
[Serializable]
internal class RenameItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem Menu;

  // Methods
  internal RenameItemRemoveHandler(MenuItem Menu) {
    this.Menu = Menu;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.Menu.Click -= eventDelegate;
    return null;
  }
}

/// <summary>
/// Same forwarding shape as CallbackForwarder, used by the rename item's converter.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class EventCallbackForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public EventCallbackForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

[Serializable]
internal class RenameItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal RenameItemHandlerConverter() { }

  /// <summary>
  /// Each call wraps the callback in a fresh EventCallbackForwarder, so keep the returned delegate
  /// if it must later be removed.
  /// </summary>
  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new EventCallbackForwarder(callback).Invoke);
  }
}

/// <summary>
/// Rename click closure that captures only the user data. Its body is identical to the delete,
/// properties and copy-path click closures, so any difference between those actions must come from
/// the sender or args passed through.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class RenameItemClickHandler {
  // Fields
  public Tabbles_decl.userData uid;

  // Methods
  public RenameItemClickHandler(Tabbles_decl.userData uid) {
    this.uid = uid;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    mainRec.file_action_clicked(this.uid, sender, e);
  }
}

/// <summary>
/// Delete item's subscribe half, attaching to Click on the captured MenuItem.
/// </summary>
[Serializable]
internal class DeleteItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem Menu;

  // Methods
  internal DeleteItemAddHandler(MenuItem Menu) {
    this.Menu = Menu;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.Menu.Click += eventDelegate;
    return null;
  }
}

/// <summary>
/// Delete item's unsubscribe half; the same equal-delegate rule as the rename remove handler
/// applies.
/// </summary>
[Serializable]
internal class DeleteItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem Menu;

  // Methods
  internal DeleteItemRemoveHandler(MenuItem Menu) {
    this.Menu = Menu;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.Menu.Click -= eventDelegate;
    return null;
  }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class ClickCallbackForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public ClickCallbackForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Converter for the delete item, wrapping each callback in a new ClickCallbackForwarder.
/// </summary>
[Serializable]
internal class DeleteItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal DeleteItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new ClickCallbackForwarder(callback).Invoke);
  }
}

/// <summary>
/// Delete click closure, forwarding the user data, sender and args unchanged to
/// file_action_clicked.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class DeleteItemClickHandler {
  // Fields
  public Tabbles_decl.userData uid;

  // Methods
  public DeleteItemClickHandler(Tabbles_decl.userData uid) {
    this.uid = uid;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    mainRec.file_action_clicked(this.uid, sender, e);
  }
}

/// <summary>
/// Properties item's add handler. Its menu field is named SecondaryMenu, but it attaches to Click
/// like the other items.
/// </summary>
[Serializable]
internal class PropertiesItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem SecondaryMenu;

  // Methods
  internal PropertiesItemAddHandler(MenuItem SecondaryMenu) {
    this.SecondaryMenu = SecondaryMenu;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.SecondaryMenu.Click += eventDelegate;
    return null;
  }
}

/// <summary>
/// Properties item's remove handler; pass it the delegate the add handler received.
/// </summary>
[Serializable]
internal class PropertiesItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem SecondaryMenu;

  // Methods
  internal PropertiesItemRemoveHandler(MenuItem SecondaryMenu) {
    this.SecondaryMenu = SecondaryMenu;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.SecondaryMenu.Click -= eventDelegate;
    return null;
  }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class SyncCallbackForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public SyncCallbackForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Converter for the properties item, wrapping each callback in a new SyncCallbackForwarder.
/// </summary>
[Serializable]
internal class PropertiesItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal PropertiesItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new SyncCallbackForwarder(callback).Invoke);
  }
}

/// <summary>
/// Properties click closure, another direct pass-through to file_action_clicked.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class PropertiesItemClickHandler {
  // Fields
  public Tabbles_decl.userData uid;

  // Methods
  public PropertiesItemClickHandler(Tabbles_decl.userData uid) {
    this.uid = uid;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    mainRec.file_action_clicked(this.uid, sender, e);
  }
}

/// <summary>
/// Sync item's add handler, attaching to Click on mSync.
/// </summary>
[Serializable]
internal class FolderSyncItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mSync;

  // Methods
  internal FolderSyncItemAddHandler(MenuItem mSync) {
    this.mSync = mSync;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mSync.Click += eventDelegate;
    return null;
  }
}

/// <summary>
/// Sync item's remove handler, detaching from Click on mSync.
/// </summary>
[Serializable]
internal class FolderSyncItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mSync;

  // Methods
  internal FolderSyncItemRemoveHandler(MenuItem mSync) {
    this.mSync = mSync;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mSync.Click -= eventDelegate;
    return null;
  }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class SyncClickForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public SyncClickForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Converter for the sync item, using SyncClickForwarder.
/// </summary>
[Serializable]
internal class FolderSyncItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal FolderSyncItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new SyncClickForwarder(callback).Invoke);
  }
}

/// <summary>
/// Sync click closure. Unlike the file_action_clicked closures, it ignores sender and args and
/// passes its captured panel, user data and file entry to sync.onSyncClicked.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class FolderSyncItemClickHandler {
  // Fields
  public BelmeVan.wnd_file_panel FilePanel;
  public Tabbles_decl.userData uid;
  public Tabbles_decl.fileInDbFormat FileEntry;

  // Methods
  public FolderSyncItemClickHandler(BelmeVan.wnd_file_panel FilePanel, Tabbles_decl.userData uid, Tabbles_decl.fileInDbFormat FileEntry) {
    this.FilePanel = FilePanel;
    this.uid = uid;
    this.FileEntry = FileEntry;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    sync.onSyncClicked(this.FilePanel, this.uid, this.FileEntry);
  }
}

/// <summary>
/// Advanced item's add handler subscribes to SubmenuOpened rather than Click, so the delegate runs
/// when the item's submenu opens.
/// </summary>
[Serializable]
internal class AdvancedItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mAdvanced;

  // Methods
  internal AdvancedItemAddHandler(MenuItem mAdvanced) {
    this.mAdvanced = mAdvanced;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mAdvanced.SubmenuOpened += eventDelegate;
    return null;
  }
}

/// <summary>
/// Matching removal from SubmenuOpened; it must get the same delegate that was added.
/// </summary>
[Serializable]
internal class AdvancedItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mAdvanced;

  // Methods
  internal AdvancedItemRemoveHandler(MenuItem mAdvanced) {
    this.mAdvanced = mAdvanced;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mAdvanced.SubmenuOpened -= eventDelegate;
    return null;
  }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class SubmenuForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public SubmenuForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Converter for the advanced item, using SubmenuForwarder.
/// </summary>
[Serializable]
internal class AdvancedItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal AdvancedItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new SubmenuForwarder(callback).Invoke);
  }
}

/// <summary>
/// Handler for the advanced submenu; it captures nothing.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class AdvancedItemClickHandler {
  // Methods
  public AdvancedItemClickHandler() {
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    // Marking the routed event handled stops ordinary handlers on elements further along the
    // route, such as enclosing menus, from running for this SubmenuOpened. Handlers registered
    // with handledEventsToo still see it.
    e.Handled = true;
  }
}

/// <summary>
/// Copy-path item's add handler, attaching to Click on mCopyPathToClip.
/// </summary>
[Serializable]
internal class CopyPathItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mCopyPathToClip;

  // Methods
  internal CopyPathItemAddHandler(MenuItem mCopyPathToClip) {
    this.mCopyPathToClip = mCopyPathToClip;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mCopyPathToClip.Click += eventDelegate;
    return null;
  }
}

/// <summary>
/// Copy-path item's remove handler; the same equal-delegate rule applies.
/// </summary>
[Serializable]
internal class CopyPathItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mCopyPathToClip;

  // Methods
  internal CopyPathItemRemoveHandler(MenuItem mCopyPathToClip) {
    this.mCopyPathToClip = mCopyPathToClip;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mCopyPathToClip.Click -= eventDelegate;
    return null;
  }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class CopyPathForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public CopyPathForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Converter for the copy-path item, using CopyPathForwarder.
/// </summary>
[Serializable]
internal class CopyPathItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal CopyPathItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new CopyPathForwarder(callback).Invoke);
  }
}

/// <summary>
/// Copy-path click closure, forwarding the user data, sender and args to file_action_clicked.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class CopyPathItemClickHandler {
  // Fields
  public Tabbles_decl.userData uid;

  // Methods
  public CopyPathItemClickHandler(Tabbles_decl.userData uid) {
    this.uid = uid;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    mainRec.file_action_clicked(this.uid, sender, e);
  }
}

/// <summary>
/// Add handler for the copy-directory-path item. Its field is also named mCopyPathToClip, and it
/// attaches to Click on whichever MenuItem it was constructed with.
/// </summary>
[Serializable]
internal class CopyDirPathItemAddHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mCopyPathToClip;

  // Methods
  internal CopyDirPathItemAddHandler(MenuItem mCopyPathToClip) {
    this.mCopyPathToClip = mCopyPathToClip;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mCopyPathToClip.Click += eventDelegate;
    return null;
  }
}

/// <summary>
/// Remove handler for the copy-directory-path item, detaching from Click on its captured MenuItem.
/// </summary>
[Serializable]
internal class CopyDirPathItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit> {
  // Fields
  public MenuItem mCopyPathToClip;

  // Methods
  internal CopyDirPathItemRemoveHandler(MenuItem mCopyPathToClip) {
    this.mCopyPathToClip = mCopyPathToClip;
  }

  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    this.mCopyPathToClip.Click -= eventDelegate;
    return null;
  }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[SpecialName]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class CopyPathClickForwarder {
  // Fields
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

  // Methods
  public CopyPathClickForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }

  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}

/// <summary>
/// Converter for the copy-directory-path item. Each call builds a new CopyPathClickForwarder, so
/// keep the result for later removal.
/// </summary>
[Serializable]
internal class CopyDirPathItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal CopyDirPathItemHandlerConverter() { }

  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new CopyPathClickForwarder(callback).Invoke);
  }
}

}
