/*
 * Holds, as public fields, the state captured by a serializable F# function object that takes and
 * returns Unit, declared partial so its behaviour can sit beside it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    [System.Serializable]
    internal partial class SuggestionRefreshClosure : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        public userData uid;
        public string file_filter_untrimmed;
        /// <summary>
        /// A null value here is F# None, meaning no suggestion result was captured.
        /// </summary>
        public FSharpOption<sqlServerInterop.suggestedTabblesAndCts1> suggestedSytadorAndAnnotatedCts;
        public FSharpList<ctInDbFormat> unsortedCts1;
    }
}
