using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
  /// <summary>
  /// What applying one rule to one file gave: aborted (0), the file does not match (1), tagged
  /// (2), a tag is denied (3), tagged by a rule that shows a popup (4), none of the rule's tabbles
  /// exists any more (5), a tag may not be used (6, its name), the path is too long for the
  /// database (7).
  /// </summary>
  [Serializable]
  public class applySingleRuleToSingleFileRes
  {
    public readonly int Tag;
    internal applySingleRuleToSingleFileRes(int tag) { Tag = tag; }

    public static readonly applySingleRuleToSingleFileRes AsrAborted = new applySingleRuleToSingleFileRes(0),
      AsrRuleDoesNotMatch = new applySingleRuleToSingleFileRes(1), AsrRuleApplied = new applySingleRuleToSingleFileRes(2),
      AsrRuleNotAppliedDenyTag = new applySingleRuleToSingleFileRes(3), AsrRuleTabblesDoNotExistAnymore = new applySingleRuleToSingleFileRes(5),
      AsrRuleNotAppliedPathTooLong = new applySingleRuleToSingleFileRes(7);

    [Serializable]
    public sealed class AsrRuleAppliedShowPopup : applySingleRuleToSingleFileRes
    {
      public readonly appliedRule item;
      internal AsrRuleAppliedShowPopup(appliedRule item) : base(4) { this.item = item; }
    }

    [Serializable]
    public sealed class AsrRuleNotAppliedPermission : applySingleRuleToSingleFileRes
    {
      public readonly string item;
      internal AsrRuleNotAppliedPermission(string item) : base(6) { this.item = item; }
    }
  }

  public partial class moveOrCopyTabblesResult
  {
    public static class Tags
    {
      public const int MocrTabbleMoved = 2;
    }
  }

  internal sealed partial class ApplyRulesToFileSequence
  {
    public FSharpFunc<Misc.recalculateSuggestedAndUpdateAks, FSharpFunc<FSharpList<phTag>, Unit>> afterCtsTagged;
    public fileInDbFormat fileToApply;
    public FSharpFunc<Unit, bool> mustAbort;
    public userData uid;
    public FSharpList<logicalRule> rules;
    public logicalRule currentRule;
    public IEnumerator<logicalRule> @enum;
    public int stateIndex;
    public applySingleRuleToSingleFileRes current;
  }

  /// <summary>
  /// Run before each step of the walk in computeTabblesToAddOrRemoveFromSuggestedFromTabblesDirectlyAffected;
  /// the walk needs nothing done between its steps.
  /// </summary>
  public static FSharpFunc<Unit, Unit> pre { get; } = FSharpFunc<Unit, Unit>.FromConverter(_ => null);

  /// <summary>Whether a pattern is in the text (ignoring case); wholeWord wants it between word boundaries.</summary>
  static bool patternIsIn(string text, string pattern, bool wholeWord)
  {
    return wholeWord ? Regex.IsMatch(text, @"\b" + Regex.Escape(pattern) + @"\b", RegexOptions.IgnoreCase)
                     : text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
  }

  /// <summary>Whether any of the patterns is in the file's name (or in its whole path when the patterns say so).</summary>
  static bool anyPatternIsIn(ruPattern p, string name, string path)
  {
    string text = p.rpnMatchWholePath ? path : name;
    foreach (string s in p.rpnPatterns)
      if (patternIsIn(text, s, p.rpnWholeWord))
        return true;
    return false;
  }

  /// <summary>
  /// A file matches a rule when it is in the rule's folder (on its disk; in a subfolder too when
  /// the rule says so), its name matches the regular expression, contains one of the patterns and
  /// none of the excluding ones, and ends with the end pattern. A part the rule leaves out always
  /// matches. Names and paths are compared ignoring case.
  /// </summary>
  public static bool ruleMatchesFile(logicalRule ru, fileInDbFormat fi)
  {
    string path = fi.fiPathInDbFormat;
    int slash = path.LastIndexOf('\\');
    string name = path.Substring(slash + 1), parent = slash < 0 ? "" : path.Substring(0, slash);
    if (ru.ruPath != null)
    {
      rulePath rp = ru.ruPath.Value;
      string folder = rp.rpPathInDbFormat.TrimEnd('\\');
      if (rp.rpDiskId != fi.fiDiskId)
        return false;
      if (rp.rpSubfolders ? !path.StartsWith(folder + "\\", StringComparison.OrdinalIgnoreCase) : !string.Equals(parent, folder, StringComparison.OrdinalIgnoreCase))
        return false;
    }
    if (ru.ruRegExp != null && !Regex.IsMatch(name, ru.ruRegExp.Value, RegexOptions.IgnoreCase))
      return false;
    if (!ru.ruPatterns.rpnPatterns.IsEmpty && !anyPatternIsIn(ru.ruPatterns, name, path))
      return false;
    if (anyPatternIsIn(ru.ruPatternsNeg, name, path))
      return false;
    return ru.ruPatternEnd == null || name.EndsWith(ru.ruPatternEnd.Value, StringComparison.OrdinalIgnoreCase);
  }

  /// <summary>
  /// Applies one rule to one file: when the file matches, it is tagged with the rule's tabbles
  /// and afterCtsTagged is told which of them exist. A rule that shows a popup hands back its
  /// tabbles that exist when the file got a new tabble from it, none when it had them all already.
  /// </summary>
  public static applySingleRuleToSingleFileRes applyRuleToFile2<a>(FSharpFunc<Misc.recalculateSuggestedAndUpdateAks, FSharpFunc<FSharpList<phTag>, Unit>> afterCtsTagged, a uid, fileInDbFormat fi, logicalRule ru)
  {
    if (!ruleMatchesFile(ru, fi))
      return applySingleRuleToSingleFileRes.AsrRuleDoesNotMatch;
    FSharpList<phTag> tags = ListModule.Map(FSharpFunc<logicalTagWithColor, phTag>.FromConverter(t => t.ltcLt), ru.ruTags);
    FSharpList<logicalTagWithColor> added = FSharpList<logicalTagWithColor>.Empty;
    if (!tags.IsEmpty)
    {
      tagResult r = dbTagCtsWithoutDescendants("applyRuleToFile2", skipTags.DoNotSkipTags, uid, FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtFile(fi), FSharpList<ctInDbFormat>.Empty), tags);
      switch (r.Tag)
      {
        case tagResult.tags.NotTagged_TagWithoutPermission:
          return new applySingleRuleToSingleFileRes.AsrRuleNotAppliedPermission(((tagResult.NotTagged_TagWithoutPermission)r).Item);
        case tagResult.tags.NotTagged_DenyTag:
          return applySingleRuleToSingleFileRes.AsrRuleNotAppliedDenyTag;
        case tagResult.tags.Tagged:
          break;
        default:
          return applySingleRuleToSingleFileRes.AsrRuleNotAppliedPathTooLong;
      }
      var tagged = (tagResult.Tagged)r;
      if (tagged.tagsThatExistedInDb.IsEmpty)
        return applySingleRuleToSingleFileRes.AsrRuleTabblesDoNotExistAnymore;
      afterCtsTagged.Invoke(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow).Invoke(tagged.tagsThatExistedInDb);
      if (!tagged.ctsWhichIncreasedTags.IsEmpty)
        added = ListModule.Filter(FSharpFunc<logicalTagWithColor, bool>.FromConverter(t => ListModule.Contains(t.ltcLt, tagged.tagsThatExistedInDb)), ru.ruTags);
    }
    return ru.ruShowPopup ? new applySingleRuleToSingleFileRes.AsrRuleAppliedShowPopup(new appliedRule(added)) : applySingleRuleToSingleFileRes.AsrRuleApplied;
  }
}
