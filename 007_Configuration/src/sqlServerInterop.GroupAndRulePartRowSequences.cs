/*
 * Turns rows of ADO.NET DataTables into lazily evaluated F# sequences. Each sequence class is a
 * resumable state machine on GeneratedSequenceBase, and its pc field records progress: 0 not
 * started, 1 row enumerator built, 2 just yielded an item, 3 finished. On its first GenerateNext
 * call, a sequence combines three small function objects (enumerator factory, MoveNext, Current)
 * through RuntimeHelpers.EnumerateFromFunctions into a row enumerator. Each later call reads rows
 * until one matches, puts the converted item in current and returns 1. At the end it disposes the
 * enumerator and returns 0. The row filters use the id_atrule and neg columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;

public static partial class sqlServerInterop
{
  internal partial class GroupRowCurrent : FSharpFunc<IEnumerator, DataRow>
  {
    /// <summary>
    /// Casts the untyped enumerator's Current to DataRow, so a non-DataRow element throws
    /// InvalidCastException; GroupInfoSequence uses it as the Current selector.
    /// </summary>
    public override DataRow Invoke(IEnumerator enumerator)
    {
      return (DataRow)enumerator.Current;
    }
  }

  /// <summary>
  /// Converts every row of dtGroupNames, unfiltered and in table order, into a
  /// groupInfoForSupervisor through groupInfoOfDataRow, one row per GenerateNext call.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class GroupInfoSequence : GeneratedSequenceBase<groupInfoForSupervisor>
  {
    public DataTable dtGroupNames;
    public DataRow r;
    /// <summary>
    /// Row enumerator; stays null until the first GenerateNext builds it and is set back to null
    /// once the sequence ends.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DataRow> @enum;
    /// <summary>
    /// Progress state as described at the top; CheckClose, Close and GenerateNext all branch on it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public groupInfoForSupervisor current;

    /// <summary>
    /// GetFreshEnumerator calls this with null row, enumerator and item and pc 0, so the new
    /// instance starts before the first row.
    /// </summary>
    public GroupInfoSequence(DataTable dtGroupNames, DataRow r, IEnumerator<DataRow> @enum, int pc, groupInfoForSupervisor current)
    {
      this.dtGroupNames = dtGroupNames;
      this.r = r;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 with the item in current, or 0 when done. Example: a table with two rows gives
    /// calls returning 1, 1, 0. Calls after that keep returning 0 through state 3.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<groupInfoForSupervisor> next)
    {
      switch (pc)
      {
        // State 1 means the enumerator exists but nothing was yielded; being called again in this
        // state ends the sequence instead of reading on.
        case 1:
          return EndSequence();
        case 2:
          // Resuming after a yield drops the reference to the row handed out last time, then falls
          // through to read the next row.
          r = null;
          break;
        case 3:
          // Already finished: clear the item again and report end, so repeated calls are harmless.
          current = null;
          return 0;
        default:
          // The factory asks dtGroupNames.Rows for a new enumerator, so each fresh instance walks
          // the table from its first row.
          @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new RowsEnumeratorFactory(dtGroupNames.Rows), new RowMoveNext(), new GroupRowCurrent()).GetEnumerator();
          pc = 1;
          break;
      }
      // An if instead of a loop is enough because every row yields an item; there is no filter to
      // skip past.
      if (@enum.MoveNext())
      {
        r = @enum.Current;
        pc = 2;
        current = groupInfoOfDataRow(r);
        return 1;
      }
      return EndSequence();
    }

    /// <summary>
    /// Shared end path: marks state 3 first, then disposes and releases the enumerator and clears
    /// current, so LastGenerated reads null afterwards.
    /// </summary>
    private int EndSequence()
    {
      pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// Cleans up early when a consumer stops before the end. If the sequence started, it disposes
    /// the enumerator, then forces state 3.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (pc != 3)
      {
        try
        {
          if (pc != 0)
          {
            // pc becomes 3 before Dispose runs, so if Dispose throws, the while loop still ends
            // after one pass instead of retrying.
            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
          }
          pc = 3;
          current = null;
        }
        catch (Exception e)
        {
          // Non-Exception objects thrown from other languages arrive wrapped; the inner object is
          // unwrapped and cast so the rethrow after the loop carries it.
          var wrapped = e as System.Runtime.CompilerServices.RuntimeWrappedException;
          error = wrapped != null ? (Exception)wrapped.WrappedException : e;
        }
      }
      if (error != null)
      {
        throw error;
      }
    }

    /// <summary>
    /// True only in states 1 and 2, when a live enumerator is held and Close has work to do.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        return pc != 0 && pc != 3;
      }
    }

    [DebuggerNonUserCode]
    public override groupInfoForSupervisor LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<groupInfoForSupervisor> GetFreshEnumerator()
    {
      // Copies only the source table; row, enumerator and item start empty, so enumerations never
      // share a position.
      return new GroupInfoSequence(dtGroupNames, null, null, 0, null);
    }
  }

  /// <summary>
  /// Returns a new enumerator over the captured DataRowCollection on each Invoke, so each sequence
  /// built from it starts at the first row.
  /// </summary>
  [Serializable]
  internal class RowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DataRowCollection inputSequence;

    internal RowsEnumeratorFactory(DataRowCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return inputSequence.GetEnumerator();
    }
  }

  /// <summary>
  /// Advances the untyped row enumerator; returning false ends the combined row sequence.
  /// </summary>
  [Serializable]
  internal class RowMoveNext : FSharpFunc<IEnumerator, bool>
  {
    internal RowMoveNext()
    {
    }

    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  /// <summary>
  /// Casts the current element to DataRow, like GroupRowCurrent.
  /// </summary>
  [Serializable]
  internal class RowCurrent : FSharpFunc<IEnumerator, DataRow>
  {
    internal RowCurrent()
    {
    }

    public override DataRow Invoke(IEnumerator enumerator)
    {
      return (DataRow)enumerator.Current;
    }
  }

  /// <summary>
  /// Enumerator factory for NonNegatedPatterns; it behaves like RowsEnumeratorFactory, creating a
  /// new enumerator over the captured rows on each call.
  /// </summary>
  [Serializable]
  internal class NonNegatedRowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DataRowCollection inputSequence;

    internal NonNegatedRowsEnumeratorFactory(DataRowCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class NonNegatedRowMoveNext : FSharpFunc<IEnumerator, bool>
  {
    internal NonNegatedRowMoveNext()
    {
    }

    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class NonNegatedRowCurrent : FSharpFunc<IEnumerator, DataRow>
  {
    internal NonNegatedRowCurrent()
    {
    }

    public override DataRow Invoke(IEnumerator enumerator)
    {
      return (DataRow)enumerator.Current;
    }
  }

  /// <summary>
  /// Yields the pattern column of each dtPatterns row whose id_atrule equals idRule and whose neg
  /// column reads as false. Example: rows (5, neg false, "a"), (5, neg true, "b"), (7, neg false,
  /// "c") with idRule 5 yield only "a".
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class NonNegatedPatterns : GeneratedSequenceBase<string>
  {
    public DataTable dtPatterns;
    public int idRule;
    public DataRow ro;
    /// <summary>
    /// Holds the neg value of the row being examined; it is reset to false whenever a row is passed
    /// over or when resuming.
    /// </summary>
    public bool neg;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DataRow> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string current;

    public NonNegatedPatterns(DataTable dtPatterns, int idRule, DataRow ro, bool neg, IEnumerator<DataRow> @enum, int pc, string current)
    {
      this.dtPatterns = dtPatterns;
      this.idRule = idRule;
      this.ro = ro;
      this.neg = neg;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    /// <summary>
    /// Same states and return values as GroupInfoSequence.GenerateNext, but loops past rows that
    /// fail the filter before yielding.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<string> next)
    {
      switch (pc)
      {
        case 1:
          return EndSequence();
        case 2:
          neg = false;
          ro = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new NonNegatedRowsEnumeratorFactory(dtPatterns.Rows), new NonNegatedRowMoveNext(), new NonNegatedRowCurrent()).GetEnumerator();
          pc = 1;
          break;
      }
      while (@enum.MoveNext())
      {
        ro = @enum.Current;
        // Unboxing to int requires the id_atrule value to be a boxed Int32; any other type,
        // including DBNull, throws InvalidCastException here.
        if (idRule == (int)ro["id_atrule"])
        {
          // The neg column is read only for rows of this rule; a matching row with neg true is
          // skipped like a row of another rule.
          neg = boolOfObjIntOrByte(ro, "neg");
          if (!neg)
          {
            pc = 2;
            // The pattern column must hold a string; a DBNull value makes this cast throw.
            current = (string)ro["pattern"];
            return 1;
          }
          neg = false;
        }
        // Clears the examined row before reading the next, so a skipped row is not held.
        ro = null;
      }
      return EndSequence();
    }

    private int EndSequence()
    {
      pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    public override void Close()
    {
      Exception error = null;
      while (pc != 3)
      {
        try
        {
          if (pc != 0)
          {
            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
          }
          pc = 3;
          current = null;
        }
        catch (Exception e)
        {
          var wrapped = e as System.Runtime.CompilerServices.RuntimeWrappedException;
          error = wrapped != null ? (Exception)wrapped.WrappedException : e;
        }
      }
      if (error != null)
      {
        throw error;
      }
    }

    public override bool CheckClose
    {
      get
      {
        return pc != 0 && pc != 3;
      }
    }

    [DebuggerNonUserCode]
    public override string LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<string> GetFreshEnumerator()
    {
      // Keeps the table and rule id but resets row, neg, enumerator and state, so a new pass
      // filters from the top.
      return new NonNegatedPatterns(dtPatterns, idRule, null, false, null, 0, null);
    }
  }

  [Serializable]
  internal class NegatedRowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DataRowCollection inputSequence;

    internal NegatedRowsEnumeratorFactory(DataRowCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class NegatedRowMoveNext : FSharpFunc<IEnumerator, bool>
  {
    internal NegatedRowMoveNext()
    {
    }

    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class NegatedRowCurrent : FSharpFunc<IEnumerator, DataRow>
  {
    internal NegatedRowCurrent()
    {
    }

    public override DataRow Invoke(IEnumerator enumerator)
    {
      return (DataRow)enumerator.Current;
    }
  }

  /// <summary>
  /// Complement of NonNegatedPatterns: yields the pattern of each row for idRule whose neg column
  /// reads as true; with the example rows above it yields only "b".
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class NegatedPatterns : GeneratedSequenceBase<string>
  {
    public DataTable dtPatterns;
    public int idRule;
    public DataRow ro;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DataRow> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string current;

    public NegatedPatterns(DataTable dtPatterns, int idRule, DataRow ro, IEnumerator<DataRow> @enum, int pc, string current)
    {
      this.dtPatterns = dtPatterns;
      this.idRule = idRule;
      this.ro = ro;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<string> next)
    {
      switch (pc)
      {
        case 1:
          return EndSequence();
        case 2:
          ro = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new NegatedRowsEnumeratorFactory(dtPatterns.Rows), new NegatedRowMoveNext(), new NegatedRowCurrent()).GetEnumerator();
          pc = 1;
          break;
      }
      while (@enum.MoveNext())
      {
        ro = @enum.Current;
        // && short-circuits, so boolOfObjIntOrByte runs only for rows whose id_atrule matches; the
        // same unboxing rule for id_atrule applies.
        if (idRule == (int)ro["id_atrule"] && boolOfObjIntOrByte(ro, "neg"))
        {
          pc = 2;
          current = (string)ro["pattern"];
          return 1;
        }
        ro = null;
      }
      return EndSequence();
    }

    private int EndSequence()
    {
      pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    public override void Close()
    {
      Exception error = null;
      while (pc != 3)
      {
        try
        {
          if (pc != 0)
          {
            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
          }
          pc = 3;
          current = null;
        }
        catch (Exception e)
        {
          var wrapped = e as System.Runtime.CompilerServices.RuntimeWrappedException;
          error = wrapped != null ? (Exception)wrapped.WrappedException : e;
        }
      }
      if (error != null)
      {
        throw error;
      }
    }

    public override bool CheckClose
    {
      get
      {
        return pc != 0 && pc != 3;
      }
    }

    [DebuggerNonUserCode]
    public override string LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<string> GetFreshEnumerator()
    {
      // Fresh instance over the same table and rule, starting at state 0.
      return new NegatedPatterns(dtPatterns, idRule, null, null, 0, null);
    }
  }

  /// <summary>
  /// Enumerator factory for RulePaths; each Invoke starts a new pass over the captured rows.
  /// </summary>
  [Serializable]
  internal class RulePathRowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DataRowCollection inputSequence;

    internal RulePathRowsEnumeratorFactory(DataRowCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class RulePathRowMoveNext : FSharpFunc<IEnumerator, bool>
  {
    internal RulePathRowMoveNext()
    {
    }

    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class RulePathRowCurrent : FSharpFunc<IEnumerator, DataRow>
  {
    internal RulePathRowCurrent()
    {
    }

    public override DataRow Invoke(IEnumerator enumerator)
    {
      return (DataRow)enumerator.Current;
    }
  }

  /// <summary>
  /// Yields a rulePath for each dtPath row whose id_atrule equals idRule, built from the path,
  /// diskId and match_subfolders columns, in table order.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class RulePaths : GeneratedSequenceBase<rulePath>
  {
    public DataTable dtPath;
    public int idRule;
    public DataRow rPath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DataRow> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public rulePath current;

    public RulePaths(DataTable dtPath, int idRule, DataRow rPath, IEnumerator<DataRow> @enum, int pc, rulePath current)
    {
      this.dtPath = dtPath;
      this.idRule = idRule;
      this.rPath = rPath;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<rulePath> next)
    {
      switch (pc)
      {
        case 1:
          return EndSequence();
        case 2:
          rPath = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new RulePathRowsEnumeratorFactory(dtPath.Rows), new RulePathRowMoveNext(), new RulePathRowCurrent()).GetEnumerator();
          pc = 1;
          break;
      }
      while (@enum.MoveNext())
      {
        rPath = @enum.Current;
        if (idRule == (int)rPath["id_atrule"])
        {
          pc = 2;
          // path and diskId are cast to string, so a DBNull in either column throws;
          // match_subfolders is read through boolOfObjIntOrByte.
          current = new rulePath((string)rPath["path"], (string)rPath["diskId"], boolOfObjIntOrByte(rPath, "match_subfolders"));
          return 1;
        }
        rPath = null;
      }
      return EndSequence();
    }

    private int EndSequence()
    {
      pc = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// Same early-cleanup steps as GroupInfoSequence.Close, and exceptions from Dispose are
    /// rethrown after the loop the same way.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (pc != 3)
      {
        try
        {
          if (pc != 0)
          {
            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
          }
          pc = 3;
          current = null;
        }
        catch (Exception e)
        {
          var wrapped = e as System.Runtime.CompilerServices.RuntimeWrappedException;
          error = wrapped != null ? (Exception)wrapped.WrappedException : e;
        }
      }
      if (error != null)
      {
        throw error;
      }
    }

    public override bool CheckClose
    {
      get
      {
        return pc != 0 && pc != 3;
      }
    }

    [DebuggerNonUserCode]
    public override rulePath LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<rulePath> GetFreshEnumerator()
    {
      // Keeps only dtPath and idRule, so each enumeration scans the table again from its first
      // row.
      return new RulePaths(dtPath, idRule, null, null, 0, null);
    }
  }

  /// <summary>
  /// Enumerator factory over a captured DataRowCollection, returning a new enumerator on each call,
  /// for the logical-tag row sequence.
  /// </summary>
  [Serializable]
  internal class LogicalTagRowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DataRowCollection inputSequence;

    internal LogicalTagRowsEnumeratorFactory(DataRowCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class LogicalTagRowMoveNext : FSharpFunc<IEnumerator, bool>
  {
    internal LogicalTagRowMoveNext()
    {
    }

    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class LogicalTagRowCurrent : FSharpFunc<IEnumerator, DataRow>
  {
    internal LogicalTagRowCurrent()
    {
    }

    public override DataRow Invoke(IEnumerator enumerator)
    {
      return (DataRow)enumerator.Current;
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class LogicalTagsWithColor : GeneratedSequenceBase<logicalTagWithColor>
  {
    public DataTable dtTags;
    public int idRule;
    public DataRow tagRow;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DataRow> @enum;
    /// <summary>
    /// Plays the role that pc plays in the other sequence classes here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int state;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public logicalTagWithColor current;

    /// <summary>
    /// Stores each argument unchanged; the row, enumerator, state and item are taken as passed.
    /// </summary>
    public LogicalTagsWithColor(DataTable dtTags, int idRule, DataRow tagRow, IEnumerator<DataRow> @enum, int state, logicalTagWithColor current)
    {
      this.dtTags = dtTags;
      this.idRule = idRule;
      this.tagRow = tagRow;
      this.@enum = @enum;
      this.state = state;
      this.current = current;
    }
  }
}
