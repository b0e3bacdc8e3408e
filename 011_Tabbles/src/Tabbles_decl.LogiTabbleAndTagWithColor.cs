/*
 * Declares the data types for tabbles, tags and URLs, each with structural equality, hashing and,
 * where implemented, ordering. logiTabble has exactly two subclasses, Lts holding a
 * logicalTabbleSet and Ltw holding a logicalTabbleWhere, and every comparison first checks whether
 * both sides are the same subclass. logicalTagWithColor pairs a phTag with a WPF Color.
 * resultAddTagsToPdf keeps an integer case tag and shares one instance per data-less failure case.
 * url_data is a six-field record ordered by description first. Every hash folds its parts with the
 * constant -1640531527 and a shift-mix of the running value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

	public static partial class Tabbles_decl
	{
		public abstract partial class logiTabble : IEquatable<logiTabble>, IStructuralEquatable, IComparable<logiTabble>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Case 0 of logiTabble, holding a logicalTabbleSet; Tag returns 0 and IsLtw returns
			/// false for it.
			/// </summary>
			[Serializable]
			[SpecialName]
			[DebuggerTypeProxy(typeof(LtsDebugTypeProxy))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			public class Lts : logiTabble
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly logicalTabbleSet item;

				/// <summary>
				/// Internal, so code outside this assembly cannot subclass or build a case directly
				/// and must go through the surrounding declarations.
				/// </summary>
				[DebuggerNonUserCode]
				internal Lts(logicalTabbleSet item)
				{
					this.item = item;
				}

				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				public logicalTabbleSet Item
				{
					[DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}

			/// <summary>
			/// Case 1 of logiTabble, holding a logicalTabbleWhere; Tag returns 1 and IsLtw returns
			/// true for it.
			/// </summary>
			[Serializable]
			[SpecialName]
			[DebuggerTypeProxy(typeof(LtwDebugTypeProxy))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			public class Ltw : logiTabble
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly logicalTabbleWhere item;

				[DebuggerNonUserCode]
				internal Ltw(logicalTabbleWhere item)
				{
					this.item = item;
				}

				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				public logicalTabbleWhere Item
				{
					[DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}

			/// <summary>
			/// Debugger display helper that exposes only the wrapped set through Item, hiding the
			/// backing field.
			/// </summary>
			[SpecialName]
			internal class LtsDebugTypeProxy
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal Lts _obj;

				[DebuggerNonUserCode]
				public LtsDebugTypeProxy(Lts obj)
				{
					this._obj = obj;
				}

				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				public logicalTabbleSet Item
				{
					[DebuggerNonUserCode]
					get
					{
						return _obj.item;
					}
				}
			}

			/// <summary>
			/// Debugger display helper for Ltw, showing the wrapped logicalTabbleWhere as Item.
			/// </summary>
			[SpecialName]
			internal class LtwDebugTypeProxy
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal Ltw _obj;

				[DebuggerNonUserCode]
				public LtwDebugTypeProxy(Ltw obj)
				{
					this._obj = obj;
				}

				[DebuggerNonUserCode]
				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				public logicalTabbleWhere Item
				{
					[DebuggerNonUserCode]
					get
					{
						return _obj.item;
					}
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public bool IsLtw
			{
				[DebuggerNonUserCode]
				get
				{
					return this is Ltw;
				}
			}

			/// <summary>
			/// Case index used by the ordering: any object that is not an Ltw counts as 0, so Lts
			/// gives 0 and Ltw gives 1.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[DebuggerNonUserCode]
			public int Tag
			{
				[DebuggerNonUserCode]
				get
				{
					logiTabble logiTabble2 = this;
					return (!(logiTabble2 is Ltw)) ? 0 : 1;
				}
			}

			[SpecialName]
			[DebuggerNonUserCode]
			internal object __DebugDisplay()
			{
				// Formats the whole value with the F# structured printer ("%+0.8A") so the
				// debugger shows case name and contents.
				return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<logiTabble, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
			}

			/// <summary>
			/// Orders by case index first and only then by the wrapped value, so every Lts sorts
			/// before every Ltw (0 - 1 = -1). A null argument sorts below any instance, giving 1.
			/// </summary>
			public int CompareTo(logiTabble obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (((!(this is Ltw)) ? 0 : 1) == ((!(obj is Ltw)) ? 0 : 1))
						{
							// Both sides are the same case here, so the cast of obj to the
							// matching subclass cannot fail.
							if (this is Lts)
							{
								Lts lts = (Lts)this;
								Lts lts2 = (Lts)obj;
								// The typed overload always delegates to the wrapped value with
								// the generic comparer; the IComparer overload below passes the
								// caller's comparer instead.
								IComparer genericComparer = LanguagePrimitives.GenericComparer;
								logicalTabbleSet item = lts.item;
								logicalTabbleSet item2 = lts2.item;
								return item.CompareTo(item2, genericComparer);
							}
							Ltw ltw = (Ltw)this;
							Ltw ltw2 = (Ltw)obj;
							IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
							logicalTabbleWhere item3 = ltw.item;
							logicalTabbleWhere item4 = ltw2.item;
							return item3.CompareTo(item4, genericComparer2);
						}
						return ((!(this is Ltw)) ? 0 : 1) - ((!(obj is Ltw)) ? 0 : 1);
					}
					return 1;
				}
				return (obj == null) ? 0 : (-1);
			}

			public int CompareTo(object obj)
			{
				// The cast throws InvalidCastException when obj is a non-null object of another
				// type, rather than returning an ordering.
				return CompareTo((logiTabble)obj);
			}

			/// <summary>
			/// Same order as the typed CompareTo, but the wrapped values are compared with comp, so
			/// a custom comparer reaches nested fields.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				logiTabble logiTabble2 = (logiTabble)obj;
				if (this != null)
				{
					if ((object)(logiTabble)obj != null)
					{
						if (((!(this is Ltw)) ? 0 : 1) == ((!(logiTabble2 is Ltw)) ? 0 : 1))
						{
							if (this is Lts)
							{
								Lts lts = (Lts)this;
								Lts lts2 = (Lts)logiTabble2;
								logicalTabbleSet item = lts.item;
								logicalTabbleSet item2 = lts2.item;
								return item.CompareTo(item2, comp);
							}
							Ltw ltw = (Ltw)this;
							Ltw ltw2 = (Ltw)logiTabble2;
							logicalTabbleWhere item3 = ltw.item;
							logicalTabbleWhere item4 = ltw2.item;
							return item3.CompareTo(item4, comp);
						}
						return ((!(this is Ltw)) ? 0 : 1) - ((!(logiTabble2 is Ltw)) ? 0 : 1);
					}
					return 1;
				}
				return ((logiTabble)obj == null) ? 0 : (-1);
			}

			/// <summary>
			/// The case index is mixed in as num. For Lts, num = 0 adds (0&lt;&lt;6)+(0&gt;&gt;2) =
			/// 0, giving -1640531527 + itemHash. For Ltw, num = 1 adds 64+0 = 64, so equal item
			/// hashes still differ between the two cases.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					unchecked
					{
						if (this is Lts)
						{
							Lts lts = (Lts)this;
							num = 0;
							return -1640531527 + (lts.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
						}
						Ltw ltw = (Ltw)this;
						num = 1;
						return -1640531527 + (ltw.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					}
				}
				return 0;
			}

			/// <summary>
			/// Sealed so subclasses keep the structural hash that matches the sealed Equals below.
			/// </summary>
			public sealed override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Uses "as" instead of a cast, so an argument of any other type gives false instead of
			/// throwing. Values of different cases are never equal.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					logiTabble obj2 = obj as logiTabble;
					if ((object)obj2 != null)
					{
						if (((!(this is Ltw)) ? 0 : 1) == ((!(obj2 is Ltw)) ? 0 : 1))
						{
							if (this is Lts)
							{
								Lts lts = (Lts)this;
								Lts lts2 = (Lts)obj2;
								logicalTabbleSet item = lts.item;
								logicalTabbleSet item2 = lts2.item;
								return item.Equals(item2, comp);
							}
							Ltw ltw = (Ltw)this;
							Ltw ltw2 = (Ltw)obj2;
							logicalTabbleWhere item3 = ltw.item;
							logicalTabbleWhere item4 = ltw2.item;
							return item3.Equals(item4, comp);
						}
						return false;
					}
					return false;
				}
				return (obj == null) ? true : false;
			}

			/// <summary>
			/// Compares wrapped values with their own Equals without a comparer. This is the path
			/// used by the sealed Equals(object) and IEquatable lookups.
			/// </summary>
			public bool Equals(logiTabble obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (((!(this is Ltw)) ? 0 : 1) == ((!(obj is Ltw)) ? 0 : 1))
						{
							if (this is Lts)
							{
								Lts lts = (Lts)this;
								Lts lts2 = (Lts)obj;
								return lts.item.Equals(lts2.item);
							}
							Ltw ltw = (Ltw)this;
							Ltw ltw2 = (Ltw)obj;
							return ltw.item.Equals(ltw2.item);
						}
						return false;
					}
					return false;
				}
				return (obj == null) ? true : false;
			}

			/// <summary>
			/// A null or foreign-typed obj gives false before reaching the typed overload.
			/// </summary>
			public sealed override bool Equals(object obj)
			{
				logiTabble obj2 = obj as logiTabble;
				if ((object)obj2 != null)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		/// <summary>
		/// Immutable pair of a tag and its display colour. Equality and hashing cover both fields,
		/// so the same tag in two colours gives two distinct values.
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class logicalTagWithColor : IEquatable<logicalTagWithColor>, IStructuralEquatable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal phTag _ltcLt;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Color _ltcCol;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public phTag ltcLt
			{
				get
				{
					return _ltcLt;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public Color ltcCol
			{
				get
				{
					return _ltcCol;
				}
			}

			public logicalTagWithColor(phTag ltcLt, Color ltcCol)
			{
				this._ltcLt = ltcLt;
				this._ltcCol = ltcCol;
			}

			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					// The colour is folded in first, starting from num = 0: num = -1640531527 +
					// colourHash. The tag hash is then mixed with (num<<6)+(num>>2) of that
					// result, so swapping the fields' values changes the hash.
					num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ltcCol) + ((num << 6) + (num >> 2)));
					return -1640531527 + (_ltcLt.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				}
				return 0;
			}

			public sealed override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					logicalTagWithColor obj2 = obj as logicalTagWithColor;
					if ((object)obj2 != null)
					{
						// The tag is checked first, and the colours are compared only when the
						// tags are equal.
						phTag item = _ltcLt;
						phTag item2 = obj2._ltcLt;
						if (item.Equals(item2, comp))
						{
							Color other = _ltcCol;
							Color other2 = obj2._ltcCol;
							return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, other, other2);
						}
						return false;
					}
					return false;
				}
				return (obj == null) ? true : false;
			}

			public bool Equals(logicalTagWithColor obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (_ltcLt.Equals(obj._ltcLt))
						{
							// Colours are compared with the generic equality, as a value compare
							// of the Color struct.
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ltcCol, obj._ltcCol);
						}
						return false;
					}
					return false;
				}
				return (obj == null) ? true : false;
			}

			public sealed override bool Equals(object obj)
			{
				logicalTagWithColor obj2 = obj as logicalTagWithColor;
				if ((object)obj2 != null)
				{
					return Equals(obj2);
				}
				return false;
			}
		}

		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		[CompilationMapping(SourceConstructFlags.SumType)]
		public partial class resultAddTagsToPdf : IEquatable<resultAddTagsToPdf>, IStructuralEquatable
		{
			/// <summary>
			/// Case number of this result. The shared instances below use 4, 6 and 8, while the
			/// data-carrying RatOk case is built through NewRatOk.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int _tag;

			/// <summary>
			/// Data-less failure cases reuse these single static instances instead of allocating a
			/// new object per result.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly resultAddTagsToPdf _unique_RatFailAccessDeniedMaybeDiskDetached = new resultAddTagsToPdf(4);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly resultAddTagsToPdf _unique_RatFailDsoFileDllNotRegistered = new resultAddTagsToPdf(6);

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal static readonly resultAddTagsToPdf _unique_RatFailUnauthorizedAccessException = new resultAddTagsToPdf(8);

			[DebuggerNonUserCode]
			internal resultAddTagsToPdf(int _tag)
			{
				this._tag = _tag;
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			public static resultAddTagsToPdf NewRatOk(string _path)
			{
				return new RatOk(_path);
			}
		}

		/// <summary>
		/// Immutable usage record for a URL: description, usage count, optional last use, list of
		/// tabble names, last modification date and optional date of the latest tabble addition.
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class url_data : IEquatable<url_data>, IStructuralEquatable, IComparable<url_data>, IComparable, IStructuralComparable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal string _ud_description;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal int _ud_usage_count;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpOption<DateTime> _ud_last_usage_time;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpList<string> _ud_tabbles;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal DateTime _ud_last_modification_date;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpOption<DateTime> _ud_date_added_latest_tabble;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public string ud_description
			{
				get
				{
					return _ud_description;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public int ud_usage_count
			{
				get
				{
					return _ud_usage_count;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public FSharpOption<DateTime> ud_last_usage_time
			{
				get
				{
					return _ud_last_usage_time;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public FSharpList<string> ud_tabbles
			{
				get
				{
					return _ud_tabbles;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public DateTime ud_last_modification_date
			{
				get
				{
					return _ud_last_modification_date;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public FSharpOption<DateTime> ud_date_added_latest_tabble
			{
				get
				{
					return _ud_date_added_latest_tabble;
				}
			}

			public url_data(string ud_description, int ud_usage_count, FSharpOption<DateTime> ud_last_usage_time, FSharpList<string> ud_tabbles, DateTime ud_last_modification_date, FSharpOption<DateTime> ud_date_added_latest_tabble)
			{
				this._ud_description = ud_description;
				this._ud_usage_count = ud_usage_count;
				this._ud_last_usage_time = ud_last_usage_time;
				this._ud_tabbles = ud_tabbles;
				this._ud_last_modification_date = ud_last_modification_date;
				this._ud_date_added_latest_tabble = ud_date_added_latest_tabble;
			}

			/// <summary>
			/// Sorts first by ordinal comparison of the descriptions, where a null description
			/// sorts below any string. For example, "abc" versus "abd" returns a negative value at
			/// once, and the remaining fields are consulted only on a tie.
			/// </summary>
			public int CompareTo(url_data obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						IComparer genericComparer = LanguagePrimitives.GenericComparer;
						int num = string.CompareOrdinal(_ud_description, obj._ud_description);
						if (num < 0)
						{
							return num;
						}
						if (num > 0)
						{
							return num;
						}
						// Records whose descriptions are equal go on to compareUrlDataTail with both records.
						return compareUrlDataTail(this, obj, null);
					}
					return 1;
				}
				return (obj == null) ? 0 : (-1);
			}

			public int CompareTo(object obj)
			{
				return CompareTo((url_data)obj);
			}

			/// <summary>
			/// The cast throws when obj has another non-null type. A null obj is handled by the
			/// check below and sorts after this instance (returns 1).
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				url_data url_data2 = (url_data)obj;
				if (this != null)
				{
					if ((object)(url_data)obj != null)
					{
						int num = string.CompareOrdinal(_ud_description, url_data2._ud_description);
						if (num < 0)
						{
							return num;
						}
						if (num > 0)
						{
							return num;
						}
						// Same ordering as the typed CompareTo, except that equal descriptions go
						// to compareUrlDataTailWithComparer along with the given comparer.
						return compareUrlDataTailWithComparer(comp, this, url_data2, null);
					}
					return 1;
				}
				return ((url_data)obj == null) ? 0 : (-1);
			}

			/// <summary>
			/// Folds the fields in reverse declaration order, from ud_date_added_latest_tabble up
			/// to ud_description. Each step is num = -1640531527 + fieldHash + (num&lt;&lt;6) +
			/// (num&gt;&gt;2), so field order matters. The usage count enters as its own integer
			/// value.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					unchecked
					{
						num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ud_date_added_latest_tabble) + ((num << 6) + (num >> 2)));
						num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ud_last_modification_date) + ((num << 6) + (num >> 2)));
						num = -1640531527 + (_ud_tabbles.GetHashCode(comp) + ((num << 6) + (num >> 2)));
						num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ud_last_usage_time) + ((num << 6) + (num >> 2)));
						num = -1640531527 + (_ud_usage_count + ((num << 6) + (num >> 2)));
						int num2 = -1640531527;
						string text = _ud_description;
						// The description is hashed with string.GetHashCode, not with comp. A null
						// description contributes 0.
						return num2 + (((text != null) ? text.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
					}
				}
				return 0;
			}

			public sealed override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Checks fields in declaration order and stops at the first mismatch. The description
			/// uses ordinal string equality, and the other fields use comp, so a custom comparer
			/// affects all of them except the description and the count.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					url_data url_data2 = obj as url_data;
					if ((object)url_data2 != null)
					{
						if (string.Equals(_ud_description, url_data2._ud_description))
						{
							if (_ud_usage_count == url_data2._ud_usage_count)
							{
								if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _ud_last_usage_time, url_data2._ud_last_usage_time))
								{
									FSharpList<string> item = _ud_tabbles;
									FSharpList<string> item2 = url_data2._ud_tabbles;
									if (item.Equals(item2, comp))
									{
										if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _ud_last_modification_date, url_data2._ud_last_modification_date))
										{
											return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _ud_date_added_latest_tabble, url_data2._ud_date_added_latest_tabble);
										}
										return false;
									}
									return false;
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return (obj == null) ? true : false;
			}

			/// <summary>
			/// Same field order as the comparer overload, but nested values use the generic ER
			/// equality. This overload backs the sealed Equals(object) and the hash-based
			/// collections that call it.
			/// </summary>
			public bool Equals(url_data obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (string.Equals(_ud_description, obj._ud_description))
						{
							if (_ud_usage_count == obj._ud_usage_count)
							{
								if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ud_last_usage_time, obj._ud_last_usage_time))
								{
									if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ud_tabbles, obj._ud_tabbles))
									{
										if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ud_last_modification_date, obj._ud_last_modification_date))
										{
											return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ud_date_added_latest_tabble, obj._ud_date_added_latest_tabble);
										}
										return false;
									}
									return false;
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return (obj == null) ? true : false;
			}

			/// <summary>
			/// Anything that is not a url_data, including null, is unequal to this record.
			/// </summary>
			public sealed override bool Equals(object obj)
			{
				url_data obj2 = obj as url_data;
				if ((object)obj2 != null)
				{
					return Equals(obj2);
				}
				return false;
			}
		}
	}
