public static partial class mainRec {
    
    internal sealed partial class PanelFileItemSeq : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::BelmeVan.i_file_item> {
        
        /// <summary>
        /// Advances the sequence by one item and reports the result: 1 means an item is in current,
        /// 0 means the walk is over. It never assigns next and never returns 2. State says where
        /// the last call stopped: 0 means not started, 2 means an inner enumerator exists but has
        /// not been stepped, 3 means an item was just yielded and 4 means finished. Every return
        /// happens in state 3 or 4, because state 1 is only set in the middle of a call. Example
        /// with children [A file item, B plain, C file item]: the first call yields A, the second
        /// disposes A's inner enumerator, skips B and yields C, and the third returns 0.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::BelmeVan.i_file_item> next) {
            // Holds the position inside one call: 0 fetches the next child, 1 advances the inner
            // enumerator, 2 disposes that inner enumerator, and -1 goes straight to the final
            // cleanup.
            int step;
            switch (this.State) {
                case 1:
                    // If a call starts in state 1, the loop is skipped and control falls to the
                    // final cleanup, which ends the sequence.
                    step = -1;
                    break;
                case 2:
                    // Resuming in state 2 jumps past both blocks to the cleanup of the inner
                    // enumerator, then carries on with the next child.
                    step = 2;
                    break;
                case 3:
                    // Clears the item yielded last time, then tries the same inner enumerator
                    // again. A singleton has nothing more, so control moves on to the next child.
                    CurrentFileItem = default(global::BelmeVan.i_file_item);
                    step = 1;
                    break;
                case 4:
                    // Once finished, every later call returns 0 without touching either enumerator
                    // again.
                    this.current = null;
                    return 0;
                default:
                    // First call only. RuntimeHelpers.EnumerateFromFunctions takes a factory, a
                    // move-next function and a current-value function, and the three objects here
                    // fill those roles over Panel.Children. Setting State to 1 marks @enum as live
                    // so that Close will dispose it.
                    this.@enum = global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, global::System.Windows.UIElement>(new mainRec.ChildrenEnumeratorSource(Panel.Children), new mainRec.ChildrenSourceMoveNext(), new mainRec.ChildrenSourceCurrentElement()).GetEnumerator();
                    State = 1;
                    step = 0;
                    break;
            }
            while (step >= 0) {
                if (step == 0) {
                    // When the children run out, the break skips the rest of the loop and reaches
                    // the final cleanup.
                    if (!@enum.MoveNext()) {
                        break;
                    }
                    Child = @enum.Current;
                    matchValue = Child;
                    // The type test decides what comes out: children that do not implement
                    // i_file_item produce an empty inner sequence and add nothing.
                    global::BelmeVan.i_file_item fileItem = matchValue as global::BelmeVan.i_file_item;
                    global::System.Collections.Generic.IEnumerable<global::BelmeVan.i_file_item> items;
                    if (fileItem != null) {
                        // Turning the match into a one-item or an empty sequence lets both cases
                        // share the same inner-enumerator path below.
                        items = global::Microsoft.FSharp.Collections.SeqModule.Singleton<global::BelmeVan.i_file_item>(fileItem);
                    }
                    else {
                        items = global::Microsoft.FSharp.Collections.SeqModule.Empty<global::BelmeVan.i_file_item>();
                    }
                    this.enum0 = items.GetEnumerator();
                    // State 2 records that enum0 is live, so an early Close disposes it as well as
                    // @enum.
                    State = 2;
                    step = 1;
                }
                if (step == 1) {
                    if (enum0.MoveNext()) {
                        CurrentFileItem = enum0.Current;
                        // State 3 is set before returning, so the next call resumes by stepping
                        // enum0 instead of reading a new child.
                        State = 3;
                        this.current = CurrentFileItem;
                        return 1;
                    }
                    step = 2;
                }
                // State drops to 1 before enum0 is disposed. If that Dispose throws, Close then
                // sees only @enum left to release and does not try enum0 a second time.
                State = 1;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>>(enum0);
                enum0 = null;
                matchValue = null;
                Child = default(global::System.Windows.UIElement);
                step = 0;
            }
            // State 4 is set before @enum is disposed, so a Close after a throwing Dispose does
            // not dispose @enum again.
            State = 4;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
            @enum = null;
            State = 4;
            this.current = null;
            return 0;
        }
        
        /// <summary>
        /// Releases whatever enumerators are still live when a caller stops early. Each pass of the
        /// loop sets State to its next value before calling Dispose, so a throwing Dispose is
        /// caught and the loop still moves toward 4 and ends. Only the last caught exception is
        /// rethrown, after both enumerators have been given their chance.
        /// </summary>
        public override void Close() {
            global::System.Exception error = null;
            while (State != 4) {
                try {
                    switch (State) {
                        case 0:
                            // Not started, so there is nothing to dispose. The State = 4 below
                            // ends the loop.
                            break;
                        case 1:
                            State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
                            break;
                        default:
                            // Falls back to 1 first, so that if disposing enum0 throws, the next
                            // pass runs the state 1 case and still disposes @enum.
                            State = 1;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>>(enum0);
                            State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
                            break;
                    }
                    State = 4;
                    current = null;
                }
                catch (global::System.Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                throw error;
            }
        }
        
        /// <summary>
        /// Tells the base class whether Close has work to do. It is true only in states 1 to 3,
        /// while the outer enumerator, and possibly an inner one, may be live.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (State) {
                    case 0:
                    case 4:
                        return false;
                    default:
                        return true;
                }
            }
        }
        
        /// <summary>
        /// Holds the item set just before GenerateNext returned 1. It is null after the sequence
        /// has finished or been closed.
        /// </summary>
        public override global::BelmeVan.i_file_item LastGenerated {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return current;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> GetFreshEnumerator() {
            return new mainRec.PanelFileItemSeq(Panel, default(global::System.Windows.UIElement), default(object), default(global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>), default(global::BelmeVan.i_file_item), default(global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>), default(int), default(global::BelmeVan.i_file_item));
        }
    }
    
    /// <summary>
    /// Predicate over content types, bound to one file item. It is true when the given content type
    /// equals that item's ifi_ct.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class ItemContentTypeMatchPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::Tabbles_decl.ctInDbFormat, bool> {
        
        public global::BelmeVan.i_file_item Item;
        
        internal ItemContentTypeMatchPredicate(global::BelmeVan.i_file_item item) {
            this.Item = item;
        }
        
        public override bool Invoke(global::Tabbles_decl.ctInDbFormat ct) {
            // Uses the Equals overload that takes an IEqualityComparer and passes F#'s generic
            // equality comparer, so the fields of ctInDbFormat are compared with F# equality.
            return Item.ifi_ct.Equals(ct, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
    }
    
    /// <summary>
    /// Item filter that is true when the item's ifi_ct appears in FilePanel.selected_cts. An empty
    /// selection rejects every item.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class SelectedContentTypesMatchPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::BelmeVan.i_file_item, bool> {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.wnd_file_panel FilePanel;
        
        internal SelectedContentTypesMatchPredicate(global::BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        
        public override bool Invoke(global::BelmeVan.i_file_item ifi1) {
            // Seq.exists stops at the first match. selected_cts is read again on each call, so a
            // change to the selection affects later calls.
            return global::Microsoft.FSharp.Collections.SeqModule.Exists<global::Tabbles_decl.ctInDbFormat>(new mainRec.ItemContentTypeMatchPredicate(ifi1), ((global::System.Collections.Generic.IEnumerable<global::Tabbles_decl.ctInDbFormat>)(FilePanel.selected_cts)));
        }
    }
    
    /// <summary>
    /// Same comparison as ItemContentTypeMatchPredicate but with the roles swapped: the content
    /// type is fixed and the file item is the argument.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class ContentTypeEqualsPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::BelmeVan.i_file_item, bool> {
        
        public global::Tabbles_decl.ctInDbFormat ContentType;
        
        internal ContentTypeEqualsPredicate(global::Tabbles_decl.ctInDbFormat contentType) {
            this.ContentType = contentType;
        }
        
        public override bool Invoke(global::BelmeVan.i_file_item ifi1) {
            return ifi1.ifi_ct.Equals(ContentType, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
    }
    
    /// <summary>
    /// Factory called with unit each time an enumeration of the children starts. It returns a new
    /// non-generic enumerator over the captured collection.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class UIElementEnumeratorFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.IEnumerator> {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Windows.Controls.UIElementCollection inputSequence;
        
        internal UIElementEnumeratorFactory(global::System.Windows.Controls.UIElementCollection inputSequence) {
            this.inputSequence = inputSequence;
        }
        
        /// <summary>
        /// The enumerator comes from the collection at call time, so it reflects the children
        /// present when enumeration begins.
        /// </summary>
        public override global::System.Collections.IEnumerator Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
            return inputSequence.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Stateless move-next function for the children enumerator. It only forwards to MoveNext.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class EnumeratorMoveNextPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.IEnumerator, bool> {
        
        internal EnumeratorMoveNextPredicate() {
        }
        
        public override bool Invoke(global::System.Collections.IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }
    
    /// <summary>
    /// Reads the non-generic Current and casts it to UIElement, which makes the children usable as
    /// a typed sequence.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class EnumeratorCurrentSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.IEnumerator, global::System.Windows.UIElement> {
        
        internal EnumeratorCurrentSelector() {
        }
        
        public override global::System.Windows.UIElement Invoke(global::System.Collections.IEnumerator enumerator) {
            return ((global::System.Windows.UIElement)(enumerator.Current));
        }
    }
    
    /// <summary>
    /// Lazy sequence over a panel's children that yields each child implementing i_file_item, in
    /// child order. Its GenerateNext and Close keep the same states 0 to 4 as PanelFileItemSeq, and
    /// it builds its children enumerator from UIElementEnumeratorFactory and its helpers.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class PanelItemSeq : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::BelmeVan.i_file_item> {
        
        /// <summary>
        /// Source panel. It is the only field that GetFreshEnumerator carries into a new
        /// enumeration.
        /// </summary>
        public global::System.Windows.Controls.Panel Panel;
        
        /// <summary>
        /// Child currently being examined. It is reset after each child's inner enumerator is
        /// disposed.
        /// </summary>
        public global::System.Windows.UIElement Child;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public object matchValue;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement> @enum;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.i_file_item Item;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> enum0;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.i_file_item current;
        
        /// <summary>
        /// Takes every field so that GetFreshEnumerator can build a clean instance with only Panel
        /// set and everything else at its default.
        /// </summary>
        public PanelItemSeq(global::System.Windows.Controls.Panel panel, global::System.Windows.UIElement child, object matchValue, global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement> @enum, global::BelmeVan.i_file_item item, global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> enum0, int state, global::BelmeVan.i_file_item current) {
            this.Panel = panel;
            this.Child = child;
            this.matchValue = matchValue;
            this.@enum = @enum;
            this.Item = item;
            this.enum0 = enum0;
            this.State = state;
            this.current = current;
        }
        
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::BelmeVan.i_file_item> next) {
            int step;
            switch (this.State) {
                case 1:
                    step = -1;
                    break;
                case 2:
                    step = 2;
                    break;
                case 3:
                    Item = default(global::BelmeVan.i_file_item);
                    step = 1;
                    break;
                case 4:
                    this.current = null;
                    return 0;
                default:
                    // Built lazily on the first call, so Panel.Children is read when enumeration
                    // starts, not when the sequence is created.
                    this.@enum = global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, global::System.Windows.UIElement>(new mainRec.UIElementEnumeratorFactory(Panel.Children), new mainRec.EnumeratorMoveNextPredicate(), new mainRec.EnumeratorCurrentSelector()).GetEnumerator();
                    State = 1;
                    step = 0;
                    break;
            }
            while (step >= 0) {
                if (step == 0) {
                    if (!@enum.MoveNext()) {
                        break;
                    }
                    Child = @enum.Current;
                    matchValue = Child;
                    // A failed `as` test gives null, which sends the child down the empty path and
                    // skips it.
                    global::BelmeVan.i_file_item fileItem = matchValue as global::BelmeVan.i_file_item;
                    global::System.Collections.Generic.IEnumerable<global::BelmeVan.i_file_item> items;
                    if (fileItem != null) {
                        items = global::Microsoft.FSharp.Collections.SeqModule.Singleton<global::BelmeVan.i_file_item>(fileItem);
                    }
                    else {
                        items = global::Microsoft.FSharp.Collections.SeqModule.Empty<global::BelmeVan.i_file_item>();
                    }
                    this.enum0 = items.GetEnumerator();
                    // Marks enum0 as live before it is stepped, so Close disposes it even if the
                    // caller stops now.
                    State = 2;
                    step = 1;
                }
                if (step == 1) {
                    if (enum0.MoveNext()) {
                        Item = enum0.Current;
                        State = 3;
                        this.current = Item;
                        // Returning here with State 3 means enum0 and @enum both stay open until
                        // the next call or Close.
                        return 1;
                    }
                    step = 2;
                }
                // State 1 is set before disposing enum0, so a throwing Dispose leaves only @enum
                // for Close to release.
                State = 1;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>>(enum0);
                enum0 = null;
                matchValue = null;
                Child = default(global::System.Windows.UIElement);
                step = 0;
            }
            // After the last child, @enum is released and the instance stays in state 4 for good.
            State = 4;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
            @enum = null;
            State = 4;
            this.current = null;
            return 0;
        }
        
        /// <summary>
        /// Same early-stop cleanup as PanelFileItemSeq.Close. State advances before each Dispose,
        /// so the loop ends even when a Dispose throws, and the last exception is rethrown.
        /// </summary>
        public override void Close() {
            global::System.Exception error = null;
            while (State != 4) {
                try {
                    switch (State) {
                        case 0:
                            break;
                        case 1:
                            State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
                            break;
                        default:
                            State = 1;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>>(enum0);
                            State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
                            break;
                    }
                    State = 4;
                    current = null;
                }
                catch (global::System.Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                throw error;
            }
        }
        
        /// <summary>
        /// False before the first call and after finishing, because neither enumerator is live
        /// then.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (State) {
                    case 0:
                    case 4:
                        return false;
                    default:
                        return true;
                }
            }
        }
        
        public override global::BelmeVan.i_file_item LastGenerated {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return current;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> GetFreshEnumerator() {
            // Restarts from state 0 with a new instance that shares only Panel, so concurrent
            // enumerations do not share state.
            return new mainRec.PanelItemSeq(Panel, default(global::System.Windows.UIElement), default(object), default(global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>), default(global::BelmeVan.i_file_item), default(global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>), default(int), default(global::BelmeVan.i_file_item));
        }
    }
    
    /// <summary>
    /// Predicate over content types bound to one file item, comparing with F# generic equality
    /// against the item's ifi_ct.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class ItemContentTypeEqualsPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::Tabbles_decl.ctInDbFormat, bool> {
        
        public global::BelmeVan.i_file_item Item;
        
        internal ItemContentTypeEqualsPredicate(global::BelmeVan.i_file_item item) {
            this.Item = item;
        }
        
        public override bool Invoke(global::Tabbles_decl.ctInDbFormat ct) {
            return Item.ifi_ct.Equals(ct, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
    }
    
    /// <summary>
    /// Item filter that is true when any entry of FilePanel.selected_cts equals the item's ifi_ct.
    /// It returns false for an empty selection.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class SelectedContentTypesCheckPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::BelmeVan.i_file_item, bool> {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.wnd_file_panel FilePanel;
        
        internal SelectedContentTypesCheckPredicate(global::BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        
        public override bool Invoke(global::BelmeVan.i_file_item ifi1) {
            return global::Microsoft.FSharp.Collections.SeqModule.Exists<global::Tabbles_decl.ctInDbFormat>(new mainRec.ItemContentTypeEqualsPredicate(ifi1), ((global::System.Collections.Generic.IEnumerable<global::Tabbles_decl.ctInDbFormat>)(FilePanel.selected_cts)));
        }
    }
    
    /// <summary>
    /// Fixed content type tested against each item's ifi_ct with F# generic equality.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class ContentTypeMatchPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::BelmeVan.i_file_item, bool> {
        
        public global::Tabbles_decl.ctInDbFormat ContentType;
        
        internal ContentTypeMatchPredicate(global::Tabbles_decl.ctInDbFormat contentType) {
            this.ContentType = contentType;
        }
        
        public override bool Invoke(global::BelmeVan.i_file_item ifi1) {
            return ifi1.ifi_ct.Equals(ContentType, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
    }
    
    /// <summary>
    /// Unit-taking factory that returns a new non-generic enumerator over the captured children
    /// collection each time it is invoked.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class UIElementEnumeratorProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.IEnumerator> {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Windows.Controls.UIElementCollection inputSequence;
        
        internal UIElementEnumeratorProvider(global::System.Windows.Controls.UIElementCollection inputSequence) {
            this.inputSequence = inputSequence;
        }
        
        public override global::System.Collections.IEnumerator Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
            return inputSequence.GetEnumerator();
        }
    }
    
    /// <summary>
    /// Stateless move-next function that forwards to MoveNext on the enumerator it is given.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class EnumeratorAdvancePredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.IEnumerator, bool> {
        
        internal EnumeratorAdvancePredicate() {
        }
        
        public override bool Invoke(global::System.Collections.IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }
    
    /// <summary>
    /// Casts the non-generic Current to UIElement for the typed children sequence.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class EnumeratorElementSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.IEnumerator, global::System.Windows.UIElement> {
        
        internal EnumeratorElementSelector() {
        }
        
        public override global::System.Windows.UIElement Invoke(global::System.Collections.IEnumerator enumerator) {
            return ((global::System.Windows.UIElement)(enumerator.Current));
        }
    }
    
    /// <summary>
    /// Per-item predicate used by SelectedPanelItemSeq: for one file item, it checks whether a
    /// given selected content type equals that item's ifi_ct.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class ItemContentTypeMatcher : global::Microsoft.FSharp.Core.FSharpFunc<global::Tabbles_decl.ctInDbFormat, bool> {
        
        public global::BelmeVan.i_file_item Item;
        
        internal ItemContentTypeMatcher(global::BelmeVan.i_file_item item) {
            this.Item = item;
        }
        
        public override bool Invoke(global::Tabbles_decl.ctInDbFormat ct) {
            return Item.ifi_ct.Equals(ct, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
    }
    
    /// <summary>
    /// Lazy sequence over a panel's children that yields only file items whose content type is
    /// among FilePanel.selected_cts, in child order. Example: with selected_cts = [ct1] and
    /// children [X with ct1, Y with ct2, a non-file element], only X is yielded. An empty selection
    /// yields nothing.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class SelectedPanelItemSeq : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::BelmeVan.i_file_item> {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.wnd_file_panel FilePanel;
        
        /// <summary>
        /// Panel whose Children are walked. It is carried, together with FilePanel, into each fresh
        /// enumeration.
        /// </summary>
        public global::System.Windows.Controls.Panel Panel;
        
        public global::System.Windows.UIElement Child;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public object matchValue;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement> @enum;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.i_file_item Item;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> enum0;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.i_file_item current;
        
        /// <summary>
        /// Takes every field so that GetFreshEnumerator can reset all but FilePanel and Panel.
        /// </summary>
        public SelectedPanelItemSeq(global::BelmeVan.wnd_file_panel filePanel, global::System.Windows.Controls.Panel panel, global::System.Windows.UIElement child, object matchValue, global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement> @enum, global::BelmeVan.i_file_item item, global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> enum0, int state, global::BelmeVan.i_file_item current) {
            this.FilePanel = filePanel;
            this.Panel = panel;
            this.Child = child;
            this.matchValue = matchValue;
            this.@enum = @enum;
            this.Item = item;
            this.enum0 = enum0;
            this.State = state;
            this.current = current;
        }
        
        /// <summary>
        /// Same state walk as PanelItemSeq.GenerateNext, except that a file item only produces a
        /// one-item inner sequence when its content type matches a selected one.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::BelmeVan.i_file_item> next) {
            int step;
            switch (this.State) {
                case 1:
                    step = -1;
                    break;
                case 2:
                    step = 2;
                    break;
                case 3:
                    Item = default(global::BelmeVan.i_file_item);
                    step = 1;
                    break;
                case 4:
                    this.current = null;
                    return 0;
                default:
                    // On the first call, builds the children enumerator from the three helper
                    // functions and marks it live with State 1.
                    this.@enum = global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, global::System.Windows.UIElement>(new mainRec.UIElementEnumeratorProvider(Panel.Children), new mainRec.EnumeratorAdvancePredicate(), new mainRec.EnumeratorElementSelector()).GetEnumerator();
                    State = 1;
                    step = 0;
                    break;
            }
            while (step >= 0) {
                if (step == 0) {
                    if (!@enum.MoveNext()) {
                        break;
                    }
                    Child = @enum.Current;
                    matchValue = Child;
                    global::BelmeVan.i_file_item fileItem = matchValue as global::BelmeVan.i_file_item;
                    global::System.Collections.Generic.IEnumerable<global::BelmeVan.i_file_item> items;
                    if (fileItem != null) {
                        // Non-matching file items and non-file children both go down the empty
                        // path. Because selected_cts is read per child, a change to the selection
                        // during enumeration affects the children not yet visited.
                        if (global::Microsoft.FSharp.Collections.SeqModule.Exists<global::Tabbles_decl.ctInDbFormat>(new mainRec.ItemContentTypeMatcher(fileItem), ((global::System.Collections.Generic.IEnumerable<global::Tabbles_decl.ctInDbFormat>)(FilePanel.selected_cts)))) {
                            items = global::Microsoft.FSharp.Collections.SeqModule.Singleton<global::BelmeVan.i_file_item>(fileItem);
                        }
                        else {
                            items = global::Microsoft.FSharp.Collections.SeqModule.Empty<global::BelmeVan.i_file_item>();
                        }
                    }
                    else {
                        items = global::Microsoft.FSharp.Collections.SeqModule.Empty<global::BelmeVan.i_file_item>();
                    }
                    this.enum0 = items.GetEnumerator();
                    // Marks the inner enumerator as live before it is stepped, so Close can
                    // release it.
                    State = 2;
                    step = 1;
                }
                if (step == 1) {
                    if (enum0.MoveNext()) {
                        Item = enum0.Current;
                        State = 3;
                        // Returns with both enumerators open. The next call resumes from state 3
                        // and finds the singleton exhausted.
                        this.current = Item;
                        return 1;
                    }
                    step = 2;
                }
                // Drops to state 1 before disposing enum0, so a throwing Dispose leaves only @enum
                // for Close.
                State = 1;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>>(enum0);
                enum0 = null;
                matchValue = null;
                Child = default(global::System.Windows.UIElement);
                step = 0;
            }
            // Finished: State 4 is set first, so a throwing Dispose is not repeated by Close.
            State = 4;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
            @enum = null;
            State = 4;
            this.current = null;
            return 0;
        }
        
        /// <summary>
        /// Early-stop cleanup. Each pass sets State before a Dispose so the loop reaches 4, and the
        /// last caught exception is rethrown afterwards.
        /// </summary>
        public override void Close() {
            global::System.Exception error = null;
            while (State != 4) {
                try {
                    switch (State) {
                        case 0:
                            break;
                        case 1:
                            State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
                            break;
                        default:
                            State = 1;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>>(enum0);
                            State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>>(@enum);
                            break;
                    }
                    State = 4;
                    current = null;
                }
                catch (global::System.Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                throw error;
            }
        }
        
        /// <summary>
        /// True only while enumerators may be live, in states 1 to 3.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (State) {
                    case 0:
                    case 4:
                        return false;
                    default:
                        return true;
                }
            }
        }
        
        public override global::BelmeVan.i_file_item LastGenerated {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return current;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item> GetFreshEnumerator() {
            // Keeps FilePanel and Panel and resets the rest, so each enumeration starts at state 0
            // and uses the selection as it stands at that time.
            return new mainRec.SelectedPanelItemSeq(FilePanel, Panel, default(global::System.Windows.UIElement), default(object), default(global::System.Collections.Generic.IEnumerator<global::System.Windows.UIElement>), default(global::BelmeVan.i_file_item), default(global::System.Collections.Generic.IEnumerator<global::BelmeVan.i_file_item>), default(int), default(global::BelmeVan.i_file_item));
        }
    }
    
    /// <summary>
    /// Unit-returning callback that hands a list of files to
    /// MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class ShadowFilesDialogInvoker : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::Tabbles_decl.fileInDbFormat>, global::Microsoft.FSharp.Core.Unit> {
        
        internal ShadowFilesDialogInvoker() {
        }
        
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Collections.FSharpList<global::Tabbles_decl.fileInDbFormat> files_not_found) {
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
            // null is how F# represents the unit value in compiled code.
            return null;
        }
    }
    
    /// <summary>
    /// Maps one selection entry to an akAndParent by taking sa_ak together with the istParent and
    /// ist_dat of its sa_ist.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class SelectionToAkAndParentMapper : global::Microsoft.FSharp.Core.FSharpFunc<global::BelmeVan.ActiveTabbleEntry, global::Tabbles_decl.akAndParent> {
        
        internal SelectionToAkAndParentMapper() {
        }
        
        public override global::Tabbles_decl.akAndParent Invoke(global::BelmeVan.ActiveTabbleEntry sa) {
            // The arguments are passed positionally in the order ak, parent, data, so the order
            // must match the akAndParent constructor.
            return new global::Tabbles_decl.akAndParent(sa.sa_ak, sa.sa_ist.istParent, sa.sa_ist.ist_dat);
        }
    }
    
    /// <summary>
    /// Copies the panel's current selection into Misc.clipboardTabbles and marks the clipboard
    /// operation as a copy.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal class CopySelectionToClipboardAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.wnd_file_panel FilePanel;
        
        internal CopySelectionToClipboardAction(global::BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
        
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
            // List.map keeps the order of FilePanel.sas and builds a new list. An empty selection
            // gives an empty list, which still replaces the clipboard contents.
            var copiedList = global::Microsoft.FSharp.Collections.ListModule.Map<global::BelmeVan.ActiveTabbleEntry, global::Tabbles_decl.akAndParent>(new mainRec.SelectionToAkAndParentMapper(), FilePanel.sas);
            // The list is stored before the mode is set, so the two writes are separate and the
            // previous clipboard contents are overwritten.
            Misc.clipboardTabbles.l = copiedList;
            // ComCopy is set on every invocation, replacing whatever copy-or-move mode the
            // clipboard had before.
            Misc.clipboardTabbles.cm = Misc.clipboardTabbles.copyOrMove.ComCopy;
            return null;
        }
    }
    
    [global::System.SerializableAttribute()]
    internal partial class CopyNoticeAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> {
        
        /// <summary>
        /// Panel this action is bound to, captured when the action is created.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::BelmeVan.wnd_file_panel FilePanel;
        
        internal CopyNoticeAction(global::BelmeVan.wnd_file_panel filePanel) {
            this.FilePanel = filePanel;
        }
    }
}
