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
  internal static class UsersDialogState
  {
    internal static FSharpOption<Tuple<Task, CancellationTokenSource>> threadRebuildingUserList;
    internal static readonly HashSet<ucGroupUser> groupsAltered = new HashSet<ucGroupUser>();
    internal static readonly FSharpRef<FSharpOption<string>> usernameOriginal = new FSharpRef<FSharpOption<string>>(null);
    internal static readonly FSharpRef<FSharpOption<string>> pwdOriginal = new FSharpRef<FSharpOption<string>>(null);
  }
}
