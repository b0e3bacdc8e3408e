/*
 * Builds and shows the non-modal quick-open dialog, and supplies the function objects that turn
 * the tabble controls in its panel into sequences. QuickOpenDialogWork.Invoke creates a
 * wnd_quick_combine and restores its saved size. It starts a background tabble computation tied to
 * the window, then wires keyboard, button, mouse and close handlers and shows the window. The key,
 * OK and Closed handlers share one dialogResult reference. TabbleSearchSource and
 * TreeTabbleSequenceGenerator are resumable state machines over wp_tabbles.Children that yield
 * something only for children that are ucTabbleTree: a logicalTabbleWithInitData, or the control
 * itself. Small mappers pair a tabble with a default HtwaHandle, turn that pair into a dialog
 * AkEntry, and test for a Pts tabble, while RecentTabblesLoader holds the state of a loader
 * returning tabbles and tree controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Windows.Controls;
using System.Windows.Input;
using BelmeVan;
using System.IO;
using System.Windows.Interop;
using System.DirectoryServices.AccountManagement;
using TabblesApi;
using System.Runtime.InteropServices;
//==========================================================
//MainRec

public static partial class mainRec{
 internal partial class QuickOpenDialogWork : FSharpFunc<Unit,Unit> {

 /// <summary>
 /// Returns null, which is the F# unit value. The dialog's outcome is never returned from here; it
 /// reaches the Closed handler registered near the end.
 /// </summary>
 public override  Unit Invoke (Unit unitVar0) {
      // A new window is built on every call, so no handler from a previous dialog is still
      // attached.
      var wnd =((new  wnd_quick_combine ()));
    wnd.Topmost =  true ;
    Tabbles_decl.setFocus((wnd.ts.txt_tabble as FrameworkElement));
    // The stored size is applied per dimension only when it exceeds 20.0. For example, a stored 0
    // x 500 keeps the default width and uses 500 for the height.
    var size =  Misc.g_size_quick_open.contents;
    if  (size.Width> 20.0) wnd.Width=size.Width;
    size =  Misc.g_size_quick_open.contents;
    if  (size.Height> 20.0) wnd.Height=size.Height;
    wnd.ts.lbl_btn_ok.Text =  Resource1.open_;
    wnd.SizeChanged+= new  SizeChangedEventHandler (new  QuickOpenSizeUpdater (wnd).Invoke);
    // The tabble list is not filled synchronously. The computation receives the QuickOpen arrange
    // mode, the dialog kind, uid and a QuickDialogRebuildAction2 bound to this window and
    // disableDropdownMenu.
    mainSplit2.computeTabblesForQuickInBg<Misc.quickDialogType> (Misc.gArrangeModeQuickOpen, Misc.quickDialogType.QuickOpen, uid, new  QuickDialogRebuildAction2 (disableDropdownMenu, wnd));
    wnd.ts.tv_cats.Visibility= Visibility.Collapsed;
    // The same Ccsddt_combo_tabble value is passed here and stored in the shared
    // quickDialogState.gCcs on the next line, so both agree on what keyboard input targets.
    initComboArrangeQuick (wnd.ts, Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_combo_tabble, wnd);
     Misc.quickDialogState.gCcs=new  FSharpOption<Misc.che_cosa_sto_digitando_da_tastiera>  (Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_combo_tabble) ;
      wnd.ts.txt_tabble.TextChanged+= new  TextChangedEventHandler (new  TextChangedHandler2 (disableDropdownMenu, wnd).Invoke);
    // prefill is an F# option, where null means None. Its text is set only after the TextChanged
    // handler above is attached, so the prefilled text goes through TextChangedHandler2 just like
    // typed text.
    if  (prefill != null) {      var x =  prefill;
    wnd.ts.txt_tabble.Text =  x.Value;}
    
     // The result starts as Qdr_canceled. It changes only if a handler sharing this reference sets
     // it, so closing the window by any other route reports a cancel to the Closed handler.
     var dialogResult = new  FSharpRef<Misc.quick_dialog_result>(Misc.quick_dialog_result.Qdr_canceled);
     
     // The key handler closes the window through this function object rather than by calling
     // wnd.Close itself.
     FSharpFunc<Unit,Unit> closeWindow = new  CloseWindowAction (wnd);

     // CreateEvent builds an F# event from PreviewKeyDown subscribe and unsubscribe objects plus a
     // delegate factory. The added handler gets uid, the window, the shared result and
     // closeWindow.
     Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs> (new  PreviewKeyDownSubscriber (wnd), new  PreviewKeyDownUnsubscriber (wnd), new  KeyEventHandlerFactory6 ())
       .AddHandler (new  KeyEventHandler (new  QuickKeyDownHandler2 (uid, wnd, dialogResult, closeWindow).Invoke));
    
    // The OK button handler writes to the same dialogResult reference that the Closed handler
    // later reads.
    wnd.ts.btn_ok.Click+= new  RoutedEventHandler (new  QuickCloseHandler (wnd, dialogResult).Invoke);
    
    wnd.ts.btn_menu.PreviewMouseDown+= new  MouseButtonEventHandler (new  QuickOpenClickHandler3 (disableDropdownMenu, uid, wnd).Invoke);
    
    var lblCreateNew = wnd.ts.lblCreateNew;
    // Mouse-down on lblCreateNew is subscribed the same way as PreviewKeyDown, through
    // CreateEvent. The handler receives uid and the window.
    Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs> (new  MouseDownSubscriber (lblCreateNew), new  MouseDownUnsubscriber (lblCreateNew), new  MouseButtonEventHandlerFactory3 ())
       .AddHandler (new  MouseButtonEventHandler (new  CreateTabbleOnClickHandler (uid, wnd).Invoke));
    // Focus is requested again once all handlers are attached, repeating the earlier call.
    Tabbles_decl.setFocus((wnd.ts.txt_tabble as FrameworkElement));
    
    // When parent is Some, the window is owned by that window through setOwnerSafe; otherwise it
    // is centered on the screen.
    if (parent != null)
     {var p = parent;
     var w =  p.Value;
      Misc.setOwnerSafe (((wnd as Window)), ((w as Window)));}
     else  wnd.WindowStartupLocation= WindowStartupLocation.CenterScreen;
    // Attached last, the Closed handler receives filePanel, the continuation, uid, the window and
    // the shared result. It is the only place the outcome is handed on.
    wnd.Closed+= new  EventHandler (new  DialogClosedHandler (filePanel, continuationAfterUserClosesDialog, uid, wnd, dialogResult).Invoke);

    // Show, not ShowDialog, so Invoke returns right away while the window stays open.
    wnd.Show ();
    bool b =  wnd.Activate ();
    return null;
  }}

 [global::System.Serializable]
internal sealed class ExtractLogicalTabble : FSharpFunc<Tabbles_decl.logicalTabbleWithInitData,Tuple<Tabbles_decl.logicalTabbleWithInitData,Tabbles_decl.HtwaHandle>> {
  internal ExtractLogicalTabble () {}
  /// <summary>
  /// The input is returned unchanged, paired with Htwa_from_ground_floor(Htwagf_none).
  /// </summary>
  public  override  Tuple<Tabbles_decl.logicalTabbleWithInitData,Tabbles_decl.HtwaHandle> Invoke (Tabbles_decl.logicalTabbleWithInitData ak) {
    return ( Tuple.Create(ak,Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none)));
  }}
 [global::System.Serializable]
 internal class ChildrenEnumeratorSource2 : FSharpFunc<Unit,IEnumerator> {
   [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
   
   public UIElementCollection inputSequence;
    /// <summary>
    /// Together with EnumeratorMoveNext9 and EnumeratorCurrentElement4, this supplies the three
    /// functions EnumerateFromFunctions needs to walk the non-generic UIElementCollection as a
    /// typed sequence.
    /// </summary>
    internal ChildrenEnumeratorSource2 (UIElementCollection inputSequence) {
      this.inputSequence = inputSequence;
    }
    public override IEnumerator Invoke (Unit unitVar) {
      return inputSequence.GetEnumerator ();
    }
  }

  [global::System.Serializable]
  internal class EnumeratorMoveNext9 : FSharpFunc<IEnumerator,bool> {
    internal EnumeratorMoveNext9 () {}
    public override bool Invoke (IEnumerator enumerator) {
      return enumerator.MoveNext ();
    }
  }

  [global::System.Serializable]
  internal class EnumeratorCurrentElement4 : FSharpFunc<IEnumerator,UIElement> {
    internal EnumeratorCurrentElement4 () {}
    public override UIElement Invoke (IEnumerator enumerator) {
      return ((UIElement)enumerator.Current);
    }
  }


// Autogenerated from implementation of .NET IEnumerable<_> interface on closure, 
// with additional resumption points giving access to generator local state. 
  [global::System.Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TabbleSearchSource : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData> {
    /// <summary>
    /// Only wnd is carried into fresh enumerators. All the other fields are per-enumeration state
    /// of this machine.
    /// </summary>
    public  wnd_quick_combine wnd;
    public  UIElement currentChild;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerator<UIElement> @enum;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Tabbles_decl.logicalTabbleWithInitData currentTabble;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.logicalTabbleWithInitData> enum0;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int pc;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Tabbles_decl.logicalTabbleWithInitData current;
    public TabbleSearchSource (wnd_quick_combine wnd,UIElement currentChild,IEnumerator<UIElement> @enum,Tabbles_decl.logicalTabbleWithInitData currentTabble,IEnumerator<Tabbles_decl.logicalTabbleWithInitData> enum0,int pc,Tabbles_decl.logicalTabbleWithInitData current) {
      this.wnd = wnd;
      this.currentChild = currentChild;
      this.@enum = @enum;
      this.currentTabble = currentTabble;
      this.enum0 = enum0;
      this.pc = pc;
      this.current = current;
    }
    /// <summary>
    /// Returns 1 with current set when an item is yielded, and 0 at the end. Entry with pc 1 skips
    /// straight to finishing. Trace for children [tree A, button B]: the first call opens the outer
    /// enumerator, finds A, yields its tabble and stops at pc 3. The second call disposes A's
    /// singleton enumerator and gets an empty sequence for B. It then reaches the end of the
    /// children, disposes the outer enumerator, sets pc 4 and returns 0.
    /// </summary>
    public override int GenerateNext (ref IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next) {
      int resumeAt = pc;
      if (resumeAt == 4) {
        current = null;
        return 0;
      }
      if (resumeAt != 1) {
        if (resumeAt == 3) {
          currentTabble = null;
        } else if (resumeAt != 2) {
          // The children collection is read only at the first GenerateNext, so the sequence
          // reflects the panel at enumeration time, not at creation.
          @enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator,UIElement> (new  ChildrenEnumeratorSource2 (wnd.ts.wp_tabbles.Children), new  EnumeratorMoveNext9 (), new  EnumeratorCurrentElement4 ()).GetEnumerator ();
          pc = 1;
        }
        bool readInner = resumeAt == 3;
        bool closeInner = resumeAt == 2 || resumeAt == 3;
        while (true) {
          if (readInner && enum0.MoveNext ()) {
            currentTabble = enum0.Current;
            pc = 3;
            current = currentTabble;
            return 1;
          }
          if (closeInner) {
            pc = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.logicalTabbleWithInitData>> (enum0);
            enum0 = null;
            currentChild = null;
          }
          if (!@enum.MoveNext ()) {
            break;
          }
          currentChild = @enum.Current;
          var matchValue = currentChild as ucTabbleTree;
          IEnumerable<Tabbles_decl.logicalTabbleWithInitData> items;
          if (matchValue != null) {
            // Each ucTabbleTree child gives exactly one item built from its m_ak and
            // mInitTabbleElementData; any other child gives an empty sequence and is skipped.
            items = SeqModule.Singleton<Tabbles_decl.logicalTabbleWithInitData> (new  Tabbles_decl.logicalTabbleWithInitData (matchValue.m_ak, matchValue.mInitTabbleElementData));
          } else {
            items = SeqModule.Empty<Tabbles_decl.logicalTabbleWithInitData> ();
          }
          enum0 = items.GetEnumerator ();
          pc = 2;
          readInner = true;
          closeInner = true;
        }
      }
      pc = 4;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>> (@enum);
      @enum = null;
      pc = 4;
      current = null;
      return 0;
    }
    /// <summary>
    /// Disposes the inner enumerator first (states 2 and 3), then the outer one, until pc reaches
    /// 4. pc is advanced before each Dispose, so a throwing Dispose is not retried. The last
    /// exception caught is rethrown after cleanup.
    /// </summary>
    public override void Close () {
      Exception e = null;
      while (pc != 4) {
        try {
          if (pc != 0 && pc != 1) {
            pc = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.logicalTabbleWithInitData>> (enum0);
          }
          if (pc == 1) {
            pc = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>> (@enum);
          }
          pc = 4;
          current = null;
        } catch (Exception ex) {
          e = ex;
        }
      }
      if (e != null) {
        throw e;
      }
    }
    /// <summary>
    /// True only in states 1 to 3, the states in which an enumerator may still need disposing.
    /// </summary>
    public override bool CheckClose {
      get {
        return pc != 0 && pc != 4;
      }
    }
    public override Tabbles_decl.logicalTabbleWithInitData LastGenerated {
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get {
        return current;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator () {
      return new TabbleSearchSource (wnd, (UIElement)null, (IEnumerator<UIElement>)null, (Tabbles_decl.logicalTabbleWithInitData)null, (IEnumerator<Tabbles_decl.logicalTabbleWithInitData>)null, 0, (Tabbles_decl.logicalTabbleWithInitData)null);
    }
  }
 [global::System.Serializable]
 internal class ToAkMapper : FSharpFunc<Tuple<Tabbles_decl.logicalTabbleWithInitData,Tabbles_decl.HtwaHandle>,Misc.AkEntry> {
    internal ToAkMapper () {}
    /// <summary>
    /// The HtwaHandle in the pair is ignored. The AkEntry reuses ltiLt and ltiDat, targeting the
    /// dialog canvas with AkpOther placement.
    /// </summary>
    public override Misc.AkEntry Invoke (Tuple<Tabbles_decl.logicalTabbleWithInitData,Tabbles_decl.HtwaHandle> tupledArg) {
      var ak = tupledArg.Item1;
      return new  Misc.AkEntry (ak.ltiLt, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, ak.ltiDat);
    }
  }
 [global::System.Serializable]
 internal class PanelChildrenEnumeratorSource : FSharpFunc<Unit,IEnumerator> {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    public UIElementCollection inputSequence;
    internal PanelChildrenEnumeratorSource (UIElementCollection inputSequence) {
      this.inputSequence = inputSequence;
    }
    public override IEnumerator Invoke (Unit unitVar) {
      return inputSequence.GetEnumerator ();
    }
  }


  [global::System.Serializable]
  internal class PanelChildrenMoveNext : FSharpFunc<IEnumerator,bool> {
    internal PanelChildrenMoveNext () {}
    public override bool Invoke (IEnumerator enumerator) {
      return enumerator.MoveNext ();
    }
  }

  [global::System.Serializable]
  internal class PanelChildrenCurrent : FSharpFunc<IEnumerator,UIElement> {
    internal PanelChildrenCurrent () {}
    public override UIElement Invoke (IEnumerator enumerator) {
      return ((UIElement)enumerator.Current);
    }
  }


// Autogenerated from implementation of .NET IEnumerable<_> interface on closure, 
// with additional resumption points giving access to generator local state. 
  [global::System.Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TreeTabbleSequenceGenerator : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ucTabbleTree> {
    /// <summary>
    /// Same state machine as TabbleSearchSource, over ts.wp_tabbles.Children, but it yields the
    /// ucTabbleTree controls themselves.
    /// </summary>
    public  uc_quick_tabble_selector ts;
    public  UIElement currentChild;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerator<UIElement> @enum;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public ucTabbleTree currentTree;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerator<ucTabbleTree> enum0;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int pc;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public ucTabbleTree current;
    public TreeTabbleSequenceGenerator (uc_quick_tabble_selector ts,UIElement currentChild,IEnumerator<UIElement> @enum,ucTabbleTree currentTree,IEnumerator<ucTabbleTree> enum0,int pc,ucTabbleTree current) {
      this.ts = ts;
      this.currentChild = currentChild;
      this.@enum = @enum;
      this.currentTree = currentTree;
      this.enum0 = enum0;
      this.pc = pc;
      this.current = current;
    }
    /// <summary>
    /// Pc values and the return convention match TabbleSearchSource.GenerateNext: 1 when a tree
    /// control is yielded, 0 at the end.
    /// </summary>
    public override int GenerateNext (ref IEnumerable<ucTabbleTree> next) {
      int resumeAt = pc;
      if (resumeAt == 4) {
        current = null;
        return 0;
      }
      if (resumeAt != 1) {
        if (resumeAt == 3) {
          currentTree = null;
        } else if (resumeAt != 2) {
          @enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator,UIElement> (new  PanelChildrenEnumeratorSource (ts.wp_tabbles.Children), new  PanelChildrenMoveNext (), new  PanelChildrenCurrent ()).GetEnumerator ();
          pc = 1;
        }
        bool readInner = resumeAt == 3;
        bool closeInner = resumeAt == 2 || resumeAt == 3;
        while (true) {
          if (readInner && enum0.MoveNext ()) {
            currentTree = enum0.Current;
            pc = 3;
            current = currentTree;
            return 1;
          }
          if (closeInner) {
            pc = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ucTabbleTree>> (enum0);
            enum0 = null;
            currentChild = null;
          }
          if (!@enum.MoveNext ()) {
            break;
          }
          currentChild = @enum.Current;
          var matchValue = currentChild as ucTabbleTree;
          IEnumerable<ucTabbleTree> items;
          if (matchValue != null) {
            // A child that is a ucTabbleTree is yielded as is; other children give an empty
            // sequence.
            items = SeqModule.Singleton<ucTabbleTree> (matchValue);
          } else {
            items = SeqModule.Empty<ucTabbleTree> ();
          }
          enum0 = items.GetEnumerator ();
          pc = 2;
          readInner = true;
          closeInner = true;
        }
      }
      pc = 4;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>> (@enum);
      @enum = null;
      pc = 4;
      current = null;
      return 0;
    }
    /// <summary>
    /// Cleanup order and exception handling match TabbleSearchSource.Close.
    /// </summary>
    public override void Close () {
      Exception e = null;
      while (pc != 4) {
        try {
          if (pc != 0 && pc != 1) {
            pc = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ucTabbleTree>> (enum0);
          }
          if (pc == 1) {
            pc = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>> (@enum);
          }
          pc = 4;
          current = null;
        } catch (Exception ex) {
          e = ex;
        }
      }
      if (e != null) {
        throw e;
      }
    }
    public override bool CheckClose {
      get {
        return pc != 0 && pc != 4;
      }
    }
    public override ucTabbleTree LastGenerated {
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get {
        return current;
      }
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override IEnumerator<ucTabbleTree> GetFreshEnumerator () {
      return new TreeTabbleSequenceGenerator (ts, (UIElement)null, (IEnumerator<UIElement>)null, (ucTabbleTree)null, (IEnumerator<ucTabbleTree>)null, 0, (ucTabbleTree)null);
    }
  }
 [global::System.Serializable]
 internal class IsPtsTabblePredicate : FSharpFunc<Tabbles_decl.logicalTabbleWithInitData,bool> {
    internal IsPtsTabblePredicate () {}
    /// <summary>
    /// True only for a Pts whose item has Tag 0; every other case gives false.
    /// </summary>
    public override bool Invoke (Tabbles_decl.logicalTabbleWithInitData ak) {
      var unop =  ak.ltiLt;
      if (unop is Tabbles_decl.phTabble.Pts) {
          var _unop = ((Tabbles_decl.phTabble.Pts)unop).Item;
          // Tag on an F# union value is the index of its case in declaration order, so 0 selects
          // the first case of Item's type.
          return _unop.Tag == 0;

      }
      return false;}
  }
 [global::System.Serializable]
 internal partial class RecentTabblesLoader : FSharpFunc<Unit,Tuple<FSharpList<Tabbles_decl.logicalTabbleWithInitData>,FSharpList<ucTabbleTree>>> {
    /// <summary>
    /// State captured for the loader's Invoke, which returns a list of tabbles and a list of
    /// ucTabbleTree controls. It holds a Boolean flag, the selector whose wp_tabbles panel holds
    /// tree controls, and a list of tabbles.
    /// </summary>
    public bool devoVedereSoloTabbleNormaliLocali;
public uc_quick_tabble_selector ts;
    public FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat; 
 }
}
