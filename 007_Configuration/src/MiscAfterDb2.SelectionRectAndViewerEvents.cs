/*
 * Supplies the small function objects that MiscAfterDb2 hands to F# list and sequence operations
 * and to event wiring, covering rectangle selection, dragging and image-viewer windows. The
 * hit-test objects each hold one selection rectangle's corners, edges and ScreenRect plus a file
 * panel. They test each file item or tabble control against that rectangle through
 * elementOverlapsSelectionRect, while other filters drop ctInDbFormat values already in a list and
 * tabbles already active in a panel. The viewer objects come in add/remove pairs for Closing,
 * SizeChanged, StateChanged and button Click, with factories that wrap a curried callback in a
 * standard delegate. On close, a viewer removes itself from the shared Misc.g_ivs list, and
 * resizing or state changes write into application settings and g_pic_viewer_window_state.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using BelmeVan;
using System.ComponentModel;

public static partial class MiscAfterDb2{

/// <summary>
/// Starts a drag from the tabble's ist_uiel that carries DataObject and offers Copy or Link. WPF's
/// DoDragDrop does not return until the drop ends, so invoking this blocks the caller for the whole
/// drag; the result is unit either way.
/// </summary>
[Serializable]
internal class DragTabbleAction:FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>{
public BelmeVan.ISelectableTabble Tabble;
public BelmeVan.AkDataObject DataObject;

internal DragTabbleAction(BelmeVan.ISelectableTabble ist,BelmeVan.AkDataObject dob){
this.Tabble=ist;
this.DataObject=dob;
}

public override Microsoft.FSharp.Core.Unit Invoke( Microsoft.FSharp.Core.Unit unitVar0){
{
Microsoft.FSharp.Core.Unit result=null;
System.Windows.DragDropEffects effects=System.Windows.DragDrop.DoDragDrop(Tabble.ist_uiel,DataObject,System.Windows.DragDropEffects.Copy|System.Windows.DragDropEffects.Link);
return result;}}}

/// <summary>
/// Point filter that is true when p lies in the captured rect, as rectContainsPoint decides. The
/// rectangle is fixed at construction, so one instance can test many points against the same
/// selection.
/// </summary>
[Serializable]
internal class RectContainsPointFilter:FSharpFunc<System.Windows.Point,bool>{
public Misc.ScreenRect rect;

internal RectContainsPointFilter(Misc.ScreenRect rect){
this.rect=rect;
}

public override bool Invoke( System.Windows.Point p){
{
return MiscAfterDb2.rectContainsPoint(p,rect);
}}}

/// <summary>
/// Runs the same test as RectContainsPointFilter, with the rectangle stored as rect_file. Any
/// change to the containment rule belongs in rectContainsPoint, so both filters stay in step.
/// </summary>
[Serializable]
internal class FileRectContainsPointFilter:FSharpFunc<System.Windows.Point,bool>{
public Misc.ScreenRect rect_file;

internal FileRectContainsPointFilter(Misc.ScreenRect rect_file){
this.rect_file=rect_file;
}

public override bool Invoke( System.Windows.Point p){
{
return MiscAfterDb2.rectContainsPoint(p,rect_file);
}}}

/// <summary>
/// Checks one fixed edge against each edge passed in, calling Misc.edges_crossing with the captured
/// edge first. EdgeCrossesAnyFilter builds one of these for each candidate edge.
/// </summary>
[Serializable]
internal class EdgeCrossingFilter:FSharpFunc<Misc.Edge,bool>{
public Misc.Edge Edge;

internal EdgeCrossingFilter(Misc.Edge e1){
this.Edge=e1;
}

public override bool Invoke( Misc.Edge e2){
{
return Misc.edges_crossing(Edge,e2);
}}}

/// <summary>
/// True when the given edge crosses at least one of the four captured rectangle edges. The list is
/// rebuilt on every call in the order left, right, top, bottom. Exists stops at the first crossing,
/// so for an edge that crosses the left side the other three are never tested.
/// </summary>
[Serializable]
internal class EdgeCrossesAnyFilter:FSharpFunc<Misc.Edge,bool>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Misc.Edge EdgeLeft;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Misc.Edge EdgeRight;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Misc.Edge EdgeTop;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Misc.Edge EdgeBottom;

internal EdgeCrossesAnyFilter(Misc.Edge r_e_l,Misc.Edge r_e_r,Misc.Edge r_e_t,Misc.Edge r_e_b){
this.EdgeLeft=r_e_l;
this.EdgeRight=r_e_r;
this.EdgeTop=r_e_t;
this.EdgeBottom=r_e_b;
}

public override bool Invoke( Misc.Edge e1){
{
return SeqModule.Exists<Misc.Edge>(new MiscAfterDb2.EdgeCrossingFilter(e1),(IEnumerable<Misc.Edge>)FSharpList<Misc.Edge>.Cons(EdgeLeft,FSharpList<Misc.Edge>.Cons(EdgeRight,FSharpList<Misc.Edge>.Cons(EdgeTop,FSharpList<Misc.Edge>.Cons(EdgeBottom,FSharpList<Misc.Edge>.Empty)))));
}}}

/// <summary>
/// Selection hit test for file items. It carries the selection rectangle's four corners, four edges
/// and ScreenRect together with the file panel, and asks elementOverlapsSelectionRect whether the
/// item's ifi_fwel overlaps them. Values go to that call in the order the constructor receives
/// them, so swapping constructor arguments silently changes which corner or side is checked.
/// </summary>
[Serializable]
internal class FileItemHitTest:FSharpFunc<BelmeVan.i_file_item,bool>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public BelmeVan.wnd_file_panel FilePanel;
public System.Windows.Point rtl;
public System.Windows.Point TopRight;
public System.Windows.Point BottomLeft;
public System.Windows.Point BottomRight;
public Misc.Edge EdgeLeft;
public Misc.Edge EdgeRight;
public Misc.Edge EdgeTop;
public Misc.Edge EdgeBottom;
public Misc.ScreenRect rect;

/// <summary>
/// Each parameter is stored unchanged. rtl keeps its parameter name, while rtr, rbl and rbr become
/// TopRight, BottomLeft and BottomRight, and r_e_l to r_e_b become the left, right, top and bottom
/// edges.
/// </summary>
internal FileItemHitTest(BelmeVan.wnd_file_panel fp,System.Windows.Point rtl,System.Windows.Point rtr,System.Windows.Point rbl,System.Windows.Point rbr,Misc.Edge r_e_l,Misc.Edge r_e_r,Misc.Edge r_e_t,Misc.Edge r_e_b,Misc.ScreenRect rect){
this.FilePanel=fp;
this.rtl=rtl;
this.TopRight=rtr;
this.BottomLeft=rbl;
this.BottomRight=rbr;
this.EdgeLeft=r_e_l;
this.EdgeRight=r_e_r;
this.EdgeTop=r_e_t;
this.EdgeBottom=r_e_b;
this.rect=rect;
}

public override bool Invoke( BelmeVan.i_file_item cti){
{
return MiscAfterDb2.elementOverlapsSelectionRect(FilePanel,rtl,TopRight,BottomLeft,BottomRight,EdgeLeft,EdgeRight,EdgeTop,EdgeBottom,cti.ifi_fwel,rect);
}}}

/// <summary>
/// Calls the candidate's Equals overload with F#'s GenericEqualityComparer, so the match follows
/// the type's own structural equality rather than object identity.
/// </summary>
[Serializable]
internal class CtEqualityTest:FSharpFunc<Tabbles_decl.ctInDbFormat,bool>{
public Tabbles_decl.ctInDbFormat Ct;

internal CtEqualityTest(Tabbles_decl.ctInDbFormat ct){
this.Ct=ct;
}

public override bool Invoke( Tabbles_decl.ctInDbFormat ct1){
{
return ct1.Equals((object)Ct,LanguagePrimitives.GenericEqualityComparer);
}}}

/// <summary>
/// Keeps a ctInDbFormat only if no entry of ct_already_sel equals it under CtEqualityTest, and an
/// empty list keeps everything. Example: with ct_already_sel = [a; b], a candidate equal to b gives
/// false and one equal to neither gives true. The whole list is scanned for each candidate until a
/// match is found.
/// </summary>
[Serializable]
internal class CtNotAlreadySelected:FSharpFunc<Tabbles_decl.ctInDbFormat,bool>{
public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> ct_already_sel;

internal CtNotAlreadySelected(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> ct_already_sel){
this.ct_already_sel=ct_already_sel;
}

public override bool Invoke( Tabbles_decl.ctInDbFormat ct){
{
return !SeqModule.Exists<Tabbles_decl.ctInDbFormat>(new MiscAfterDb2.CtEqualityTest(ct),ct_already_sel);
}}}

/// <summary>
/// Projects a file item to its ifi_ct, so a list of file items can be mapped to the ctInDbFormat
/// values that CtNotAlreadySelected tests.
/// </summary>
[Serializable]
internal class FileItemCtSelector:FSharpFunc<BelmeVan.i_file_item,Tabbles_decl.ctInDbFormat>{

internal FileItemCtSelector(){
}

public override Tabbles_decl.ctInDbFormat Invoke( BelmeVan.i_file_item cti){
{
return cti.ifi_ct;
}}}

/// <summary>
/// Performs the same overlap test as FileItemHitTest on a tabble control's tc_fwel instead of a
/// file item's ifi_fwel. Keep the two in step if the rectangle data passed to
/// elementOverlapsSelectionRect changes.
/// </summary>
[Serializable]
internal class TabbleControlHitTest:FSharpFunc<BelmeVan.TabbleControl,bool>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public BelmeVan.wnd_file_panel FilePanel;
public System.Windows.Point rtl;
public System.Windows.Point TopRight;
public System.Windows.Point BottomLeft;
public System.Windows.Point BottomRight;
public Misc.Edge EdgeLeft;
public Misc.Edge EdgeRight;
public Misc.Edge EdgeTop;
public Misc.Edge EdgeBottom;
public Misc.ScreenRect rect;

internal TabbleControlHitTest(BelmeVan.wnd_file_panel fp,System.Windows.Point rtl,System.Windows.Point rtr,System.Windows.Point rbl,System.Windows.Point rbr,Misc.Edge r_e_l,Misc.Edge r_e_r,Misc.Edge r_e_t,Misc.Edge r_e_b,Misc.ScreenRect rect){
this.FilePanel=fp;
this.rtl=rtl;
this.TopRight=rtr;
this.BottomLeft=rbl;
this.BottomRight=rbr;
this.EdgeLeft=r_e_l;
this.EdgeRight=r_e_r;
this.EdgeTop=r_e_t;
this.EdgeBottom=r_e_b;
this.rect=rect;
}

public override bool Invoke( BelmeVan.TabbleControl tc){
{
return MiscAfterDb2.elementOverlapsSelectionRect(FilePanel,rtl,TopRight,BottomLeft,BottomRight,EdgeLeft,EdgeRight,EdgeTop,EdgeBottom,tc.tc_fwel,rect);
}}}

/// <summary>
/// Turns a tabble control into an ActiveTabbleEntry for this file panel. The entry holds the
/// control's ak, the value htwa_of_wctpti computes from the control's ist_wctpti and ist with
/// Some(FilePanel) as the panel, and the ist itself.
/// </summary>
[Serializable]
internal class TabbleControlToSa:FSharpFunc<BelmeVan.TabbleControl,BelmeVan.ActiveTabbleEntry>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public BelmeVan.wnd_file_panel FilePanel;

internal TabbleControlToSa(BelmeVan.wnd_file_panel fp){
this.FilePanel=fp;
}

public override BelmeVan.ActiveTabbleEntry Invoke( BelmeVan.TabbleControl tc){
{
return new BelmeVan.ActiveTabbleEntry(tc.ak,Misc.htwa_of_wctpti(tc.tc_ist.ist_wctpti,tc.tc_ist,FSharpOption<BelmeVan.wnd_file_panel>.Some(FilePanel)),tc.tc_ist);
}}}

/// <summary>
/// True when an entry's sa_ak equals the captured control's ak under F# generic equality, with the
/// entry's key on the left of the comparison.
/// </summary>
[Serializable]
internal class SaAkMatch:FSharpFunc<BelmeVan.ActiveTabbleEntry,bool>{
public BelmeVan.TabbleControl Tabble;

internal SaAkMatch(BelmeVan.TabbleControl tc){
this.Tabble=tc;
}

public override bool Invoke( BelmeVan.ActiveTabbleEntry sa){
{
Tabbles_decl.phTabble entryAk=sa.sa_ak;
Tabbles_decl.phTabble controlAk=Tabble.ak;
return entryAk.Equals((object)controlAk,LanguagePrimitives.GenericEqualityComparer);
}}}

/// <summary>
/// Keeps a tabble control only when FilePanel.sas has no entry whose sa_ak equals the control's ak,
/// so controls already active in the panel are left out. sas is enumerated afresh for each control
/// and the scan stops at the first match.
/// </summary>
[Serializable]
internal class TabbleNotInPanel:FSharpFunc<BelmeVan.TabbleControl,bool>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public BelmeVan.wnd_file_panel FilePanel;

internal TabbleNotInPanel(BelmeVan.wnd_file_panel fp){
this.FilePanel=fp;
}

public override bool Invoke( BelmeVan.TabbleControl tc){
{
return !SeqModule.Exists<BelmeVan.ActiveTabbleEntry>(new MiscAfterDb2.SaAkMatch(tc),FilePanel.sas);
}}}

/// <summary>
/// Subscribes a delegate to the viewer's Closing event. ImageViewerRemoveClosing must later get
/// that same delegate instance, because event removal matches the delegate's target and method, and
/// each handler from ClosingHandlerFactory wraps a new invoker.
/// </summary>
[Serializable]
internal class ImageViewerAddClosing:FSharpFunc<System.ComponentModel.CancelEventHandler,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal ImageViewerAddClosing(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.ComponentModel.CancelEventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
var handler=eventDelegate;
Viewer.Closing+=handler;
return result;}}}

/// <summary>
/// Unsubscribes from Closing. Passing a delegate that was never added leaves the event unchanged.
/// </summary>
[Serializable]
internal class ImageViewerRemoveClosing:FSharpFunc<System.ComponentModel.CancelEventHandler,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal ImageViewerRemoveClosing(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.ComponentModel.CancelEventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
var handler=eventDelegate;
Viewer.Closing-=handler;
return result;}}}

/// <summary>
/// Adapts a curried F# callback, taking the sender and then the CancelEventArgs, to the
/// two-argument shape of CancelEventHandler. InvokeFast applies both arguments in one call where
/// the callback supports it, instead of applying them one at a time.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class ClosingHandlerInvoker{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.ComponentModel.CancelEventArgs,Microsoft.FSharp.Core.Unit>> callback;

public ClosingHandlerInvoker(Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.ComponentModel.CancelEventArgs,Microsoft.FSharp.Core.Unit>> callback){
this.callback=callback;
}

internal void Invoke( object sender, System.ComponentModel.CancelEventArgs e){
{
Microsoft.FSharp.Core.FSharpFunc<object,System.ComponentModel.CancelEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
}}}

/// <summary>
/// Builds a CancelEventHandler around a callback. Each call makes a new ClosingHandlerInvoker, so
/// two handlers built from the same callback are different delegates and cannot remove each other
/// from an event.
/// </summary>
[Serializable]
internal class ClosingHandlerFactory:FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.ComponentModel.CancelEventArgs,Microsoft.FSharp.Core.Unit>>,System.ComponentModel.CancelEventHandler>{

internal ClosingHandlerFactory(){
}

public override System.ComponentModel.CancelEventHandler Invoke( Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.ComponentModel.CancelEventArgs,Microsoft.FSharp.Core.Unit>> callback){
{
ClosingHandlerInvoker invoker=new MiscAfterDb2.ClosingHandlerInvoker(callback);
System.ComponentModel.CancelEventHandler handler=new System.ComponentModel.CancelEventHandler(invoker.Invoke);
return handler;}}}

/// <summary>
/// Filter predicate that keeps every viewer not equal to the captured one under F# generic
/// equality.
/// </summary>
[Serializable]
internal class ViewerNotEqual:FSharpFunc<BelmeVan.wnd_image_viewer,bool>{
public BelmeVan.wnd_image_viewer Viewer;

internal ViewerNotEqual(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override bool Invoke( BelmeVan.wnd_image_viewer iv1){
{
return !Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<BelmeVan.wnd_image_viewer>(iv1,Viewer);
}}}

/// <summary>
/// Rewrites the shared Misc.g_ivs list without the captured viewer. The filter drops every matching
/// entry, so duplicates of the viewer all go, and a viewer that is absent leaves a list with the
/// same contents. Reading g_ivs and assigning it back are separate steps, and
/// RemoveViewerInCriticalSection passes this work to Tabbles_decl.critSec rather than calling it
/// directly.
/// </summary>
[Serializable]
internal class RemoveViewerFromList:FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal RemoveViewerFromList(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( Microsoft.FSharp.Core.Unit unitVar0){
{
Microsoft.FSharp.Core.Unit result=null;
Misc.g_ivs=ListModule.Filter<BelmeVan.wnd_image_viewer>(new MiscAfterDb2.ViewerNotEqual(Viewer),Misc.g_ivs);
return result;}}}

/// <summary>
/// Wraps RemoveViewerFromList in a call to Tabbles_decl.critSec and returns critSec's unit result.
/// </summary>
[Serializable]
internal class RemoveViewerInCriticalSection:FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal RemoveViewerInCriticalSection(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( Microsoft.FSharp.Core.Unit unitVar0){
{
return Tabbles_decl.critSec<Microsoft.FSharp.Core.Unit>(new MiscAfterDb2.RemoveViewerFromList(Viewer));
}}}

/// <summary>
/// Closing handler for one viewer. It ignores sender and args and never sets Cancel, so the window
/// still closes, and it hands the removal of the viewer from Misc.g_ivs to Misc.execInThread.
/// Whether the removal has finished when the handler returns depends on execInThread.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class ViewerClosingHandler{
public BelmeVan.wnd_image_viewer Viewer;

public ViewerClosingHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

internal void Invoke( object sender, System.ComponentModel.CancelEventArgs e){
{
Misc.execInThread.Invoke(new MiscAfterDb2.RemoveViewerInCriticalSection(Viewer));
}}}

/// <summary>
/// Subscribes a SizeChanged handler on the viewer. Pair it with RemoveSizeChangedHandler and the
/// same delegate instance, or the handler stays attached.
/// </summary>
[Serializable]
internal class AddSizeChangedHandler:FSharpFunc<System.Windows.SizeChangedEventHandler,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal AddSizeChangedHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.Windows.SizeChangedEventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
var handler=eventDelegate;
Viewer.SizeChanged+=handler;
return result;}}}

/// <summary>
/// Detaches a SizeChanged handler. Only a delegate equal to one previously added has any effect.
/// </summary>
[Serializable]
internal class RemoveSizeChangedHandler:FSharpFunc<System.Windows.SizeChangedEventHandler,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal RemoveSizeChangedHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.Windows.SizeChangedEventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
var handler=eventDelegate;
Viewer.SizeChanged-=handler;
return result;}}}

/// <summary>
/// Adapts a curried callback to SizeChangedEventHandler, built the same way as
/// ClosingHandlerInvoker.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class SizeChangedInvoker{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.SizeChangedEventArgs,Microsoft.FSharp.Core.Unit>> callback;

public SizeChangedInvoker(Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.SizeChangedEventArgs,Microsoft.FSharp.Core.Unit>> callback){
this.callback=callback;
}

internal void Invoke( object sender, System.Windows.SizeChangedEventArgs e){
{
Microsoft.FSharp.Core.FSharpFunc<object,System.Windows.SizeChangedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
}}}

/// <summary>
/// Wraps a callback in a fresh SizeChangedInvoker and a new delegate on every call.
/// </summary>
[Serializable]
internal class SizeChangedHandlerFactory:FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.SizeChangedEventArgs,Microsoft.FSharp.Core.Unit>>,System.Windows.SizeChangedEventHandler>{

internal SizeChangedHandlerFactory(){
}

public override System.Windows.SizeChangedEventHandler Invoke( Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.SizeChangedEventArgs,Microsoft.FSharp.Core.Unit>> callback){
{
SizeChangedInvoker invoker=new MiscAfterDb2.SizeChangedInvoker(callback);
System.Windows.SizeChangedEventHandler handler=new System.Windows.SizeChangedEventHandler(invoker.Invoke);
return handler;}}}

/// <summary>
/// Saves the viewer's actual size as the default size in App.Configuration.AppSettings, but only
/// while the window is in the Normal state, so maximizing or minimizing does not overwrite the
/// remembered size. Example: resizing a normal window to 800 by 600 stores Width 800 and Height
/// 600; maximizing afterwards raises SizeChanged but stores nothing.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class ViewerSizeChangedHandler{
public BelmeVan.wnd_image_viewer Viewer;

public ViewerSizeChangedHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

internal void Invoke( object sender, System.Windows.SizeChangedEventArgs e){
{
if(Viewer.WindowState!=System.Windows.WindowState.Normal){return;}
App.Configuration.AppSettings.DefaultSize.Width=Viewer.ActualWidth;
App.Configuration.AppSettings.DefaultSize.Height=Viewer.ActualHeight;
}}}

/// <summary>
/// Subscribes to the viewer's StateChanged event. Unsubscribe through RemoveStateChangedHandler
/// with the same delegate.
/// </summary>
[Serializable]
internal class AddStateChangedHandler:FSharpFunc<System.EventHandler,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal AddStateChangedHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.EventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
var handler=eventDelegate;
Viewer.StateChanged+=handler;
return result;}}}

[Serializable]
internal class RemoveStateChangedHandler:FSharpFunc<System.EventHandler,Microsoft.FSharp.Core.Unit>{
public BelmeVan.wnd_image_viewer Viewer;

internal RemoveStateChangedHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.EventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
var handler=eventDelegate;
Viewer.StateChanged-=handler;
return result;}}}

/// <summary>
/// Adapts a curried callback to a plain EventHandler, in the same shape as the other invokers.
/// GenericEventHandlerFactory creates one invoker per call.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class GenericEventInvoker{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.EventArgs,Microsoft.FSharp.Core.Unit>> callback;

public GenericEventInvoker(Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.EventArgs,Microsoft.FSharp.Core.Unit>> callback){
this.callback=callback;
}

internal void Invoke( object sender, System.EventArgs e){
{
Microsoft.FSharp.Core.FSharpFunc<object,System.EventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
}}}

[Serializable]
internal class GenericEventHandlerFactory:FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.EventArgs,Microsoft.FSharp.Core.Unit>>,System.EventHandler>{

internal GenericEventHandlerFactory(){
}

public override System.EventHandler Invoke( Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.EventArgs,Microsoft.FSharp.Core.Unit>> callback){
{
GenericEventInvoker invoker=new MiscAfterDb2.GenericEventInvoker(callback);
System.EventHandler handler=new System.EventHandler(invoker.Invoke);
return handler;}}}

/// <summary>
/// On a state change, copies the window state into MiscAfterDb2.g_pic_viewer_window_state only when
/// it is Normal. Any other state returns early, so this handler only ever writes Normal into that
/// field.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class ViewerStateChangedHandler{
public BelmeVan.wnd_image_viewer Viewer;

public ViewerStateChangedHandler(BelmeVan.wnd_image_viewer vi){
this.Viewer=vi;
}

internal void Invoke( object sender, System.EventArgs e){
{
if(Viewer.WindowState!=System.Windows.WindowState.Normal){return;}
MiscAfterDb2.g_pic_viewer_window_state=Viewer.WindowState;
}}}

/// <summary>
/// Subscribes a routed Click handler on the captured button. RemoveButtonClickHandler detaches it
/// only when given the same delegate instance.
/// </summary>
[Serializable]
internal class AddButtonClickHandler:FSharpFunc<System.Windows.RoutedEventHandler,Microsoft.FSharp.Core.Unit>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public System.Windows.Controls.Button eventTarget;

internal AddButtonClickHandler(System.Windows.Controls.Button eventTarget){
this.eventTarget=eventTarget;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.Windows.RoutedEventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
eventTarget.Click+=eventDelegate;
return result;}}}

[Serializable]
internal class RemoveButtonClickHandler:FSharpFunc<System.Windows.RoutedEventHandler,Microsoft.FSharp.Core.Unit>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public System.Windows.Controls.Button eventTarget;

internal RemoveButtonClickHandler(System.Windows.Controls.Button eventTarget){
this.eventTarget=eventTarget;
}

public override Microsoft.FSharp.Core.Unit Invoke( System.Windows.RoutedEventHandler eventDelegate){
{
Microsoft.FSharp.Core.Unit result=null;
eventTarget.Click-=eventDelegate;
return result;}}}

/// <summary>
/// Adapts a curried callback to RoutedEventHandler. RoutedEventHandlerFactory makes a new invoker,
/// and so a distinct delegate, on each call.
/// </summary>
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed class RoutedEventInvoker{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.RoutedEventArgs,Microsoft.FSharp.Core.Unit>> callback;

public RoutedEventInvoker(Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.RoutedEventArgs,Microsoft.FSharp.Core.Unit>> callback){
this.callback=callback;
}

internal void Invoke( object sender, System.Windows.RoutedEventArgs e){
{
Microsoft.FSharp.Core.FSharpFunc<object,System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
}}}

[Serializable]
internal class RoutedEventHandlerFactory:FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.RoutedEventArgs,Microsoft.FSharp.Core.Unit>>,System.Windows.RoutedEventHandler>{

internal RoutedEventHandlerFactory(){
}

public override System.Windows.RoutedEventHandler Invoke( Microsoft.FSharp.Core.FSharpFunc<object,FSharpFunc<System.Windows.RoutedEventArgs,Microsoft.FSharp.Core.Unit>> callback){
{
RoutedEventInvoker invoker=new MiscAfterDb2.RoutedEventInvoker(callback);
System.Windows.RoutedEventHandler handler=new System.Windows.RoutedEventHandler(invoker.Invoke);
return handler;}}}

/// <summary>
/// True when a file item equals the captured one under F# generic equality, with the candidate
/// passed as the first argument.
/// </summary>
[Serializable]
internal class FileItemEqualityTest:FSharpFunc<BelmeVan.i_file_item,bool>{
public BelmeVan.i_file_item FileItem;

internal FileItemEqualityTest(BelmeVan.i_file_item ifi){
this.FileItem=ifi;
}

public override bool Invoke( BelmeVan.i_file_item ifi2){
{
return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<BelmeVan.i_file_item>(ifi2,FileItem);
}}}

/// <summary>
/// Matches a string against the captured extension with String.Equals, an ordinal, case-sensitive
/// comparison. Example: ".jpg" matches ".jpg" but not ".JPG", and two null strings compare equal.
/// </summary>
[Serializable]
internal class ExtensionMatcher:FSharpFunc<string,bool>{
public string Extension;

internal ExtensionMatcher(string ext){
this.Extension=ext;
}

public override bool Invoke( string es){
{
return System.String.Equals(es,Extension);
}}}

[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[System.Runtime.CompilerServices.SpecialName]
internal sealed partial class ViewerBinding{
/// <summary>
/// Carries a viewer, a file panel and the aggiorna_pic_nel_viewer function, which takes a viewer
/// and returns unit, so all three travel together as one value.
/// </summary>
public BelmeVan.wnd_image_viewer Viewer;
public BelmeVan.wnd_file_panel FilePanel;
public Microsoft.FSharp.Core.FSharpFunc<BelmeVan.wnd_image_viewer,Microsoft.FSharp.Core.Unit> aggiorna_pic_nel_viewer;

public ViewerBinding(BelmeVan.wnd_image_viewer vi,BelmeVan.wnd_file_panel fp,FSharpFunc<BelmeVan.wnd_image_viewer,Microsoft.FSharp.Core.Unit> aggiorna_pic_nel_viewer){
this.Viewer=vi;
this.FilePanel=fp;
this.aggiorna_pic_nel_viewer=aggiorna_pic_nel_viewer;
}}}
