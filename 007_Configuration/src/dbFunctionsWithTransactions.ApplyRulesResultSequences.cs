/*
 * Lazily produces per-rule results for one file, and then filters lists of those results by union
 * tag into permission messages, popup flags and added-tabble lists. The four sequence classes
 * share one pattern: they are resumable state machines over GeneratedSequenceBase that keep their
 * enumerator, a state index and the last yielded value in fields. GenerateNext resumes from the
 * state index and returns 1 after setting the current value, or 0 when done. Close disposes an
 * enumerator that was left open. GetFreshEnumerator restarts from the captured inputs. Small
 * function objects wrap a tag test, a data-table conversion and a parameter-name test, and a
 * two-case union carries the outcome of computing suggested tabbles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class dbFunctionsWithTransactions
{
  // Applies every rule to a single file, stopping with an "aborted" result when requested.
  internal sealed partial class ApplyRulesToFileSequence : GeneratedSequenceBase<applySingleRuleToSingleFileRes>
  {
    /// <summary>
    /// Passing null for the rule, the enumerator and the current value, with stateIndex 0, gives a
    /// not-yet-started sequence, which is how GetFreshEnumerator builds it.
    /// </summary>
    public ApplyRulesToFileSequence(
      FSharpFunc<Misc.recalculateSuggestedAndUpdateAks, FSharpFunc<FSharpList<Tabbles_decl.phTag>, Unit>> afterCtsTagged,
      Tabbles_decl.fileInDbFormat fileToApply,
      FSharpFunc<Unit, bool> mustAbort,
      Tabbles_decl.userData uid,
      FSharpList<Tabbles_decl.logicalRule> rules,
      Tabbles_decl.logicalRule currentRule,
      IEnumerator<Tabbles_decl.logicalRule> @enum,
      int stateIndex,
      applySingleRuleToSingleFileRes current)
    {
      this.afterCtsTagged = afterCtsTagged;
      this.fileToApply = fileToApply;
      this.mustAbort = mustAbort;
      this.uid = uid;
      this.rules = rules;
      this.currentRule = currentRule;
      this.@enum = @enum;
      this.stateIndex = stateIndex;
      this.current = current;
    }

    /// <summary>
    /// Each call handles at most one rule, because an if is used rather than a loop. States 2 and 3
    /// mean a value was just yielded, so the call clears the rule and advances. State 4 is
    /// terminal. For rules [r1, r2] with mustAbort answering false and then true, the calls yield
    /// r1's result, then AsrAborted, then return 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<applySingleRuleToSingleFileRes> next)
    {
      bool finished = false;
      switch (stateIndex)
      {
        case 1:
          finished = true;
          break;
        case 2:
        case 3:
          currentRule = null;
          break;
        case 4:
          current = null;
          return 0;
        default:
          // The first call opens the enumerator over the F# list, so no rule is touched until
          // enumeration actually begins.
          @enum = ((IEnumerable<Tabbles_decl.logicalRule>)rules).GetEnumerator();
          stateIndex = 1;
          break;
      }

      if (!finished && @enum.MoveNext())
      {
        currentRule = @enum.Current;
        // mustAbort is asked once before each rule (Unit is passed as null). An abort therefore
        // takes effect between rules, never inside applyRuleToFile2. The next call still moves on
        // to the following rule and asks again.
        if (mustAbort.Invoke(null))
        {
          stateIndex = 2;
          current = applySingleRuleToSingleFileRes.AsrAborted;
          return 1;
        }
        stateIndex = 3;
        // The rule is applied with the user's udUid and the afterCtsTagged callback, and its
        // result becomes the yielded value.
        current = applyRuleToFile2<int>(afterCtsTagged, uid.udUid, fileToApply, currentRule);
        return 1;
      }

      // The state is set to 4 before disposing, so CheckClose reports false and Close does nothing
      // more for this instance.
      stateIndex = 4;
      if (@enum != null) { @enum.Dispose(); }
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// The loop ends once the state reaches 4. Because the state is set before Dispose, a throwing
    /// Dispose still ends the loop, and its exception is rethrown afterwards. A sequence still at
    /// state 0 never opened an enumerator, so it skips the disposal.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (stateIndex != 4)
      {
        try
        {
          if (stateIndex != 0)
          {
            stateIndex = 4;
            if (@enum != null) { @enum.Dispose(); }
          }
          stateIndex = 4;
          current = null;
        }
        catch (Exception e)
        {
          error = e;
        }
      }
      if (error != null) { throw error; }
    }

    public override bool CheckClose
    {
      // This is true only between the first call and the end, which is the span during which an
      // enumerator may be open and need disposal.
      get { return stateIndex != 0 && stateIndex != 4; }
    }

    public override applySingleRuleToSingleFileRes LastGenerated
    {
      get { return current; }
    }

    public override IEnumerator<applySingleRuleToSingleFileRes> GetFreshEnumerator()
    {
      // Each new enumeration restarts at the first rule and calls mustAbort and applyRuleToFile2
      // again, so results are not cached across enumerations.
      return new ApplyRulesToFileSequence(afterCtsTagged, fileToApply, mustAbort, uid, rules, null, null, 0, null);
    }
  }

  /// <summary>
  /// An F# function object that matches results whose union tag is 0. The payload is ignored.
  /// </summary>
  [Serializable]
  internal class IsTagZeroPredicate : FSharpFunc<applySingleRuleToSingleFileRes, bool>
  {
    internal IsTagZeroPredicate()
    {
    }

    public override bool Invoke(applySingleRuleToSingleFileRes ruleResult)
    {
      return ruleResult.Tag == 0;
    }
  }

  /// <summary>
  /// An F# function object that matches results whose union tag is 7. The payload is ignored.
  /// </summary>
  [Serializable]
  internal class IsTagSevenPredicate : FSharpFunc<applySingleRuleToSingleFileRes, bool>
  {
    internal IsTagSevenPredicate()
    {
    }

    public override bool Invoke(applySingleRuleToSingleFileRes ruleResult)
    {
      return ruleResult.Tag == 7;
    }
  }

  // Yields the message of every rule that was not applied for lack of permission.
  [Serializable]
  internal sealed class NotAppliedPermissionTextsSequence : GeneratedSequenceBase<string>
  {
    public FSharpList<applySingleRuleToSingleFileRes> ruleResultList;
    public applySingleRuleToSingleFileRes currentRuleResult;
    /// <summary>
    /// This holds the cast of the yielded result only while it is current. It is cleared on the
    /// next call so that the sequence does not keep it alive.
    /// </summary>
    public applySingleRuleToSingleFileRes.AsrRuleNotAppliedPermission unionCase;
    public IEnumerator<applySingleRuleToSingleFileRes> @enum;
    public int stateIndex;
    public string current;

    public NotAppliedPermissionTextsSequence(
      FSharpList<applySingleRuleToSingleFileRes> ruleResultList,
      applySingleRuleToSingleFileRes currentRuleResult,
      applySingleRuleToSingleFileRes.AsrRuleNotAppliedPermission unionCase,
      IEnumerator<applySingleRuleToSingleFileRes> @enum,
      int stateIndex,
      string current)
    {
      this.ruleResultList = ruleResultList;
      this.currentRuleResult = currentRuleResult;
      this.unionCase = unionCase;
      this.@enum = @enum;
      this.stateIndex = stateIndex;
      this.current = current;
    }

    /// <summary>
    /// A while loop skips non-matching results within a single call and stops only at a tag-6
    /// result. For results [tag 4, tag 6 "a", tag 2, tag 6 "b"], the calls yield "a", then "b",
    /// then return 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<string> next)
    {
      bool finished = false;
      switch (stateIndex)
      {
        case 1:
          finished = true;
          break;
        case 2:
          unionCase = null;
          currentRuleResult = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          @enum = ((IEnumerable<applySingleRuleToSingleFileRes>)ruleResultList).GetEnumerator();
          stateIndex = 1;
          break;
      }

      while (!finished && @enum.MoveNext())
      {
        currentRuleResult = @enum.Current;
        // Tag 6 is the AsrRuleNotAppliedPermission case, as the cast below confirms. Its item is
        // the text that is yielded.
        if (currentRuleResult.Tag == 6)
        {
          unionCase = (applySingleRuleToSingleFileRes.AsrRuleNotAppliedPermission)currentRuleResult;
          stateIndex = 2;
          current = unionCase.item;
          return 1;
        }
        // A skipped result is released at once, so only a yielded result stays referenced between
        // calls.
        currentRuleResult = null;
      }

      stateIndex = 3;
      if (@enum != null) { @enum.Dispose(); }
      @enum = null;
      current = null;
      return 0;
    }

    public override void Close()
    {
      Exception error = null;
      while (stateIndex != 3)
      {
        try
        {
          if (stateIndex != 0)
          {
            stateIndex = 3;
            if (@enum != null) { @enum.Dispose(); }
          }
          stateIndex = 3;
          current = null;
        }
        catch (Exception e)
        {
          error = e;
        }
      }
      if (error != null) { throw error; }
    }

    public override bool CheckClose
    {
      get { return stateIndex != 0 && stateIndex != 3; }
    }

    public override string LastGenerated
    {
      get { return current; }
    }

    public override IEnumerator<string> GetFreshEnumerator()
    {
      return new NotAppliedPermissionTextsSequence(ruleResultList, null, null, null, 0, null);
    }
  }

  // Yields 1 for every rule that was applied and needs a popup.
  [Serializable]
  internal sealed class AppliedFlagSequence : GeneratedSequenceBase<int>
  {
    public FSharpList<applySingleRuleToSingleFileRes> ruleResultList;
    public applySingleRuleToSingleFileRes currentRuleResult;
    public IEnumerator<applySingleRuleToSingleFileRes> @enum;
    public int stateIndex;
    /// <summary>
    /// This is the last yielded flag. It is reset to 0 at the end and on Close, since an int cannot
    /// be null.
    /// </summary>
    public int current;

    public AppliedFlagSequence(
      FSharpList<applySingleRuleToSingleFileRes> ruleResultList,
      applySingleRuleToSingleFileRes currentRuleResult,
      IEnumerator<applySingleRuleToSingleFileRes> @enum,
      int stateIndex,
      int current)
    {
      this.ruleResultList = ruleResultList;
      this.currentRuleResult = currentRuleResult;
      this.@enum = @enum;
      this.stateIndex = stateIndex;
      this.current = current;
    }

    /// <summary>
    /// The sequence yields 1 for each tag-4 (AsrRuleAppliedShowPopup) result, so its sum counts the
    /// popup-worthy rules. Tags 1, 2, 3 and 5 are skipped silently. Tags 0, 6 and any other tag go
    /// to Tabbles_decl.fail2 instead of being counted. For [tag 4, tag 2, tag 4], the calls yield 1
    /// and 1, a sum of 2.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<int> next)
    {
      bool finished = false;
      switch (stateIndex)
      {
        case 1:
          finished = true;
          break;
        case 2:
          currentRuleResult = null;
          break;
        case 3:
          // The terminal state keeps answering 0, so calling again after the end is harmless.
          current = 0;
          return 0;
        default:
          @enum = ((IEnumerable<applySingleRuleToSingleFileRes>)ruleResultList).GetEnumerator();
          stateIndex = 1;
          break;
      }

      while (!finished && @enum.MoveNext())
      {
        currentRuleResult = @enum.Current;
        switch (currentRuleResult.Tag)
        {
          case 0:
            Tabbles_decl.fail2<Unit>("fkr9fk9f4");
            break;
          case 1:
          case 2:
          case 3:
          case 5:
            break;
          case 4:
            stateIndex = 2;
            current = 1;
            return 1;
          case 6:
            Tabbles_decl.fail2<Unit>("managed above r,ogj598589");
            break;
          default:
            Tabbles_decl.fail2<Unit>("impossible, handled above vfimurh8f4");
            break;
        }
        currentRuleResult = null;
      }

      stateIndex = 3;
      if (@enum != null) { @enum.Dispose(); }
      @enum = null;
      current = 0;
      return 0;
    }

    public override void Close()
    {
      Exception error = null;
      while (stateIndex != 3)
      {
        try
        {
          if (stateIndex != 0)
          {
            stateIndex = 3;
            if (@enum != null) { @enum.Dispose(); }
          }
          stateIndex = 3;
          current = 0;
        }
        catch (Exception e)
        {
          error = e;
        }
      }
      if (error != null) { throw error; }
    }

    public override bool CheckClose
    {
      get { return stateIndex != 0 && stateIndex != 3; }
    }

    public override int LastGenerated
    {
      get { return current; }
    }

    public override IEnumerator<int> GetFreshEnumerator()
    {
      // The fresh enumerator shares only the input list. All iteration state starts over.
      return new AppliedFlagSequence(ruleResultList, null, null, 0, 0);
    }
  }

  // Yields the tabbles added by every rule that was applied and needs a popup.
  [Serializable]
  internal sealed class ShowPopupTagsSequence : GeneratedSequenceBase<FSharpList<Tabbles_decl.logicalTagWithColor>>
  {
    public FSharpList<applySingleRuleToSingleFileRes> ruleResultList;
    public applySingleRuleToSingleFileRes currentRuleResult;
    public applySingleRuleToSingleFileRes.AsrRuleAppliedShowPopup unionCase;
    /// <summary>
    /// This holds the appliedRule payload of the current tag-4 result. It is cleared along with the
    /// union case and the result on the next call.
    /// </summary>
    public Tabbles_decl.appliedRule appliedRuleItem;
    public IEnumerator<applySingleRuleToSingleFileRes> @enum;
    public int stateIndex;
    public FSharpList<Tabbles_decl.logicalTagWithColor> current;

    public ShowPopupTagsSequence(
      FSharpList<applySingleRuleToSingleFileRes> ruleResultList,
      applySingleRuleToSingleFileRes currentRuleResult,
      applySingleRuleToSingleFileRes.AsrRuleAppliedShowPopup unionCase,
      Tabbles_decl.appliedRule appliedRuleItem,
      IEnumerator<applySingleRuleToSingleFileRes> @enum,
      int stateIndex,
      FSharpList<Tabbles_decl.logicalTagWithColor> current)
    {
      this.ruleResultList = ruleResultList;
      this.currentRuleResult = currentRuleResult;
      this.unionCase = unionCase;
      this.appliedRuleItem = appliedRuleItem;
      this.@enum = @enum;
      this.stateIndex = stateIndex;
      this.current = current;
    }

    /// <summary>
    /// This keeps the same tag cases as AppliedFlagSequence and yields at exactly the same tag-4
    /// results. Over one list, the n-th added-tabbles list therefore matches the n-th flag. For
    /// [tag 4 adding [t1], tag 5, tag 4 adding []], it yields [t1] and then an empty list.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<FSharpList<Tabbles_decl.logicalTagWithColor>> next)
    {
      bool finished = false;
      switch (stateIndex)
      {
        case 1:
          finished = true;
          break;
        case 2:
          appliedRuleItem = null;
          unionCase = null;
          currentRuleResult = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          @enum = ((IEnumerable<applySingleRuleToSingleFileRes>)ruleResultList).GetEnumerator();
          stateIndex = 1;
          break;
      }

      while (!finished && @enum.MoveNext())
      {
        currentRuleResult = @enum.Current;
        switch (currentRuleResult.Tag)
        {
          case 0:
            Tabbles_decl.fail2<Unit>("8i4jkr,4r._g_3.34tyk");
            break;
          case 1:
          case 2:
          case 3:
          case 5:
            break;
          case 4:
            unionCase = (applySingleRuleToSingleFileRes.AsrRuleAppliedShowPopup)currentRuleResult;
            appliedRuleItem = unionCase.item;
            stateIndex = 2;
            // Only the arAddedTabbles of the applied rule is exposed. An empty list is still
            // yielded, so a tag-4 result is never dropped.
            current = appliedRuleItem.arAddedTabbles;
            return 1;
          case 6:
            Tabbles_decl.fail2<Unit>("managed above 4595487584sdd");
            break;
          default:
            Tabbles_decl.fail2<Unit>("impossible, handled above 89j48rj48rj48asdsp");
            break;
        }
        currentRuleResult = null;
      }

      stateIndex = 3;
      if (@enum != null) { @enum.Dispose(); }
      @enum = null;
      current = null;
      return 0;
    }

    public override void Close()
    {
      Exception error = null;
      while (stateIndex != 3)
      {
        try
        {
          if (stateIndex != 0)
          {
            stateIndex = 3;
            // When Close runs mid-enumeration, it disposes the list enumerator. A stopped consumer
            // leaves nothing open.
            if (@enum != null) { @enum.Dispose(); }
          }
          stateIndex = 3;
          current = null;
        }
        catch (Exception e)
        {
          error = e;
        }
      }
      if (error != null) { throw error; }
    }

    public override bool CheckClose
    {
      get { return stateIndex != 0 && stateIndex != 3; }
    }

    public override FSharpList<Tabbles_decl.logicalTagWithColor> LastGenerated
    {
      get { return current; }
    }

    public override IEnumerator<FSharpList<Tabbles_decl.logicalTagWithColor>> GetFreshEnumerator()
    {
      return new ShowPopupTagsSequence(ruleResultList, null, null, null, null, 0, null);
    }
  }

  /// <summary>
  /// Wraps sqlServerInterop.ctsOfDataTables as an F# function value, so it can be passed where a
  /// DataTable[] -&gt; ctInDbFormat list function is expected.
  /// </summary>
  [Serializable]
  internal class DataTablesToCtsConverter : FSharpFunc<DataTable[], FSharpList<Tabbles_decl.ctInDbFormat>>
  {
    internal DataTablesToCtsConverter()
    {
    }

    public override FSharpList<Tabbles_decl.ctInDbFormat> Invoke(DataTable[] dts)
    {
      return sqlServerInterop.ctsOfDataTables(dts);
    }
  }

  [Serializable]
  internal class IsNoAuthParameter : FSharpFunc<SqlParameter, bool>
  {
    internal IsNoAuthParameter()
    {
    }

    public override bool Invoke(SqlParameter pa)
    {
      return string.Equals(pa.ParameterName, "@noAuth");
    }
  }

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract partial class computeSuggestedTabblesResult : IEquatable<computeSuggestedTabblesResult>, IStructuralEquatable
  {
    /// <summary>
    /// A single shared instance stands for the payload-free case, so every CsreCallIsObsolete value
    /// is this same reference.
    /// </summary>
    internal static readonly computeSuggestedTabblesResult _unique_CsreCallIsObsolete = new _CsreCallIsObsolete();

    /// <summary>
    /// The internal constructor keeps the set of cases closed to this assembly.
    /// </summary>
    internal computeSuggestedTabblesResult()
    {
    }

    /// <summary>
    /// The suggestions payload is wrapped in the CsreOk case. Callers test the result with IsCsreOk
    /// or Tag.
    /// </summary>
    public static computeSuggestedTabblesResult NewCsreOk(sqlServerInterop.suggestedTabblesAndCts1 item)
    {
      return new CsreOk(item);
    }

    public bool IsCsreOk
    {
      get { return this is CsreOk; }
    }

    public static computeSuggestedTabblesResult CsreCallIsObsolete
    {
      get { return _unique_CsreCallIsObsolete; }
    }

    public bool IsCsreCallIsObsolete
    {
      get { return this is _CsreCallIsObsolete; }
    }

    public int Tag
    {
      // The tag comes from a type test: 1 for the obsolete case and 0 for anything else, which is
      // CsreOk.
      get { return this is _CsreCallIsObsolete ? 1 : 0; }
    }

    internal object __DebugDisplay()
    {
      // The debugger display uses F#'s structured %+0.8A formatting of the whole value, as wired
      // by the DebuggerDisplay attribute.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<computeSuggestedTabblesResult, string>>(
        new PrintfFormat<FSharpFunc<computeSuggestedTabblesResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
  }
}
