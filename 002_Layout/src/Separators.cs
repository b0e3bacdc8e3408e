/*
 * Holds shared statics: a platform-specific blank-line separator, an optional timestamp and a
 * counter starting at zero.
 */
using System;
using Microsoft.FSharp.Core;

namespace Layout {
  internal static class Separators {
    internal static readonly string DoubleNewLine;
    internal static FSharpOption<System.DateTime> LastUpdated;
    internal static int Counter;
    static Separators() {
      DoubleNewLine = System.Environment.NewLine + System.Environment.NewLine;
      // Null is the F# option None, so no timestamp is set yet.
      LastUpdated = null;
    }
  }
}
