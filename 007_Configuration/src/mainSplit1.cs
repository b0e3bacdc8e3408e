/*
 * Supplies the pieces behind dropping items onto a file panel's active-tabble area. AkaSequence
 * lazily walks the aks list of an AkDataObject and yields one AkEntry per element, each with
 * dialog canvas and AkpOther placement. DragDropHandler resets the drag visuals on a drop, then
 * dispatches by payload: an AkDataObject goes to OnAkDataDroppedOnAtb. Dropped file paths are
 * turned into file content entries through PathToCtOption and DiskPathToCtMapper. A web address
 * gets its title fetched on a worker thread by UrlDropExecutor. Files and URLs are applied to the
 * panel's active tabbles, projected to phTabble by ActiveTabbleToPhTabble, through
 * onCtsDroppedOnAtomsOrVicev.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

using Microsoft.FSharp.Core;
using static Tabbles_decl;


static public partial class mainRec {

internal sealed partial class AkaSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Misc.AkEntry> {

    /// <summary>
    /// Takes the whole enumeration state so GetFreshEnumerator can build a new instance in state 0
    /// with no enumerator, pair or current entry.
    /// </summary>
    public AkaSequence(BelmeVan.AkDataObject sourceData, akAndParent currentPair, IEnumerator<
       akAndParent> @enum, int stateIndex, Misc.AkEntry current) {
        this.SourceData = sourceData;
        this.CurrentPair = currentPair;
        this.@enum = @enum;
        this.StateIndex = stateIndex;
        this.current = current;
    }

    /// <summary>
    /// State machine: 0 not started, 1 enumerator just obtained, 2 an entry was just yielded, 3
    /// finished; returns 1 when current holds a new entry and 0 when done. For aks of two items,
    /// call one gets the enumerator and yields the first, call two yields the second, and call
    /// three finds MoveNext false, disposes and returns 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Misc.AkEntry> next) {
        if (StateIndex != 3) {
            if (StateIndex != 1) {
                if (StateIndex == 2) {
                    // Resuming after a yield, so the previous pair is dropped before advancing.
                    CurrentPair = null;
                } else {
                    @enum = ((IEnumerable<akAndParent>)this.SourceData.aks).GetEnumerator();
                    StateIndex = 1;
                }
                if (@enum.MoveNext()) {
                    CurrentPair = @enum.Current;
                    StateIndex = 2;
                    current = new Misc.AkEntry(CurrentPair.apAk, what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, CurrentPair.apDat);
                    return 1;
                }
            }
            // State is set to 3 before disposing, so a later Close finds nothing left to do and
            // does not dispose a second time.
            StateIndex = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<akAndParent>
             >(@enum);
            @enum = null;
        }
        // Clearing current makes LastGenerated report null once the sequence has ended.
        current = null;
        return 0;
    }

    /// <summary>
    /// In state 0 no enumerator exists, so Close only marks the sequence finished. State is set to
    /// 3 before Dispose, so the loop ends after one pass even if Dispose throws. The caught
    /// exception is kept and rethrown once the state is final.
    /// </summary>
    public override void Close() {
        Exception ie = null;
        while (StateIndex != 3) {
            try {
                if (StateIndex != 0) {
                    StateIndex = 3;
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<akAndParent>
                     >(@enum);
                }
                StateIndex = 3;
                current = null;
            }
            catch (Exception e) {
                object c = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                Exception e2 = (Exception)c;
                ie = e2;
            }
        }
        if (ie != null) {
            throw ie;
        }
    }

    /// <summary>
    /// True only in states 1 and 2, the ones where an enumerator may still be open and Close has
    /// work to do.
    /// </summary>
    public override bool CheckClose {
        get {
            switch (StateIndex) {
                case 3:
                case 0:
                    return false;
            }

            return true;
        }
    }

    public override Misc.AkEntry LastGenerated {
        [DebuggerNonUserCode]
        get {
            return this.current;
        }
    }

    /// <summary>
    /// Each new enumeration rereads SourceData.aks from the start instead of sharing this
    /// instance's position.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<Misc.AkEntry> GetFreshEnumerator() {
        return new AkaSequence(SourceData, null, null, 0, null);
    }
}

/// <summary>
/// Five-argument function value that forwards to createComboSearchFp and returns null as the unit
/// result.
/// </summary>
[Serializable]
internal class CreateComboSearchClosure : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<bool, Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry>, bool, BelmeVan.wnd_file_panel, userData,Microsoft.FSharp.Core.Unit> {
    internal CreateComboSearchClosure() {
    }

    public override Microsoft.FSharp.Core.Unit Invoke(bool resetTextFilter, Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry> akas, bool save_undo_info, BelmeVan.wnd_file_panel fp, userData uid) {
        createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
        return null;
    }
}

/// <summary>
/// Captures panel, user and entries; when invoked it passes them to aggiungi_tabbles_all_atb_fp_aka
/// with a new CreateComboSearchClosure as the search callback.
/// </summary>
[Serializable]
internal class AddAllTabblesClosure : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public userData uid;

    public Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry> akas;

    internal AddAllTabblesClosure(BelmeVan.wnd_file_panel fp, userData uid, Microsoft.FSharp.Collections.FSharpList<
       Misc.AkEntry> akas) {
        this.FilePanel = fp;
        this.uid = uid;
        this.akas = akas;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        mainSplit2.aggiungi_tabbles_all_atb_fp_aka(akas, FilePanel, new CreateComboSearchClosure(), uid);
        return null;
    }
}

/// <summary>
/// Projects an active tabble record to the phTabble in its at_ak field; the drop handler uses it to
/// build the drop targets.
/// </summary>
[Serializable]
internal class ActiveTabbleToPhTabble : Microsoft.FSharp.Core.FSharpFunc<activeTabbleAndData, phTabble> {
    internal ActiveTabbleToPhTabble() {
    }

    public override phTabble Invoke(activeTabbleAndData at) {
        return at.atdAt.at_ak;
    }
}

/// <summary>
/// The third fileInDbFormat argument is whether the captured full path is an existing directory,
/// checked when Invoke runs rather than at construction.
/// </summary>
[Serializable]
internal class DiskPathToCtMapper : Microsoft.FSharp.Core.FSharpFunc<Misc.diskIdAndPathInDbFormat, ctInDbFormat> {
    public string path;

    internal DiskPathToCtMapper(string path) {
        this.path = path;
    }

    public override ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat aa) {
        return ctInDbFormat.NewCtFile(new fileInDbFormat(aa.pathInDbFormat, aa.diskId, DirectoryChecker.directoryExists(path)));
    }
}

/// <summary>
/// Looks up the disk id and partial path of a dropped full path and hands that optional result,
/// with a DiskPathToCtMapper for the same path, to Misc.propagaNone.
/// </summary>
[Serializable]
internal class PathToCtOption : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpOption<ctInDbFormat>> {
    internal PathToCtOption() {
    }

    public override Microsoft.FSharp.Core.FSharpOption<ctInDbFormat> Invoke(string path) {
        return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, ctInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(path), new DiskPathToCtMapper(path));
    }
}

/// <summary>
/// Run through Misc.execInThread, so the title lookup happens off the drop handler's thread; it
/// then applies one URL content entry, owned by uid.udUid, to the captured targets.
/// </summary>
[Serializable]
internal class UrlDropExecutor : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
    public userData uid;

    public Microsoft.FSharp.Collections.FSharpList<phTabble> normal_atoms;

    public string url_str;

    internal UrlDropExecutor(userData uid, Microsoft.FSharp.Collections.FSharpList<phTabble> normal_atoms, string url_str) {
        this.uid = uid;
        this.normal_atoms = normal_atoms;
        this.url_str = url_str;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        FSharpOption<string> titleOpt = Misc.titleOfUrl_mustExecInThread(url_str);
        // With no title found, the URL itself becomes the title, so a dropped address is never
        // left without one.
        string title = titleOpt != null ? titleOpt.Value : url_str;
        onCtsDroppedOnAtomsOrVicev(Microsoft.FSharp.Collections.FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtUrl(new logicalUrl(url_str, uid.udUid, title)), Microsoft.FSharp.Collections.FSharpList<ctInDbFormat>.Empty), normal_atoms, uid);
        return null;
    }
}

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class DragDropHandler {
    public BelmeVan.wnd_file_panel FilePanel;

    public userData uid;

    public Brush old_bg;

    public DragDropHandler(BelmeVan.wnd_file_panel fp, userData uid, Brush old_bg) {
        this.FilePanel = fp;
        this.uid = uid;
        this.old_bg = old_bg;
    }

    internal void Invoke(object sender, DragEventArgs e) {
        // Visual reset comes first, so it happens whatever the payload turns out to be.
        this.FilePanel.wnd_drag_atb.Hide();
        this.FilePanel.border_drag_to_atb.Background = old_bg;
        // A tag payload takes precedence over files and text; its handler gets the event and
        // returns before the code below.
        BelmeVan.AkDataObject akd = (BelmeVan.AkDataObject)e.Data.GetData(typeof(BelmeVan.AkDataObject));
        if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<BelmeVan.AkDataObject>(akd, null)) {
            OnAkDataDroppedOnAtb(FilePanel, uid, e, akd, null);
            return;
        }
        // Built once before branching because both the file and the URL paths apply to the same
        // targets.
        Microsoft.FSharp.Collections.FSharpList<phTabble> normal_atoms = Microsoft.FSharp.Collections.ListModule.Map<activeTabbleAndData, phTabble>(new ActiveTabbleToPhTabble(), this.FilePanel.ats);
        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
        if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<string[]>(files, null)) {
            // Every dropped path is converted and the results are collapsed by selsom.
            Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<ctInDbFormat>> opts = Microsoft.FSharp.Collections.ListModule.Map<string, Microsoft.FSharp.Core.FSharpOption<ctInDbFormat>>(new PathToCtOption(), Microsoft.FSharp.Collections.ArrayModule.ToList<string>(files));
            Microsoft.FSharp.Collections.FSharpList<ctInDbFormat> cts = ListUtils.selsom<ctInDbFormat>(opts);
            // When no path converts, a disk-detached popup is shown and nothing is applied.
            if (cts.IsEmpty) {
                popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, Microsoft.FSharp.Collections.FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>
                 >.Empty);
            } else {
                onCtsDroppedOnAtomsOrVicev(cts, normal_atoms, uid);
            }
        } else {
            // Neither tag data nor a file list is present, so the payload is tried as plain text.
            string url_str = (string)e.Data.GetData("System.String");
            if (string.Equals(url_str, null)) {
                popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.droppednr, Microsoft.FSharp.Collections.FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>
                 >.Empty);
            } else if (mainSplit2.testo_è_un_indirizzo_internet(url_str)) {
                // Only text that passes the web-address test is applied; other text shows the
                // error-colored popup below.
                Misc.execInThread.Invoke(new UrlDropExecutor(uid, normal_atoms, url_str));
            } else {
                popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.droppednr, Microsoft.FSharp.Collections.FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>
                 >.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTag>.Empty);
            }
        }
        // Marked handled on every path except the tag-drop branch, which returns early and leaves
        // that to OnAkDataDroppedOnAtb.
        e.Handled = true;
    }
}

[Serializable]
internal partial class FilePanelClosure : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel FilePanel;

    public userData uid;

    /// <summary>
    /// Keeps panel and user in public fields so the instance's members can reach them when it runs.
    /// </summary>
    internal FilePanelClosure(BelmeVan.wnd_file_panel fp, userData uid) {
        this.FilePanel = fp;
        this.uid = uid;
    }
}

}
