/*
 * Lazily produces sequences from ct and tag data. Each class is a resumable state machine built on
 * FSharp.Core's GeneratedSequenceBase. One walks the rows of a DataTable, turns each row into a
 * ctInDbFormat, records it by idCt in a shared dictionary, and yields it unless
 * ctIsDisconnectedAndHasConnectedClones excludes it. The others yield tabbles found through tag id
 * lookups or file extensions, or the init data for a list of tag ids. In each GenerateNext an
 * integer state field says where to resume; the method returns 1 with current set when it yields
 * and 0 when the sequence is finished. Close disposes whatever enumerators are open, and
 * GetFreshEnumerator starts a new instance over the same inputs. Small FSharpFunc classes supply
 * the predicates and enumerator callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

using Db;
using static Tabbles_decl;
using BelmeVan;
using Microsoft.FSharp.Collections;

#nullable disable

public static partial class sqlServerInterop
{
  internal sealed partial class CtRowSequence : GeneratedSequenceBase<ctInDbFormat>
  {
    /// <summary>
    /// States: 0 not started, 1 iterating, 2 has just yielded, 3 finished. A row is read, converted
    /// and recorded, and then yielded or dropped, all within one call.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<ctInDbFormat> next)
    {
      // A finished sequence keeps returning 0, so extra MoveNext calls after the end do nothing.
      if (this.State == 3)
      {
        this.current = null;
        return 0;
      }
      if (this.State != 1)
      {
        // Resuming right after a yield: the previous row's fields are cleared, then the loop below
        // continues from the same enumerator.
        if (this.State == 2)
        {
          this.CurrentCt = null;
          this.IdCtOption = null;
          this.Row = null;
        }
        else
        {
          DataRowCollection rows = this.CtTable.Rows;
          // The enumerator over CtTable.Rows is built from three function objects: an enumerator
          // factory, a move-next function and a current-row function.
          this.@enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new sqlServerInterop.CtRowsEnumeratorFactory(rows), new sqlServerInterop.CtMoveNextFunc(), new sqlServerInterop.CtRowFunc()).GetEnumerator();
          this.State = 1;
        }
        while (this.@enum.MoveNext())
        {
          this.Row = this.@enum.Current;
          FSharpOption<int> fsharpOption;
          // A DBNull idCt becomes None instead of being cast, because casting DBNull to int would
          // throw InvalidCastException.
          if (this.Row.IsNull("idCt"))
            fsharpOption = null;
          else
            fsharpOption = FSharpOption<int>.Some((int) this.Row["idCt"]);
          this.IdCtOption = fsharpOption;
          this.CurrentCt = sqlServerInterop.ctOfDataRow(this.Row);
          // Rows without an idCt are still converted and may be yielded, but they never enter
          // CtByIdCt. The indexer overwrites, so when two rows share an idCt the later row wins.
          // Recording happens before the filter, so cts that are not yielded are still recorded.
          // The dictionary only holds rows enumerated so far, so readers need the sequence fully
          // consumed first.
          if (this.IdCtOption != null)
          {
            this.unionCase = this.IdCtOption;
            this.CtIdValue = this.unionCase.Value;
            this.CtByIdCt[this.CtIdValue] = this.CurrentCt;
            this.CtIdValue = 0;
            this.unionCase = null;
          }
          // Cts for which ctIsDisconnectedAndHasConnectedClones returns true are skipped; their
          // fields are cleared and the loop moves to the next row.
          if (!sqlServerInterop.ctIsDisconnectedAndHasConnectedClones(this.syncFolders, this.CurrentCt))
          {
            // State 2 is set before returning so the next call clears this row's fields before
            // advancing.
            this.State = 2;
            this.current = this.CurrentCt;
            return 1;
          }
          this.CurrentCt = null;
          this.IdCtOption = null;
          this.Row = null;
        }
      }
      // State is set to 3 before Dispose, so the sequence counts as finished even if Dispose
      // throws.
      this.State = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
      this.@enum = null;
      this.State = 3;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Loops until state 3, catching any exception and unwrapping RuntimeWrappedException to its
    /// inner exception. The exception is rethrown only after cleanup. Because State becomes 3
    /// before Dispose runs, one pass ends the loop even if Dispose throws.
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
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
          }
          this.State = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
        }
      }
      if (exception != null)
        throw exception;
    }

    /// <summary>
    /// True only in states 1 and 2, when a row enumerator is open and Close has work to do.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        return this.State != 0 && this.State != 3;
      }
    }

    [DebuggerNonUserCode]
    public override ctInDbFormat LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<ctInDbFormat> GetFreshEnumerator()
    {
      // The new instance shares the same table, sync folders and CtByIdCt dictionary, so every
      // enumeration writes into that one dictionary, and it starts again from state 0.
      DataTable dtCts = this.CtTable;
      FSharpList<sqlServerInterop.syncFolder> syncFolders = this.syncFolders;
      Dictionary<int, ctInDbFormat> ctOfIdCt = this.CtByIdCt;
      FSharpOption<int> unionCase = null;
      return new sqlServerInterop.CtRowSequence(dtCts, syncFolders, ctOfIdCt, null, null, null, unionCase, 0, null, 0, null);
    }
  }

  /// <summary>
  /// Flattens tagIdsOfCt.Values: for each ct's tag id list, yields the tabble of every tag id found
  /// in tabbleOfIdTag. Ids without a tabble are skipped. A tag id listed under several cts yields
  /// the same tabble several times, in dictionary enumeration order.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class TabbleByTagSequence : GeneratedSequenceBase<phTabble>
  {
    public Dictionary<ctInDbFormat, FSharpList<int>> tagIdsOfCt;
    public Dictionary<int, phTabble> tabbleOfIdTag;
    public FSharpList<int> tagIds;
    public int idTag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<FSharpList<int>> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<int> enum0;
    /// <summary>
    /// States: 0 not started, 1 between tag id lists, 2 inner list open, 3 has just yielded from
    /// the inner list, 4 finished.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;

    public TabbleByTagSequence(Dictionary<ctInDbFormat, FSharpList<int>> tagIdsOfCt, Dictionary<int, phTabble> tabbleOfIdTag, FSharpList<int> tagIds, int idTag, IEnumerator<FSharpList<int>> @enum, IEnumerator<int> enum0, int pc, phTabble current)
    {
      this.tagIdsOfCt = tagIdsOfCt;
      this.tabbleOfIdTag = tabbleOfIdTag;
      this.tagIds = tagIds;
      this.idTag = idTag;
      this.@enum = @enum;
      this.enum0 = enum0;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<phTabble> next)
    {
      if (this.pc == 4)
      {
        this.current = null;
        return 0;
      }
      // When resuming from state 3, the inner enumerator is still mid-list. The resuming flag
      // short-circuits the outer MoveNext, so the inner loop carries on with the same list.
      bool resuming = this.pc == 3;
      if (resuming)
      {
        this.idTag = 0;
      }
      else
      {
        this.@enum = ((IEnumerable<FSharpList<int>>) this.tagIdsOfCt.Values).GetEnumerator();
        this.pc = 1;
      }
      while (resuming || this.@enum.MoveNext())
      {
        if (!resuming)
        {
          this.tagIds = this.@enum.Current;
          this.enum0 = ((IEnumerable<int>) this.tagIds).GetEnumerator();
          this.pc = 2;
        }
        resuming = false;
        while (this.enum0.MoveNext())
        {
          this.idTag = this.enum0.Current;
          if (this.tabbleOfIdTag.ContainsKey(this.idTag))
          {
            this.pc = 3;
            this.current = this.tabbleOfIdTag[this.idTag];
            return 1;
          }
          this.idTag = 0;
        }
        // The inner list is exhausted, so the state returns to 1, the inner enumerator is
        // disposed, and the next outer list is fetched.
        this.pc = 1;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.enum0);
        this.enum0 = null;
        this.tagIds = null;
      }
      this.pc = 4;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FSharpList<int>>>(this.@enum);
      this.@enum = null;
      this.pc = 4;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Disposes in nesting order: in states 2 or 3 the inner enumerator goes first, then the outer
    /// one. pc is set to 1 before the inner Dispose and to 4 before the outer one, so if the inner
    /// Dispose throws, the next loop pass still disposes the outer enumerator.
    /// </summary>
    public override void Close()
    {
      Exception exception = null;
      while (this.pc != 4)
      {
        try
        {
          int state = this.pc;
          if (state != 0)
          {
            if (state != 1)
            {
              this.pc = 1;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.enum0);
            }
            this.pc = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FSharpList<int>>>(this.@enum);
          }
          this.pc = 4;
          this.current = null;
        }
        catch (Exception ex)
        {
          exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
        }
      }
      if (exception != null)
        throw exception;
    }

    public override bool CheckClose
    {
      get
      {
        return this.pc != 0 && this.pc != 4;
      }
    }

    [DebuggerNonUserCode]
    public override phTabble LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<phTabble> GetFreshEnumerator()
    {
      // Only the two dictionaries carry over; the cursor fields and pc are reset so enumeration
      // restarts at the first list.
      return new sqlServerInterop.TabbleByTagSequence(this.tagIdsOfCt, this.tabbleOfIdTag, null, 0, null, null, 0, null);
    }
  }

  /// <summary>
  /// CtGen and CtUrl give false. Any other case is cast to CtFile and its fiIsDir is returned, so a
  /// case outside these three would fail the cast.
  /// </summary>
  [Serializable]
  internal class IsDirectoryCtPredicate : FSharpFunc<ctInDbFormat, bool>
  {
    internal IsDirectoryCtPredicate()
    {
    }

    public override bool Invoke(ctInDbFormat ct)
    {
      ctInDbFormat ctInDbFormat = ct;
      if (ctInDbFormat is ctInDbFormat.CtGen || ctInDbFormat is ctInDbFormat.CtUrl)
        return false;
      return ((ctInDbFormat.CtFile) ct).Item.fiIsDir;
    }
  }

  /// <summary>
  /// True for every case except CtGen and CtFile, for example CtUrl.
  /// </summary>
  [Serializable]
  internal class IsNotGenOrFilePredicate : FSharpFunc<ctInDbFormat, bool>
  {
    internal IsNotGenOrFilePredicate()
    {
    }

    public override bool Invoke(ctInDbFormat ct)
    {
      ctInDbFormat ctInDbFormat = ct;
      return !(ctInDbFormat is ctInDbFormat.CtGen) && !(ctInDbFormat is ctInDbFormat.CtFile);
    }
  }

  /// <summary>
  /// Compares with F# structural equality through GenericEqualityComparer against the captured
  /// Target, so an equal tabble built separately still matches.
  /// </summary>
  [Serializable]
  internal class EqualsTabblePredicate2 : FSharpFunc<phTabble, bool>
  {
    public phTabble Target;

    internal EqualsTabblePredicate2(phTabble ak)
    {
      this.Target = ak;
    }

    public override bool Invoke(phTabble ta)
    {
      return ta.Equals((object) this.Target, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// For each non-directory file ct with a non-empty extension, builds an extension tabble tied to
  /// the user's uid. It yields that tabble only if an equal key exists in
  /// tabbleWithInitDataOfTabble. Two files with the same extension yield equal tabbles twice.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class ExtensionTabbleSequence : GeneratedSequenceBase<phTabble>
  {
    public Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble;
    public userData UserData;
    public FSharpList<ctInDbFormat> allCtsIncludingThoseNotInDb;
    public ctInDbFormat ct;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ctInDbFormat.CtFile unionCase;
    public fileInDbFormat FileEntry;
    public string FileExtension;
    public phTabble MatchTabble;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<ctInDbFormat> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;

    public ExtensionTabbleSequence(Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble, userData ud, FSharpList<ctInDbFormat> allCtsIncludingThoseNotInDb, ctInDbFormat ct, ctInDbFormat.CtFile unionCase, fileInDbFormat fi, string ext, phTabble ak, IEnumerator<ctInDbFormat> @enum, int pc, phTabble current)
    {
      this.tabbleWithInitDataOfTabble = tabbleWithInitDataOfTabble;
      this.UserData = ud;
      this.allCtsIncludingThoseNotInDb = allCtsIncludingThoseNotInDb;
      this.ct = ct;
      this.unionCase = unionCase;
      this.FileEntry = fi;
      this.FileExtension = ext;
      this.MatchTabble = ak;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<phTabble> next)
    {
      if (this.pc == 3)
      {
        this.current = null;
        return 0;
      }
      if (this.pc != 1)
      {
        if (this.pc == 2)
        {
          this.MatchTabble = null;
          this.FileExtension = null;
          this.FileEntry = null;
          this.unionCase = null;
          this.ct = null;
        }
        else
        {
          this.@enum = ((IEnumerable<ctInDbFormat>) this.allCtsIncludingThoseNotInDb).GetEnumerator();
          this.pc = 1;
        }
        while (this.@enum.MoveNext())
        {
          this.ct = this.@enum.Current;
          // Only CtFile cases go on; generic and URL cts are passed over with their fields
          // cleared.
          if (!(this.ct is ctInDbFormat.CtUrl) && this.ct is ctInDbFormat.CtFile)
          {
            this.unionCase = (ctInDbFormat.CtFile) this.ct;
            this.FileEntry = this.unionCase.Item;
            if (!this.FileEntry.fiIsDir)
            {
              this.FileExtension = Path.GetExtension(this.FileEntry.fiPathInDbFormat);
              // Path.GetExtension includes the leading dot and returns an empty string when there
              // is none. For example, "docs/report.pdf" gives ".pdf", while "docs/README" gives ""
              // and is skipped, as is a null result.
              bool flag = !string.Equals(this.FileExtension, (string) null) && !string.Equals(this.FileExtension, "");
              if (flag)
              {
                this.MatchTabble = phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIs(logicalFileType.NewLftFile(new logicalExt(this.FileExtension, this.UserData.udUid))));
                // Exists scans every key linearly with the structural equality predicate, so each
                // file costs one comparison per tabble key.
                if (SeqModule.Exists<phTabble>(new sqlServerInterop.EqualsTabblePredicate2(this.MatchTabble), this.tabbleWithInitDataOfTabble.Keys))
                {
                  // pc 2 makes the next call clear this file's fields before advancing to the next
                  // ct.
                  this.pc = 2;
                  this.current = this.MatchTabble;
                  return 1;
                }
                this.MatchTabble = null;
              }
              this.FileExtension = null;
            }
            this.FileEntry = null;
            this.unionCase = null;
          }
          this.ct = null;
        }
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
          exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
        }
      }
      if (exception != null)
        throw exception;
    }

    public override bool CheckClose
    {
      get
      {
        return this.pc != 0 && this.pc != 3;
      }
    }

    [DebuggerNonUserCode]
    public override phTabble LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<phTabble> GetFreshEnumerator()
    {
      Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble = this.tabbleWithInitDataOfTabble;
      userData ud = this.UserData;
      FSharpList<ctInDbFormat> allCtsIncludingThoseNotInDb = this.allCtsIncludingThoseNotInDb;
      ctInDbFormat.CtFile unionCase = null;
      return new sqlServerInterop.ExtensionTabbleSequence(tabbleWithInitDataOfTabble, ud, allCtsIncludingThoseNotInDb, null, unionCase, null, null, null, null, 0, null);
    }
  }

  /// <summary>
  /// Maps each id in tagIds first to a tabble through tabbleOfIdTag and then to its init data,
  /// yielding only when both lookups succeed. For example, with tagIds [5; 7], where 5 maps to a
  /// tabble T that is a key and 7 is absent, one item is yielded, T's init data.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class InitDataTabbleSequence : GeneratedSequenceBase<logicalTabbleWithInitData>
  {
    public Dictionary<int, phTabble> tabbleOfIdTag;
    public Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble;
    public FSharpList<int> tagIds;
    public int tagId;
    public phTabble tabble;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<int> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public logicalTabbleWithInitData current;

    public InitDataTabbleSequence(Dictionary<int, phTabble> tabbleOfIdTag, Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble, FSharpList<int> tagIds, int tagId, phTabble tabble, IEnumerator<int> @enum, int pc, logicalTabbleWithInitData current)
    {
      this.tabbleOfIdTag = tabbleOfIdTag;
      this.tabbleWithInitDataOfTabble = tabbleWithInitDataOfTabble;
      this.tagIds = tagIds;
      this.tagId = tagId;
      this.tabble = tabble;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<logicalTabbleWithInitData> next)
    {
      if (this.pc == 3)
      {
        this.current = null;
        return 0;
      }
      if (this.pc != 1)
      {
        if (this.pc == 2)
        {
          this.tabble = null;
          this.tagId = 0;
        }
        else
        {
          // With an empty tagIds list, the first MoveNext fails and the sequence ends with no
          // items.
          this.@enum = ((IEnumerable<int>) this.tagIds).GetEnumerator();
          this.pc = 1;
        }
        while (this.@enum.MoveNext())
        {
          this.tagId = this.@enum.Current;
          if (this.tabbleOfIdTag.ContainsKey(this.tagId))
          {
            this.tabble = this.tabbleOfIdTag[this.tagId];
            if (this.tabbleWithInitDataOfTabble.ContainsKey(this.tabble))
            {
              this.pc = 2;
              this.current = this.tabbleWithInitDataOfTabble[this.tabble];
              return 1;
            }
            this.tabble = null;
          }
          this.tagId = 0;
        }
      }
      this.pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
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
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
          }
          this.pc = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
        }
      }
      if (exception != null)
        throw exception;
    }

    public override bool CheckClose
    {
      get
      {
        return this.pc != 0 && this.pc != 3;
      }
    }

    [DebuggerNonUserCode]
    public override logicalTabbleWithInitData LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<logicalTabbleWithInitData> GetFreshEnumerator()
    {
      // Unlike the other fresh enumerators, this one keeps tagIds, because that list is the input
      // rather than per-item state.
      return new sqlServerInterop.InitDataTabbleSequence(this.tabbleOfIdTag, this.tabbleWithInitDataOfTabble, this.tagIds, 0, null, null, 0, null);
    }
  }

  /// <summary>
  /// Each Invoke returns a new enumerator over the row collection. This is the factory shape
  /// EnumerateFromFunctions expects, alongside a move-next function and a current-item function.
  /// </summary>
  [Serializable]
  internal class DataRowEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DataRowCollection inputSequence;

    internal DataRowEnumeratorFactory(DataRowCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return this.inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class EnumeratorMoveNextPredicate : FSharpFunc<IEnumerator, bool>
  {
    internal EnumeratorMoveNextPredicate()
    {
    }

    /// <summary>
    /// Advances the enumerator and reports whether an item is available, ending the enumeration
    /// when it returns false.
    /// </summary>
    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class EnumeratorCurrentRow : FSharpFunc<IEnumerator, DataRow>
  {
    internal EnumeratorCurrentRow()
    {
    }

    public override DataRow Invoke(IEnumerator enumerator)
    {
      // Casts the untyped Current to DataRow; any other item type would throw
      // InvalidCastException.
      return (DataRow) enumerator.Current;
    }
  }

}
