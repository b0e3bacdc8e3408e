/*
 * Holds the F# closures and sequence state machines used when mainRec opens tabbles in a file
 * panel. They filter a panel's active tabbles, compare and map tabble records, and run usage
 * updates in the background. FolderOpenAction is the main flow: it clears the selection and queues
 * TabbleUsageUpdater. For a folder, it builds one active tabble per path from getPathsToPath2
 * through IndexedPathToTabbleMapper and DiskPathToActiveTabble. It stores the list in fp.ats and
 * calls animateAddressBarAndRebuildFileWindow. Both sequence classes use the same pc protocol: 0
 * not started, 1 enumerator acquired, 2 element just yielded, 3 finished.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;
using System.Data.Linq;


using System.Transactions;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Misc;
using BelmeVan;
using static Tabbles_decl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public static partial class mainRec {
  internal partial class FolderParentFilter : FSharpFunc<activeTabbleAndData, bool> {
    internal FolderParentFilter(logicalFolderShortcut fol) {
      this.Folder = fol;
    }
    /// <summary>
    /// True when Misc.folderTabbleIsParentOfTabble holds for the stored Folder and the tabble held
    /// by this active tabble entry.
    /// </summary>
    public override bool Invoke(activeTabbleAndData at) {
      phTabble ak = at.atdAt.at_ak;
      return Misc.folderTabbleIsParentOfTabble(Folder, ak);
    }
  }

  [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class FolderChildTabbleSeq : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<phTabble> {
    public wnd_file_panel fp;
    public logicalFolderShortcut fol;
    public activeTabbleAndData at;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;

    public FolderChildTabbleSeq(wnd_file_panel fp, logicalFolderShortcut fol, activeTabbleAndData at, IEnumerator<activeTabbleAndData> @enum, int pc, phTabble current) {
      this.fp = fp;
      this.fol = fol;
      this.at = at;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 with current set when it yields a tabble, and 0 when the sequence ends. Trace for
    /// fp.ats = [A, B, C] where only B matches: the first call (pc 0) gets the enumerator, skips A,
    /// yields B and sets pc to 2. The second call clears at, tests C, finds no match, disposes and
    /// returns 0 with pc 3. Any later call returns 0 at once.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<phTabble> next) {
      bool iterate = true;
      switch (this.pc) {
        case 1:
          iterate = false;
          break;
        case 2:
          at = null;
          break;
        case 3:
          this.current = null;
          return 0;
        default:
          this.@enum = ((IEnumerable<activeTabbleAndData>)fp.ats).GetEnumerator();
          this.pc = 1;
          break;
      }
      // From pc 1 the loop is skipped, so the enumerator is disposed straight away. From pc 0 or
      // 2, the loop resumes where the last match left off.
      if (iterate) {
        while (@enum.MoveNext()) {
          at = @enum.Current;
          phTabble ak = at.atdAt.at_ak;
          if (Misc.folderTabbleIsParentOfTabble(fol, ak)) {
            this.pc = 2;
            this.current = at.atdAt.at_ak;
            return 1;
          }
          // A non-matching entry is released right away, so no entry outlives its test.
          at = null;
        }
      }
      // pc becomes 3 before Dispose. If disposal throws, the sequence already counts as finished
      // and Close will not dispose it again.
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
      @enum = null;
      this.pc = 3;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Disposes the enumerator only when pc is nonzero, because pc 0 means none was acquired. Any
    /// exception is kept and rethrown after the loop. Since pc is set to 3 before Dispose, the loop
    /// ends after one pass even when disposal fails.
    /// </summary>
    public override void Close() {
      Exception exception = null;
      while (this.pc != 3) {
        try {
          if (this.pc != 0) {
            this.pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
          }
          this.pc = 3;
          this.current = null;
        } catch (Exception exception2) {
          exception = exception2;
        }
      }
      if (null != exception) {
        throw exception;
      }
    }

    /// <summary>
    /// Reports true only in states 1 and 2, where an enumerator over fp.ats may still be open and
    /// Close must run.
    /// </summary>
    public override bool CheckClose {
      get {
        switch (this.pc) {
          case 0:
          case 3:
            return false;
          case 1:
          case 2:
            return true;
        }
        return true;
      }
    }

    [DebuggerNonUserCode]
    public override phTabble LastGenerated {
      get {
        return this.current;
      }
    }

    /// <summary>
    /// Each new enumeration starts at pc 0 with the same fp and fol. fp.ats is read when the first
    /// GenerateNext runs, not when the sequence is created.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<phTabble> GetFreshEnumerator() {
      return new mainRec.FolderChildTabbleSeq(fp, fol, null, null, 0, null);
    }
  }

  /// <summary>
  /// True when the entry's tabble equals ak under F# generic (structural) equality.
  /// </summary>
  [Serializable]
  internal class MatchesTabble : FSharpFunc<activeTabbleAndData, bool> {
    public phTabble ak;

    internal MatchesTabble(phTabble ak) {
      this.ak = ak;
    }
    public override bool Invoke(activeTabbleAndData at) {
      phTabble ak = at.atdAt.at_ak;
      phTabble phTabble = this.ak;
      return ak.Equals(phTabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Computed at call time, so it gives the current position of Misc.p00 on ist's element in
  /// canvas_anim coordinates, even if layout changed after the closure was built.
  /// </summary>
  [Serializable]
  internal class ClickPointProvider : FSharpFunc<Unit, Point> {
    public wnd_file_panel fp;
    public ISelectableTabble ist;

    internal ClickPointProvider(wnd_file_panel fp, ISelectableTabble ist) {
      this.fp = fp;
      this.ist = ist;
    }
    public override Point Invoke(Unit unitVar0) {
      return ist.ist_uiel.TranslatePoint(Misc.p00, fp.canvas_anim);
    }
  }

  /// <summary>
  /// True for the entry whose tabble equals the user's udWorkspaceTabble, compared by generic
  /// equality.
  /// </summary>
  [Serializable]
  internal class MatchesUserData : FSharpFunc<activeTabbleAndData, bool> {
    public userData uid;

    internal MatchesUserData(userData uid) {
      this.uid = uid;
    }
    public override bool Invoke(activeTabbleAndData at) {
      phTabble ak = at.atdAt.at_ak;
      phTabble udWorkspaceTabble = uid.udWorkspaceTabble;
      return ak.Equals(udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Wraps createComboSearchFp as a five-argument F# function. It passes the arguments through in
  /// order and returns null as the unit value.
  /// </summary>
  [Serializable]
  internal class ComboSearchFpInvoker : OptimizedClosures.FSharpFunc<bool, FSharpList<AkEntry>, bool, wnd_file_panel, userData, Unit> {
    internal ComboSearchFpInvoker() {
    }
    public override Unit Invoke(bool resetTextFilter, FSharpList<AkEntry> akas, bool save_undo_info, wnd_file_panel fp, userData uid) {
      mainRec.createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
      return null;
    }
  }

  /// <summary>
  /// True when ak2 equals the tabble of the captured entry. AnyTabbleInListFilter builds one of
  /// these per entry.
  /// </summary>
  [Serializable]
  internal class ActiveTabbleMatcher : FSharpFunc<phTabble, bool> {
    public activeTabbleAndData at;

    internal ActiveTabbleMatcher(activeTabbleAndData at) {
      this.at = at;
    }
    public override bool Invoke(phTabble ak2) {
      phTabble ak = at.atdAt.at_ak;
      return ak.Equals(ak2, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  [Serializable]
  internal class AnyTabbleInListFilter : FSharpFunc<activeTabbleAndData, bool> {
    public FSharpList<phTabble> aks;

    internal AnyTabbleInListFilter(FSharpList<phTabble> aks) {
      this.aks = aks;
    }
    /// <summary>
    /// True if any tabble in aks equals the entry's tabble. An empty aks gives false for every
    /// entry.
    /// </summary>
    public override bool Invoke(activeTabbleAndData at) {
      return SeqModule.Exists<phTabble>(new mainRec.ActiveTabbleMatcher(at), aks);
    }
  }

  /// <summary>
  /// Lazy sequence over activeTabbles that yields a fresh activeTabbleAndData for every element.
  /// Each copy keeps the tabble and atdData but replaces the handle with HtwaHandle.Htwa_from_atb.
  /// It has no filter, so a list of n entries yields n copies in order.
  /// </summary>
  [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ActiveTabbleRewrapSeq : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<activeTabbleAndData> {
    public FSharpList<activeTabbleAndData> activeTabbles;
    public activeTabbleAndData atd;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public activeTabbleAndData current;

    public ActiveTabbleRewrapSeq(FSharpList<activeTabbleAndData> activeTabbles, activeTabbleAndData atd, IEnumerator<activeTabbleAndData> @enum, int pc, activeTabbleAndData current) {
      this.activeTabbles = activeTabbles;
      this.atd = atd;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<activeTabbleAndData> next) {
      bool advance = true;
      switch (this.pc) {
        case 1:
          advance = false;
          break;
        case 2:
          this.atd = null;
          break;
        case 3:
          this.current = null;
          return 0;
        default:
          this.@enum = ((IEnumerable<activeTabbleAndData>)activeTabbles).GetEnumerator();
          this.pc = 1;
          break;
      }
      // Each call moves at most one step. When the list is exhausted, or when entered with pc 1,
      // it falls through to disposal and pc 3.
      if (advance && this.@enum.MoveNext()) {
        this.atd = this.@enum.Current;
        this.pc = 2;
        active_tabble atdAt = this.atd.atdAt;
        // Only the handle changes. The original entry in activeTabbles is left as it was, and a
        // new pair is built from its parts.
        active_tabble active_tabble = new active_tabble(atdAt.at_ak, HtwaHandle.Htwa_from_atb);
        this.current = new activeTabbleAndData(active_tabble, this.atd.atdData);
        return 1;
      }
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
      this.@enum = null;
      this.pc = 3;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Same protocol as the folder sequence: the enumerator is disposed only when one was acquired
    /// (pc nonzero), and a disposal exception is rethrown after pc reaches 3.
    /// </summary>
    public override void Close() {
      Exception exception = null;
      while (this.pc != 3) {
        try {
          if (this.pc != 0) {
            this.pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
          }
          this.pc = 3;
          this.current = null;
        } catch (Exception exception2) {
          exception = exception2;
        }
      }
      if (null != exception) {
        throw exception;
      }
    }

    public override bool CheckClose {
      get {
        switch (this.pc) {
          case 0:
          case 3:
            return false;
          case 1:
          case 2:
            return true;
        }
        return true;
      }
    }

    [DebuggerNonUserCode]
    public override activeTabbleAndData LastGenerated {
      get {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<activeTabbleAndData> GetFreshEnumerator() {
      // Restarts from pc 0 over the same captured list, so every enumeration yields the full
      // rewrapped list again.
      return new ActiveTabbleRewrapSeq(activeTabbles, null, null, 0, null);
    }
  }

  [Serializable]
  internal class LogicalTabbleComparer : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, logicalTabbleWithInitData, int> {
    internal LogicalTabbleComparer() {
    }
    /// <summary>
    /// Orders entries by their ltiLt tabble alone. Entries with equal tabbles but different init
    /// data compare as 0.
    /// </summary>
    public override int Invoke(logicalTabbleWithInitData lti1, logicalTabbleWithInitData lti2) {
      return lti1.ltiLt.CompareTo(lti2.ltiLt);
    }
  }

  [Serializable]
  internal class ToLogicalTabbleMapper : FSharpFunc<activeTabbleAndData, logicalTabbleWithInitData> {
    internal ToLogicalTabbleMapper() {
    }
    /// <summary>
    /// Drops the handle and keeps the tabble and its init data, the opposite direction of the
    /// rewrapping done in ActiveTabbleRewrapSeq.
    /// </summary>
    public override logicalTabbleWithInitData Invoke(activeTabbleAndData ak) {
      return new logicalTabbleWithInitData(ak.atdAt.at_ak, ak.atdData);
    }
  }

  [Serializable]
  internal class FormulaUsageUpdater : FSharpFunc<Unit, Unit> {
    public userData uid;
    public formulaWithData fk;

    internal FormulaUsageUpdater(userData uid, formulaWithData fk) {
      this.uid = uid;
      this.fk = fk;
    }
    /// <summary>
    /// Records fk in the visited-locations history first, then updates the formula's usage in the
    /// database for uid.udUid.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      Misc.updateVisitedLocationsHistory(fk);
      dbFunctionsWithTransactions.update_usage_of_formula<int>(formulaOfFormulaWithData(fk), uid.udUid);
      return null;
    }
  }

  [Serializable]
  internal class OtherFilePanelFilter : FSharpFunc<wnd_file_panel, bool> {
    public wnd_file_panel fp;

    internal OtherFilePanelFilter(wnd_file_panel fp) {
      this.fp = fp;
    }
    /// <summary>
    /// True for every panel except fp, so filtering g_fps with it removes each entry generically
    /// equal to fp.
    /// </summary>
    public override bool Invoke(wnd_file_panel fp1) {
      return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<wnd_file_panel>(fp1, this.fp);
    }
  }

  [Serializable]
  internal class FilePanelCloser : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;

    internal FilePanelCloser(wnd_file_panel fp) {
      this.fp = fp;
    }
    /// <summary>
    /// fp is taken out of Misc.g_fps before fp.Close() runs, so code triggered by the close no
    /// longer finds it in the global list.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      Misc.g_fps = ListModule.Filter<wnd_file_panel>(new mainRec.OtherFilePanelFilter(fp), Misc.g_fps);
      fp.Close();
      return null;
    }
  }

  [Serializable]
  internal class SelectableAtMatcher : FSharpFunc<phTabble, bool> {
    public ActiveTabbleEntry at;

    internal SelectableAtMatcher(ActiveTabbleEntry at) {
      this.at = at;
    }
    /// <summary>
    /// Compares the entry's sa_ak with ak2 by generic equality. It is the per-entry test for
    /// SelectableAtInListFilter.
    /// </summary>
    public override bool Invoke(phTabble ak2) {
      phTabble sa_ak = at.sa_ak;
      return sa_ak.Equals(ak2, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  [Serializable]
  internal class SelectableAtInListFilter : FSharpFunc<ActiveTabbleEntry, bool> {
    public FSharpList<phTabble> aks;
    internal SelectableAtInListFilter(FSharpList<phTabble> aks) {
      this.aks = aks;
    }
    /// <summary>
    /// True when the selectable entry's tabble is in aks. An empty list matches nothing.
    /// </summary>
    public override bool Invoke(ActiveTabbleEntry at) {
      return SeqModule.Exists<phTabble>(new mainRec.SelectableAtMatcher(at), aks);
    }
  }

  [Serializable]
  internal class AddressBarRebuilder : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    public userData uid;

    internal AddressBarRebuilder(wnd_file_panel fp, userData uid) {
      this.fp = fp;
      this.uid = uid;
    }
    /// <summary>
    /// Rebuilds with ForceRebuildTreeNo and no highlight option, leaving the tree rebuild decision
    /// to animateAddressBarAndRebuildFileWindow.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      mainRec.animateAddressBarAndRebuildFileWindow(forceRebuildTree.ForceRebuildTreeNo, fp, null, uid);
      return null;
    }
  }

  [Serializable]
  internal class TabbleUsageUpdater : FSharpFunc<Unit, Unit> {
    public phTabble ak;
    public userData uid;
    public initTabbleElementData dat;

    internal TabbleUsageUpdater(phTabble ak, userData uid, initTabbleElementData dat) {
      this.ak = ak;
      this.uid = uid;
      this.dat = dat;
    }
    /// <summary>
    /// Builds the single-tabble formula twice: with init data for the visited history, and as a
    /// bare key for the usage record of uid.udUid.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
        formulaWithData a = formulaWithData.NewFkdTabble(new logicalTabbleWithInitData(ak, dat));
        Misc.updateVisitedLocationsHistory(a);
        formula_key f_k = formula_key.NewFkTabble(ak);
        dbFunctionsWithTransactions.update_usage_of_formula<int>(f_k, uid.udUid);
      
      return null;
    }
  }

  /// <summary>
  /// Turns one resolved disk id and path into a folder tabble entry. It keeps the owner from fo and
  /// uses fullpathI as the folder's full path.
  /// </summary>
  [Serializable]
  internal class DiskPathToActiveTabble : FSharpFunc<diskIdAndPathInDbFormat, activeTabbleAndData> {
    public HtwaHandle htwa;

    public initTabbleElementData dat;

    public logicalFolderShortcut fo;

    public FSharpList<string> fullpaths;
    
    public int i;

    public string fullpathI;

    internal DiskPathToActiveTabble(HtwaHandle htwa, initTabbleElementData dat, logicalFolderShortcut fo, FSharpList<string> fullpaths, int i, string fullpathI) {
      this.htwa = htwa;
      this.dat = dat;
      this.fo = fo;
      this.fullpaths = fullpaths;
      this.i = i;
      this.fullpathI = fullpathI;
    }
    public override activeTabbleAndData Invoke(diskIdAndPathInDbFormat aa) {
      physicalTabbleSet ptsFolder = physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(aa.diskId, aa.pathInDbFormat, fo.lfIdUserOwner, fullpathI));
      phTabble a = phTabble.NewPts(ptsFolder);
      // Only the last path gets the caller's handle htwa. For three paths, indices 0 and 1 get
      // Htwa_from_atb and index 2 gets htwa.
      if (i == fullpaths.Length - 1) {
        return new activeTabbleAndData(new active_tabble(a, htwa), dat);
      }
      return new activeTabbleAndData(new active_tabble(a, HtwaHandle.Htwa_from_atb), dat);
    }
  }

  [Serializable]
  internal class IndexedPathToTabbleMapper : OptimizedClosures.FSharpFunc<int, string, FSharpOption<activeTabbleAndData>> {
    public HtwaHandle htwa;

    public initTabbleElementData dat;

    public logicalFolderShortcut fo;

    public FSharpList<string> fullpaths;
    
    internal IndexedPathToTabbleMapper(HtwaHandle htwa, initTabbleElementData dat, logicalFolderShortcut fo, FSharpList<string> fullpaths) {
      this.htwa = htwa;
      this.dat = dat;
      this.fo = fo;
      this.fullpaths = fullpaths;
    }
    /// <summary>
    /// Resolves fullpathI with maybeGetDiskIdAndPartialPathOfFullPath. The result and a
    /// DiskPathToActiveTabble carrying the index go to propagaNone, which returns an option for
    /// this position.
    /// </summary>
    public override FSharpOption<activeTabbleAndData> Invoke(int i, string fullpathI) {
      return Misc.propagaNone<diskIdAndPathInDbFormat, activeTabbleAndData>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(fullpathI), new mainRec.DiskPathToActiveTabble(htwa, dat, fo, fullpaths, i, fullpathI));
    }
  }

  /// <summary>
  /// Opens ak in panel fp, carrying the handle, highlight option, filter-reset choice, rebuild
  /// choice, user and init data needed by Invoke.
  /// </summary>
  [Serializable]
  internal class FolderOpenAction : FSharpFunc<Unit, Unit> {
    public phTabble ak;
    public HtwaHandle htwa;
    public wnd_file_panel fp;
    public FSharpOption<ctToHighlight> ctToHighlight;
    public reset_file_filter rf;
    public forceRebuildTree frt;
    public userData uid;
    public initTabbleElementData dat;

    internal FolderOpenAction(phTabble ak, HtwaHandle htwa, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight, reset_file_filter rf, forceRebuildTree frt, userData uid, initTabbleElementData dat) {
      this.ak = ak;
      this.htwa = htwa;
      this.fp = fp;
      this.ctToHighlight = ctToHighlight;
      this.rf = rf;
      this.frt = frt;
      this.uid = uid;
      this.dat = dat;
    }
    public override Unit Invoke(Unit unitVar0) {
      verificaCheLaGuiNonSiaBloccata();
      // Clears the panel's selected items before the tabbles change, so no selection from the
      // previous location remains.
      fp.selected_cts = FSharpList<ctInDbFormat>.Empty;


      // The history and usage update goes to execInThreadForceNewThread rather than running inline
      // in this call.
      execInThreadForceNewThread.Invoke(new mainRec.TabbleUsageUpdater(ak, uid, dat));
      FSharpOption<FSharpList<activeTabbleAndData>> maybeAts;
      phTabble.Pts pts;
      // Folder tabbles expand into several entries. Every other tabble becomes a single entry with
      // htwa and dat.
      if (ak is phTabble.Pts && (pts = (phTabble.Pts) ak).Item.Tag == physicalTabbleSet.Tags.PtsFolder) {
        logicalFolderShortcut item = ((physicalTabbleSet.PtsFolder) pts.Item).Item;
        FSharpOption<string> fSharpOption = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(item.lfDiskId, item.lfPathInDbFormat);
        // A null option means no local path was found for the disk id and path. maybeAts stays
        // None, and the error branch below runs.
        if (fSharpOption != null) {
          string value = fSharpOption.Value;
          FSharpList<string> pathsToPath2 = Misc.getPathsToPath2(value, FSharpList<string>.Empty);
          // Maps each path with its index, then keeps the entries selsom selects from the option
          // results.
          FSharpList<activeTabbleAndData> value2 = ListUtils.selsom<activeTabbleAndData>(ListModule.MapIndexed<string, FSharpOption<activeTabbleAndData>>(new mainRec.IndexedPathToTabbleMapper(htwa, dat, item, pathsToPath2), pathsToPath2));
          // TailOrNull is null only for the empty list. If no path produced an entry, the result
          // is None, just like an unresolved folder.
          if (value2.TailOrNull == null) {
            maybeAts = null;
          } else {
            maybeAts = FSharpOption<FSharpList<activeTabbleAndData>>.Some(value2);
          }
        } else {
          maybeAts = null;
        }
      } else {
        maybeAts = FSharpOption<FSharpList<activeTabbleAndData>>.Some(FSharpList<activeTabbleAndData>.Cons(new activeTabbleAndData(new active_tabble(ak, htwa), dat), FSharpList<activeTabbleAndData>.Empty));
      }
      if (maybeAts != null) {
        FSharpList<activeTabbleAndData> value3 = maybeAts.Value;
        // The final list comes from seNecessarioAggiungiAskUsedODesktop before it is assigned to
        // fp.ats.
        FSharpList<activeTabbleAndData> ats = mainSplit2.seNecessarioAggiungiAskUsedODesktop(value3, uid);

        fp.ats = ats;
        bool flag;
        // The file filter is reset through reset_filter_fp unless rf has tag 1.
        if (rf.Tag == 1) {
          flag = false;
        } else {
          flag = Misc.reset_filter_fp(fp);
        }

        // Returns to the first page and empties sas. The appearance update then runs with an empty
        // list before the rebuild.
        fp.curPage = 0;
        fp.sas = FSharpList<ActiveTabbleEntry>.Empty;
        MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, true, fp);
        mainRec.animateAddressBarAndRebuildFileWindow(frt, fp, ctToHighlight,uid);
        return null;
      }
      // Only folder tabbles can reach here without a list, because every other tabble got a
      // one-element list above.
      if (ak is phTabble.Pts && (pts = (phTabble.Pts) ak).Item.Tag == physicalTabbleSet.Tags.PtsFolder) {
        logicalFolderShortcut item2 = ((physicalTabbleSet.PtsFolder) pts.Item).Item;
        resultGetVolumeInfoOfDiskId resultGetVolumeInfoOfDiskId = DiskId.getVolumeInfoOfDiskId(item2.lfDiskId);
        
        if (resultGetVolumeInfoOfDiskId is resultGetVolumeInfoOfDiskId.RgviOk) {
          volumeInfo item3 = ((resultGetVolumeInfoOfDiskId.RgviOk) resultGetVolumeInfoOfDiskId).Item;
          // Shows an error popup built from cannotOpenFolderOnDetachedDIsk2, with {S} replaced by
          // the volume serial, then stops without touching fp.ats.
          string cannotOpenFolderOnDetachedDIsk = Resource1.cannotOpenFolderOnDetachedDIsk2.Replace("{S}", item3.viVolumeSerial);
          popup.showPopup2(Resource1.error, cannotOpenFolderOnDetachedDIsk, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
          return null;
        }
        // Any other result is cast to RgviFail, and its debug string is passed to the log's
        // printDisp.
        string strDebug = ((resultGetVolumeInfoOfDiskId.RgviFail) resultGetVolumeInfoOfDiskId).strDebug;
        return Misc.myLog.printDisp.Invoke(strDebug);
      }
      return Tabbles_decl.fail2<Unit>("bgk9ig94jif3u3j.");
    }
  }

  [Serializable]
  internal class ContextMenuClosedBinder : FSharpFunc<RoutedEventHandler, Unit> {
    public ContextMenu cm;

    internal ContextMenuClosedBinder(ContextMenu cm) {
      this.cm = cm;
    }
    /// <summary>
    /// Adds the given handler to cm.Closed. Repeated calls add it again, so it will run once per
    /// call.
    /// </summary>
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      cm.Closed += eventDelegate;
      return null;
    }
  }
}
