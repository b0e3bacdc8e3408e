/*
 * Builds the mouse and drag event pieces for a tabble control and its ball. The Attach and Detach
 * classes add or remove a given handler on one element event. The factory classes turn a curried
 * F# callback taking a sender and event args into a WPF MouseEventHandler or DragEventHandler. The
 * closure classes hold a TabbleControl and run 0.1-second scale and color animations on its ball
 * or sensitive nucleus, and handle drag-enter. Any handler a caller adds through an Attach object
 * has to be kept so the same delegate instance can be passed to the matching Detach.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

public static partial class mainRec{
  internal sealed partial class MouseArgsCallbackAdapter{
    /// <summary>
    /// Keeps the curried callback so that Invoke can later apply it to both arguments at once.
    /// </summary>
    public MouseArgsCallbackAdapter(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback=callback;
    }
    /// <summary>
    /// InvokeFast applies the curried function to sender and e in one call, instead of applying
    /// sender first and then calling the function that returns.
    /// </summary>
    internal void Invoke(object sender,MouseEventArgs e) => Microsoft.FSharp.Core.FSharpFunc<object,MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
  }
  /// <summary>
  /// Takes an F# callback and returns a MouseEventHandler bound to a fresh
  /// MouseArgsCallbackAdapter. Each call makes a new delegate that does not compare equal to
  /// earlier ones, so removing a handler needs the exact delegate that was added.
  /// </summary>
  [Serializable]
  internal class MouseArgsHandlerFactory:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>>,MouseEventHandler>{
    internal MouseArgsHandlerFactory() : base() {
    }
    /// <summary>
    /// The returned delegate's target is the new adapter, so the callback stays reachable for as
    /// long as the handler stays on the event.
    /// </summary>
    public override MouseEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) => new MouseEventHandler(new mainRec.MouseArgsCallbackAdapter(callback).Invoke);
  }
  /// <summary>
  /// Animates the tabble's ball on entry: it scales up and its fill fades to a fixed highlight
  /// color, both over 0.1 seconds.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class BallEnterGrowAnimation{
    public BelmeVan.TabbleControl tabble;
    public BallEnterGrowAnimation(BelmeVan.TabbleControl tabble) {
      this.tabble=tabble;
    }
    internal void Invoke(object sender,MouseEventArgs e) {
      // The scale animation and the color animation share this duration.
      Duration animDuration=new Duration(TimeSpan.FromSeconds(0.1d));
      System.Windows.Media.Animation.DoubleAnimation grow=new System.Windows.Media.Animation.DoubleAnimation();
      grow.Duration=animDuration;
      // No From is set, so the animation starts at the current animated scale. A ball at scale 1
      // grows to 7 times its size, and a ball already partway down grows from where it is.
      grow.To=new System.Nullable<double>(7d);
      // The same DoubleAnimation drives both ScaleX and ScaleY, so the ball grows uniformly.
      tabble.tcNucleus.itnBall.scaleTransf.BeginAnimation(ScaleTransform.ScaleXProperty,grow);
      tabble.tcNucleus.itnBall.scaleTransf.BeginAnimation(ScaleTransform.ScaleYProperty,grow);
      System.Windows.Media.Animation.ColorAnimation anim=new System.Windows.Media.Animation.ColorAnimation();
      // A fixed RGB target color for the circle fill.
      Color highlightColor=System.Windows.Media.Color.FromRgb(((System.Byte)253),((System.Byte)177),((System.Byte)65));
      anim.To=new System.Nullable<System.Windows.Media.Color>(highlightColor);
      // The circle's Fill must be a SolidColorBrush, or the cast on the next line throws
      // InvalidCastException. BeginAnimation replaces any color animation still running on that
      // brush.
      anim.Duration=animDuration;
      ((SolidColorBrush)((System.Windows.Shapes.Shape)tabble.tcNucleus.itnBall.circle).Fill).BeginAnimation(System.Windows.Media.SolidColorBrush.ColorProperty,anim);
    }
  }
  /// <summary>
  /// Adds a MouseEventHandler to the MouseLeave event of the ball control it holds.
  /// </summary>
  [Serializable]
  internal class BallMouseLeaveAttach:Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public BelmeVan.ucTabbleBall eventTarget;
    internal BallMouseLeaveAttach(BelmeVan.ucTabbleBall eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    /// <summary>
    /// Returns null, which is how F# represents the unit value.
    /// </summary>
    public override Microsoft.FSharp.Core.Unit Invoke(MouseEventHandler eventDelegate) {
      ((UIElement)eventTarget).MouseLeave+=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Removes a MouseEventHandler from the ball's MouseLeave. It only has an effect when given the
  /// same delegate instance that was added earlier.
  /// </summary>
  [Serializable]
  internal class BallMouseLeaveDetach:Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public BelmeVan.ucTabbleBall eventTarget;
    internal BallMouseLeaveDetach(BelmeVan.ucTabbleBall eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(MouseEventHandler eventDelegate) {
      ((UIElement)eventTarget).MouseLeave-=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Holds an F# callback and exposes it with the MouseEventHandler signature. Its body matches
  /// MouseArgsCallbackAdapter.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class MouseArgsCallbackBridge{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public MouseArgsCallbackBridge(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback=callback;
    }
    internal void Invoke(object sender,MouseEventArgs e) => Microsoft.FSharp.Core.FSharpFunc<object,MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
  }
  /// <summary>
  /// Wraps a callback in a new MouseArgsCallbackBridge and returns its Invoke as a
  /// MouseEventHandler.
  /// </summary>
  [Serializable]
  internal class MouseArgsHandlerBridgeFactory:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>>,MouseEventHandler>{
    internal MouseArgsHandlerBridgeFactory() : base() {
    }
    public override MouseEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) => new MouseEventHandler(new mainRec.MouseArgsCallbackBridge(callback).Invoke);
  }
  /// <summary>
  /// Reverses the ball highlight despite its name. The animations it starts have no From, To or By,
  /// and WPF then animates from the current value back to the property's base value.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class BallEnterPulseAnimation{
    public BelmeVan.TabbleControl tabble;
    public BallEnterPulseAnimation(BelmeVan.TabbleControl tabble) {
      this.tabble=tabble;
    }
    /// <summary>
    /// BeginAnimation replaces the running grow animation, so the ball shrinks from whatever scale
    /// it had reached. If it had reached 4, it goes from 4 back to the base scale in 0.1 seconds.
    /// </summary>
    internal void Invoke(object sender,MouseEventArgs e) {
      Duration animDuration=new Duration(TimeSpan.FromSeconds(0.1d));
      // This has no To value, so its target is the base ScaleX or ScaleY value.
      System.Windows.Media.Animation.DoubleAnimation grow=new System.Windows.Media.Animation.DoubleAnimation();
      grow.Duration=animDuration;
      tabble.tcNucleus.itnBall.scaleTransf.BeginAnimation(ScaleTransform.ScaleXProperty,grow);
      tabble.tcNucleus.itnBall.scaleTransf.BeginAnimation(ScaleTransform.ScaleYProperty,grow);
      // With no To value, the fill fades from the current animated color back to the brush's base
      // Color.
      System.Windows.Media.Animation.ColorAnimation anim=new System.Windows.Media.Animation.ColorAnimation();
      anim.Duration=animDuration;
      ((SolidColorBrush)((System.Windows.Shapes.Shape)tabble.tcNucleus.itnBall.circle).Fill).BeginAnimation(System.Windows.Media.SolidColorBrush.ColorProperty,anim);
    }
  }
  /// <summary>
  /// Adds a MouseEventHandler to the MouseEnter event of any UIElement.
  /// </summary>
  [Serializable]
  internal class UIElementMouseEnterAttach:Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementMouseEnterAttach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(MouseEventHandler eventDelegate) {
      eventTarget.MouseEnter+=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Removes a MouseEventHandler from MouseEnter. The caller must pass the same delegate instance
  /// it added.
  /// </summary>
  [Serializable]
  internal class UIElementMouseEnterDetach:Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementMouseEnterDetach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(MouseEventHandler eventDelegate) {
      eventTarget.MouseEnter-=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Adapts a curried F# mouse callback to a two-argument Invoke. Its body matches the other mouse
  /// callback holders.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class MouseArgsCallbackRelay{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public MouseArgsCallbackRelay(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback=callback;
    }
    internal void Invoke(object sender,MouseEventArgs e) => Microsoft.FSharp.Core.FSharpFunc<object,MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
  }
  /// <summary>
  /// Returns a new MouseEventHandler bound to a fresh MouseArgsCallbackRelay for the callback.
  /// </summary>
  [Serializable]
  internal class MouseArgsHandlerRelayFactory:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>>,MouseEventHandler>{
    internal MouseArgsHandlerRelayFactory() : base() {
    }
    public override MouseEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) => new MouseEventHandler(new mainRec.MouseArgsCallbackRelay(callback).Invoke);
  }
  /// <summary>
  /// On hover, brightens the tabble's mouse-sensitive nucleus and, unless the tabble is selected,
  /// switches it to its mouse-over look.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class TabbleMouseOverHandler{
    public BelmeVan.TabbleControl tabble;
    public TabbleMouseOverHandler(BelmeVan.TabbleControl tabble) {
      this.tabble=tabble;
    }
    /// <summary>
    /// If the nucleus is null, the color step is skipped but the mouse-over look is still applied.
    /// </summary>
    internal void Invoke(object sender,MouseEventArgs e) {
      Shape shape=tabble.tc_mouse_sensitive_nucleus;
      // The shape is read into a local for the null test, but the field is read again below, so
      // the field is expected not to change during the handler.
      if(shape!=null){
        System.Windows.Media.Animation.ColorAnimation colorAnimation=new System.Windows.Media.Animation.ColorAnimation();
        SolidColorBrush brush=((SolidColorBrush)tabble.tc_mouse_sensitive_nucleus.Fill);
        // The target comes from brush.Color, which reads the current animated value while an
        // animation is running. A hover during a fade-out therefore brightens from the partly
        // faded color.
        Color endColor=colors.color_modify_brightness_add(brush.Color,60.8f);
        colorAnimation.To=new System.Nullable<System.Windows.Media.Color>(endColor);
        colorAnimation.Duration=new Duration(TimeSpan.FromSeconds(0.1d));
        // Fill must be a SolidColorBrush, or the cast above throws. This animation replaces any
        // color animation already running on the brush.
        brush.BeginAnimation(System.Windows.Media.SolidColorBrush.ColorProperty,colorAnimation);
      }
      // A selected tabble keeps its look unchanged, so hover does not override the selection
      // styling.
      if(!tabble.tc_ist.istIsSelected)
      tabble.tcSetMouseOverAspect(true);
    }
  }
  /// <summary>
  /// Adds a MouseEventHandler to MouseLeave on any UIElement.
  /// </summary>
  [Serializable]
  internal class UIElementMouseLeaveAttach:Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementMouseLeaveAttach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(MouseEventHandler eventDelegate) {
      eventTarget.MouseLeave+=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Removes a MouseEventHandler from MouseLeave. It only has an effect with the instance that was
  /// added.
  /// </summary>
  [Serializable]
  internal class UIElementMouseLeaveDetach:Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementMouseLeaveDetach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(MouseEventHandler eventDelegate) {
      eventTarget.MouseLeave-=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Adapts a curried F# mouse callback to a two-argument Invoke. Its body matches the other mouse
  /// callback holders.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class MouseArgsCallbackProxy{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public MouseArgsCallbackProxy(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback=callback;
    }
    internal void Invoke(object sender,MouseEventArgs e) => Microsoft.FSharp.Core.FSharpFunc<object,MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
  }
  /// <summary>
  /// Returns a new MouseEventHandler bound to a fresh MouseArgsCallbackProxy for the callback.
  /// </summary>
  [Serializable]
  internal class MouseArgsHandlerProxyFactory:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>>,MouseEventHandler>{
    internal MouseArgsHandlerProxyFactory() : base() {
    }
    public override MouseEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) => new MouseEventHandler(new mainRec.MouseArgsCallbackProxy(callback).Invoke);
  }
  /// <summary>
  /// On mouse out, undoes what TabbleMouseOverHandler did: the nucleus fill returns to its base
  /// color and an unselected tabble drops its mouse-over look.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class TabbleMouseOutHandler{
    public BelmeVan.TabbleControl tabble;
    public TabbleMouseOutHandler(BelmeVan.TabbleControl tabble) {
      this.tabble=tabble;
    }
    internal void Invoke(object sender,MouseEventArgs e) {
      Shape shape=tabble.tc_mouse_sensitive_nucleus;
      // If the nucleus is null, only the mouse-over look is reset.
      if(shape!=null){
        // No To value is set, so over 0.1 seconds the color goes from the brightened animated
        // value back to the brush's base Color.
        System.Windows.Media.Animation.ColorAnimation colorAnimation=new System.Windows.Media.Animation.ColorAnimation();
        colorAnimation.Duration=new Duration(TimeSpan.FromSeconds(0.1d));
        ((System.Windows.Media.Animation.Animatable)((SolidColorBrush)tabble.tc_mouse_sensitive_nucleus.Fill)).BeginAnimation(System.Windows.Media.SolidColorBrush.ColorProperty,colorAnimation);
      }
      // A selected tabble is left unchanged here, just as it is on mouse over.
      if(!tabble.tc_ist.istIsSelected)
      tabble.tcSetMouseOverAspect(false);
    }
  }
  /// <summary>
  /// Adds a DragEventHandler to DragEnter on any UIElement.
  /// </summary>
  [Serializable]
  internal class UIElementDragEnterAttach:Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementDragEnterAttach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(DragEventHandler eventDelegate) {
      eventTarget.DragEnter+=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Removes a DragEventHandler from DragEnter. The instance must match the one that was added.
  /// </summary>
  [Serializable]
  internal class UIElementDragEnterDetach:Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementDragEnterDetach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(DragEventHandler eventDelegate) {
      eventTarget.DragEnter-=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Holds an F# callback taking sender and DragEventArgs, so it can be exposed as a
  /// DragEventHandler.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class DragArgsCallbackAdapter{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public DragArgsCallbackAdapter(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback=callback;
    }
    /// <summary>
    /// Applies the curried callback to both arguments in a single InvokeFast call.
    /// </summary>
    internal void Invoke(object sender,DragEventArgs e) => Microsoft.FSharp.Core.FSharpFunc<object,DragEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
  }
  /// <summary>
  /// Wraps a drag callback in a new DragArgsCallbackAdapter and returns its Invoke as a
  /// DragEventHandler.
  /// </summary>
  [Serializable]
  internal class DragArgsHandlerFactory:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>>,DragEventHandler>{
    internal DragArgsHandlerFactory() : base() {
    }
    public override DragEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback) => new DragEventHandler(new mainRec.DragArgsCallbackAdapter(callback).Invoke);
  }
  /// <summary>
  /// An F# predicate that is true when a dragged akAndParent's apAk equals this tabble's ak.
  /// </summary>
  [Serializable]
  internal class TabbleAkEqualityPredicate:Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.akAndParent,bool>{
    public BelmeVan.TabbleControl tabble;
    internal TabbleAkEqualityPredicate(BelmeVan.TabbleControl tabble) : base() {
      this.tabble=tabble;
    }
    public override bool Invoke(Tabbles_decl.akAndParent ak) {
      // GenericEqualityComparer gives F# structural equality, so two phTabble values with equal
      // contents match even when they are different objects.
      Tabbles_decl.phTabble apAk=ak.apAk;Tabbles_decl.phTabble other=tabble.ak;return apAk.Equals((object)other,Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
  }
  /// <summary>
  /// Drag-enter handler for a tabble. It passes non-tabble data to the file drop path, refuses a
  /// tabble dragged onto itself, and accepts other tabbles as a move with visual feedback.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class TabbleDropHandler3{
    /// <summary>
    /// An F# option, where null means None. Only the path that accepts a tabble needs it to be
    /// Some.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel> filePanel;
    public BelmeVan.TabbleControl tabble;
    public TabbleDropHandler3(Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel> filePanel,BelmeVan.TabbleControl tabble) {
      this.filePanel=filePanel;this.tabble=tabble;
    }
    internal void Invoke(object sender,DragEventArgs e) {
      // GetData returns null when the drag carries no AkDataObject, for example when files are
      // dragged in. That null selects the file branch.
      BelmeVan.AkDataObject aks=((BelmeVan.AkDataObject)e.Data.GetData(typeof(BelmeVan.AkDataObject)));
      // Without tabble data, the whole event, file panel and tabble are handed to HandleFileDrop
      // with null as the last argument.
      if(aks==null)
      mainRec.HandleFileDrop(filePanel,tabble,e,null);
      else if(Microsoft.FSharp.Collections.SeqModule.Exists<Tabbles_decl.akAndParent>(new mainRec.TabbleAkEqualityPredicate(tabble),aks.aks)){
        // Effects None shows a no-drop cursor. Handled stays false, so the event keeps routing to
        // other handlers.
        e.Effects=System.Windows.DragDropEffects.None;
        ((RoutedEventArgs)e).Handled=false;
      }
      else{
        // Move is offered for every other tabble set, and AnimateNucleusGrow gives the visual
        // feedback.
        e.Effects=System.Windows.DragDropEffects.Move;
        mainRec.AnimateNucleusGrow(tabble,null);
        // The readable name of the target tabble is put into the localized message.
        string currentName=Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName,tabble.ak);
        // Every {T} placeholder in the resource string is replaced by that name.
        string message=BelmeVan.Resource1.putTabbleInTabble_w.Replace("{T}",currentName);
        Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel> matchValue=filePanel;
        // A null option means there is no file panel to show the hint window in. fail2 is called
        // with a fixed tag.
        if(matchValue==null){
          Tabbles_decl.fail2<Microsoft.FSharp.Core.Unit>("uòhhòyò50543333");
        }
        else{
          // Sets the text on the panel's drag window and then shows it, so the window displays the
          // new message.
          BelmeVan.wnd_file_panel wnd=matchValue.Value;
          wnd.wnd_drag_tabble.text2=message;
          ((System.Windows.Window)wnd.wnd_drag_tabble).Show();
        }
        ((RoutedEventArgs)e).Handled=true;
      }
    }
  }
  /// <summary>
  /// Adds a DragEventHandler to DragLeave on any UIElement.
  /// </summary>
  [Serializable]
  internal class UIElementDragLeaveAttach:Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementDragLeaveAttach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(DragEventHandler eventDelegate) {
      eventTarget.DragLeave+=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Removes a DragEventHandler from DragLeave. It only has an effect with the instance that was
  /// added.
  /// </summary>
  [Serializable]
  internal class UIElementDragLeaveDetach:Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit>{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public UIElement eventTarget;
    internal UIElementDragLeaveDetach(UIElement eventTarget) : base() {
      this.eventTarget=eventTarget;
    }
    public override Microsoft.FSharp.Core.Unit Invoke(DragEventHandler eventDelegate) {
      eventTarget.DragLeave-=eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Adapts a curried F# drag callback to a two-argument Invoke. Its body matches
  /// DragArgsCallbackAdapter.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class DragArgsCallbackRelay{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public DragArgsCallbackRelay(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback=callback;
    }
    internal void Invoke(object sender,DragEventArgs e) => Microsoft.FSharp.Core.FSharpFunc<object,DragEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(callback,sender,e);
  }
  /// <summary>
  /// Returns a new DragEventHandler bound to a fresh DragArgsCallbackRelay for the callback.
  /// </summary>
  [Serializable]
  internal class DragArgsHandlerRelayFactory:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>>,DragEventHandler>{
    internal DragArgsHandlerRelayFactory() : base() {
    }
    public override DragEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback) => new DragEventHandler(new mainRec.DragArgsCallbackRelay(callback).Invoke);
  }
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed partial class DragHideAnimator{
    /// <summary>
    /// Captures the same file panel option and tabble that TabbleDropHandler3 takes. It is set once
    /// in the constructor, and null means no panel.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel> FilePanelOption;
    public BelmeVan.TabbleControl Tabble;
    public DragHideAnimator(Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel> FilePanelOption,BelmeVan.TabbleControl Tabble) {
      this.FilePanelOption=FilePanelOption;this.Tabble=Tabble;
    }
  }
}
