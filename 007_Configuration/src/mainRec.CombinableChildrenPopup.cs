/*
 * Builds and shows the popup that lists a clicked tabble's combinable children, together with the
 * F# closure and sequence classes that this click path relies on. TabbleClickHandler2 looks the
 * clicked tabble up in the file panel's suggestedAksTree_ChildrenOf map and sorts the children it
 * finds. It then either shows an info popup or creates a new Popup holding a ucCombinableChildren
 * control, first closing any popup stored in mainSplit2.gPopupCombinableChildren.
 * ChildTupleSequence turns the sorted children into the starting frontier, and AddAkToTreeAction,
 * run through Misc.execInThread, fills the tree and then posts ShowPopupAction to the dispatcher
 * to open the popup. The remaining classes adapt F# callbacks to WPF mouse handlers and attach
 * them to or detach them from a ucTabbleBall.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec 
{
   /// <summary>
   /// Turns a curried F# (sender, args) callback into a MouseButtonEventHandler by wrapping it in a
   /// CloseLabelMouseButtonForwarder and binding that object's Invoke. TabbleClickHandler2 uses it
   /// as the delegate factory when it builds the close label's event.
   /// </summary>
   [Serializable]
   internal class MouseEventHandlerFactory6 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler> 
   {
   internal MouseEventHandlerFactory6() {}
       
   public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
     {
       return new MouseButtonEventHandler(new mainRec.CloseLabelMouseButtonForwarder(callback).Invoke);
     }
   }
   
   /// <summary>
   /// Closes the popup it was built with on any mouse button event it receives. TabbleClickHandler2
   /// attaches one to the close label, so a click there dismisses that specific popup instance.
   /// </summary>
   [Serializable]
   internal sealed class PopupCloseHandler
     {
     public Popup pop;
     public PopupCloseHandler(Popup pop)
       {
         this.pop = pop;
       }

     
     internal void Invoke(object sender, MouseButtonEventArgs e)
       {
         this.pop.IsOpen = false;
       }
     }
   
   /// <summary>
   /// Lazily yields one frontier entry per child in combiChildren: a one-element path holding the
   /// child, no TreeViewItem yet, and labParentsForMoving.LpNotAvailable. For children [c; d] it
   /// yields ([c], None, LpNotAvailable) and then ([d], None, LpNotAvailable). pc holds the resume
   /// point: 0 means not started, 2 means an item was just yielded, and 3 means finished.
   /// </summary>
   [Serializable]
   internal sealed class ChildTupleSequence : GeneratedSequenceBase<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>
     {
     /// <summary>
     /// Source list, kept so that GetFreshEnumerator can start over from it.
     /// </summary>
     public FSharpList<logicalTabbleWithInitData> combiChildren;
     /// <summary>
     /// Child most recently yielded; it is cleared at the start of the next step.
     /// </summary>
     public logicalTabbleWithInitData ch;
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public IEnumerator<logicalTabbleWithInitData> @enum;
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public int pc;
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving> current;
     public ChildTupleSequence(FSharpList<logicalTabbleWithInitData> combiChildren, logicalTabbleWithInitData ch, IEnumerator<logicalTabbleWithInitData> @enum, int pc, Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving> current)
       {
         this.combiChildren = combiChildren;
         this.ch = ch;
         this.@enum = @enum;
         this.pc = pc;
         this.current = current;
       }

     
     /// <summary>
     /// Returns 1 when current holds a new item and 0 when the sequence is done; the next out
     /// parameter is never set. On the first call it opens the enumerator, and on later calls it
     /// resumes from it. A call that finds pc at 1 skips straight to cleanup.
     /// </summary>
     public override int GenerateNext(ref IEnumerable<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> next)
       {
         bool finished = false;
         switch (this.pc)
           {
             case 1:
               finished = true;
               break;
             case 2:
               this.ch = (logicalTabbleWithInitData) null;
               break;
             case 3:
               this.current = (Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>) null;
               return 0;
             default:
               // Reached with pc 0: open the child enumerator. pc reads 1 while MoveNext below
               // runs.
               this.@enum = ((IEnumerable<logicalTabbleWithInitData>) this.combiChildren).GetEnumerator();
               this.pc = 1;
               break;
           }
         if (!finished && this.@enum.MoveNext())
           {
             this.ch = this.@enum.Current;
             this.pc = 2;
             // The missing tree item is written as a null FSharpOption, which is how F# represents
             // None.
             this.current = new Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>(FSharpList<logicalTabbleWithInitData>.Cons(this.ch, FSharpList<logicalTabbleWithInitData>.Empty), (FSharpOption<TreeViewItem>) null, labParentsForMoving.LpNotAvailable);
             return 1;
           }
         // Once the children are exhausted, the enumerator is disposed and released and pc is
         // parked at 3, so any further call returns 0 at once.
         this.pc = 3;
         LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(this.@enum);
         this.@enum = (IEnumerator<logicalTabbleWithInitData>) null;
         this.pc = 3;
         this.current = (Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>) null;
         return 0;
       }

     
     /// <summary>
     /// Loops until pc is 3. Because pc is set to 3 before Dispose, a throwing Dispose still ends
     /// the loop after one pass. A caught exception is unwrapped from RuntimeWrappedException when
     /// needed and rethrown after the loop.
     /// </summary>
     public override void Close()
       {
         Exception exception = (Exception) null;
         while (this.pc != 3)
           {
             try
               {
                 // With pc at 0 no enumerator has been opened yet, so there is nothing to dispose.
                 if (this.pc != 0)
                   {
                     this.pc = 3;
                     LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(this.@enum);
                   }
                 this.pc = 3;
                 this.current = (Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>) null;
               }
             catch (Exception exception1)
               {
                 Exception exception2 = exception1;
                 if (exception1 is System.Runtime.CompilerServices.RuntimeWrappedException)
                   exception2 = (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) exception1).WrappedException;
                 exception = exception2;
               }
           }
         if (exception != null)
           throw exception;
       }

     
     /// <summary>
     /// True only while an enumerator is open (pc 1 or 2), which tells the base class that Close
     /// has work to do.
     /// </summary>
     public override bool CheckClose
       {
         get
           {
             switch (this.pc)
               {
                 case 0:
                 case 3:
                   return false;
                 default:
                   return true;
               }
           }
       }

     
     [DebuggerNonUserCode]
     public override Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving> LastGenerated
       {
         get
           {
             return this.current;
           }
       }

     
     /// <summary>
     /// Each new enumeration gets its own state machine at pc 0 over the same combiChildren, so the
     /// sequence can be enumerated more than once; SeqModule.ToList in TabbleClickHandler2 consumes
     /// it this way.
     /// </summary>
     [DebuggerNonUserCode]
     public override IEnumerator<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> GetFreshEnumerator()
       {
         return new mainRec.ChildTupleSequence(this.combiChildren, (logicalTabbleWithInitData) null, (IEnumerator<logicalTabbleWithInitData>) null, 0, (Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>) null);
       }
     }
   
   /// <summary>
   /// Predicate that is true when the other item wraps the same phTabble as ak, comparing ltiLt
   /// with F# generic equality; the init data is ignored.
   /// </summary>
   [Serializable]
   internal class SameAtomPredicate : FSharpFunc<logicalTabbleWithInitData, bool>
     {
     public logicalTabbleWithInitData ak;
     internal SameAtomPredicate(logicalTabbleWithInitData ak)
       {
         this.ak = ak;
       }

     
     public override bool Invoke(logicalTabbleWithInitData ak2)
       {
         phTabble local = this.ak.ltiLt;
         phTabble local1 = ak2.ltiLt;
         return local.Equals((object) local1, LanguagePrimitives.GenericEqualityComparer);
       }
     }
   
   /// <summary>
   /// Two-argument comparer that orders items by their phTabble through
   /// Misc.atom_comparison_by_name; the init data plays no part.
   /// </summary>
   [Serializable]
   internal class AtomNameComparer : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, logicalTabbleWithInitData, int>
     {
     internal AtomNameComparer() {}
       
     public override int Invoke(logicalTabbleWithInitData x, logicalTabbleWithInitData y)
       {
         return Misc.atom_comparison_by_name((x).ltiLt, (y).ltiLt);
       }
     }
   
   /// <summary>
   /// Yields, for each child of ak, the path extended by ak and then by that child, with the newest
   /// element first. With path [a], ak b and childrenOfAk [c; d], it yields [c; b; a] and then [d;
   /// b; a]. It uses the same pc state machine and cleanup as ChildTupleSequence.
   /// </summary>
   [Serializable]
   internal sealed class ChildPathSequence2 : GeneratedSequenceBase<FSharpList<logicalTabbleWithInitData>>
     {
     public FSharpList<logicalTabbleWithInitData> path;
     public logicalTabbleWithInitData ak;
     public FSharpList<logicalTabbleWithInitData> childrenOfAk;
     public logicalTabbleWithInitData ch;
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public IEnumerator<logicalTabbleWithInitData> @enum;
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public int pc;
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public FSharpList<logicalTabbleWithInitData> current;
     public ChildPathSequence2(FSharpList<logicalTabbleWithInitData> path, logicalTabbleWithInitData ak, FSharpList<logicalTabbleWithInitData> childrenOfAk, logicalTabbleWithInitData ch, IEnumerator<logicalTabbleWithInitData> @enum, int pc, FSharpList<logicalTabbleWithInitData> current)
       {
         this.path = path;
         this.ak = ak;
         this.childrenOfAk = childrenOfAk;
         this.ch = ch;
         this.@enum = @enum;
         this.pc = pc;
         this.current = current;
       }

     
     public override int GenerateNext(ref IEnumerable<FSharpList<logicalTabbleWithInitData>> next)
       {
         bool finished = false;
         switch (this.pc)
           {
             case 1:
               finished = true;
               break;
             case 2:
               this.ch = (logicalTabbleWithInitData) null;
               break;
             case 3:
               this.current = (FSharpList<logicalTabbleWithInitData>) null;
               return 0;
             default:
               this.@enum = ((IEnumerable<logicalTabbleWithInitData>) this.childrenOfAk).GetEnumerator();
               this.pc = 1;
               break;
           }
         if (!finished && this.@enum.MoveNext())
           {
             this.ch = this.@enum.Current;
             this.pc = 2;
             // Builds ch :: ak :: path, so the head of each yielded list is the deepest item.
             this.current = FSharpList<logicalTabbleWithInitData>.Cons(this.ch, FSharpList<logicalTabbleWithInitData>.Cons(this.ak, this.path));
             return 1;
           }
         this.pc = 3;
         LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(this.@enum);
         this.@enum = (IEnumerator<logicalTabbleWithInitData>) null;
         this.pc = 3;
         this.current = (FSharpList<logicalTabbleWithInitData>) null;
         return 0;
       }

     
     public override void Close()
       {
         Exception exception = (Exception) null;
         while (this.pc != 3)
           {
             try
               {
                 if (this.pc != 0)
                   {
                     this.pc = 3;
                     LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(this.@enum);
                   }
                 this.pc = 3;
                 this.current = (FSharpList<logicalTabbleWithInitData>) null;
               }
             catch (Exception exception1)
               {
                 Exception exception2 = exception1;
                 if (exception1 is System.Runtime.CompilerServices.RuntimeWrappedException)
                   exception2 = (Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) exception1).WrappedException;
                 exception = exception2;
               }
           }
         if (exception != null)
           throw exception;
       }

     
     public override bool CheckClose
       {
         get
           {
             switch (this.pc)
               {
                 case 0:
                 case 3:
                   return false;
                 default:
                   return true;
               }
           }
       }

     
     [DebuggerNonUserCode]
     public override FSharpList<logicalTabbleWithInitData> LastGenerated
       {
         get
           {
             return this.current;
           }
       }

     
     [DebuggerNonUserCode]
     public override IEnumerator<FSharpList<logicalTabbleWithInitData>> GetFreshEnumerator()
       {
         return new mainRec.ChildPathSequence2(this.path, this.ak, this.childrenOfAk, (logicalTabbleWithInitData) null, (IEnumerator<logicalTabbleWithInitData>) null, 0, (FSharpList<logicalTabbleWithInitData>) null);
       }
     }
   
   /// <summary>
   /// Puts the control into the popup, opens the popup and gives it keyboard focus; the result of
   /// Focus is discarded. AddAkToTreeAction runs it through RunOnDispatcher.
   /// </summary>
   [Serializable]
   internal class ShowPopupAction : FSharpFunc<Unit, Unit>
     {
     public Popup pop;
     public ucCombinableChildren uc;
     internal ShowPopupAction(Popup pop, ucCombinableChildren uc)
       {
         this.pop = pop;
         this.uc = uc;
       }

     
     public override Unit Invoke(Unit unitVar0)
       {
         this.pop.Child = (UIElement) this.uc;
         this.pop.IsOpen = true;
         bool local = ((UIElement) this.pop).Focus();
         return (Unit) null;
       }
     }
   
   /// <summary>
   /// Captures everything the tree fill needs. Invoke calls addOneAkToTreeCombinableChildren with
   /// the panel's children map and the control's tv. Only after that call returns does it hand
   /// ShowPopupAction to RunOnDispatcher at Normal priority.
   /// </summary>
   [Serializable]
   internal class AddAkToTreeAction : FSharpFunc<Unit, Unit>
     {
     public bool combinable;
     public userData uid;
     public wnd_file_panel fp;
     public Popup pop;
     public ucCombinableChildren uc;
     public Style tviStyle;
     public FSharpList<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> frontier;
     public bool openAll;
     internal AddAkToTreeAction(bool combinable, userData uid, wnd_file_panel fp, Popup pop, ucCombinableChildren uc, Style tviStyle, FSharpList<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> frontier, bool openAll)
       {
         this.combinable = combinable;
         this.uid = uid;
         this.fp = fp;
         this.pop = pop;
         this.uc = uc;
         this.tviStyle = tviStyle;
         this.frontier = frontier;
         this.openAll = openAll;
       }

     
     public override Unit Invoke(Unit unitVar0)
       {
         bool openAll = this.openAll;
         wnd_file_panel local = this.fp;
         
           addOneAkToTreeCombinableChildren(openAll, local.suggestedAksTree_ChildrenOf, this.uc.tv, this.tviStyle, this.frontier, this.pop, this.fp, this.combinable, this.uid);
           // The Unit result of the dispatcher call is returned as this closure's result.
           return Tabbles_decl.RunOnDispatcher<object, Unit>((FSharpOption<FSharpFunc<object, Unit>>) null, System.Windows.Threading.DispatcherPriority.Normal, (FSharpFunc<Unit, Unit>) new mainRec.ShowPopupAction(this.pop, this.uc));
       }
     }
   
   /// <summary>
   /// Click handler for a tabble. It shows the tabble's combinable children in a popup tree, or an
   /// info popup when that tree is not built.
   /// </summary>
   [Serializable]
   internal sealed class TabbleClickHandler2
     {
     public TabbleControl tc;
     public phTabble ak;
     public bool combinable;
     public userData uid;
     public initTabbleElementData dat;
     public wnd_file_panel fp;
     public TabbleClickHandler2(TabbleControl tc, phTabble ak, bool combinable, userData uid, initTabbleElementData dat, wnd_file_panel fp)
       {
         this.tc = tc;
         this.ak = ak;
         this.combinable = combinable;
         this.uid = uid;
         this.dat = dat;
         this.fp = fp;
       }

     
     /// <summary>
     /// Marks the press handled first. It looks up the clicked tabble's children in
     /// suggestedAksTree_ChildrenOf, using an empty set when the key is absent, and sorts them with
     /// TabbleNameSortComparer. The info popup is shown when the map is null, when the child list
     /// is empty, or when the tabble control's ball is null; only otherwise is the children popup
     /// built.
     /// </summary>
     internal void Invoke(object sender, MouseButtonEventArgs e)
       {
         ((RoutedEventArgs) e).Handled = true;
         FSharpList<logicalTabbleWithInitData> val;
         logicalTabbleWithInitData val2 = new logicalTabbleWithInitData(ak, dat);
         Dictionary<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>> itemDefault = this.fp.suggestedAksTree_ChildrenOf;
         FSharpSet<logicalTabbleWithInitData> val3 = Microsoft.FSharp.Collections.SetModule.Empty<logicalTabbleWithInitData>();
         // Misc.itemDefault is passed val3, the empty set, as the default, so for a key it does
         // not find, enumerable is expected to be the empty list.
         FSharpList<logicalTabbleWithInitData> enumerable = Microsoft.FSharp.Collections.SetModule.ToList<logicalTabbleWithInitData>((FSharpSet<logicalTabbleWithInitData>) Misc.itemDefault<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>(itemDefault, val2, val3));
         Microsoft.FSharp.Core.FSharpFunc<logicalTabbleWithInitData, Microsoft.FSharp.Core.FSharpFunc<logicalTabbleWithInitData, int>> comparer = new mainRec.TabbleNameSortComparer();
         val = ListModule.SortWith<logicalTabbleWithInitData>(comparer, enumerable);
         bool tryOpen;
         if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Dictionary<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>>(this.fp.suggestedAksTree_ChildrenOf, (Dictionary<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>) null))
               {
                 // An empty F# list has a null TailOrNull, so this is the no-children test.
                 if (val.TailOrNull == null)
                       tryOpen = true;
                   else
                     tryOpen = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<ucTabbleBall>(this.tc.tcNucleus.itnBall, (ucTabbleBall) null);
               }
             else
               tryOpen = true;
           if (tryOpen)
               popup.showPopupNoLists(Resource1.infoShort, Resource1.toSeeChildrenRefreshWindow, popupKind.PkNormal, Misc.popupColor.PopupColorNormal);
           else
           {
             // Any previously stored children popup is closed and replaced, so at most one popup
             // tracked in mainSplit2.gPopupCombinableChildren stays open.
             Popup popu = new Popup();
             FSharpOption<Popup> a = mainSplit2.gPopupCombinableChildren;
             if (a != null)
               {
                 a.Value.IsOpen = false;
               }
             mainSplit2.gPopupCombinableChildren = FSharpOption<Popup>.Some(popu);
             popu.Placement = PlacementMode.MousePoint;
             // A NaN width and height let WPF size the popup to its content.
             popu.Width = double.NaN;
             popu.Height = double.NaN;
           ucCombinableChildren userControl = new ucCombinableChildren();
             // The close label's mouse event is built from the adder, the remover and
             // MouseEventHandlerFactory6, and a PopupCloseHandler for this popup is added to it,
             // so clicking the label closes this popup.
             TextBlock label = userControl.lblClose;
             ((IDelegateEvent<MouseButtonEventHandler>)RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>)new mainRec.CloseLabelMouseButtonAdder(label), (FSharpFunc<MouseButtonEventHandler, Unit>)new mainRec.CloseLabelMouseButtonRemover(label), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>)new mainRec.MouseEventHandlerFactory6())).AddHandler(new MouseButtonEventHandler(new mainRec.PopupCloseHandler(popu).Invoke));
             // FindResource throws if the style key is not found in the panel's resources.
             Style style = (Style) this.fp.FindResource((object) "TreeViewItemStyleTreeFpanel");
             // The frontier starts as one single-element path per sorted child, kept in sorted
             // order.
             FSharpList<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> frontier = SeqModule.ToList<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>((IEnumerable<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>) new mainRec.ChildTupleSequence(val, (logicalTabbleWithInitData) null, (IEnumerator<logicalTabbleWithInitData>) null, 0, (Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>) null));
             bool openAll;
             wnd_file_panel local = this.fp;
             // A list holding one path, [ak], made of the clicked tabble and its init data.
             FSharpList<FSharpList<logicalTabbleWithInitData>> path = FSharpList<FSharpList<logicalTabbleWithInitData>>.Cons(FSharpList<logicalTabbleWithInitData>.Cons(new logicalTabbleWithInitData(this.ak,this.dat), FSharpList<logicalTabbleWithInitData>.Empty), FSharpList<FSharpList<logicalTabbleWithInitData>>.Empty);
             
               // openAll is true only when MergeTabbleGroups returns less than 18 for this path
               // with 0 as its last argument; the value is passed on to the tree fill.
               openAll = mainRec.MergeTabbleGroups(this.fp, path, 0) < 18;
             // Tree building and popup opening are handed to Misc.execInThread, so this handler
             // can return before the popup is shown.
             Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.AddAkToTreeAction(this.combinable, this.uid, this.fp, popu, userControl, style, frontier, openAll));
           }
       }
     }
   
   /// <summary>
   /// Subscribes a handler to the ball's PreviewMouseLeftButtonDown routed event.
   /// </summary>
   [Serializable]
   internal class AddMouseDownHandler2 : FSharpFunc<MouseButtonEventHandler, Unit>
     {
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public ucTabbleBall eventTarget;
     internal AddMouseDownHandler2(ucTabbleBall eventTarget)
       {
         this.eventTarget = eventTarget;
       }

     
     public override Unit Invoke(MouseButtonEventHandler eventDelegate)
       {
         // Handled presses too: the press handler of the tabble around the ball runs first and
         // marks the press handled.
         ((UIElement) this.eventTarget).AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, eventDelegate, true);
         return (Unit) null;
       }
     }
   
   /// <summary>
   /// Removes a handler from the ball's PreviewMouseLeftButtonDown routed event, which is the event
   /// that both AddMouseDownHandler2 and AttachMouseDownHandler subscribe to.
   /// </summary>
   [Serializable]
   internal class RemoveMouseDownHandler2 : FSharpFunc<MouseButtonEventHandler, Unit>
     {
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public ucTabbleBall eventTarget;
     internal RemoveMouseDownHandler2(ucTabbleBall eventTarget)
       {
         this.eventTarget = eventTarget;
       }

     
     public override Unit Invoke(MouseButtonEventHandler eventDelegate)
       {
         ((UIElement) this.eventTarget).RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, eventDelegate);
         return (Unit) null;
       }
     }
   
   /// <summary>
   /// Adapts a curried F# callback to the (sender, e) delegate shape. InvokeFast passes both
   /// arguments in one call instead of applying them one at a time.
   /// </summary>
   [Serializable]
   internal sealed class CallbackInvoker
     {
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
     public CallbackInvoker(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
       {
         this.callback = callback;
       }

     
     internal void Invoke(object sender, MouseButtonEventArgs e)
       {
         FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
       }
     }
   
   /// <summary>
   /// Builds a MouseButtonEventHandler around a CallbackInvoker for the given callback. Each call
   /// makes a new delegate, so removing a handler needs the same delegate instance that was added.
   /// </summary>
   [Serializable]
   internal class MouseHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
     {
     internal MouseHandlerFactory() {}
       
     public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
       {
         return new MouseButtonEventHandler(new mainRec.CallbackInvoker(callback).Invoke);
       }
     }

   /// <summary>
   /// Subscribes through the CLR PreviewMouseLeftButtonDown event. Unlike AddMouseDownHandler2,
   /// this does not pass handledEventsToo, so presses already marked handled do not reach this
   /// handler.
   /// </summary>
   [Serializable]
   internal class AttachMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
     {
     [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     public ucTabbleBall eventTarget;
     internal AttachMouseDownHandler(ucTabbleBall eventTarget)
       {
         this.eventTarget = eventTarget;
       }

     
     public override Unit Invoke(MouseButtonEventHandler eventDelegate)
       {
         ((UIElement) this.eventTarget).PreviewMouseLeftButtonDown += eventDelegate;
         return (Unit) null;
       }
     }
}
