using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Windows.Media;
using static Tabbles_decl;

/// <summary>The unique name (label) the user gives a disk, and the name its disk tabble shows.</summary>
public static class diskLabels
{
    /// <summary>
    /// The name stored for the disk's folder shortcut and shown on its tabble: the Windows name
    /// ("E:\ - BACKUP") when the disk has no label of its own, else the drive root and that label.
    /// </summary>
    public static string getDriveNameToBeInDbAndInDiskUiElement(string windowsName, FSharpOption<string> tabblesName, string fullPathLocal)
    {
        return tabblesName == null ? windowsName : fullPathLocal + "\\ - " + tabblesName.Value;
    }

    /// <summary>
    /// Asks the user for the disk's label (on the GUI thread), stores it for the disk id, renames the disk's tabble
    /// and updates the desktop and the file panels.
    /// </summary>
    public static void guiSetDiskLabel<b>(string fullPathLocal, FSharpFunc<FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, FSharpFunc<userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, string windowsName, FSharpOption<string> tabblesUniqueName, string diskId, string pathInDbFormat, FSharpOption<ImageSource> icon)
    {
        string oldLabel = tabblesUniqueName == null ? "" : tabblesUniqueName.Value;
        string label = RunOnDispatcher<Unit, string>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, string>.FromConverter(_ =>
            Microsoft.VisualBasic.Interaction.InputBox(BelmeVan.Resource1.setLabelForThisDisk + ": " + windowsName, BelmeVan.Resource1.setLabelForThisDisk, oldLabel).Trim()));
        if (label == "" || label == oldLabel)
            return;
        Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            int? error = sqlServerInterop.ccr(FSharpFunc<Db.tabblesEntities, int?>.FromConverter(dd =>
            {
                int? err = null;
                dd.setDiskLabelOfDiskId(diskId, label, ref err);
                return err;
            }));
            if (error.HasValue && error.Value != 0)
            {
                popup.showPopupNoLists(BelmeVan.Resource1.error, BelmeVan.Resource1.error + " (" + error.Value + ")", popupKind.PkNormal, Misc.popupColor.PopupColorError);
                return null;
            }
            string name = getDriveNameToBeInDbAndInDiskUiElement(windowsName, FSharpOption<string>.Some(label), fullPathLocal);
            dbFunctionsWithTransactions.dbUpdateNameOfDiskOrCreateNewFshortcut(name, diskId, pathInDbFormat);
            userData uid = Misc.getUid();
            phTabble tabble = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(diskId, pathInDbFormat, uid.udUid, name)));
            var modified = FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>.Cons(new Tuple<phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>(tabble, Misc.Pulse.PulsLong, null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.BringIntoView)), FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>.Empty);
            FSharpFunc<FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, userData>.InvokeFast<Unit>(onAksModifiedInDbUpdateDesktopAndFps, modified, uid);
            popup.showPopup2(BelmeVan.Resource1.infoLong, name, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorNormal, icon, FSharpList<phTag>.Empty);
            return null;
        }));
    }
}
