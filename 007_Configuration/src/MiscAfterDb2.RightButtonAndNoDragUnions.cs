/*
 * Defines the nested case types of the right-mouse-button state union and two more F#-style unions
 * that describe what to do after a click that is not a drag. what_to_do_if_i_dont_drag_file2 picks
 * its case by runtime subclass, with equality and hashing that compare the case first and then the
 * carried i_file_item. what_to_do_if_i_dont_draw_file_selection keeps an integer tag instead,
 * hands out one shared instance per data-less case, and builds new objects only for the cases that
 * carry an item. The debug proxies only shape what a debugger shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;

using BelmeVan;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class MiscAfterDb2
{
  public abstract partial class right_mouse_button_state_fp: IEquatable<right_mouse_button_state_fp>, IStructuralEquatable {
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(right_mouse_button_state_fp.ReleasedDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Rmbfp_released : right_mouse_button_state_fp {
      [DebuggerNonUserCode]
      internal _Rmbfp_released() {
      }
    }
    
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(right_mouse_button_state_fp.PressedDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Rmbfp_pressed_maybe_dragging_fake : right_mouse_button_state_fp {
      /// <summary>
      /// Hidden from the debugger so that the value shows once, through the proxy's Item, rather
      /// than twice.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly rmb_maybe_dragging_fp item;
      internal Rmbfp_pressed_maybe_dragging_fake(rmb_maybe_dragging_fp item)
        : base() {
        this.item = item;
      }
    
      /// <summary>
      /// The mapping marks Item as field 0 of union case 1, which lets F# reflection and printing
      /// read the payload.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public rmb_maybe_dragging_fp Item {
        get {
          return this.item;
        }
      }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal class ReleasedDebugProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal right_mouse_button_state_fp._Rmbfp_released _obj;
      public ReleasedDebugProxy(right_mouse_button_state_fp._Rmbfp_released obj) {
        this._obj = obj;
      }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal class PressedDebugProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal right_mouse_button_state_fp.Rmbfp_pressed_maybe_dragging_fake _obj;
      public PressedDebugProxy(right_mouse_button_state_fp.Rmbfp_pressed_maybe_dragging_fake obj) {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public rmb_maybe_dragging_fp Item {
        get {
          return this._obj.item;
        }
      }
    }
  }
  
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class what_to_do_if_i_dont_drag_file2: IEquatable<what_to_do_if_i_dont_drag_file2>, IStructuralEquatable {
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(what_to_do_if_i_dont_drag_file2.ZoomPictureDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Wtdf_zoom_picture : what_to_do_if_i_dont_drag_file2 {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly i_file_item item;
      internal Wtdf_zoom_picture(i_file_item item)
        : base() {
        this.item = item;
      }
    
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public i_file_item Item {
        get {
          return this.item;
        }
      }
    }
    
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(what_to_do_if_i_dont_drag_file2.SelectOrDeselectFileDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Wtdf_select_or_deselect_file : what_to_do_if_i_dont_drag_file2 {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly i_file_item item;
      internal Wtdf_select_or_deselect_file(i_file_item item)
        : base() {
        this.item = item;
      }
    
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public i_file_item Item {
        get {
          return this.item;
        }
      }
    }
    
    /// <summary>
    /// Internal, so the two nested classes in this assembly are the only way to make values of this
    /// type.
    /// </summary>
    internal what_to_do_if_i_dont_drag_file2() {
    }
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static what_to_do_if_i_dont_drag_file2 NewWtdf_zoom_picture(i_file_item item) {
      return new what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture(item);
    }
    public bool IsWtdf_zoom_picture {
      get {
        return this is what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static what_to_do_if_i_dont_drag_file2 NewWtdf_select_or_deselect_file(i_file_item item) {
      return new what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file(item);
    }
    public bool IsWtdf_select_or_deselect_file {
      get {
        return this is what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file;
      }
    }
    
    /// <summary>
    /// Derived from the subclass: 1 for the select case, 0 for anything else, which here can only
    /// be the zoom case.
    /// </summary>
    public int Tag {
      get {
        if (this is what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file) {
          return 1;
        } else {
          return 0;
        }
      }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      // Prints the value with F# structured formatting and the %+0.8A pattern. The DebuggerDisplay
      // attribute calls this, and nq drops the quotes around the text.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<what_to_do_if_i_dont_drag_file2, string>>(new PrintfFormat<FSharpFunc<what_to_do_if_i_dont_drag_file2, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Folds the case number into the item's hash, so two values with equal items but different
    /// cases usually hash apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      {
        if ((this != null)) {
          int hash = (0);
          // The zoom case starts from 0. With an item hash h, the sum is -1640531527 + (h + (0<<6)
          // + (0>>2)), which is -1640531527 + h.
          if (this is what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture) {
            what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture zoomCase = ((what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture)(this));
            {
              int previousZoom = hash;
              hash = (-1640531527) + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<i_file_item>(comp, zoomCase.item) + ((previousZoom << (6)) + (previousZoom >> (2))));
            }
            return hash;
          }
          // Not zoom, so it must be the select case, and the cast cannot fail for either subclass.
          what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file selectCase = ((what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file)(this));
          // The select case starts from 1. The mix adds 1<<6 = 64 and 1>>2 = 0, so the hash is
          // -1640531527 + h + 64. In an unchecked context the sum wraps on overflow.
          hash = (1);
          {
            int previousSelect = hash;
            hash = (-1640531527) + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<i_file_item>(comp, selectCase.item) + ((previousSelect << (6)) + (previousSelect >> (2))));
          }
          return hash;
        }
        return 0;
      }
    }
    
    public sealed override int GetHashCode() {
      // Uses F#'s generic equality comparer so that the item hashes structurally, in step with
      // Equals.
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Used by structural comparison. An object of another type, or null, gives false, and the
    /// items are compared with the comparer that is passed in.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if ((this != null)) {
        what_to_do_if_i_dont_drag_file2 other = (obj as what_to_do_if_i_dont_drag_file2);
        if ((other != null)) {
          int thisTag;
          int otherTag;
          // The tags match Tag: 1 for select and 0 otherwise. Values of different cases are never
          // equal, even when they carry the same item.
          if (this is what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file) {
            thisTag = (1);
          } else {
            thisTag = (0);
          }
          if (other is what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file) {
            otherTag = (1);
          } else {
            otherTag = (0);
          }
          if ((thisTag == otherTag)) {
            int caseIndex;
            // With the tags equal, testing only this object is enough to pick the case, and both
            // casts below must then succeed.
            if (this is what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture) {
              caseIndex = (0);
            } else {
              caseIndex = (1);
            }
            switch (caseIndex) {
              case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<i_file_item>(comp, ((what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture)(this)).item, ((what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture)(other)).item);
              default:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<i_file_item>(comp, ((what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file)(this)).item, ((what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file)(other)).item);
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return (!(obj != null));
      }
    }
    
    /// <summary>
    /// The typed version compares the items with F#'s ER generic equality and takes no comparer.
    /// IEquatable and Equals(object) send their calls here.
    /// </summary>
    public bool Equals(what_to_do_if_i_dont_drag_file2 obj) {
      if ((this != null)) {
        if ((obj != null)) {
          int thisTag;
          int otherTag;
          if (this is what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file) {
            thisTag = (1);
          } else {
            thisTag = (0);
          }
          if (obj is what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file) {
            otherTag = (1);
          } else {
            otherTag = (0);
          }
          if ((thisTag == otherTag)) {
            int caseIndex;
            if (this is what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture) {
              caseIndex = (0);
            } else {
              caseIndex = (1);
            }
            switch (caseIndex) {
              case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<i_file_item>(((what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture)(this)).item, ((what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture)(obj)).item);
              default:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<i_file_item>(((what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file)(this)).item, ((what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file)(obj)).item);
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return (!(obj != null));
      }
    }
    
    public sealed override bool Equals(object obj) {
      // A value of another type, or null, gives false. Anything else goes to the typed Equals,
      // which keeps this path and GetHashCode in agreement.
      what_to_do_if_i_dont_drag_file2 other = (obj as what_to_do_if_i_dont_drag_file2);
      if ((other != null)) {
        return Equals(other);
      } else {
        return false;
      }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal class ZoomPictureDebugProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture _obj;
      public ZoomPictureDebugProxy(what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture obj) {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public i_file_item Item {
        get {
          return this._obj.item;
        }
      }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal class SelectOrDeselectFileDebugProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file _obj;
      public SelectOrDeselectFileDebugProxy(what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file obj) {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public i_file_item Item {
        get {
          return this._obj.item;
        }
      }
    }
  }
  
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class what_to_do_if_i_dont_draw_file_selection: IEquatable<what_to_do_if_i_dont_draw_file_selection>, IStructuralEquatable {
    /// <summary>
    /// Set once in the constructor. Every Is... property and Tag read it rather than testing the
    /// runtime type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly what_to_do_if_i_dont_draw_file_selection _unique_Wtdfs_nothing = new what_to_do_if_i_dont_draw_file_selection((0));
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly what_to_do_if_i_dont_draw_file_selection _unique_Wtdfs_show_menu_file_panel = new what_to_do_if_i_dont_draw_file_selection((1));
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly what_to_do_if_i_dont_draw_file_selection _unique_Wtdfs_deselect_all_files = new what_to_do_if_i_dont_draw_file_selection((2));
    public int Tag {
      get {
        return this._tag;
      }
    }
    
    /// <summary>
    /// Returns the shared case-0 instance. Nothing is allocated, so comparing by reference also
    /// works for this case.
    /// </summary>
    public static what_to_do_if_i_dont_draw_file_selection Wtdfs_nothing {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get {
        return what_to_do_if_i_dont_draw_file_selection._unique_Wtdfs_nothing;
      }
    }
    
    public bool IsWtdfs_nothing {
      get {
        return this.Tag == 0;
      }
    }
    
    public static what_to_do_if_i_dont_draw_file_selection Wtdfs_show_menu_file_panel {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get {
        return what_to_do_if_i_dont_draw_file_selection._unique_Wtdfs_show_menu_file_panel;
      }
    }
    
    public bool IsWtdfs_show_menu_file_panel {
      get {
        return this.Tag == 1;
      }
    }
    
    public static what_to_do_if_i_dont_draw_file_selection Wtdfs_deselect_all_files {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get {
        return what_to_do_if_i_dont_draw_file_selection._unique_Wtdfs_deselect_all_files;
      }
    }
    
    public bool IsWtdfs_deselect_all_files {
      get {
        return this.Tag == 2;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static what_to_do_if_i_dont_draw_file_selection NewWtdfs_select_or_deselect_file(i_file_item item) {
      return new what_to_do_if_i_dont_draw_file_selection.Wtdfs_select_or_deselect_file(item);
    }
    public bool IsWtdfs_select_or_deselect_file {
      get {
        return this.Tag == 3;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static what_to_do_if_i_dont_draw_file_selection NewWtdfs_select_or_deselect_tabble(ISelectableTabble item) {
      return new what_to_do_if_i_dont_draw_file_selection.Wtdfs_select_or_deselect_tabble(item);
    }
    public bool IsWtdfs_select_or_deselect_tabble {
      get {
        return this.Tag == 4;
      }
    }
    
    /// <summary>
    /// Internal and takes a raw tag. Only the values 0 to 4 match a case; any other value makes
    /// every Is... property false.
    /// </summary>
    internal what_to_do_if_i_dont_draw_file_selection(int _tag) {
      this._tag = _tag;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<what_to_do_if_i_dont_draw_file_selection, string>>(new PrintfFormat<FSharpFunc<what_to_do_if_i_dont_draw_file_selection, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
  }
}
