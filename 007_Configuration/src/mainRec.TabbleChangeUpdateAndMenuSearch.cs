/*
 * Pushes tag changes out to every open file panel, and builds the small closures behind tag menu
 * items. AksActionsRunner walks a list of change tuples. For each tuple, AksModificationHandler
 * calls onAksModifiedInDbUpdateDesktopAndFpsGetData once and then runs FilePanelTabbleUpdater on
 * each panel in Misc.g_fps. That updater finds the tag's control among the panel's children,
 * removes it or updates it depending on a visibility decision, refreshes the panel title, and can
 * also rebuild matching tree items. UI reads and writes go through gui2 at Background priority,
 * while the logic between those calls runs on the invoking thread. The remaining classes are
 * predicates over active tags and menu entries, plus click plumbing that closes the quick dialog
 * and starts a search in a panel or on the desktop.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;

using static Tabbles_decl;

public static partial class mainRec
{
internal partial class FilePanelTabbleUpdater : FSharpFunc<BelmeVan.wnd_file_panel, Unit>
{
    /// <summary>
    /// Runs once per file panel for a single changed tag. It reads UI state through gui2, decides
    /// from the panel's active tags whether the tag's control should be kept, then removes or
    /// updates that control and refreshes the title. When alsoRebuildAkInTree is UpdateInTree, it
    /// also pushes the change into the panel's tree for each parent tag. It always returns null,
    /// which is the Unit value.
    /// </summary>
    public override Unit Invoke(BelmeVan.wnd_file_panel fp)
    {
        // The address-bar text is read on the UI thread before any tag control is touched, so that
        // PanelTitleUpdater at the end gets the value from before the update.
        var htwAka = gui2<string>(DispatcherPriority.Background).Invoke((FSharpFunc<Unit, string>)(new SearchPatternProvider(fp)));

        {
            // The child elements are gathered into an F# list inside the gui2 call, and the
            // matching below walks that list outside it.
            var lb = gui2<FSharpList<System.Windows.UIElement>>(DispatcherPriority.Background).Invoke((FSharpFunc<Unit, FSharpList<System.Windows.UIElement>>)(new ActivePanelChildrenList(fp)));
            // MapIndexed pairs each element with its position, so TabbleControlFinder can return
            // the index together with the control. It receives Tabble and oldAk, the optional
            // previous tag from the change tuple.
            var le = Microsoft.FSharp.Collections.ListModule.MapIndexed((FSharpFunc<int, FSharpFunc<System.Windows.UIElement, FSharpOption<Tuple<int, BelmeVan.TabbleControl>>>>)(new TabbleControlFinder(Tabble, oldAk)), lb);
            var ld1 = ListUtils.selsom(le);

            FSharpOption<Tuple<int, BelmeVan.TabbleControl>> go_on5;
            
            // TailOrNull is null only on the empty list, so this tests for at least one entry.
            // Only the head is kept: if ld1 is [(2, a); (5, b)], go_on5 becomes Some(2, a) and (5,
            // b) is ignored.
            if (ld1.TailOrNull != null)
            {
                var tc = ld1.HeadOrDefault.Item2;
                var n = ld1.HeadOrDefault.Item1;
                go_on5 = FSharpOption<Tuple<int, BelmeVan.TabbleControl>>.Some(new Tuple<int, BelmeVan.TabbleControl>(n, tc));
            }
            else
            {
                // null is how an F# option represents None.
                go_on5 = null;
            }

            var opt_tabble_control = go_on5;

            {
                var ats = fp.ats;
                bool go_on6;

                // This branch is taken only when the panel has exactly one active tag. If that tag
                // is the user's workspace tag, the precomputed flag decides; any other case,
                // including an empty list, goes through isTabbleShownInPanelBody.
                if (ats.TailOrNull != null && ats.TailOrNull.TailOrNull == null )
                {
                    var atd = ats.HeadOrDefault;
                    
                    // The comparison uses the F# generic equality comparer, which calls Equals
                    // rather than comparing references.
                    if (atd.atdAt.at_ak.Equals(uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
                        { go_on6 = ModifiedData.inWorkspace; }
                    else
                        { go_on6 = mainRec.isTabbleShownInPanelBody(Tabble, fp, null); }
                }
                else
                    { go_on6 = mainRec.isTabbleShownInPanelBody(Tabble, fp, null); }

                // not_jumped carries the decision made above. True leads to UpdateTabbleElement,
                // and false leads to removing an existing control.
                bool not_jumped = go_on6;

                // RemoveTabbleControlAction runs only when a matching control exists and not_jumped is false. Both
                // conditions must hold.
                if (opt_tabble_control != null)
                {
                    var tcp = opt_tabble_control.Value.Item2;
                    if (!not_jumped)
                    {
                        { var matchValueB = gui2<Unit>(DispatcherPriority.Background).Invoke((FSharpFunc<Unit, Unit>)(new RemoveTabbleControlAction(fp, tcp))); }
                    }
                    else
                    { }
                }
                else
                { }
                // UpdateTabbleElement runs only on the not_jumped path and receives the optional control, so it
                // must accept None.
                if (not_jumped)
                    { mainRec.UpdateTabbleElement(uid, Tabble, puls, fp, opt_tabble_control, null); }
                else
                    { }
                // This runs whether the control was removed, updated or left alone, and it comes
                // before any tree work, so an exception in the tree step cannot skip the title
                // refresh.
                var mata = gui2<Unit>(DispatcherPriority.Background).Invoke((FSharpFunc<Unit, Unit>)(new PanelTitleUpdater(uid, fp, htwAka)));

                // Tree rebuilding happens only for the UpdateInTree case. Any other
                // updateTabbleInTree value leaves the tree untouched and returns straight away.
                if (alsoRebuildAkInTree is Misc.updateTabbleInTree.UpdateInTree)
                {
                    Misc.updateTabbleInTree.UpdateInTree p = (Misc.updateTabbleInTree.UpdateInTree)alsoRebuildAkInTree;
                    var item = p.item;

                    // The panel's tree items are fetched as a list inside gui2.
                    // CollectMatchingTreeItems then walks them, starting from an empty accumulator
                    // of (optional item, flag) pairs.
                    var tups = gui2<FSharpList<TreeViewItem>>(DispatcherPriority.Background).Invoke((FSharpFunc<Unit, FSharpList<TreeViewItem>>)(new FilePanelItemListThunk(fp)));  

                    var pss = mainRec.CollectMatchingTreeItems(Tabble, oldAk, fp, tups, FSharpList<Tuple<FSharpOption<TreeViewItem>, bool>>.Empty);

                    // FindResource throws if this key cannot be found through the panel's resource
                    // lookup, so the panel must define or inherit the style.
                    var div_style = (System.Windows.Style)fp.FindResource("TreeViewItemStyleTreeFpanel");

                    var parentTags = ModifiedData.parentTags;
                    
                    FSharpList<Tabbles_decl.phTag> phTags;
                    
                    // With no parent tags the workspace tag alone is used, so the handler runs at
                    // least once. For example, parentTags = [] gives [udWorkspaceTag], while [a;
                    // b] runs the handler for a and then b.
                    if (parentTags.TailOrNull == null)
                        {
                            phTags = FSharpList<Tabbles_decl.phTag>.Cons(uid.udWorkspaceTag, FSharpList<Tabbles_decl.phTag>.Empty);
                        }
                    else
                        { phTags = parentTags; }
                    
                    // A single TagUpdateHandler captures the item from UpdateInTree, the collected
                    // pss and the style, and it is reused for every tag in phTags.
                    var find_div_for_tag = new TagUpdateHandler(uid, Tabble, fp, item, pss, div_style);
                    
                    Microsoft.FSharp.Collections.ListModule.Iterate<Tabbles_decl.phTag>((FSharpFunc<Tabbles_decl.phTag, Unit>)find_div_for_tag, phTags);
                    
                    return null;
                }
                else
                { return null; }
            }
        }
    }
}

[Serializable]
internal class FilePanelsProvider : FSharpFunc<Unit, FSharpList<BelmeVan.wnd_file_panel>>
{
    internal FilePanelsProvider() { }
    /// <summary>
    /// Returns the shared panel list Misc.g_fps. AksModificationHandler obtains it by passing this
    /// provider to critSec rather than reading the list directly.
    /// </summary>
    public override FSharpList<BelmeVan.wnd_file_panel> Invoke(Unit unitVar0)
    {
        return Misc.g_fps;
    }
}

[Serializable]
internal class AksModificationHandler : FSharpFunc<Tuple<phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>, Unit>
{
    public userData uid;
    internal AksModificationHandler(userData uid)
    {
        this.uid = uid;
    }
    /// <summary>
    /// Handles one change tuple: tag, pulse, optional previous tag and tree mode. The database call
    /// runs once, before any panel is touched, and its result dat goes to every panel's updater, so
    /// the call is not repeated per panel.
    /// </summary>
    public override Unit Invoke(Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree> tupledArg)
    {
        var ak = tupledArg.Item1;
        var puls = tupledArg.Item2;
        var oldAk = tupledArg.Item3;
        var alsoRebuildAkInTree = tupledArg.Item4;
        var dat = dbFunctionsWithTransactions.onAksModifiedInDbUpdateDesktopAndFpsGetData<int>(ak, uid.udUid);
        // Panels are visited in list order. If one updater throws, the panels after it are not
        // updated for this change.
        Microsoft.FSharp.Collections.ListModule.Iterate<wnd_file_panel>((FSharpFunc<wnd_file_panel, Unit>)(new FilePanelTabbleUpdater(uid, ak, puls, oldAk, alsoRebuildAkInTree, dat)), critSec((FSharpFunc<Unit, FSharpList<wnd_file_panel>>)(new FilePanelsProvider())));

        return null;
    }
}

[Serializable]
internal class AksActionsRunner : FSharpFunc<Unit, Unit>
{
    public FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>> aksActions;
    public userData uid;
    internal AksActionsRunner(FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>> aksActions, userData uid)
    {
        this.aksActions = aksActions;
        this.uid = uid;
    }
    /// <summary>
    /// Applies the changes strictly in list order, so each change reaches the database and every
    /// panel before the next one starts. An empty aksActions list does nothing.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
        Microsoft.FSharp.Collections.ListModule.Iterate<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>((FSharpFunc<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>, Unit>)(new AksModificationHandler(uid)), aksActions);

        return null;
    }
}

/// <summary>
/// This runs CloseQuickDialog for the captured menu kind and discards its result.
/// </summary>
[Serializable]
internal class MenuKindCommand : FSharpFunc<Unit, Unit>
{
    public Misc.tabble_menu_kind menuKind;
    internal MenuKindCommand(Misc.tabble_menu_kind menuKind)
    {
        this.menuKind = menuKind;
    }
    public override Unit Invoke(Unit unitVar0)
    {
        mainRec.CloseQuickDialog(menuKind, unitVar0);

        return null;
    }
}

/// <summary>
/// Attaches a handler to menuItem.Click. Together with MenuItemClickRemover and
/// RoutedEventHandlerFactory11, it gives Click the add, remove and create-delegate operations of an
/// F# event.
/// </summary>
[Serializable]
internal class MenuItemClickAdder : FSharpFunc<RoutedEventHandler, Unit>
{
    public System.Windows.Controls.MenuItem menuItem;
    internal MenuItemClickAdder(System.Windows.Controls.MenuItem menuItem)
    {
        this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
        menuItem.Click += eventDelegate;

        return null;
    }
}

[Serializable]
internal class MenuItemClickRemover : FSharpFunc<RoutedEventHandler, Unit>
{
    public System.Windows.Controls.MenuItem menuItem;
    internal MenuItemClickRemover(System.Windows.Controls.MenuItem menuItem)
    {
        this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
        // Removal works only for a delegate equal to one added earlier. A delegate built again
        // from the same callback wraps a new RoutedEventWrapper object, so it does not match the
        // earlier one.
        menuItem.Click -= eventDelegate;

        return null;
    }
}

[Serializable]
internal class RoutedEventHandlerFactory11 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
{
    internal RoutedEventHandlerFactory11() { }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
        // Each call creates a new wrapper object, so two calls with the same callback produce
        // delegates that do not compare equal.
        return new RoutedEventHandler((new RoutedEventWrapper(callback)).Invoke);
    }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class RoutedEventWrapper
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public RoutedEventWrapper(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) { this.callback = callback; }
    internal void Invoke(object sender, RoutedEventArgs e)
    {
        // InvokeFast passes sender and e in a single call. For a callback compiled as a
        // two-argument closure, this skips building the intermediate partial application.
        FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
}

[Serializable]
internal class UserDataCleanupRunner : FSharpFunc<Unit, Unit>
{
    public userData uid;
    public FSharpFunc<Unit, Unit> cleanupCode;
    internal UserDataCleanupRunner(userData uid, FSharpFunc<Unit, Unit> cleanupCode)
    {
        this.uid = uid;
        this.cleanupCode = cleanupCode;
    }
    /// <summary>
    /// The quick-link OK handler runs with true first, then cleanupCode runs and its result is
    /// returned. If the OK handler throws, cleanupCode is not reached.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
        mainRec.on_ok_button_pressed_in_wnd_quick_link(true, uid);
        
        return cleanupCode.Invoke(null);
    }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class ExecInThreadHandler
{
    public userData uid;
    public FSharpFunc<Unit, Unit> cleanupCode;
    public ExecInThreadHandler(userData uid, FSharpFunc<Unit, Unit> cleanupCode) { this.uid = uid; this.cleanupCode = cleanupCode; }
    /// <summary>
    /// sender and e are ignored; the click only hands a new UserDataCleanupRunner to execInThread.
    /// </summary>
    internal void Invoke(object sender, RoutedEventArgs e)
    {
        Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)(new UserDataCleanupRunner(uid, cleanupCode)));
    }
}

[Serializable]
internal class FolderParentFilter2 : FSharpFunc<activeTabbleAndData, bool>
{
    public logicalFolderShortcut folderShortcut;
    internal FolderParentFilter2(logicalFolderShortcut folderShortcut)
    {
        this.folderShortcut = folderShortcut;
    }
    /// <summary>
    /// Keeps active tags whose tag has folderShortcut as a parent, as decided by
    /// Misc.folderTabbleIsParentOfTabble.
    /// </summary>
    public override bool Invoke(activeTabbleAndData at)
    {
        return Misc.folderTabbleIsParentOfTabble(folderShortcut, at.atdAt.at_ak);
    }
}

[Serializable]
internal class AkaMatchFilter : FSharpFunc<activeTabbleAndData, bool>
{
    public Misc.AkEntry akaEntry;
    internal AkaMatchFilter(Misc.AkEntry akaEntry)
    {
        this.akaEntry = akaEntry;
    }
    /// <summary>
    /// Matches the active tag whose tag equals the menu entry's tag. AkaMatchReverseFilter performs
    /// the same test with the Equals operands swapped.
    /// </summary>
    public override bool Invoke(activeTabbleAndData at)
    {
        return at.atdAt.at_ak.Equals(akaEntry.tabble, LanguagePrimitives.GenericEqualityComparer);
    }
}

[Serializable]
internal class WorkspaceTabbleFilter : FSharpFunc<activeTabbleAndData, bool>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public userData uid;
    internal WorkspaceTabbleFilter(userData uid)
    {
        this.uid = uid;
    }
    public override bool Invoke(activeTabbleAndData at)
    {
        // Matches only the active tag equal to the user's workspace tag.
        return at.atdAt.at_ak.Equals(uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer);
    }
}

[Serializable]
internal class AkaMatchReverseFilter : FSharpFunc<activeTabbleAndData, bool>
{
    public Misc.AkEntry akaEntry;
    internal AkaMatchReverseFilter(Misc.AkEntry akaEntry)
    {
        this.akaEntry = akaEntry;
    }
    public override bool Invoke(activeTabbleAndData at)
    {
        // Here the entry's tag is the receiver of Equals, and the active tag is the argument.
        return akaEntry.tabble.Equals(at.atdAt.at_ak, LanguagePrimitives.GenericEqualityComparer);
    }
}

[Serializable]
internal class NonNegativeAkaFilter : FSharpFunc<Misc.AkEntry, bool>
{
    internal NonNegativeAkaFilter() { }
    public override bool Invoke(Misc.AkEntry aka)
    {
        // Keeps entries for which Misc.ak_is_neg reports false for their tag.
        return !Misc.ak_is_neg(aka.tabble);
    }
}

[Serializable]
internal class AtAkaMatchFilter : FSharpFunc<Misc.AkEntry, bool>
{
    public activeTabbleAndData activeTabble;
    internal AtAkaMatchFilter(activeTabbleAndData activeTabble)
    {
        this.activeTabble = activeTabble;
    }
    public override bool Invoke(Misc.AkEntry aka)
    {
        var go_on5 = aka.tabble;

        // Here the entry's tag is the receiver of Equals, so this matches AkaMatchReverseFilter,
        // seen from the entry side.
        return go_on5.Equals(activeTabble.atdAt.at_ak, LanguagePrimitives.GenericEqualityComparer);
    }
}

[Serializable]
internal class AnyAkaMatchFilter : FSharpFunc<activeTabbleAndData, bool>
{
    public FSharpList<Misc.AkEntry> akas;
    internal AnyAkaMatchFilter(FSharpList<Misc.AkEntry> akas)
    {
        this.akas = akas;
    }
    public override bool Invoke(activeTabbleAndData at)
    {
        // True when any entry in akas has the same tag as at. An empty akas list always yields
        // false, because Exists finds nothing.
        return Microsoft.FSharp.Collections.SeqModule.Exists<Misc.AkEntry>((FSharpFunc<Misc.AkEntry, bool>)(new AtAkaMatchFilter(at)), akas);
    }
}

/// <summary>
/// Same as MenuItemClickAdder, paired with MenuItemClickRemoverB and RoutedEventHandlerFactoryB2.
/// </summary>
[Serializable]
internal class MenuItemClickAdderB : FSharpFunc<RoutedEventHandler, Unit>
{
    public System.Windows.Controls.MenuItem menuItem;
    internal MenuItemClickAdderB(System.Windows.Controls.MenuItem menuItem)
    {
        this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
        menuItem.Click += eventDelegate;

        return null;
    }
}

[Serializable]
internal class MenuItemClickRemoverB : FSharpFunc<RoutedEventHandler, Unit>
{
    public System.Windows.Controls.MenuItem menuItem;
    internal MenuItemClickRemoverB(System.Windows.Controls.MenuItem menuItem)
    {
        this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
        // As with MenuItemClickRemover, only a delegate equal to one added earlier is removed.
        menuItem.Click -= eventDelegate;

        return null;
    }
}

[Serializable]
internal class RoutedEventHandlerFactoryB2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
{
    internal RoutedEventHandlerFactoryB2() { }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
        // Each call wraps the callback in a new RoutedEventWrapperB, so the resulting delegates
        // are distinct objects.
        return new RoutedEventHandler((new RoutedEventWrapperB(callback)).Invoke);
    }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class RoutedEventWrapperB
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public RoutedEventWrapperB(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) { this.callback = callback; }
    internal void Invoke(object sender, RoutedEventArgs e)
    {
        FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
}

[Serializable]
internal class ActivateSearchAction2 : FSharpFunc<Unit, Unit>
{
    public userData uid;
    public FSharpOption<wnd_file_panel> secondPanel;
    public FSharpFunc<Unit, Unit> cleanupCode;
    public Misc.AkEntry akaEntry;
    internal ActivateSearchAction2(userData uid, FSharpOption<wnd_file_panel> secondPanel, FSharpFunc<Unit, Unit> cleanupCode, Misc.AkEntry akaEntry)
    {
        this.uid = uid;
        this.secondPanel = secondPanel;
        this.cleanupCode = cleanupCode;
        this.akaEntry = akaEntry;
    }
    /// <summary>
    /// Runs the search for one menu entry and then the cleanup. The tag is first passed through
    /// Misc.makePositive, and htwaOfAka derives the address text from the entry and the optional
    /// panel.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
        var positive = Misc.makePositive(akaEntry.tabble, uid);
        var htwaka = Misc.htwaOfAka(akaEntry, secondPanel);
        // Some(panel) searches in that panel, resetting the file filter and not forcing a tree
        // rebuild. None, stored as null, searches on the desktop instead.
        if (secondPanel != null)
        {
            var mfp1 = secondPanel;
            mainRec.activateSearchFp(positive, htwaka, true, mfp1.Value, null, Misc.reset_file_filter.Rf_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, uid, akaEntry.initData);
        }
        else
        {
            mainRec.activateSearchDesktop(new logicalTabbleWithInitData(positive, akaEntry.initData), htwaka, null, uid);
        }

        // cleanupCode runs only after activateSearchFp or activateSearchDesktop returns, and its
        // Unit result is passed back.
        return cleanupCode.Invoke(null);
    }
}

/// <summary>
/// This is the click handler for a tag menu item. CloseQuickDialog runs on the clicking thread first, and the
/// search itself is handed off to execInThread.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class MenuClickActivator
{
    public userData uid;
    public Misc.tabble_menu_kind menuKind;
    public FSharpOption<wnd_file_panel> secondPanel;
    public FSharpFunc<Unit, Unit> cleanupCode;
    public Misc.AkEntry akaEntry;
    public MenuClickActivator(userData uid, Misc.tabble_menu_kind menuKind, FSharpOption<wnd_file_panel> secondPanel, FSharpFunc<Unit, Unit> cleanupCode, Misc.AkEntry akaEntry)
    {
        this.uid = uid;
        this.menuKind = menuKind;
        this.secondPanel = secondPanel;
        this.cleanupCode = cleanupCode;
        this.akaEntry = akaEntry;
    }
    internal void Invoke(object sender, RoutedEventArgs e)
    {
        mainRec.CloseQuickDialog(menuKind, null);
        // cleanupCode is not called here. ActivateSearchAction2 calls it after the search, inside
        // the work handed to execInThread.
        Misc.execInThread.Invoke(new ActivateSearchAction2(uid, secondPanel, cleanupCode, akaEntry));
    }
}

/// <summary>
/// Third copy of the add, remove and factory set. It behaves the same as MenuItemClickAdder and
/// MenuItemClickAdderB.
/// </summary>
[Serializable]
internal class MenuItemClickAdderC : FSharpFunc<RoutedEventHandler, Unit>
{
    public System.Windows.Controls.MenuItem menuItem;
    internal MenuItemClickAdderC(System.Windows.Controls.MenuItem menuItem)
    {
        this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
        menuItem.Click += eventDelegate;

        return null;
    }
}

[Serializable]
internal class MenuItemClickRemoverC : FSharpFunc<RoutedEventHandler, Unit>
{
    public System.Windows.Controls.MenuItem menuItem;
    internal MenuItemClickRemoverC(System.Windows.Controls.MenuItem menuItem)
    {
        this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
        // As with the other removers, only a delegate equal to one added earlier is removed.
        menuItem.Click -= eventDelegate;

        return null;
    }
}

[Serializable]
internal class RoutedEventHandlerFactoryC : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
{
    internal RoutedEventHandlerFactoryC() { }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
        // Each call wraps the callback in a new RoutedEventWrapperC, so the resulting delegates
        // are distinct objects.
        return new RoutedEventHandler((new RoutedEventWrapperC(callback)).Invoke);
    }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class RoutedEventWrapperC
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public RoutedEventWrapperC(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) { this.callback = callback; }
    internal void Invoke(object sender, RoutedEventArgs e)
    {
        // Same two-argument InvokeFast call as RoutedEventWrapper.
        FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
}

[Serializable]
internal class SaNonNegativeFilter : FSharpFunc<BelmeVan.ActiveTabbleEntry, bool>
{
    internal SaNonNegativeFilter() { }
    public override bool Invoke(BelmeVan.ActiveTabbleEntry sa)
    {
        // Same test as NonNegativeAkaFilter, applied to the sa_ak tag of an ActiveTabbleEntry.
        return !Misc.ak_is_neg(sa.sa_ak);
    }
}
}
