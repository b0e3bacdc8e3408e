/*
 * Looks up several of the user's special folders (profile, desktop, documents, music, pictures,
 * videos, and a Downloads folder under the profile). It turns each one into a disk id, partial
 * path and folder name, then passes them, with the user's credentials and the machine name, to the
 * createDefaultShortcutsIfNeeded stored procedure. The rows that come back become an F# list, and
 * removeIfClosed2 turns each row into a folder-shortcut tabble with an in-tree update. The other
 * iterators build the same update tuple shape for renamed and deleted tabbles, and
 * userRefreshAction wraps createDefaultShortcutsIfNeededAndShow in a deferred Action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Db;
using userData = Tabbles_decl.userData;
using phTabble = Tabbles_decl.phTabble;
using physicalTabbleSet = Tabbles_decl.physicalTabbleSet;
using logicalFolderShortcut = Tabbles_decl.logicalFolderShortcut;
using diskIdAndPathInDbFormat = Misc.diskIdAndPathInDbFormat;
using updateTabbleInTree = Misc.updateTabbleInTree;
using bringIntoView = Misc.bringIntoView;
using Pulse = Misc.Pulse;

public static partial class Tabbles_logic {

    /// <summary>
    /// Casts the int to Environment.SpecialFolder and returns (full path, disk id and partial path,
    /// last path segment); for example "D:\Data\Music" yields "Music" as the third item. If the
    /// folder can't be resolved, all three parts are empty strings.
    /// </summary>
    internal static Func<int, Tuple<string, diskIdAndPathInDbFormat, string>> specialFolder = i => {
        string path = System.Environment.GetFolderPath((Environment.SpecialFolder)i);
        // GetFolderPath returns an empty string when the folder has no location on this system, so
        // there is nothing to map.
        if (String.Equals(path, "")) return new Tuple<string, diskIdAndPathInDbFormat, string>("", new diskIdAndPathInDbFormat("", ""), "");
        else {
            // An F# None option arrives as null in C#, so null means the path could not be mapped
            // to a disk id and partial path.
            FSharpOption<diskIdAndPathInDbFormat> t = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(path);
            if (t != null) return new Tuple<string, diskIdAndPathInDbFormat, string>(path, t.Value, System.IO.Path.GetFileName(path));
            else return new Tuple<string, diskIdAndPathInDbFormat, string>("", new diskIdAndPathInDbFormat("", ""), "");
        }
    };

    /// <summary>
    /// Curried: it takes the user data first, then the data context, and returns the procedure's
    /// rows as an F# list.
    /// </summary>
    internal static Func<userData, Func<tabblesEntities, FSharpList<createDefaultShortcutsIfNeededResult>>> createDefaultShortcutsIfNeededFSH =
        ( ud)=>{
            return ( dd ) => {
                string defSpecialFName; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath;
                // Only Item3 (name) and Item2 (disk id and partial path) are kept; the full path
                // in Item1 is dropped.
                var valueincurlyBraces = specialFolder((int)Environment.SpecialFolder.UserProfile);
                defSpecialFName = valueincurlyBraces.Item3; defSpecialFDiskAndPartialPath = valueincurlyBraces.Item2; valueincurlyBraces = null;
                string defSpecialFName2; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath2;
                var valueincurlyBraces2 = specialFolder((int)Environment.SpecialFolder.DesktopDirectory);
                defSpecialFName2 = valueincurlyBraces2.Item3; defSpecialFDiskAndPartialPath2 = valueincurlyBraces2.Item2; valueincurlyBraces2 = null;
                string defSpecialFName3; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath3;
                var valueincurlyBraces3 = specialFolder((int)Environment.SpecialFolder.MyDocuments);
                defSpecialFName3 = valueincurlyBraces3.Item3; defSpecialFDiskAndPartialPath3 = valueincurlyBraces3.Item2; valueincurlyBraces3 = null;
                string defSpecialFName4; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath4;
                var valueincurlyBraces4 = specialFolder((int)Environment.SpecialFolder.MyMusic);
                defSpecialFName4 = valueincurlyBraces4.Item3; defSpecialFDiskAndPartialPath4 = valueincurlyBraces4.Item2; valueincurlyBraces4 = null;
                string defSpecialFName5; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath5;
                var valueincurlyBraces5 = specialFolder((int)Environment.SpecialFolder.MyPictures);
                defSpecialFName5 = valueincurlyBraces5.Item3; defSpecialFDiskAndPartialPath5 = valueincurlyBraces5.Item2; valueincurlyBraces5 = null;
                string defSpecialFName6; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath6;
                var valueincurlyBraces6 = specialFolder((int)Environment.SpecialFolder.MyVideos);
                defSpecialFName6 = valueincurlyBraces6.Item3; defSpecialFDiskAndPartialPath6 = valueincurlyBraces6.Item2; valueincurlyBraces6 = null;
                string defSpecialFName7; diskIdAndPathInDbFormat defSpecialFDiskAndPartialPath7;
                // Downloads is built as the "Downloads" subfolder of the profile path, not through
                // specialFolder. Unlike the others, it is used only if the directory exists on
                // disk; otherwise it falls back to the same empty tuple.
                string ufolder=System.Environment.GetFolderPath((Environment.SpecialFolder)(Environment.SpecialFolder.UserProfile));
                string folder=System.IO.Path.Combine(ufolder, "Downloads");
                if(System.IO.Directory.Exists(folder)) {
                    FSharpOption<diskIdAndPathInDbFormat> tmp=Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(folder);
                    if (tmp != null) {
                        var valueincurlyBraces7=new Tuple<string, diskIdAndPathInDbFormat, string>(folder, tmp.Value, System.IO.Path.GetFileName(folder)); 
                        defSpecialFName7=valueincurlyBraces7.Item3; defSpecialFDiskAndPartialPath7=valueincurlyBraces7.Item2 ; valueincurlyBraces7=null;
                    } else {
                        var valueincurlyBraces7= new Tuple<string, diskIdAndPathInDbFormat, string>("", new diskIdAndPathInDbFormat("", ""), ""); 
                        defSpecialFName7=valueincurlyBraces7.Item3; defSpecialFDiskAndPartialPath7=valueincurlyBraces7.Item2 ; valueincurlyBraces7=null;
                    }
                } else {
                    var valueincurlyBraces7= new Tuple<string, diskIdAndPathInDbFormat, string>("", new diskIdAndPathInDbFormat("", ""), ""); 
                    defSpecialFName7=valueincurlyBraces7.Item3; defSpecialFDiskAndPartialPath7=valueincurlyBraces7.Item2 ; valueincurlyBraces7=null;
                }

                // ret is filled by the stored procedure through a ref parameter and is then
                // checked for authorisation.
                int? ret = null;
                // The call below passes folders in the order profile, desktop, documents, videos,
                // pictures, downloads, music, each as path, disk id and name. This differs from
                // the order they were computed, so the argument order must match the procedure's
                // parameters, not these locals.
                bool? hasDb = null;

                //Now call the stored procedure itself and run the query:
                System.Data.Linq.ISingleResult<createDefaultShortcutsIfNeededResult> r = dd.createDefaultShortcutsIfNeeded( ud.udUserName, ud.udPassword, ref ret, defSpecialFDiskAndPartialPath.pathInDbFormat, defSpecialFDiskAndPartialPath.diskId, defSpecialFName, defSpecialFDiskAndPartialPath2.pathInDbFormat, defSpecialFDiskAndPartialPath2.diskId, defSpecialFName2, defSpecialFDiskAndPartialPath3.pathInDbFormat, defSpecialFDiskAndPartialPath3.diskId, defSpecialFName3, defSpecialFDiskAndPartialPath6.pathInDbFormat, defSpecialFDiskAndPartialPath6.diskId, defSpecialFName6, defSpecialFDiskAndPartialPath5.pathInDbFormat, defSpecialFDiskAndPartialPath5.diskId, defSpecialFName5, defSpecialFDiskAndPartialPath7.pathInDbFormat, defSpecialFDiskAndPartialPath7.diskId, defSpecialFName7, defSpecialFDiskAndPartialPath4.pathInDbFormat, defSpecialFDiskAndPartialPath4.diskId, defSpecialFName4, System.Environment.MachineName, ref hasDb);
                // The auth check on ret runs before the single result is enumerated into an F#
                // list.
                Misc.failIfNoAuth(ret); return Microsoft.FSharp.Collections.SeqModule.ToList<createDefaultShortcutsIfNeededResult>(r);
            };
        };

    // Refreshes the given user's view.
    internal static Action userRefreshAction(userData uid){
        // Nothing runs until the returned Action is invoked; the second argument is passed as
        // null.
        return () => { createDefaultShortcutsIfNeededAndShow(uid, null); };
    }

    // For each renamed tabble, an in-tree update of the new tabble that also names the old one.
    internal static IEnumerable<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>> updateCorrectionsAfterRenames(FSharpList<Tuple<phTabble, phTabble>> aksToUpdateInFilePanelsBecauseTheyWereRenamed){
        // Lazy iterator: the tuples are produced only when enumerated, in the list's order. Each
        // pair is (old tabble, new tabble).
        foreach(var matchValue in aksToUpdateInFilePanelsBecauseTheyWereRenamed){
            phTabble oldLab=matchValue.Item1;
            phTabble newLab=matchValue.Item2;
            // The new tabble is pulsed once and brought into view, and the old one is carried as
            // Some so the tree can match the renamed entry.
            yield return new Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>
             (newLab, Pulse.PulsSingle, 
              new FSharpOption<phTabble>(oldLab), updateTabbleInTree.NewUpdateInTree(bringIntoView.BringIntoView));
        }
    }


    // For each deleted tabble, an in-tree update without pulse that is not brought into view.
    internal static IEnumerable<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>> removeIfClosed(FSharpList<phTabble> aksToProcessBecauseTheyWereDeleted){
        // Lazy iterator, one tuple per deleted tabble, in list order.
        foreach(phTabble ak in aksToProcessBecauseTheyWereDeleted){
            // The null third item is F# None, since a deleted tabble has no previous tabble to
            // report.
            yield return new Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>
             (ak, Pulse.PulsNone,
              null, updateTabbleInTree.NewUpdateInTree(bringIntoView.DoNotBringIntoView));
        }
    }


    // For each folder shortcut created in the database, an in-tree update of the new shortcut tabble.
    internal static IEnumerable<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>> removeIfClosed2(userData ud,FSharpList<createDefaultShortcutsIfNeededResult> res){
        // Each stored-procedure row yields one update; an empty result gives an empty sequence.
        foreach(createDefaultShortcutsIfNeededResult re in res){

            // The shortcut is built from the row's disk id, path and name, and is owned by the
            // user's uid. It is wrapped as a folder tabble set inside a phTabble.
            phTabble ak=phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(re.fshDiskId, re.fshPath, ud.udUid, re.fshName)));
            // New shortcuts get a long pulse but are not brought into view, and they carry no
            // previous tabble.
            yield return new Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>(ak, Pulse.PulsLong, 
               null,
               updateTabbleInTree.NewUpdateInTree(bringIntoView.DoNotBringIntoView));
        }
    }

}
