/*
 * Declares a serializable F# function object taking fifteen arguments and returning Unit. The
 * first five (cancellation token, typed-text state, suggested-tabbles result, user data and
 * dispatcher priority) can be applied together in one optimized call. Applying them yields a
 * curried chain for the other ten: tree view, wrap panel, quick selector, flag, text, matching
 * criterion, window, arrange mode, style and drop-down setting.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using RoutedCallback = Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>;
using DragCallback = Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.DragEventArgs, Microsoft.FSharp.Core.Unit>>;

public static partial class mainRec
{
    [Serializable]
    internal partial class SharingMenuArgumentOne : OptimizedClosures.FSharpFunc<
        CancellationToken,
        Misc.che_cosa_sto_digitando_da_tastiera,
        Misc.suggestedTabblesComputationResult,
        Tabbles_decl.userData,
        DispatcherPriority,
        FSharpFunc<TreeView,
        FSharpFunc<WrapPanel,
        FSharpFunc<uc_quick_tabble_selector,
        FSharpFunc<bool,
        FSharpFunc<string,
        FSharpFunc<Misc.matching_criterion,
        FSharpFunc<Window,
        FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
        FSharpFunc<Style,
        FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
    {
        /// <summary>
        /// The constructor sets nothing, so every value the function works on comes in as its
        /// arguments when it is applied.
        /// </summary>
        internal SharingMenuArgumentOne()
        {
        }
    }
}
