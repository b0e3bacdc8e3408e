using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BelmeVan;
using Microsoft.FSharp.Core;

namespace App.Configuration
{
  /// <summary>
  /// The users window's state: the thread that rebuilds the user list (with its cancellation),
  /// the group rows the user changed, and the user name and password as they were when opened.
  /// </summary>
  internal static class fml
  {
    internal static FSharpOption<Tuple<Task, CancellationTokenSource>> irt;
    internal static readonly HashSet<ucGroupUser> iru = new HashSet<ucGroupUser>();
    internal static readonly FSharpRef<FSharpOption<string>> irv = new FSharpRef<FSharpOption<string>>(null);
    internal static readonly FSharpRef<FSharpOption<string>> irw = new FSharpRef<FSharpOption<string>>(null);
  }
}
