/*
 * Builds the first stage of a curried function: the factory takes a cancellation token, the typing
 * state, the tree data, the user and a dispatcher priority, and returns a binder that keeps them
 * in fields for the later stages. The factory has no fields, so one instance can serve any number
 * of calls.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// This matches the shape of QuickFillTreeFactory. It returns its own binder, whose Invoke is
    /// not part of this class.
    /// </summary>
    [Serializable]
    internal class QuickTabbleSearchFactory : OptimizedClosures.FSharpFunc<CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, Tabbles_decl.userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
    {
      internal QuickTabbleSearchFactory()
      {
      }

      /// <summary>
      /// Each call returns a new binder, so two searches started from the same factory never share
      /// captured values.
      /// </summary>
      public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
      {
        return new QuickTabbleSearchBinder(this, cancToken, ccsddt, treeData, uid, dp);
      }
    }

    [Serializable]
    internal partial class QuickTabbleSearchBinder : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, String, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
    {
      /// <summary>
      /// The factory that created this binder; it is set from the factory passing itself in.
      /// </summary>
      public QuickTabbleSearchFactory Factory;
      /// <summary>
      /// The token is stored by value; cancelling its source still reaches anyone who later reads
      /// this copy.
      /// </summary>
      public CancellationToken cancToken;
      public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;
      public Misc.suggestedTabblesComputationResult treeData;
      public Tabbles_decl.userData uid;
      public DispatcherPriority dp;

      /// <summary>
      /// The constructor only copies its arguments and checks none of them, so a null treeData or
      /// uid is stored as given.
      /// </summary>
      internal QuickTabbleSearchBinder(QuickTabbleSearchFactory factory, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
      {
        Factory = factory;
        this.cancToken = cancToken;
        this.ccsddt = ccsddt;
        this.treeData = treeData;
        this.uid = uid;
        this.dp = dp;
      }
    }
}
