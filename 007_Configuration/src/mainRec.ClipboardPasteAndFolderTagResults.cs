/*
 * Implements the paste command, plus small function objects and lazy sequences used around tagging
 * and folder results. PasteClipboardAction.Invoke reads the system clipboard through the
 * dispatcher and turns a URL or dropped file paths into content items. It then tags those items,
 * pastes them into one folder, or falls back to the internal Misc.clipboardTabbles list. The other
 * classes named ...Action store their constructor arguments in fields and, when invoked with unit,
 * forward them to one mainRec, mainSplit1 or popup call. The three sequence classes walk a list of
 * folderCatResult values with the same numeric state scheme and yield a string or file for each
 * result that passes their filter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class mainRec
{
  internal partial class PasteClipboardAction : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Decides in a fixed order: a URL on the system clipboard first, then a file drop list, and
    /// only when neither gives any items, the internal clipboard list. The method always returns
    /// null, which is how F# represents unit.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      string url;
      string title;
      string[] clipboardPaths;
      FSharpList<Tabbles_decl.ctInDbFormat> files;
      FSharpList<FSharpOption<Tabbles_decl.ctInDbFormat>> candidates;
      FSharpOption<FSharpList<Tabbles_decl.ctInDbFormat>> filesNotUrls;
      // The URL test runs before the file-drop read, so a clipboard that passes it never reaches
      // the file path branch.
      if (mainSplit2.la_clipboard_contiene_un_indirizzo_internet())
      {
        url = Tabbles_decl.RunOnDispatcher<object, string>(null, DispatcherPriority.Normal,
          new ClipboardTextGetter());
        // The title comes from Misc.titleOfUrl_mustExecInThread and passes through
        // Tabbles_decl.ifNone with the URL as its other argument.
        title = Tabbles_decl.ifNone<string>(url,
          Misc.titleOfUrl_mustExecInThread(url));
        // Despite its name, filesNotUrls also carries the URL case, as a one-element list holding
        // a CtUrl item.
        filesNotUrls =
          FSharpOption<FSharpList<Tabbles_decl.ctInDbFormat>>.Some(
            FSharpList<Tabbles_decl.ctInDbFormat>.Cons(Tabbles_decl.ctInDbFormat.NewCtUrl(new Tabbles_decl.logicalUrl(url,
              uid.udUid, title)), FSharpList<Tabbles_decl.ctInDbFormat>.Empty));
      }
      else
      {
        clipboardPaths = Tabbles_decl.RunOnDispatcher<object, string[]>(null,
          DispatcherPriority.Normal,
          new ClipboardFileDropGetter());
        // A null array means the clipboard has no file drop list; filesNotUrls stays None and
        // control goes on to the internal clipboard branch.
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<
          string[]>(clipboardPaths, null))
        {
          filesNotUrls = null;
        }
        else
        {
          // Each path is mapped to an optional content item, and ListUtils.selsom turns that
          // option list into a plain list.
          candidates = ListModule.Map<string, FSharpOption<Tabbles_decl.ctInDbFormat>>(
            new PathToCtMapper(), ArrayModule.ToList<string>(clipboardPaths));
          files = ListUtils.selsom<Tabbles_decl.ctInDbFormat>(candidates);
          // An empty list is treated like no file list at all. For example, if none of three
          // copied paths maps to an item, the result is None and the internal clipboard is used
          // instead.
          if (files.TailOrNull == null)
          {
            filesNotUrls = null;
          }
          else
          {
            filesNotUrls = FSharpOption<FSharpList<Tabbles_decl.ctInDbFormat>>.Some(files);
          }
        }
      }
      if (filesNotUrls != null)
      {
        files = filesNotUrls.Value;
        // Both tests scan the whole of SelectedTabbles. ForAll returns true on an empty list, so
        // with nothing selected allTags is true and the first branch runs with an empty tag list.
        bool allTags = ListModule.ForAll<Tabbles_decl.phTabble>(new IsPtsWithTagZeroTest(), SelectedTabbles);
        bool allPhysical = ListModule.ForAll<Tabbles_decl.phTabble>(new IsPtsWithTagOneTest(), SelectedTabbles);
        // The tag branch is checked before the physical one, so a selection that passes both
        // tests, such as an empty one, is always tagged.
        if (allTags)
        {
          mainRec.tagCtsMaybeRecursiveAndCreateRulesAndPopup(uid, files,
            ListModule.Map<Tabbles_decl.phTabble, Tabbles_decl.phTag>(new PtsTagExtractor2(), SelectedTabbles));
          return null;
        }
        // Reached when the selection is neither all tags nor all physical, that is, a mix; only
        // uid and the selection are passed on, not the clipboard items.
        if (!allPhysical)
        {
          mainSplit2.commonStuffQuandoFaiPasteECiSonoSiaCartelleCheTabbleAperti(
            uid, SelectedTabbles);
          return null;
        }
        // The folder expander is built from SelectedTabbles and materialised into a list so that
        // it can be counted below.
        FSharpList<Tabbles_decl.phTabble> folders = SeqModule.ToList<Tabbles_decl.phTabble>(
          new PtsFolderExpander(SelectedTabbles, null, null, null, null, 0, null));
        // A non-null tail means the list has at least one element; a null tail on the tail means
        // exactly one.
        if (folders.TailOrNull != null)
        {
          Tabbles_decl.phTabble p = folders.HeadOrDefault;
          if (p is Tabbles_decl.phTabble.Pts && ((Tabbles_decl.phTabble.Pts)p).Item is Tabbles_decl.physicalTabbleSet.PtsFolder)
          {
            // The single element must be a Pts whose item is a PtsFolder. Any other single element
            // falls through to the error popup.
            Tabbles_decl.physicalTabbleSet.PtsFolder shortcutFolder = (Tabbles_decl.physicalTabbleSet.PtsFolder)
              ((Tabbles_decl.phTabble.Pts)p).Item;
            if (folders.TailOrNull.TailOrNull == null)
            {
              Tabbles_decl.logicalFolderShortcut item = shortcutFolder.Item;
              // Pastes into the shortcut folder's path and disk id, passing true as the third
              // argument of the file record.
              mainRec.pasteFilesInClipboardToDir(new Tabbles_decl.fileInDbFormat(
                item.lfPathInDbFormat, item.lfDiskId, true));
              return null;
            }
          }
        }
        // Reached for zero folders, more than one folder, or a single element that is not a folder
        // shortcut. All three cases show the same "more than one" error text.
        popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.moreThanOneShortcutFolderSelected,
          FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal,
          Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
        return null;
      }
      // The internal clipboard is used only when the system clipboard gave nothing; an empty list
      // there only shows an info popup.
      if (Misc.clipboardTabbles.l.TailOrNull == null)
      {
        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.clip_empty_2,
          FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
        return null;
      }
      // An empty selection leaves no drop target, so Tabbles_decl.fail2 is called instead of a
      // paste.
      if (SelectedTabbles.TailOrNull == null)
      {
        return Tabbles_decl.fail2<Unit>("t5rd");
      }
      // The last selected tabble is the target, so with several selected, only the final one
      // receives the items.
      Tabbles_decl.phTabble target = ListUtils.lastElement<Tabbles_decl.phTabble>(SelectedTabbles);
      Misc.copyOrMove copyOrMove;
      // The stored clipboard mode picks the operation: a move mode gives CmMove, and every other
      // mode gives CmCopy.
      if (Misc.clipboardTabbles.cm.IsComMove)
      {
        copyOrMove = Misc.copyOrMove.CmMove;
      }
      else
      {
        copyOrMove = Misc.copyOrMove.CmCopy;
      }
      mainRec.onAksDroppedOnAk(target, Misc.clipboardTabbles.l, copyOrMove, uid);
      return null;
    }
  }

  /// <summary>
  /// Picks out directories. It returns Some only for a CtFile whose item has fiIsDir set, and None,
  /// represented as null, for CtGen and every other case. It is therefore Some exactly where
  /// IsNotDirectoryPredicate returns false.
  /// </summary>
  [Serializable]
  internal class DirectoryFileSelector : FSharpFunc<Tabbles_decl.ctInDbFormat, FSharpOption<Tabbles_decl.fileInDbFormat>>
  {
    internal DirectoryFileSelector()
    {
    }

    public override FSharpOption<Tabbles_decl.fileInDbFormat> Invoke(Tabbles_decl.ctInDbFormat ct)
    {
      Tabbles_decl.ctInDbFormat.CtFile file;
      Tabbles_decl.fileInDbFormat item;
      // CtGen is tested before the CtFile type check and yields None at once.
      if (ct.IsCtGen)
      {
        return null;
      }
      if (ct is Tabbles_decl.ctInDbFormat.CtFile)
      {
        file = (Tabbles_decl.ctInDbFormat.CtFile)ct;
        item = file.Item;
        if (item.fiIsDir)
        {
          return FSharpOption<Tabbles_decl.fileInDbFormat>.Some(item);
        }
        return null;
      }
      return null;
    }
  }

  /// <summary>
  /// Returns false only for a CtFile whose item is a directory; CtGen and all other cases count as
  /// not a directory.
  /// </summary>
  [Serializable]
  internal class IsNotDirectoryPredicate : FSharpFunc<Tabbles_decl.ctInDbFormat, bool>
  {
    internal IsNotDirectoryPredicate()
    {
    }

    public override bool Invoke(Tabbles_decl.ctInDbFormat ct)
    {
      Tabbles_decl.ctInDbFormat.CtFile file;
      Tabbles_decl.fileInDbFormat item;
      if (ct.IsCtGen)
      {
        return true;
      }
      if (ct is Tabbles_decl.ctInDbFormat.CtFile)
      {
        file = (Tabbles_decl.ctInDbFormat.CtFile)ct;
        item = file.Item;
        return !item.fiIsDir;
      }
      return true;
    }
  }

  /// <summary>
  /// Holds the user data and a single item until invoked, then quick-tags that item on its own.
  /// </summary>
  [Serializable]
  internal class QuickTagAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.ctInDbFormat singoloCt;

    internal QuickTagAction(Tabbles_decl.userData uid, Tabbles_decl.ctInDbFormat singoloCt)
    {
      this.uid = uid;
      this.singoloCt = singoloCt;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      var cts = FSharpList<Tabbles_decl.ctInDbFormat>.Cons(singoloCt, FSharpList<Tabbles_decl.ctInDbFormat>.Empty);
      // Wraps the item in a one-element list because uiQuickTagOrUntagCts takes a list, and
      // reports WcqPopupMessage as the caller.
      mainRec.uiQuickTagOrUntagCts(cts, Misc.whoCalledQuickCategorize.WcqPopupMessage,
        false, uid);
      return null;
    }
  }

  /// <summary>
  /// Opens the stored file in a new window with the captured user data when invoked.
  /// </summary>
  [Serializable]
  internal class LocateFileInNewWindowAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;
    public Tabbles_decl.fileInDbFormat fi;

    internal LocateFileInNewWindowAction(Tabbles_decl.userData uid, Tabbles_decl.fileInDbFormat fi)
    {
      this.uid = uid;
      this.fi = fi;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      mainRec.locateFileInTabblesNewWin(fi, uid);
      return null;
    }
  }

  /// <summary>
  /// Shows the stored file through mainSplit1.openFileWithExplorer when invoked.
  /// </summary>
  [Serializable]
  internal class OpenFileInExplorerAction : FSharpFunc<Unit, Unit>
  {
    public Tabbles_decl.fileInDbFormat fi;

    internal OpenFileInExplorerAction(Tabbles_decl.fileInDbFormat fi)
    {
      this.fi = fi;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      mainSplit1.openFileWithExplorer(fi);
      return null;
    }
  }

  [Serializable]
  internal class FilePanelsGetter : FSharpFunc<Unit, FSharpList<BelmeVan.wnd_file_panel>>
  {
    internal FilePanelsGetter()
    {
    }

    /// <summary>
    /// Reads Misc.g_fps at each call, so the caller sees the current panel list and not the one
    /// that existed when the function was built.
    /// </summary>
    public override FSharpList<BelmeVan.wnd_file_panel> Invoke(Unit unitVar0)
    {
      return Misc.g_fps;
    }
  }

  [Serializable]
  internal class FilePanelEmptyClickAction : FSharpFunc<Unit, Unit>
  {
    public BelmeVan.wnd_file_panel fp;

    internal FilePanelEmptyClickAction(BelmeVan.wnd_file_panel fp)
    {
      this.fp = fp;
    }

    /// <summary>
    /// Forwards the stored panel to mainSplit1.file_panel_cliccato_nel_vuoto.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      mainSplit1.file_panel_cliccato_nel_vuoto(fp);
      return null;
    }
  }

  [Serializable]
  internal class FilePanelEmptyClickHandler : FSharpFunc<BelmeVan.wnd_file_panel, Unit>
  {
    internal FilePanelEmptyClickHandler()
    {
    }

    /// <summary>
    /// Wraps the panel in a FilePanelEmptyClickAction and runs it through
    /// Tabbles_decl.RunOnDispatcher at Normal priority, returning that call's result.
    /// </summary>
    public override Unit Invoke(BelmeVan.wnd_file_panel fp)
    {
      return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
        new FilePanelEmptyClickAction(fp));
    }
  }

  [Serializable]
  internal class QuickTagFolderAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;
    public Tabbles_decl.fileInDbFormat folderName;

    internal QuickTagFolderAction(Tabbles_decl.userData uid, Tabbles_decl.fileInDbFormat folderName)
    {
      this.uid = uid;
      this.folderName = folderName;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Builds a new file record from the stored path and disk id with true as the third argument,
      // whatever value folderName itself holds there, and quick-tags it as a one-element list.
      var cts = FSharpList<Tabbles_decl.ctInDbFormat>.Cons(Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(folderName.fiPathInDbFormat, folderName.fiDiskId, true)), FSharpList<Tabbles_decl.ctInDbFormat>.Empty);
      mainRec.uiQuickTagOrUntagCts(cts, Misc.whoCalledQuickCategorize.WcqPopupMessage,
        false, uid);
      return null;
    }
  }

  /// <summary>
  /// Lazily yields, in list order, the second item of the payload of each folder result whose
  /// increasedImmediately is ItiNoBecauseNoPermission. Results in any other case are skipped.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class InsufficientPermissionTagNames : GeneratedSequenceBase<string>
  {
    public FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate;
    public MiscAfterDb2.folderCatResult FolderCat;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MiscAfterDb2.increasedTabblesImmediately matchValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MiscAfterDb2.increasedTabblesImmediately.ItiNoBecauseNoPermission unionCase;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<MiscAfterDb2.folderCatResult> @enum;
    /// <summary>
    /// State codes: 0 not started, 1 enumerator open and scanning, 2 just yielded a value, 3
    /// finished. Close, CheckClose and GenerateNext all branch on this field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string current;

    public InsufficientPermissionTagNames(FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate,
      MiscAfterDb2.folderCatResult folderCat, MiscAfterDb2.increasedTabblesImmediately matchValue,
      MiscAfterDb2.increasedTabblesImmediately.ItiNoBecauseNoPermission unionCase,
      IEnumerator<MiscAfterDb2.folderCatResult> @enum, int state, string current)
    {
      this.cartelleProcessateAnnotate = cartelleProcessateAnnotate;
      this.FolderCat = folderCat;
      this.matchValue = matchValue;
      this.unionCase = unionCase;
      this.@enum = @enum;
      this.State = state;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 when a value has been placed in current and 0 when the sequence has ended; next is
    /// never assigned.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<string> next)
    {
      bool keepLooking = true;
      switch (this.State)
      {
        // Entering in state 1 means an earlier call left the loop without returning, so the loop
        // is skipped and the sequence is ended.
        case 1:
          keepLooking = false;
          break;
        // Resuming after a yield clears the previous match and continues the same enumerator from
        // where it stopped.
        case 2:
          this.unionCase = null;
          this.matchValue = null;
          this.FolderCat = null;
          break;
        // An ended sequence stays ended; later calls only clear current.
        case 3:
          this.current = null;
          return 0;
        default:
          // The first call opens the enumerator over the source list and moves to state 1 before
          // scanning.
          this.@enum = ((IEnumerable<MiscAfterDb2.folderCatResult>)this.cartelleProcessateAnnotate).GetEnumerator();
          this.State = 1;
          break;
      }
      while (keepLooking && this.@enum.MoveNext())
      {
        this.FolderCat = this.@enum.Current;
        this.matchValue = this.FolderCat.increasedImmediately;
        if (this.matchValue is MiscAfterDb2.increasedTabblesImmediately.ItiNoBecauseNoPermission)
        {
          this.unionCase =
            (MiscAfterDb2.increasedTabblesImmediately.ItiNoBecauseNoPermission)this.matchValue;
          this.State = 2;
          // The yielded value is Item2 of the union case's tuple payload.
          this.current = this.unionCase.item.Item2;
          return 1;
        }
        this.matchValue = null;
        this.FolderCat = null;
      }
      // Ending disposes the enumerator and clears it, so a later Close only changes the state.
      this.State = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscAfterDb2.folderCatResult>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Moves the sequence to state 3 whatever its current state, and disposes the enumerator only
    /// if one was opened, meaning the state was not 0.
    /// </summary>
    public override void Close()
    {
      Exception exception = null;
      while (this.State != 3)
      {
        try
        {
          if (this.State != 0)
          {
            // The state is set to 3 before disposing, so the loop stops even when Dispose throws.
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscAfterDb2.folderCatResult>>(this.@enum);
          }
          this.State = 3;
          this.current = null;
        }
        catch (Exception ex1)
        {
          // A RuntimeWrappedException is replaced by the object it wraps before being kept for
          // rethrow.
          object obj = ex1 is RuntimeWrappedException
            ? ((RuntimeWrappedException)ex1).WrappedException
            : ex1;
          exception = (Exception)obj;
        }
      }
      // The kept exception is thrown only after the state has reached 3.
      if (exception != null)
        throw exception;
    }

    /// <summary>
    /// True only in states 1 and 2, when an enumerator is open and still needs disposal.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (this.State)
        {
          case 0:
          case 3:
            return false;
          default:
            return true;
        }
      }
    }

    [DebuggerNonUserCode]
    public override string LastGenerated
    {
      get { return this.current; }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<string> GetFreshEnumerator()
    {
      FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate =
        this.cartelleProcessateAnnotate;
      MiscAfterDb2.increasedTabblesImmediately.ItiNoBecauseNoPermission unionCase = null;
      return new InsufficientPermissionTagNames(cartelleProcessateAnnotate,
        null, null, unionCase, null, 0, null);
    }
  }

  [Serializable]
  internal class ShowTagPermissionPopupAction : FSharpFunc<Unit, Unit>
  {
    public string tagName;

    internal ShowTagPermissionPopupAction(string tagName)
    {
      this.tagName = tagName;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Replace substitutes every "{T}" in the resource text with the tag name before the
      // error-coloured popup is shown.
      popup.showPopupNoLists(BelmeVan.Resource1.infoLong,
        BelmeVan.Resource1.taggingNotDoneInsufficientPermissions.Replace("{T}", tagName),
        Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError);
      return null;
    }
  }

  /// <summary>
  /// Yields the file of each folder result whose increasedImmediately is the union case with tag 0. It uses the same
  /// state scheme as InsufficientPermissionTagNames, held in pc.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class FolderCatFiles : GeneratedSequenceBase<Tabbles_decl.fileInDbFormat>
  {
    public FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate;
    public MiscAfterDb2.folderCatResult FolderCat;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<MiscAfterDb2.folderCatResult> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.fileInDbFormat current;

    public FolderCatFiles(FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate,
      MiscAfterDb2.folderCatResult folderCat, IEnumerator<MiscAfterDb2.folderCatResult> @enum, int pc,
      Tabbles_decl.fileInDbFormat current)
    {
      this.cartelleProcessateAnnotate = cartelleProcessateAnnotate;
      this.FolderCat = folderCat;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<Tabbles_decl.fileInDbFormat> next)
    {
      bool keepLooking = true;
      switch (this.pc)
      {
        case 1:
          keepLooking = false;
          break;
        case 2:
          this.FolderCat = null;
          break;
        case 3:
          this.current = null;
          return 0;
        default:
          this.@enum = ((IEnumerable<MiscAfterDb2.folderCatResult>)this.cartelleProcessateAnnotate).GetEnumerator();
          this.pc = 1;
          break;
      }
      while (keepLooking && this.@enum.MoveNext())
      {
        this.FolderCat = this.@enum.Current;
        if (this.FolderCat.increasedImmediately.Tag == 0)
        {
          this.pc = 2;
          // The folder of the matching result is the yielded value; pc then becomes 2, so the next
          // call clears FolderCat and resumes the scan.
          this.current = this.FolderCat.folder;
          return 1;
        }
        this.FolderCat = null;
      }
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscAfterDb2.folderCatResult>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }

    public override void Close()
    {
      Exception exception = null;
      while (this.pc != 3)
      {
        try
        {
          if (this.pc != 0)
          {
            this.pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscAfterDb2.folderCatResult>>(this.@enum);
          }
          this.pc = 3;
          this.current = null;
        }
        catch (Exception ex1)
        {
          object obj = ex1 is RuntimeWrappedException
            ? ((RuntimeWrappedException)ex1).WrappedException
            : ex1;
          exception = (Exception)obj;
        }
      }
      if (exception != null)
        throw exception;
    }

    public override bool CheckClose
    {
      get
      {
        switch (this.pc)
        {
          case 0:
          case 3:
            return false;
          default:
            return true;
        }
      }
    }

    [DebuggerNonUserCode]
    public override Tabbles_decl.fileInDbFormat LastGenerated
    {
      get { return this.current; }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<Tabbles_decl.fileInDbFormat> GetFreshEnumerator()
    {
      // Starts over at pc 0 from the same source list, independent of this instance's progress.
      return new FolderCatFiles(this.cartelleProcessateAnnotate,
        null, null, 0, null);
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class FlaggedFolderCatFiles : GeneratedSequenceBase<Tabbles_decl.fileInDbFormat>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate;
    public MiscAfterDb2.folderCatResult FolderCat;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<MiscAfterDb2.folderCatResult> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int stateCode;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.fileInDbFormat current;

    public FlaggedFolderCatFiles(FSharpList<MiscAfterDb2.folderCatResult> cartelleProcessateAnnotate,
      MiscAfterDb2.folderCatResult folderCat, IEnumerator<MiscAfterDb2.folderCatResult> @enum, int stateCode,
      Tabbles_decl.fileInDbFormat current)
    {
      this.cartelleProcessateAnnotate = cartelleProcessateAnnotate;
      this.FolderCat = folderCat;
      this.@enum = @enum;
      this.stateCode = stateCode;
      this.current = current;
    }

    /// <summary>
    /// Follows the same state scheme in stateCode as the other two sequences, yielding the folder
    /// of each result in list order.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Tabbles_decl.fileInDbFormat> next)
    {
      bool keepLooking = true;
      switch (this.stateCode)
      {
        case 1:
          keepLooking = false;
          break;
        case 2:
          this.FolderCat = null;
          break;
        case 3:
          this.current = null;
          return 0;
        default:
          this.@enum = ((IEnumerable<MiscAfterDb2.folderCatResult>)this.cartelleProcessateAnnotate).GetEnumerator();
          this.stateCode = 1;
          break;
      }
      while (keepLooking && this.@enum.MoveNext())
      {
        this.FolderCat = this.@enum.Current;
        // The only filter is the flagged field; a result that is not flagged is cleared and
        // skipped.
        if (this.FolderCat.flagged)
        {
          this.stateCode = 2;
          this.current = this.FolderCat.folder;
          return 1;
        }
        this.FolderCat = null;
      }
      this.stateCode = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscAfterDb2.folderCatResult>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Like the other Close methods, it sets stateCode to 3 before disposing any open enumerator
    /// and rethrows a failure only after the loop has ended.
    /// </summary>
    public override void Close()
    {
      Exception exception = null;
      while (this.stateCode != 3)
      {
        try
        {
          if (this.stateCode != 0)
          {
            this.stateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscAfterDb2.folderCatResult>>(this.@enum);
          }
          this.stateCode = 3;
          this.current = null;
        }
        catch (Exception ex1)
        {
          object obj = ex1 is RuntimeWrappedException
            ? ((RuntimeWrappedException)ex1).WrappedException
            : ex1;
          exception = (Exception)obj;
        }
      }
      if (exception != null)
        throw exception;
    }
  }
}
