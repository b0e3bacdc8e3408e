/*
 * Defines the five data-carrying cases of left_mouse_button_state_fp as nested subclasses. Each
 * case passes a fixed tag from 1 to 5 to the base constructor and keeps its values in readonly
 * internal fields, which Item properties expose. Each case also names a proxy class in its
 * DebuggerTypeProxy attribute, and that proxy reads the same internal fields so the debugger shows
 * them directly. Two states are equal only when their tags match and then every field of that case
 * matches. The comparer-taking Equals passes the caller's IEqualityComparer down to each field,
 * the typed overload uses F# generic structural equality, and the object override delegates to the
 * typed one.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;

public static partial class MiscAfterDb2
{
	public partial class left_mouse_button_state_fp : IEquatable<left_mouse_button_state_fp>, IStructuralEquatable
	{
		/// <summary>
		/// Tag 1 case. Its single tuple holds a selectable tabble, the canvas choice for it and a
		/// Point. The typed Equals compares the three as one unit.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(PressedMaybeDraggingTabbleProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Lmf_pressed_maybe_dragging_tabble : left_mouse_button_state_fp
		{
			/// <summary>
			/// Hidden from the debugger because the proxy shows the same value through its own Item
			/// property; internal so that proxy and the Equals code can read it without the getter.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> item;

			[DebuggerNonUserCode]
			internal Lmf_pressed_maybe_dragging_tabble(Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> item) : base(1)
			{
				this.item = item;
			}

			/// <summary>
			/// CompilationMapping(Field, 1, 0) marks this as field 0 of the case with tag 1. Its
			/// first number repeats the tag passed to base(1), so the two have to stay in step.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		/// <summary>
		/// Tag 2 case, with the same payload shape as tag 1 but its own type and tag. Equals
		/// compares tags first, so a tree press never equals a plain tabble press, even when both
		/// tuples are identical.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(PressedMaybeDraggingTabbleTreeProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Lmf_pressed_maybe_dragging_tabble_tree : left_mouse_button_state_fp
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> item;

			/// <summary>
			/// Internal constructor: only code in this assembly creates the case, and the base
			/// records tag 2 for every instance.
			/// </summary>
			[DebuggerNonUserCode]
			internal Lmf_pressed_maybe_dragging_tabble_tree(Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> item) : base(2)
			{
				this.item = item;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		/// <summary>
		/// Tag 3 case. It keeps its Point and its fallback as two separate fields instead of a
		/// tuple, so Equals can reject on the Point before it looks at the fallback.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(PressedDrawingFileAndSytaDorelProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Lmf_pressed_maybe_drawing_file_and_tabble_sel : left_mouse_button_state_fp
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly Point item1;

			/// <summary>
			/// The value this state carries under its what_to_do_if_i_dont_draw_file_selection
			/// type. Both Equals overloads compare it through its own Equals method.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly what_to_do_if_i_dont_draw_file_selection item2;

			[DebuggerNonUserCode]
			internal Lmf_pressed_maybe_drawing_file_and_tabble_sel(Point item1, what_to_do_if_i_dont_draw_file_selection item2) : base(3)
			{
				this.item1 = item1;
				this.item2 = item2;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public Point Item1
			{
				[DebuggerNonUserCode]
				get
				{
					return item1;
				}
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 1)]
			public what_to_do_if_i_dont_draw_file_selection Item2
			{
				[DebuggerNonUserCode]
				get
				{
					return item2;
				}
			}
		}

		/// <summary>
		/// Tag 4 case: a Point plus an immutable F# list of ctInDbFormat values. An empty list is a
		/// valid payload and equals any other empty list.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(PressedDrawingFileSelVolatileProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Lmf_pressed_drawing_file_sel_volatile : left_mouse_button_state_fp
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly Point item1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<Sytador_decl.ctInDbFormat> item2;

			[DebuggerNonUserCode]
			internal Lmf_pressed_drawing_file_sel_volatile(Point item1, FSharpList<Sytador_decl.ctInDbFormat> item2) : base(4)
			{
				this.item1 = item1;
				this.item2 = item2;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public Point Item1
			{
				[DebuggerNonUserCode]
				get
				{
					return item1;
				}
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 1)]
			public FSharpList<Sytador_decl.ctInDbFormat> Item2
			{
				[DebuggerNonUserCode]
				get
				{
					return item2;
				}
			}
		}

		/// <summary>
		/// Tag 5 case. Its tuple holds a file item, a Point and a what_to_do_if_i_dont_drag_file2
		/// value. Its debugger proxy is DragStartInfo.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(DragStartInfo)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Lmf_pressed_maybe_dragging_file : left_mouse_button_state_fp
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> item;

			[DebuggerNonUserCode]
			internal Lmf_pressed_maybe_dragging_file(Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> item) : base(5)
			{
				this.item = item;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 5, 0)]
			public Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		/// <summary>
		/// Debugger view for tag 1. The debugger builds it from the case instance, and Item reads
		/// the internal field straight from that instance.
		/// </summary>
		[SpecialName]
		internal class PressedMaybeDraggingTabbleProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Lmf_pressed_maybe_dragging_tabble _obj;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> Item
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item;
				}
			}

			[DebuggerNonUserCode]
			public PressedMaybeDraggingTabbleProxy(Lmf_pressed_maybe_dragging_tabble obj)
			{
				_obj = obj;
			}
		}

		/// <summary>
		/// Debugger view for tag 2, built the same way as the tag 1 view and showing the same tuple
		/// shape.
		/// </summary>
		[SpecialName]
		internal class PressedMaybeDraggingTabbleTreeProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Lmf_pressed_maybe_dragging_tabble_tree _obj;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> Item
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item;
				}
			}

			[DebuggerNonUserCode]
			public PressedMaybeDraggingTabbleTreeProxy(Lmf_pressed_maybe_dragging_tabble_tree obj)
			{
				_obj = obj;
			}
		}

		/// <summary>
		/// Debugger view for tag 3. It lists the Point and the fallback as two separate entries.
		/// </summary>
		[SpecialName]
		internal class PressedDrawingFileAndSytaDorelProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Lmf_pressed_maybe_drawing_file_and_tabble_sel _obj;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public Point Item1
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item1;
				}
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 1)]
			public what_to_do_if_i_dont_draw_file_selection Item2
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item2;
				}
			}

			[DebuggerNonUserCode]
			public PressedDrawingFileAndSytaDorelProxy(Lmf_pressed_maybe_drawing_file_and_tabble_sel obj)
			{
				_obj = obj;
			}
		}

		/// <summary>
		/// Debugger view for tag 4. It shows the Point and the list as Item1 and Item2.
		/// </summary>
		[SpecialName]
		internal class PressedDrawingFileSelVolatileProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Lmf_pressed_drawing_file_sel_volatile _obj;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public Point Item1
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item1;
				}
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 1)]
			public FSharpList<Sytador_decl.ctInDbFormat> Item2
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item2;
				}
			}

			[DebuggerNonUserCode]
			public PressedDrawingFileSelVolatileProxy(Lmf_pressed_drawing_file_sel_volatile obj)
			{
				_obj = obj;
			}
		}

		[SpecialName]
		internal partial class DragStartInfo
		{
			/// <summary>
			/// The tag 5 instance the debugger passes to the constructor below.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Lmf_pressed_maybe_dragging_file _obj;

			[DebuggerNonUserCode]
			public DragStartInfo(Lmf_pressed_maybe_dragging_file obj)
			{
				_obj = obj;
			}
		}

		/// <summary>
		/// Structural equality in which every field is compared through comp, so the caller's
		/// comparer decides how sytador, files, points and lists match.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				// An obj that is not this union type, null included, fails the pattern test and
				// gives false instead of an invalid cast.
				if (obj is left_mouse_button_state_fp other)
				{
					// The tags are compared before any cast. Each subclass fixes its tag in its
					// constructor, so once the tags match, the casts below match the runtime type
					// of both sides.
					int tag = _tag;
					int otherTag = other._tag;
					if (tag == otherTag)
					{
						switch (Tag)
						{
						// For a tag outside 1 to 5 no fields are compared here, so matching tags
						// alone make the two states equal.
						default:
							return true;
						case 1:
						{
							Lmf_pressed_maybe_dragging_tabble thisCase = (Lmf_pressed_maybe_dragging_tabble)this;
							Lmf_pressed_maybe_dragging_tabble otherCase = (Lmf_pressed_maybe_dragging_tabble)other;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> thisItem = thisCase.item;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> otherItem = otherCase.item;
							BelmeVan.ISelectableTabble thisTabble = thisItem.Item1;
							Sytador_decl.what_canvas_to_put_tabble_into thisCanvas = thisItem.Item2;
							Point thisPoint = thisItem.Item3;
							BelmeVan.ISelectableTabble otherTabble = otherItem.Item1;
							Sytador_decl.what_canvas_to_put_tabble_into otherCanvas = otherItem.Item2;
							Point otherPoint = otherItem.Item3;
							// The tabble goes through comp, the canvas through its own
							// comparer-aware Equals, and the Point is checked last. The && returns
							// false at the first mismatch. For example, two different tabbles give
							// false without the Points ever being compared.
							if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisTabble, otherTabble) && thisCanvas.Equals(otherCanvas, comp))
							{
								return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisPoint, otherPoint);
							}
							return false;
						}
						case 2:
						{
							Lmf_pressed_maybe_dragging_tabble_tree thisCase = (Lmf_pressed_maybe_dragging_tabble_tree)this;
							Lmf_pressed_maybe_dragging_tabble_tree otherCase = (Lmf_pressed_maybe_dragging_tabble_tree)other;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> thisItem = thisCase.item;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> otherItem = otherCase.item;
							BelmeVan.ISelectableTabble thisTabble = thisItem.Item1;
							Sytador_decl.what_canvas_to_put_tabble_into thisCanvas = thisItem.Item2;
							Point thisPoint = thisItem.Item3;
							BelmeVan.ISelectableTabble otherTabble = otherItem.Item1;
							Sytador_decl.what_canvas_to_put_tabble_into otherCanvas = otherItem.Item2;
							Point otherPoint = otherItem.Item3;
							// Same three-step check as tag 1. Only the tag and the cast types
							// differ.
							if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisTabble, otherTabble) && thisCanvas.Equals(otherCanvas, comp))
							{
								return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisPoint, otherPoint);
							}
							return false;
						}
						case 3:
						{
							Lmf_pressed_maybe_drawing_file_and_tabble_sel thisCase = (Lmf_pressed_maybe_drawing_file_and_tabble_sel)this;
							Lmf_pressed_maybe_drawing_file_and_tabble_sel otherCase = (Lmf_pressed_maybe_drawing_file_and_tabble_sel)other;
							// The Point goes through comp first. Only when it matches is the
							// fallback value compared, and that value again receives comp.
							if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisCase.item1, otherCase.item1))
							{
								what_to_do_if_i_dont_draw_file_selection thisFallback = thisCase.item2;
								what_to_do_if_i_dont_draw_file_selection otherFallback = otherCase.item2;
								return thisFallback.Equals(otherFallback, comp);
							}
							return false;
						}
						case 4:
						{
							Lmf_pressed_drawing_file_sel_volatile thisCase = (Lmf_pressed_drawing_file_sel_volatile)this;
							Lmf_pressed_drawing_file_sel_volatile otherCase = (Lmf_pressed_drawing_file_sel_volatile)other;
							if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisCase.item1, otherCase.item1))
							{
								FSharpList<Sytador_decl.ctInDbFormat> thisSytador = thisCase.item2;
								FSharpList<Sytador_decl.ctInDbFormat> otherSytador = otherCase.item2;
								// The list's comparer-aware Equals compares the lists element by
								// element with comp. Two empty lists are equal, and lists of
								// different lengths are not.
								return thisSytador.Equals(otherSytador, comp);
							}
							return false;
						}
						case 5:
						{
							Lmf_pressed_maybe_dragging_file thisCase = (Lmf_pressed_maybe_dragging_file)this;
							Lmf_pressed_maybe_dragging_file otherCase = (Lmf_pressed_maybe_dragging_file)other;
							Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> thisItem = thisCase.item;
							Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> otherItem = otherCase.item;
							BelmeVan.i_file_item thisFile = thisItem.Item1;
							Point thisPoint = thisItem.Item2;
							what_to_do_if_i_dont_drag_file2 thisFallback = thisItem.Item3;
							BelmeVan.i_file_item otherFile = otherItem.Item1;
							Point otherPoint = otherItem.Item2;
							what_to_do_if_i_dont_drag_file2 otherFallback = otherItem.Item3;
							// The file item and the Point both go through comp, and the fallback
							// is compared last, with comp passed on to it.
							if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisFile, otherFile) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisPoint, otherPoint))
							{
								return thisFallback.Equals(otherFallback, comp);
							}
							return false;
						}
						}
					}
					return false;
				}
				return false;
			}
			// Reached only on the other side of the null test above; the result is true exactly
			// when obj is null.
			return obj == null;
		}

		public bool Equals(left_mouse_button_state_fp obj)
		{
			if (this != null)
			{
				// A null argument gives false before any tag is read.
				if (obj != null)
				{
					int tag = _tag;
					int otherTag = obj._tag;
					if (tag == otherTag)
					{
						// Tag dispatch mirrors the comparer overload, but each field here uses
						// default equality and no caller comparer.
						switch (Tag)
						{
						default:
							return true;
						case 1:
						{
							Lmf_pressed_maybe_dragging_tabble lhs = (Lmf_pressed_maybe_dragging_tabble)this;
							Lmf_pressed_maybe_dragging_tabble other = (Lmf_pressed_maybe_dragging_tabble)obj;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> lhsItem = lhs.item;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> rhs = other.item;
							// The whole tuple is compared in one call with F# generic structural
							// equality, which compares its components instead of the tuple
							// references.
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lhsItem, rhs);
						}
						case 2:
						{
							Lmf_pressed_maybe_dragging_tabble_tree lhs = (Lmf_pressed_maybe_dragging_tabble_tree)this;
							Lmf_pressed_maybe_dragging_tabble_tree other = (Lmf_pressed_maybe_dragging_tabble_tree)obj;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> lhsItem = lhs.item;
							Tuple<BelmeVan.ISelectableTabble, Sytador_decl.what_canvas_to_put_tabble_into, Point> rhs = other.item;
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lhsItem, rhs);
						}
						case 3:
						{
							Lmf_pressed_maybe_drawing_file_and_tabble_sel lhs = (Lmf_pressed_maybe_drawing_file_and_tabble_sel)this;
							Lmf_pressed_maybe_drawing_file_and_tabble_sel other = (Lmf_pressed_maybe_drawing_file_and_tabble_sel)obj;
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lhs.item1, other.item1))
							{
								// The Point matches, so the result comes from the fallback's own
								// parameterless Equals.
								return lhs.item2.Equals(other.item2);
							}
							return false;
						}
						case 4:
						{
							Lmf_pressed_drawing_file_sel_volatile lhs = (Lmf_pressed_drawing_file_sel_volatile)this;
							Lmf_pressed_drawing_file_sel_volatile other = (Lmf_pressed_drawing_file_sel_volatile)obj;
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lhs.item1, other.item1))
							{
								// Both lists go through F# generic structural equality, which
								// gives the same element-wise result as the comparer overload when
								// comp uses default equality.
								return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lhs.item2, other.item2);
							}
							return false;
						}
						case 5:
						{
							Lmf_pressed_maybe_dragging_file lhs = (Lmf_pressed_maybe_dragging_file)this;
							Lmf_pressed_maybe_dragging_file other = (Lmf_pressed_maybe_dragging_file)obj;
							Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> lhsItem = lhs.item;
							Tuple<BelmeVan.i_file_item, Point, what_to_do_if_i_dont_drag_file2> rhs = other.item;
							// Same single structural comparison as tags 1 and 2, applied to the
							// file, Point and fallback tuple.
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lhsItem, rhs);
						}
						}
					}
					return false;
				}
				return false;
			}
			return obj == null;
		}

		public sealed override bool Equals(object obj)
		{
			// Any object of another type, and null, gives false. Otherwise the call goes to the
			// typed overload, so object-based and typed equality always give the same answer.
			if (!(obj is left_mouse_button_state_fp other))
			{
				return false;
			}
			return Equals(other);
		}
	}
}
