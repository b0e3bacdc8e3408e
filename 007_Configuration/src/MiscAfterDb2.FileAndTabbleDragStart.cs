/*
 * Supports starting a drag from the file panel. Lazy sequences walk the panel's selected_cts: one
 * yields file records whose local path cannot be resolved, one yields the resolved local paths,
 * and two yield a 1 per generic item or per item that is neither generic nor a file. Small
 * function objects match a file item's content or a tabble's ak, and others start a WPF drag with
 * either a file-drop list or an AkDataObject. Three identical handlers show the drag-drop-failed
 * error popup. The sequence classes use one state scheme in pc: 0 means not started, 2 means a
 * value was just yielded, and 3 means finished. Each class gets a fresh enumerator of selected_cts
 * on every new enumeration.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;
using BelmeVan;

public static partial class MiscAfterDb2
{
  public partial class left_mouse_button_state_fp
  {
    internal partial class DragStartInfo
    {
      /// <summary>
      /// Read-only view of the tuple stored in _obj.item: the dragged file item, a Point and the
      /// what_to_do_if_i_dont_drag_file2 value, returned as is.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      public Tuple<i_file_item, Point, MiscAfterDb2.what_to_do_if_i_dont_drag_file2> Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }
  }
  /// <summary>
  /// Predicate bound to one file item, true for a content value equal to that item's ifi_ct.
  /// </summary>
  [Serializable]
  internal class ContentMatcher : FSharpFunc<ctInDbFormat, bool>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public i_file_item FileItem;
    internal ContentMatcher(i_file_item fileItem)
    {
      this.FileItem = fileItem;
    }
    /// <summary>
    /// Compares with F# generic equality, so union and record contents are compared structurally
    /// rather than by reference; for example, two separately built CtFile values with equal file
    /// records match.
    /// </summary>
    public override bool Invoke(ctInDbFormat ct1)
    {
      return this.FileItem.ifi_ct.Equals((object) ct1, LanguagePrimitives.GenericEqualityComparer);
    }
  }
  /// <summary>
  /// Lazy sequence of the file records among the selected items whose disk id and stored path
  /// resolve to no local path.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MissingFileEnumerator : GeneratedSequenceBase<fileInDbFormat>
  {
    /// <summary>
    /// Panel whose selected_cts is read when enumeration starts; it is the only state carried into
    /// a fresh enumerator.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public wnd_file_panel fp;
    public ctInDbFormat ct;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ctInDbFormat.CtFile unionCase;
    public fileInDbFormat fi;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<ctInDbFormat> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public fileInDbFormat current;
    public MissingFileEnumerator(wnd_file_panel fp, ctInDbFormat ct, ctInDbFormat.CtFile unionCase, fileInDbFormat fi, IEnumerator<ctInDbFormat> @enum, int pc, fileInDbFormat current)
    {
      this.fp = fp;
      this.ct = ct;
      this.unionCase = unionCase;
      this.fi = fi;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }
    /// <summary>
    /// Returns 1 when a new value is ready in current and 0 when the sequence is exhausted; next is
    /// never assigned here.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<fileInDbFormat> next)
    {
      // Once finished, further calls keep reporting the end without touching the enumerator.
      if (this.pc == 3)
      {
        this.current = null;
        return 0;
      }
      bool looping = this.pc != 1;
      // Resuming after a yield: the previous item's fields are cleared and the loop continues on
      // the same enumerator, so no item is revisited.
      if (this.pc == 2)
      {
        this.fi = null;
        this.unionCase = null;
        this.ct = null;
      }
      else if (looping)
      {
        // First call only: the enumerator is taken from the panel's selection at this moment, so
        // later changes to the selection are seen only by a fresh enumeration.
        this.@enum = ((IEnumerable<ctInDbFormat>) this.fp.selected_cts).GetEnumerator();
        this.pc = 1;
      }
      while (looping && this.@enum.MoveNext())
      {
        this.ct = this.@enum.Current;
        ctInDbFormat ctInDbFormat = this.ct;
        // Only file items are examined; generic items and any other kind are skipped.
        if (!(ctInDbFormat is ctInDbFormat.CtGen) && ctInDbFormat is ctInDbFormat.CtFile)
        {
          this.unionCase = (ctInDbFormat.CtFile) this.ct;
          this.fi = this.unionCase.Item;
          // A null result is the F# None case, meaning the disk id and stored path give no local
          // path, for example when that disk is not available; such a file is yielded.
          if (Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(this.fi.fiDiskId, this.fi.fiPathInDbFormat) == null)
          {
            this.pc = 2;
            this.current = this.fi;
            return 1;
          }
          // A file that resolves is not yielded; its fields are cleared before moving on.
          this.fi = null;
          this.unionCase = null;
        }
        this.ct = null;
      }
      // End of the selection: pc is set to 3 before disposing, so a throwing Dispose still leaves
      // the sequence marked finished.
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
      this.@enum = null;
      this.pc = 3;
      this.current = null;
      return 0;
    }
    /// <summary>
    /// Stops an enumeration early. The enumerator is disposed only if one was taken, that is, if pc
    /// is not 0. Because pc becomes 3 before Dispose runs, the loop makes one pass even when
    /// Dispose throws.
    /// </summary>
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
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
          }
          this.pc = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          // Non-Exception objects thrown from other languages arrive wrapped; the wrapped object
          // is unpacked so the original is rethrown after cleanup.
          Exception exception1 = ex is RuntimeWrappedException ? ((Exception) ((RuntimeWrappedException) ex).WrappedException) : ex;
          exception = exception1;
        }
      }
      if (exception != null)
        throw exception;
    }
    /// <summary>
    /// True only in states 1 and 2, when an enumerator is held and must be disposed if enumeration
    /// stops early.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (this.pc)
        {
          case 0:
            return false;
          case 3:
            return false;
          default:
            return true;
        }
      }
    }
    public override fileInDbFormat LastGenerated
    {
      [DebuggerNonUserCode] get
      {
        return this.current;
      }
    }
    /// <summary>
    /// Each new enumeration gets its own object with only the panel copied and every other field
    /// reset, so two enumerations of the same sequence do not share position.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<fileInDbFormat> GetFreshEnumerator()
    {
      wnd_file_panel fp = this.fp;
      return new MiscAfterDb2.MissingFileEnumerator(fp, null, null, null, null, 0, null);
    }
  }
  /// <summary>
  /// Lazy sequence yielding 1 for each selected item that is neither generic nor a file; summing it
  /// counts such items, for example selection [CtFile, other, other] yields 1, 1.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class NonFileItemFlags : GeneratedSequenceBase<int>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public wnd_file_panel fp;
    public ctInDbFormat ct;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<ctInDbFormat> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int current;
    public NonFileItemFlags(wnd_file_panel fp, ctInDbFormat ct, IEnumerator<ctInDbFormat> @enum, int pc, int current)
    {
      this.fp = fp;
      this.ct = ct;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }
    public override int GenerateNext(ref IEnumerable<int> next)
    {
      if (this.pc == 3)
      {
        this.current = 0;
        return 0;
      }
      bool looping = this.pc != 1;
      if (this.pc == 2)
      {
        this.ct = null;
      }
      else if (looping)
      {
        this.@enum = ((IEnumerable<ctInDbFormat>) this.fp.selected_cts).GetEnumerator();
        this.pc = 1;
      }
      while (looping && this.@enum.MoveNext())
      {
        this.ct = this.@enum.Current;
        ctInDbFormat ctInDbFormat = this.ct;
        // Both union cases must be ruled out; any other case of ctInDbFormat produces a 1.
        if (!(ctInDbFormat is ctInDbFormat.CtGen) && !(ctInDbFormat is ctInDbFormat.CtFile))
        {
          this.pc = 2;
          this.current = 1;
          return 1;
        }
        this.ct = null;
      }
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
      this.@enum = null;
      this.pc = 3;
      this.current = 0;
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
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
          }
          this.pc = 3;
          this.current = 0;
        }
        catch (Exception ex)
        {
          Exception exception1 = ex is RuntimeWrappedException ? ((Exception) ((RuntimeWrappedException) ex).WrappedException) : ex;
          exception = exception1;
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
            return false;
          case 3:
            return false;
          default:
            return true;
        }
      }
    }
    public override int LastGenerated
    {
      [DebuggerNonUserCode] get
      {
        return this.current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<int> GetFreshEnumerator()
    {
      return new MiscAfterDb2.NonFileItemFlags(this.fp, null, null, 0, 0);
    }
  }
  /// <summary>
  /// Lazy sequence yielding 1 for each selected generic item; for example, selection [CtGen,
  /// CtFile, CtGen] yields 1, 1, and an empty selection yields nothing.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class GenItemFlags : GeneratedSequenceBase<int>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public wnd_file_panel fp;
    public ctInDbFormat ct;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<ctInDbFormat> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int current;
    public GenItemFlags(wnd_file_panel fp, ctInDbFormat ct, IEnumerator<ctInDbFormat> @enum, int pc, int current)
    {
      this.fp = fp;
      this.ct = ct;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }
    public override int GenerateNext(ref IEnumerable<int> next)
    {
      if (this.pc == 3)
      {
        this.current = 0;
        return 0;
      }
      bool looping = this.pc != 1;
      if (this.pc == 2)
      {
        this.ct = null;
      }
      else if (looping)
      {
        this.@enum = ((IEnumerable<ctInDbFormat>) this.fp.selected_cts).GetEnumerator();
        this.pc = 1;
      }
      while (looping && this.@enum.MoveNext())
      {
        this.ct = this.@enum.Current;
        ctInDbFormat ctInDbFormat = this.ct;
        // Only the CtGen case counts; files and every other case are skipped without yielding.
        if (ctInDbFormat is ctInDbFormat.CtGen)
        {
          this.pc = 2;
          this.current = 1;
          return 1;
        }
        this.ct = null;
      }
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
      this.@enum = null;
      this.pc = 3;
      this.current = 0;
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
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
          }
          this.pc = 3;
          this.current = 0;
        }
        catch (Exception ex)
        {
          Exception exception1 = ex is RuntimeWrappedException ? ((Exception) ((RuntimeWrappedException) ex).WrappedException) : ex;
          exception = exception1;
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
            return false;
          case 3:
            return false;
          default:
            return true;
        }
      }
    }
    public override int LastGenerated
    {
      [DebuggerNonUserCode] get
      {
        return this.current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<int> GetFreshEnumerator()
    {
      return new MiscAfterDb2.GenItemFlags(this.fp, null, null, 0, 0);
    }
  }
  /// <summary>
  /// Lazy sequence of the full local paths of the selected file items, in selection order; non-file
  /// items are skipped.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class LocalPathSequence : GeneratedSequenceBase<string>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public wnd_file_panel fp;
    public ctInDbFormat ct;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ctInDbFormat.CtFile unionCase;
    public fileInDbFormat fi;
    /// <summary>
    /// Raw result of resolving the file's path, an F# option where null is None; localPath holds
    /// the same value once it is known to be Some.
    /// </summary>
    public FSharpOption<string> mf;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<string> localPath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<ctInDbFormat> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string current;
    public LocalPathSequence(wnd_file_panel fp, ctInDbFormat ct, ctInDbFormat.CtFile unionCase, fileInDbFormat fi, FSharpOption<string> mf, FSharpOption<string> localPath, IEnumerator<ctInDbFormat> @enum, int pc, string current)
    {
      this.fp = fp;
      this.ct = ct;
      this.unionCase = unionCase;
      this.fi = fi;
      this.mf = mf;
      this.localPath = localPath;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }
    public override int GenerateNext(ref IEnumerable<string> next)
    {
      if (this.pc == 3)
      {
        this.current = null;
        return 0;
      }
      bool looping = this.pc != 1;
      if (this.pc == 2)
      {
        this.localPath = null;
        this.mf = null;
        this.fi = null;
        this.unionCase = null;
        this.ct = null;
      }
      else if (looping)
      {
        this.@enum = ((IEnumerable<ctInDbFormat>) this.fp.selected_cts).GetEnumerator();
        this.pc = 1;
      }
      while (looping && this.@enum.MoveNext())
      {
        this.ct = this.@enum.Current;
        ctInDbFormat ctInDbFormat = this.ct;
        if (!(ctInDbFormat is ctInDbFormat.CtGen) && ctInDbFormat is ctInDbFormat.CtFile)
        {
          this.unionCase = (ctInDbFormat.CtFile) this.ct;
          this.fi = this.unionCase.Item;
          // Same resolution as in MissingFileEnumerator, so a file yields here exactly when it
          // would not be yielded there, given unchanged disks.
          this.mf = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(this.fi.fiDiskId, this.fi.fiPathInDbFormat);
          if (this.mf != null)
          {
            this.localPath = this.mf;
            this.pc = 2;
            // Yields the unwrapped string of the Some case; for a file on an available disk this
            // is its full local path.
            this.current = this.localPath.Value;
            return 1;
          }
          // A file with no resolvable path is passed to fail2 with a fixed message instead of
          // being yielded; if that call returns, the fields are cleared and the loop moves to the
          // next item.
          Tabbles_decl.fail2<Unit>("just checked e93j9de3");
          this.mf = null;
          this.fi = null;
          this.unionCase = null;
        }
        this.ct = null;
      }
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
      this.@enum = null;
      this.pc = 3;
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
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
          }
          this.pc = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          Exception exception1 = ex is RuntimeWrappedException ? ((Exception) ((RuntimeWrappedException) ex).WrappedException) : ex;
          exception = exception1;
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
            return false;
          case 3:
            return false;
          default:
            return true;
        }
      }
    }
    public override string LastGenerated
    {
      [DebuggerNonUserCode] get
      {
        return this.current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<string> GetFreshEnumerator()
    {
      wnd_file_panel fp = this.fp;
      return new MiscAfterDb2.LocalPathSequence(fp, null, null, null, null, null, null, 0, null);
    }
  }
  /// <summary>
  /// Handler that ignores its argument and shows the drag-drop-failed error popup; the type
  /// parameter lets it accept any argument type.
  /// </summary>
  [Serializable]
  internal class DropFailurePopup<T> : FSharpFunc<T, Unit>
  {
    internal DropFailurePopup()
    {
    }
    public override Unit Invoke(T e)
    {
      // Error colouring, an empty button list, normal popup kind, a null argument and no tags;
      // only the title and message come from Resource1.
      Misc.popupColor popupColor = Misc.popupColor.PopupColorError;
      FSharpList<phTag> tags = FSharpList<phTag>.Empty;
      popup.showPopup2(Resource1.error, Resource1.dragDropFailed, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor, null, tags);
      return null;
    }
  }
  /// <summary>
  /// Action that starts an operating-system file drag from one file item's element, carrying the
  /// list of full paths given at construction.
  /// </summary>
  [Serializable]
  internal class StartFileDrop : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public i_file_item FileItem;
    public FSharpList<string> draggableFullPaths;
    internal StartFileDrop(i_file_item fileItem, FSharpList<string> draggableFullPaths)
    {
      this.FileItem = fileItem;
      this.draggableFullPaths = draggableFullPaths;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      // The FileDrop format expects a string array, so the F# list is converted and its order
      // preserved.
      DataObject dataObject = new DataObject(DataFormats.FileDrop, (object) ArrayModule.OfList<string>(this.draggableFullPaths));
      // Blocks until the user drops or cancels; the target may only copy or link, never move, the
      // files.
      DragDrop.DoDragDrop((DependencyObject) this.FileItem.ifi_fwel, (object) dataObject, DragDropEffects.Copy | DragDropEffects.Link);
      return null;
    }
  }
  /// <summary>
  /// Predicate true for active-tabble entries whose sa_ak equals the ak of the tabble given at
  /// construction.
  /// </summary>
  [Serializable]
  internal class SameAkPredicate : FSharpFunc<ActiveTabbleEntry, bool>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ISelectableTabble SelectableTabble;
    internal SameAkPredicate(ISelectableTabble selectableTabble)
    {
      this.SelectableTabble = selectableTabble;
    }
    public override bool Invoke(ActiveTabbleEntry sa)
    {
      // Uses F# generic structural equality, so equal ak values built separately still match.
      return sa.sa_ak.Equals((object) this.SelectableTabble.ist_ak, LanguagePrimitives.GenericEqualityComparer);
    }
  }
  /// <summary>
  /// Projection from an active-tabble entry to an akAndParent built from its ak and from the parent
  /// and ist_dat of its selectable tabble.
  /// </summary>
  [Serializable]
  internal class ToAkAndParent : FSharpFunc<ActiveTabbleEntry, akAndParent>
  {
    internal ToAkAndParent()
    {
    }
    public override akAndParent Invoke(ActiveTabbleEntry sa)
    {
      return new akAndParent(sa.sa_ak, sa.sa_ist.istParent, sa.sa_ist.ist_dat);
    }
  }
  /// <summary>
  /// Same error popup as DropFailurePopup, with the same title, message, colour and empty button
  /// and tag lists.
  /// </summary>
  [Serializable]
  internal class DropFailurePopupB<T> : FSharpFunc<T, Unit>
  {
    internal DropFailurePopupB()
    {
    }
    public override Unit Invoke(T e)
    {
      Misc.popupColor popupColor = Misc.popupColor.PopupColorError;
      FSharpList<phTag> tags = FSharpList<phTag>.Empty;
      popup.showPopup2(Resource1.error, Resource1.dragDropFailed, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor, null, tags);
      return null;
    }
  }
  /// <summary>
  /// Action that starts a drag of a tabble from its UI element, carrying the AkDataObject given at
  /// construction.
  /// </summary>
  [Serializable]
  internal class StartTabbleDrag : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ISelectableTabble SelectableTabble;
    public AkDataObject DragObject;
    internal StartTabbleDrag(ISelectableTabble selectableTabble, AkDataObject dragObject)
    {
      this.SelectableTabble = selectableTabble;
      this.DragObject = dragObject;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      // Like the file drag, this blocks until the drop ends and offers only copy or link effects.
      DragDrop.DoDragDrop((DependencyObject) this.SelectableTabble.ist_uiel, (object) this.DragObject, DragDropEffects.Copy | DragDropEffects.Link);
      return null;
    }
  }
  /// <summary>
  /// Third copy of the drag-drop-failed popup handler, identical in behaviour to the other two.
  /// </summary>
  [Serializable]
  internal class DropFailurePopupC<T> : FSharpFunc<T, Unit>
  {
    internal DropFailurePopupC()
    {
    }
    public override Unit Invoke(T e)
    {
      Misc.popupColor popupColor = Misc.popupColor.PopupColorError;
      FSharpList<phTag> tags = FSharpList<phTag>.Empty;
      popup.showPopup2(Resource1.error, Resource1.dragDropFailed, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor, null, tags);
      return null;
    }
  }
}
