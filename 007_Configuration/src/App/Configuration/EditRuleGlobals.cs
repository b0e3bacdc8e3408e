using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

namespace App.Configuration
{
  /// <summary>
  /// What the rule editor holds while a rule is being edited: its folder, tabbles, file-name
  /// patterns (including and excluding) and end of name. The editor fills them from the rule or
  /// from its boxes, and saving reads them.
  /// </summary>
  internal static class EditRuleGlobals
  {
    internal static readonly FSharpRef<FSharpOption<Misc.pathAndDiskId>> currentPath = new FSharpRef<FSharpOption<Misc.pathAndDiskId>>(null);
    internal static readonly FSharpRef<FSharpList<phTag>> currentLabels = new FSharpRef<FSharpList<phTag>>(FSharpList<phTag>.Empty);
    internal static readonly FSharpRef<FSharpList<string>> currentPatterns = new FSharpRef<FSharpList<string>>(FSharpList<string>.Empty);
    internal static readonly FSharpRef<FSharpList<string>> currentPatternsNeg = new FSharpRef<FSharpList<string>>(FSharpList<string>.Empty);
    internal static readonly FSharpRef<FSharpOption<string>> currentPatternEnd = new FSharpRef<FSharpOption<string>>(null);
  }
}
