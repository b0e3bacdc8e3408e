/*
 * Declares the fields of the row sequence in state-machine form. The inputs are the table of
 * accessible tabbles and the dictionary that enumeration fills by idTag. Per-row working values
 * hold the row being read, its parsed option and its id between steps. The row enumerator, the
 * state number and the last yielded tabble let a step resume where the previous one stopped.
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

// The shell of AccessibleTabbleSequence: a repeat of the complete class in sqlServerInterop.AccessibleTabbleSequence.cs,
// left out of the build.
public static partial class sqlServerInterop
{
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed partial class AccessibleTabbleSequence : GeneratedSequenceBase<phTabble>
  {
    /// <summary>
    /// These are the input table, whose rows are read in order, and the dictionary that receives
    /// the tabble of each row with an idTag.
    /// </summary>
    public DataTable dtAllTabblesIHaveAccessToWithInitData;
    public Dictionary<int, phTabble> tabbleOfIdTag;
    /// <summary>
    /// These are the working values of the row in progress: the row, its parsed option and value,
    /// and its tag id.
    /// </summary>
    public DataRow Row;
    public FSharpOption<logicalTabbleWithInitData> TabbleWithInitDataOption;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<logicalTabbleWithInitData> unionCase;
    public logicalTabbleWithInitData TabbleWithInitData;
    public int idTag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DataRow> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int state;
    /// <summary>
    /// This is the tabble yielded most recently.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;
  }
}
