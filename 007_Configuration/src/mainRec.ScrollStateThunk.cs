/*
 * Declares a serializable F# closure from unit to unit that carries a file panel and an optional
 * tree position, both held in public fields filled by its constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Controls; 
using System.Windows;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
  [Serializable]
  internal class ScrollStateThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel fp;
    /// <summary>
    /// None means no point was given, while Some wraps a WPF Point.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<System.Windows.Point> posTree;
    public ScrollStateThunk(BelmeVan.wnd_file_panel fp,Microsoft.FSharp.Core.FSharpOption<System.Windows.Point> posTree) {
      this.fp = fp; this.posTree = posTree; }
  }
}
