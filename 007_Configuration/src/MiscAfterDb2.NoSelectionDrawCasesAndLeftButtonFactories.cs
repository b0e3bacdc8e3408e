/*
 * Represents two tagged unions of mouse and selection states, each identified by an integer Tag.
 * The what_to_do_if_i_dont_draw_file_selection cases carry a file item (tag 3), a selectable
 * tabble (tag 4) or nothing (tags 0 to 2). left_mouse_button_state_fp describes the left button: a
 * released case with no data (tag 0) or pressed cases (tags 1 to 5) carrying points, tabbles,
 * files or follow-up actions. Case 3 of the button state embeds a
 * what_to_do_if_i_dont_draw_file_selection, so hashing and equality of one recurse into the other.
 * Both types compare the tag first and then the payload of the matching case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;

public static partial class MiscAfterDb2
{
	#region Misc_after_db2

	public partial class what_to_do_if_i_dont_draw_file_selection : IEquatable<what_to_do_if_i_dont_draw_file_selection>, IStructuralEquatable
	{
		/// <summary>
		/// Case carrying a file item; its tag of 3 is what GetHashCode and Equals test before
		/// casting an instance to this class.
		/// </summary>
		[DebuggerDisplay("{__DebugDisplay(),nq}"), Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(FileSelectionDebugView))]
		public class Wtdfs_select_or_deselect_file : what_to_do_if_i_dont_draw_file_selection
		{
			/// <summary>
			/// Passing 3 to the base constructor fixes the tag, which must match the case 3
			/// branches in hashing and equality or the casts there would fail.
			/// </summary>
			[DebuggerNonUserCode]
			internal Wtdfs_select_or_deselect_file(i_file_item item) : base(3)
			{
				this.item = item;
			}
			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			[DebuggerNonUserCode]
			public i_file_item Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
			/// <summary>
			/// Payload read directly by the hash and equality code and by the debugger view; being
			/// readonly, it cannot change after construction, so the hash stays stable.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly i_file_item item;
		}
		/// <summary>
		/// Case carrying a selectable tabble, identified by tag 4 in the same way the file case
		/// uses tag 3.
		/// </summary>
		[DebuggerDisplay("{__DebugDisplay(),nq}"), Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(TabbleSelectionDebugView))]
		public class Wtdfs_select_or_deselect_tabble : what_to_do_if_i_dont_draw_file_selection
		{
			/// <summary>
			/// Tag 4 set here routes instances to the tabble branches of GetHashCode and Equals.
			/// </summary>
			[DebuggerNonUserCode]
			internal Wtdfs_select_or_deselect_tabble(ISelectableTabble item) : base(4)
			{
				this.item = item;
			}
			[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			[DebuggerNonUserCode]
			public ISelectableTabble Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly ISelectableTabble item;
		}

		/// <summary>
		/// Debugger proxy that shows only the Item of a file case and hides the raw field.
		/// </summary>
		[SpecialName]
		internal class FileSelectionDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Wtdfs_select_or_deselect_file _obj;
			[DebuggerNonUserCode]
			public FileSelectionDebugView(Wtdfs_select_or_deselect_file obj)
			{
				this._obj = obj;
			}
			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			[DebuggerNonUserCode]
			public i_file_item Item
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item;
				}
			}
		}
		/// <summary>
		/// Debugger proxy for the tabble case, exposing its Item just as the file proxy does.
		/// </summary>
		[SpecialName]
		internal class TabbleSelectionDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Wtdfs_select_or_deselect_tabble _obj;
			[DebuggerNonUserCode]
			public TabbleSelectionDebugView(Wtdfs_select_or_deselect_tabble obj)
			{
				this._obj = obj;
			}
			[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			[DebuggerNonUserCode]
			public ISelectableTabble Item
			{
				[DebuggerNonUserCode]
				get
				{
					return _obj.item;
				}
			}
		}

		/// <summary>
		/// Starts from the tag and, for cases with a payload, mixes in the payload hash obtained
		/// through the supplied comparer, so values of different cases rarely collide.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			what_to_do_if_i_dont_draw_file_selection self = this;
			if (self != null)
			{
				int hash = 0;
				int tag = this.Tag;
				switch (tag)
				{
				// Tags 0 to 2 carry no data, so the tag itself is the whole hash.
				case 0:
					hash = 0;
					break;
				case 1:
					hash = 1;
					break;
				case 2:
					hash = 2;
					break;
				case 3:
				{
					Wtdfs_select_or_deselect_file selfFile = (Wtdfs_select_or_deselect_file)self;
					hash = 3;
					// The mix step adds a fixed constant, the item hash and (hash << 6) + (hash >>
					// 2); with hash 3 that last term is 192 + 0 = 192.
					hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<i_file_item>(comp, selfFile.item) + ((hash << 6) + (hash >> 2)));
					break;
				}
				case 4:
				{
					Wtdfs_select_or_deselect_tabble selfTabble = (Wtdfs_select_or_deselect_tabble)self;
					hash = 4;
					// Same mix as the file case, but seeded with 4, so the extra term is (4 << 6)
					// + (4 >> 2) = 256 + 1 = 257.
					hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ISelectableTabble>(comp, selfTabble.item) + ((hash << 6) + (hash >> 2)));
					break;
				}
				}
				return hash;
			}
			// A null receiver hashes to 0.
			return 0;
		}
		/// <summary>
		/// Uses the generic equality comparer, so default hashing agrees with comparer-based
		/// equality.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		/// <summary>
		/// Structural equality: objects of another type are unequal, and otherwise the tags must
		/// match before the payloads are compared through comp.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			what_to_do_if_i_dont_draw_file_selection self = this;
			if (self != null)
			{
				what_to_do_if_i_dont_draw_file_selection other = obj as what_to_do_if_i_dont_draw_file_selection;
				if (other != null)
				{
					int thisTag = this._tag;
					int otherTag = other._tag;
					// Different tags mean different cases, so the result is false without looking
					// at any payload.
					if (thisTag == otherTag)
					{
						int tag = this.Tag;
						if (tag != 0)
						{
							if (tag != 1)
							{
								if (tag != 2)
								{
									if (tag == 3)
									{
										Wtdfs_select_or_deselect_file selfFile = (Wtdfs_select_or_deselect_file)self;
										Wtdfs_select_or_deselect_file otherFile = (Wtdfs_select_or_deselect_file)other;
										// Payload equality is delegated to the comparer, so a
										// custom comparer decides how file items are matched.
										return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<i_file_item>(comp, selfFile.item, otherFile.item);
									}
									if (tag == 4)
									{
										Wtdfs_select_or_deselect_tabble selfTabble = (Wtdfs_select_or_deselect_tabble)self;
										Wtdfs_select_or_deselect_tabble otherTabble = (Wtdfs_select_or_deselect_tabble)other;
										return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ISelectableTabble>(comp, selfTabble.item, otherTabble.item);
									}
								}
							}
						}
						// Reached for tags 0 to 2, which have no payload: equal tags alone make
						// the values equal.
						return true;
					}
					return false;
				}
				return false;
			}
			return obj == null;
		}
		/// <summary>
		/// Typed equality with the same tag-then-payload order, but payloads are compared with
		/// FSharp.Core's ER intrinsic rather than a caller-supplied comparer.
		/// </summary>
		public bool Equals(what_to_do_if_i_dont_draw_file_selection obj)
		{
			what_to_do_if_i_dont_draw_file_selection self = this;
			if (self != null)
			{
				if (obj != null)
				{
					what_to_do_if_i_dont_draw_file_selection other = obj;
					int thisTag = this._tag;
					int otherTag = other._tag;
					if (thisTag == otherTag)
					{
						int tag = this.Tag;
						if (tag != 0)
						{
							if (tag != 1)
							{
								if (tag != 2)
								{
									if (tag == 3)
									{
										Wtdfs_select_or_deselect_file selfFile = (Wtdfs_select_or_deselect_file)self;
										Wtdfs_select_or_deselect_file otherFile = (Wtdfs_select_or_deselect_file)other;
										// Uses the comparer-free intrinsic, so this overload can
										// disagree with Equals(object, comp) when comp is a custom
										// comparer.
										return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<i_file_item>(selfFile.item, otherFile.item);
									}
									if (tag == 4)
									{
										Wtdfs_select_or_deselect_tabble selfTabble = (Wtdfs_select_or_deselect_tabble)self;
										Wtdfs_select_or_deselect_tabble otherTabble = (Wtdfs_select_or_deselect_tabble)other;
										return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ISelectableTabble>(selfTabble.item, otherTabble.item);
									}
								}
							}
						}
						return true;
					}
					return false;
				}
				return false;
			}
			return obj == null;
		}
		/// <summary>
		/// Anything that is not this union type, including null, is unequal; everything else goes
		/// to the typed Equals.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			what_to_do_if_i_dont_draw_file_selection other = obj as what_to_do_if_i_dont_draw_file_selection;
			if (other != null)
			{
				return this.Equals(other);
			}
			return false;
		}
	}

	[DebuggerDisplay("{__DebugDisplay(),nq}"), Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public partial class left_mouse_button_state_fp : IEquatable<left_mouse_button_state_fp>, IStructuralEquatable
	{
		/// <summary>
		/// Hashes the tag together with every payload component in a fixed order, so two states
		/// hash alike only if all their parts do.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			left_mouse_button_state_fp self = this;
			if (self != null)
			{
				int num = 0;
				int tag = this.Tag;
				switch (tag)
				{
				case 0:
					num = 0;
					break;
				case 1:
				{
					Lmf_pressed_maybe_dragging_tabble lmf_pressed_maybe_dragging_tabble = (Lmf_pressed_maybe_dragging_tabble)self;
					num = 1;
					int firstHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ISelectableTabble>(comp, lmf_pressed_maybe_dragging_tabble.item.Item1);
					// Tuple parts are folded as (h << 5) + h, that is h * 33, then XORed with the
					// next part; with firstHash 1 this gives 33 ^ hash(Item2).
					int combinedHash = ((firstHash << 5) + firstHash) ^ lmf_pressed_maybe_dragging_tabble.item.Item2.GetHashCode(comp);
					num = -1640531527 + ((((combinedHash << 5) + combinedHash) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Point>(comp, lmf_pressed_maybe_dragging_tabble.item.Item3)) + ((num << 6) + (num >> 2)));
					break;
				}
				case 2:
				{
					Lmf_pressed_maybe_dragging_tabble_tree lmf_pressed_maybe_dragging_tabble_tree = (Lmf_pressed_maybe_dragging_tabble_tree)self;
					num = 2;
					int firstHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ISelectableTabble>(comp, lmf_pressed_maybe_dragging_tabble_tree.item.Item1);
					int combinedHash = ((firstHash << 5) + firstHash) ^ lmf_pressed_maybe_dragging_tabble_tree.item.Item2.GetHashCode(comp);
					num = -1640531527 + ((((combinedHash << 5) + combinedHash) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Point>(comp, lmf_pressed_maybe_dragging_tabble_tree.item.Item3)) + ((num << 6) + (num >> 2)));
					break;
				}
				case 3:
				{
					Lmf_pressed_maybe_drawing_file_and_tabble_sel lmf_pressed_maybe_drawing_file_and_tabble_sel = (Lmf_pressed_maybe_drawing_file_and_tabble_sel)self;
					num = 3;
					// The follow-up action in item2 is mixed in before the point in item1, so
					// swapping these two steps would change every hash for this case.
					num = -1640531527 + (lmf_pressed_maybe_drawing_file_and_tabble_sel.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Point>(comp, lmf_pressed_maybe_drawing_file_and_tabble_sel.item1) + ((num << 6) + (num >> 2)));
					break;
				}
				case 4:
				{
					Lmf_pressed_drawing_file_sel_volatile lmf_pressed_drawing_file_sel_volatile = (Lmf_pressed_drawing_file_sel_volatile)self;
					num = 4;
					// Same two-step mix as case 3, folding the list of item2 before the point.
					num = -1640531527 + (lmf_pressed_drawing_file_sel_volatile.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Point>(comp, lmf_pressed_drawing_file_sel_volatile.item1) + ((num << 6) + (num >> 2)));
					break;
				}
				case 5:
				{
					Lmf_pressed_maybe_dragging_file lmf_pressed_maybe_dragging_file = (Lmf_pressed_maybe_dragging_file)self;
					num = 5;
					int firstHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<i_file_item>(comp, lmf_pressed_maybe_dragging_file.item.Item1);
					// This tuple is ordered file, point, action, unlike the tabble tuples, which
					// put the point last.
					int combinedHash = ((firstHash << 5) + firstHash) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Point>(comp, lmf_pressed_maybe_dragging_file.item.Item2);
					num = -1640531527 + ((((combinedHash << 5) + combinedHash) ^ lmf_pressed_maybe_dragging_file.item.Item3.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
					break;
				}
				}
				return num;
			}
			// A null receiver hashes to 0, as in the selection union.
			return 0;
		}
		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		/// <summary>
		/// Case number from 0 to 5; the hash, equality and Is properties all branch on it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int _tag;

		/// <summary>
		/// Only instance of the released case, created once with tag 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly left_mouse_button_state_fp _unique_Lmf_released = new left_mouse_button_state_fp(0);

		/// <summary>
		/// Internal so that only the case factories and subclasses choose the tag.
		/// </summary>
		[DebuggerNonUserCode]
		internal left_mouse_button_state_fp(int _tag)
		{
			this._tag = _tag;
		}
		/// <summary>
		/// Every released state is this same reference, so Lmf_released values compare equal and
		/// share one allocation.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public static left_mouse_button_state_fp Lmf_released
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get
			{
				return left_mouse_button_state_fp._unique_Lmf_released;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLmf_released
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 0;
			}
		}
		/// <summary>
		/// Wraps the tabble, target canvas and point tuple in a tag 1 case; the tag 2 factory below
		/// takes the same tuple but produces a different case.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		public static left_mouse_button_state_fp NewLmf_pressed_maybe_dragging_tabble(Tuple<ISelectableTabble, Tabbles_decl.what_canvas_to_put_tabble_into, Point> item)
		{
			return new Lmf_pressed_maybe_dragging_tabble(item);
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLmf_pressed_maybe_dragging_tabble
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 1;
			}
		}
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		public static left_mouse_button_state_fp NewLmf_pressed_maybe_dragging_tabble_tree(Tuple<ISelectableTabble, Tabbles_decl.what_canvas_to_put_tabble_into, Point> item)
		{
			return new Lmf_pressed_maybe_dragging_tabble_tree(item);
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLmf_pressed_maybe_dragging_tabble_tree
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 2;
			}
		}
		/// <summary>
		/// Tag 3 keeps the press point and the action to take if no file selection rectangle is
		/// drawn; its hash and equality recurse into that action.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
		public static left_mouse_button_state_fp NewLmf_pressed_maybe_drawing_file_and_tabble_sel(Point item1, what_to_do_if_i_dont_draw_file_selection item2)
		{
			return new Lmf_pressed_maybe_drawing_file_and_tabble_sel(item1, item2);
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLmf_pressed_maybe_drawing_file_and_tabble_sel
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 3;
			}
		}
		/// <summary>
		/// Tag 4 pairs the press point with a list whose hash comes from the list's own
		/// GetHashCode(comp).
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
		public static left_mouse_button_state_fp NewLmf_pressed_drawing_file_sel_volatile(Point item1, FSharpList<Tabbles_decl.ctInDbFormat> item2)
		{
			return new Lmf_pressed_drawing_file_sel_volatile(item1, item2);
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLmf_pressed_drawing_file_sel_volatile
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 4;
			}
		}
		/// <summary>
		/// Tag 5 carries the file, the point and the fallback action in one tuple.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
		public static left_mouse_button_state_fp NewLmf_pressed_maybe_dragging_file(Tuple<i_file_item, Point, what_to_do_if_i_dont_drag_file2> item)
		{
			return new Lmf_pressed_maybe_dragging_file(item);
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public bool IsLmf_pressed_maybe_dragging_file
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 5;
			}
		}

		/// <summary>
		/// Exposes the case number that the Is properties test and the hash and equality switches
		/// use.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public int Tag
		{
			[DebuggerNonUserCode]
			get
			{
				return this._tag;
			}
		}
		/// <summary>
		/// Builds the DebuggerDisplay text by formatting the whole value with the %+0.8A pattern
		/// through FSharp.Core printf.
		/// </summary>
		[DebuggerNonUserCode]
		[SpecialName]
		internal string __DebugDisplay()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<left_mouse_button_state_fp, string>>(new PrintfFormat<FSharpFunc<left_mouse_button_state_fp, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}
	}
	#endregion Misc_after_db2
}
