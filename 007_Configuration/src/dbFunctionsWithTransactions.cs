/*
 * Defines the function objects and the result type that the database operations in this partial
 * class pass around. Several classes fill a DataTable: they first add the columns, then add rows
 * built by sqlServerInterop from ct values, logical tabbles or a wrapped tag. Small predicates
 * pick a SqlParameter by its exact name, such as "@noAuth", "@error", "@removed" or
 * "@movedToWorkspace". Other closures call stored procedures on a tabblesEntities context:
 * RenameTagOperation checks authorisation before it returns its outputs, and
 * GetColorsInPaletteQuery reads a result set into an F# list through a small state-machine
 * enumerator. resultRemoveTabblesFromParent is a four-case union whose equality, hashing and
 * ordering look at the case tag first and then at the RrtDone payload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Media;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

using static Tabbles_decl;
using Db;

public static partial class dbFunctionsWithTransactions {
	/// <summary>
	/// Wraps Misc.stringOfCtForDebug as an F# function value, so it can go wherever an FSharpFunc
	/// from ctInDbFormat to string is expected.
	/// </summary>
	[Serializable]
	internal class CtDebugStringConverter : FSharpFunc<ctInDbFormat, string> {
		internal CtDebugStringConverter() {
		}
		public override string Invoke(ctInDbFormat ct) {
			return Misc.stringOfCtForDebug(ct);
		}
	}

	/// <summary>
	/// A two-argument function for ListModule.IterateIndexed: each call adds one row from the
	/// zero-based index and the ct, so a list of three cts gives rows for indices 0, 1 and 2.
	/// </summary>
	[Serializable]
	internal class DataTableRowAdder : OptimizedClosures.FSharpFunc<int, ctInDbFormat, Unit> {
		public DataTable dt;
		internal DataTableRowAdder(DataTable dt) {
			this.dt = dt;
		}
		public override Unit Invoke(int i, ctInDbFormat ct) {
			DataRow dr = dt.Rows.Add(sqlServerInterop.objArrOfCt(i, ct));
			// Null is how the F# unit value is represented, so returning it just ends the call.
			return null;
		}
	}

	/// <summary>
	/// Fills a DataTable from the captured ct list, one row per element in list order.
	/// </summary>
	[Serializable]
	internal class AddColumnsAndRowsAction : FSharpFunc<DataTable, Unit> {
		public FSharpList<ctInDbFormat> cts;
		internal AddColumnsAndRowsAction(FSharpList<ctInDbFormat> cts) {
			this.cts = cts;
		}
		public override Unit Invoke(DataTable dt) {
			// The columns must exist first, because DataRowCollection.Add with an object array
			// fills columns by position and throws if the array holds more values than the table
			// has columns.
			sqlServerInterop.datatableAddColumnsForCt(dt);
			ListModule.IterateIndexed<ctInDbFormat>(new DataTableRowAdder(dt), cts);
			return null;
		}
	}

	/// <summary>
	/// Turns the DataTables returned by a query into a list of phTag through
	/// sqlServerInterop.phTagOfDataTables.
	/// </summary>
	[Serializable]
	internal class PhTagsFromTables : FSharpFunc<DataTable[], FSharpList<phTag>> {
		internal PhTagsFromTables() {
		}
		public override FSharpList<phTag> Invoke(DataTable[] dts) {
			return sqlServerInterop.phTagOfDataTables(dts);
		}
	}

	/// <summary>
	/// Predicate that matches a parameter by exact, case-sensitive name; string.Equals on two
	/// strings compares ordinally.
	/// </summary>
	[Serializable]
	internal class IsNoAuthParam : FSharpFunc<SqlParameter, bool> {
		internal IsNoAuthParam() {
		}
		public override bool Invoke(SqlParameter pa) {
			return string.Equals(((System.Data.Common.DbParameter)pa).ParameterName, "@noAuth");
		}
	}

	/// <summary>
	/// Outcome of removing tabbles from a parent, with tag 0 for workspace is the only parent, 1
	/// for RrtDone with an optional string, 2 for child no longer exists and 3 for parent no longer
	/// exists.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public class resultRemoveTabblesFromParent : IEquatable<resultRemoveTabblesFromParent>, IStructuralEquatable, IComparable<resultRemoveTabblesFromParent>, IComparable, IStructuralComparable {
		/// <summary>
		/// The case number (0 to 3), set once in the constructor; the Is properties, comparison,
		/// hashing and equality all switch on it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int _tag;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly resultRemoveTabblesFromParent _unique_RrtNotDoneWorkspaceIsTheOnlyParent = new resultRemoveTabblesFromParent(0);
		[DebuggerNonUserCode]
		internal resultRemoveTabblesFromParent(int _tag) {
			this._tag = _tag;
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static dbFunctionsWithTransactions.resultRemoveTabblesFromParent RrtNotDoneWorkspaceIsTheOnlyParent {
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get {
				return _unique_RrtNotDoneWorkspaceIsTheOnlyParent;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsRrtNotDoneWorkspaceIsTheOnlyParent {
			[DebuggerNonUserCode]
			get {
				return Tag == 0;
			}
		}
		/// <summary>
		/// Builds a new instance on each call, because RrtDone is the only case that carries a
		/// value.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		public static dbFunctionsWithTransactions.resultRemoveTabblesFromParent NewRrtDone(FSharpOption<string> item) {
			return new dbFunctionsWithTransactions.resultRemoveTabblesFromParent.RrtDone(item);
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsRrtDone {
			[DebuggerNonUserCode]
			get {
				return Tag == 1;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly resultRemoveTabblesFromParent _unique_RrtChildNoLongerExists = new resultRemoveTabblesFromParent(2);
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static dbFunctionsWithTransactions.resultRemoveTabblesFromParent RrtChildNoLongerExists {
			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			get {
				return _unique_RrtChildNoLongerExists;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsRrtChildNoLongerExists {
			[DebuggerNonUserCode]
			get {
				return Tag == 2;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly resultRemoveTabblesFromParent _unique_RrtParentNoLongerExists = new resultRemoveTabblesFromParent(3);
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static dbFunctionsWithTransactions.resultRemoveTabblesFromParent RrtParentNoLongerExists {
			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			get {
				return _unique_RrtParentNoLongerExists;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsRrtParentNoLongerExists {
			[DebuggerNonUserCode]
			get {
				return Tag == 3;
			}
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Tag {
			[DebuggerNonUserCode]
			get {
				return _tag;
			}
		}
		[DebuggerNonUserCode]
		[SpecialName]
		internal object __DebugDisplay() {
			// Text for the debugger display, made by F# structured formatting with the "%+0.8A"
			// format.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<resultRemoveTabblesFromParent, string>>(new PrintfFormat<FSharpFunc<resultRemoveTabblesFromParent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}
		/// <summary>
		/// Orders values by tag first, so the cases sort in the order 0, 1, 2, 3, and null sorts
		/// before any value; for example, RrtChildNoLongerExists (2) against any RrtDone (1) gives
		/// 1. Two RrtDone values compare by their option payload under the generic comparer.
		/// </summary>
		public int CompareTo(resultRemoveTabblesFromParent obj) {
			if (this == null) {
				if (obj != null) {
					return -1;
				} else {
					return 0;
				}
			}
			if (obj == null) {
				return 1;
			}
			var tag1 = _tag;
			var tag2 = obj._tag;
			if (tag1 == tag2) {
				switch (Tag) {
					case 1: {
						var tmp1 = (RrtDone)(object)this;
						var tmp2 = (RrtDone)(object)obj;
						return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, tmp1.item, tmp2.item);
					}
					default:
						return 0;
				}
			}
			else {
				return ((tag1) < (tag2)) ? (-1) : (1);
			}
		}
		public int CompareTo(object obj) {
			return CompareTo((resultRemoveTabblesFromParent)obj);
		}
		/// <summary>
		/// Like the typed CompareTo, but compares the payload with the supplied comparer; the cast
		/// throws InvalidCastException when obj is some other type.
		/// </summary>
		public int CompareTo(object obj, IComparer comp) {
			resultRemoveTabblesFromParent tmp1 = (resultRemoveTabblesFromParent)obj;
			if (this == null) {
				if (!(tmp1 != null)) {
					return 0;
				} else {
					return -1;
				}
			}
			if (!(tmp1 != null)) {
				return 1;
			}
			var tag1 = _tag;
			var tag2 = tmp1._tag;
			if (tag1 == tag2) {
				switch (Tag) {
					case 1: {
						var tmp2 = (RrtDone)(object)this;
						var tmp3 = (RrtDone)(object)tmp1;
						return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, tmp2.item, tmp3.item);
					}
					default:
						return 0;
				}
			}
			else {
				return ((tag1) < (tag2)) ? (-1) : (1);
			}
		}
		/// <summary>
		/// A payload-free case hashes to its tag number (0, 2 or 3), and null hashes to 0. RrtDone
		/// starts from 1, so 1 &lt;&lt; 6 = 64 and 1 &gt;&gt; 2 = 0, and the result is -1640531527
		/// + 64 + h, that is -1640531463 + h, where h is the payload hash.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp) {
			if (this != null) {
				var tmp = 0;
				switch (Tag) {
					case 1: {
						var tmp1 = (RrtDone)(object)this;
						tmp = 1;
						tmp = ((-1640531527) + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, tmp1.item) + ((tmp) << (6)) + ((tmp) >> (2))));
						return tmp;
					}
					case 2:
						tmp = 2;
						return tmp;
					case 3:
						tmp = 3;
						return tmp;
					default:
						tmp = 0;
						return tmp;
				}
			}
			else {
				return 0;
			}
		}
		public sealed override int GetHashCode() {
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		/// <summary>
		/// Returns false when obj is not this type or has a different tag. Payload-free cases with
		/// the same tag are equal, and RrtDone values compare their item under comp.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp) {
			if (this == null) {
				return obj == null;
			}
			var tmp1 = obj as resultRemoveTabblesFromParent;
			if (tmp1 != null) {
				var tag1 = _tag;
				var tag2 = tmp1._tag;
				if (tag1 == tag2) {
					switch (Tag) {
						case 1: {
							var tmp2 = (RrtDone)(object)this;
							var tmp3 = (RrtDone)(object)tmp1;
							return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, tmp2.item, tmp3.item);
						}
						default:
							return true;
					}
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}
		/// <summary>
		/// Same-tag payload-free cases are equal; RrtDone values compare their item with F# generic
		/// equality in equivalence-relation mode.
		/// </summary>
		public bool Equals(resultRemoveTabblesFromParent obj) {
			if (this == null) {
				return obj == null;
			}
			if (obj == null) {
				return false;
			}
			var tag1 = _tag;
			var tag2 = obj._tag;
			if (tag1 == tag2) {
				switch (Tag) {
					case 1: {
						var tmp1 = (RrtDone)(object)this;
						var tmp2 = (RrtDone)(object)obj;
						return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(tmp1.item, tmp2.item);
					}
					default:
						return true;
				}
			}
			else {
				return false;
			}
		}
		/// <summary>
		/// Anything that is not a resultRemoveTabblesFromParent, null included, is unequal;
		/// otherwise the typed Equals decides.
		/// </summary>
		public sealed override bool Equals(object obj) {
			resultRemoveTabblesFromParent tmp;
			return ((tmp = (obj as resultRemoveTabblesFromParent)) != null) && Equals(tmp);
		}
		/// <summary>
		/// The tag-1 case; its item is None or Some with a string.
		/// </summary>
		[Serializable]
		[DebuggerTypeProxy(typeof(RrtDoneDebugView))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[SpecialName]
		public class RrtDone : resultRemoveTabblesFromParent {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpOption<string> item;
			[DebuggerNonUserCode]
			internal RrtDone(FSharpOption<string> item) : base(1) {
				this.item = item;
			}
			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public FSharpOption<string> Item {
				[DebuggerNonUserCode]
				get {
					return item;
				}
			}
		}
		/// <summary>
		/// Debugger proxy that shows only the RrtDone item.
		/// </summary>
		[SpecialName]
		internal class RrtDoneDebugView {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal RrtDone _obj;
			[DebuggerNonUserCode]
			public RrtDoneDebugView(RrtDone obj) {
				this._obj = obj;
			}
			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public FSharpOption<string> Item {
				[DebuggerNonUserCode]
				get {
					return _obj.item;
				}
			}
		}
	}

	/// <summary>
	/// Builds a one-row table for a single child tabble, using the logical-tabble column layout and
	/// index 1.
	/// </summary>
	[Serializable]
	internal class AddLogicalTabbleRow : FSharpFunc<DataTable, Unit> {
		public phTabble tabbleChild;
		internal AddLogicalTabbleRow(phTabble tabbleChild) {
			this.tabbleChild = tabbleChild;
		}
		public override Unit Invoke(DataTable dt) {
			sqlServerInterop.datatableAddColumnsForLogicalTabble(dt);
			DataRow dr = dt.Rows.Add(sqlServerInterop.objArrOfAk(1, tabbleChild));
			return null;
		}
	}

	/// <summary>
	/// Same column layout as AddLogicalTabbleRow, but the single row comes from a tag, so the tag
	/// is wrapped as a physical tabble set first.
	/// </summary>
	[Serializable]
	internal class AddPhysicalTagRow : FSharpFunc<DataTable, Unit> {
		public phTag tagParent;
		internal AddPhysicalTagRow(phTag tagParent) {
			this.tagParent = tagParent;
		}
		public override Unit Invoke(DataTable dt) {
			sqlServerInterop.datatableAddColumnsForLogicalTabble(dt);
			// The tag becomes PtsTag and then Pts, so objArrOfAk can build the row from the tag.
			DataRow dr = dt.Rows.Add(sqlServerInterop.objArrOfAk(1, phTabble.NewPts(physicalTabbleSet.NewPtsTag(tagParent))));
			return null;
		}
	}

	/// <summary>
	/// Result converter that ignores the returned tables and always gives an empty list, for calls
	/// whose table output is not needed.
	/// </summary>
	[Serializable]
	internal class EmptyObjectList : FSharpFunc<DataTable[], FSharpList<object>> {
		internal EmptyObjectList() {
		}
		public override FSharpList<object> Invoke(DataTable[] r) {
			return FSharpList<object>.Empty;
		}
	}

	/// <summary>
	/// Has the same test as IsNoAuthParam.
	/// </summary>
	[Serializable]
	internal class IsNoAuthParamAlt : FSharpFunc<SqlParameter, bool> {
		internal IsNoAuthParamAlt() {
		}
		public override bool Invoke(SqlParameter pa) {
			return string.Equals(((System.Data.Common.DbParameter)pa).ParameterName, "@noAuth");
		}
	}

	[Serializable]
	internal class IsErrorParam : FSharpFunc<SqlParameter, bool> {
		internal IsErrorParam() {
		}
		public override bool Invoke(SqlParameter pa) {
			return string.Equals(((System.Data.Common.DbParameter)pa).ParameterName, "@error");
		}
	}

	[Serializable]
	internal class IsRemovedParam : FSharpFunc<SqlParameter, bool> {
		internal IsRemovedParam() {
		}
		public override bool Invoke(SqlParameter pa) {
			return string.Equals(((System.Data.Common.DbParameter)pa).ParameterName, "@removed");
		}
	}

	[Serializable]
	internal class IsMovedToWorkspaceParam : FSharpFunc<SqlParameter, bool> {
		internal IsMovedToWorkspaceParam() {
		}
		public override bool Invoke(SqlParameter pa) {
			return string.Equals(((System.Data.Common.DbParameter)pa).ParameterName, "@movedToWorkspace");
		}
	}

	/// <summary>
	/// Renames tag Tag2 to name through the renameTag stored procedure, passing the user's name and
	/// password from uid.
	/// </summary>
	[Serializable]
	internal class RenameTagOperation : FSharpFunc<tabblesEntities, Tuple<bool?, bool?, int?>> {
		public phTag Tag2;
		public string name;
		public userData uid;
		internal RenameTagOperation(phTag tag2, string name, userData uid) {
			this.Tag2 = tag2;
			this.name = name;
			this.uid = uid;
		}
		public override Tuple<bool?, bool?, int?> Invoke(tabblesEntities dd) {
			// The four output slots start as null and are filled through ref by the procedure
			// call.
			bool? re = null;
			bool? re1 = null;
			int? ret = null;
			int? ret1 = null;
			// The tag is identified by its pgName and pgIdOwner. Of the outputs, ret goes to the
			// authorisation check and ret1, re and re1 are returned.
			dd.renameTag(Tag2.pgName, Tag2.pgIdOwner, name, uid.udUserName, uid.udPassword, ref ret, ref ret1, ref re, ref re1);
			// Runs the authorisation check on ret before the tuple is built, so a failure there
			// stops the rename result from reaching the caller.
			Misc.failIfNoAuth(ret);
			return new Tuple<bool?, bool?, int?>(re, re1, ret1);
		}
	}

	/// <summary>
	/// Enumerates a stored-procedure result row by row. State 0 means not started, 1 means
	/// enumerator obtained, 2 means a row was just yielded, and 3 means finished.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class ColorsInPaletteEnumerator : GeneratedSequenceBase<getColorsInPaletteOfUserSortedResult> {
		public ISingleResult<getColorsInPaletteOfUserSortedResult> res;
		public getColorsInPaletteOfUserSortedResult lastRow;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<getColorsInPaletteOfUserSortedResult> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int state;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public getColorsInPaletteOfUserSortedResult current;
		public ColorsInPaletteEnumerator(ISingleResult<getColorsInPaletteOfUserSortedResult> res, getColorsInPaletteOfUserSortedResult lastRow, IEnumerator<getColorsInPaletteOfUserSortedResult> @enum, int state, getColorsInPaletteOfUserSortedResult current) {
			this.res = res;
			this.lastRow = lastRow;
			this.@enum = @enum;
			this.state = state;
			this.current = current;
		}
		/// <summary>
		/// Returns 1 with current set to the next row, or 0 once the rows run out. For two rows the
		/// calls return 1, 1 and then 0, moving through states 0, 2, 2 and 3.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<getColorsInPaletteOfUserSortedResult> next) {
			bool advance = true;
			switch (state) {
				// Finding state 1 on entry means an earlier call got the enumerator but never
				// yielded a row, so this call goes straight to finishing.
				case 1:
					advance = false;
					break;
				case 2:
					// Drops the row from the previous call before moving on.
					lastRow = null;
					break;
				case 3:
					current = null;
					return 0;
				default:
					@enum = res.GetEnumerator();
					state = 1;
					break;
			}
			// The first row found moves the state to 2, so the next call takes case 2.
			if (advance && @enum.MoveNext()) {
				lastRow = @enum.Current;
				state = 2;
				current = lastRow;
				return 1;
			}
			// On exhaustion the enumerator is disposed and cleared, so a later call returns 0
			// through case 3 without touching it.
			state = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<getColorsInPaletteOfUserSortedResult>>(@enum);
			@enum = null;
			current = null;
			return 0;
		}
		/// <summary>
		/// Moves to state 3 and disposes the enumerator if one may be open. An exception is kept,
		/// unwrapped from RuntimeWrappedException, and rethrown after the loop, so the state still
		/// reaches 3.
		/// </summary>
		public override void Close() {
			Exception error = null;
			while (state != 3) {
				try {
					if (state == 1 || state == 2) {
						state = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<getColorsInPaletteOfUserSortedResult>>(@enum);
					}
					state = 3;
					current = null;
				} catch (Exception e) {
					error = e is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)e).WrappedException : e;
				}
			}
			if (error != null) {
				throw error;
			}
		}
		/// <summary>
		/// True only in states 1 and 2, the states in which an enumerator may still need disposing.
		/// </summary>
		public override bool CheckClose {
			get {
				switch (state) {
					case 0:
					case 3:
						return false;
					default:
						return true;
				}
			}
		}
		[DebuggerNonUserCode]
		public override getColorsInPaletteOfUserSortedResult LastGenerated {
			get {
				return current;
			}
		}
		[DebuggerNonUserCode]
		public override IEnumerator<getColorsInPaletteOfUserSortedResult> GetFreshEnumerator() {
			return new ColorsInPaletteEnumerator(res, null, null, 0, null);
		}
	}

	/// <summary>
	/// Reads the palette colours of user uid, in the order the procedure returns them.
	/// </summary>
	[Serializable]
	internal class GetColorsInPaletteQuery : FSharpFunc<tabblesEntities, FSharpList<getColorsInPaletteOfUserSortedResult>> {
		public int uid;
		internal GetColorsInPaletteQuery(int uid) {
			this.uid = uid;
		}
		public override FSharpList<getColorsInPaletteOfUserSortedResult> Invoke(tabblesEntities dd) {
			ISingleResult<getColorsInPaletteOfUserSortedResult> res = dd.getColorsInPaletteOfUserSorted(new int?(uid));
			ColorsInPaletteEnumerator seq = new ColorsInPaletteEnumerator(res, null, null, 0, null);
			// ToList drains the whole sequence, so every row is read while dd is still in use.
			return SeqModule.ToList<getColorsInPaletteOfUserSortedResult>(seq);
		}
	}

	internal partial class TagColorFunc : FSharpFunc<tabblesEntities, Color> {
		/// <summary>
		/// The tag captured at construction; it is used when this function is invoked with a
		/// tabblesEntities and gives a Color.
		/// </summary>
		public phTag Tag3;
		internal TagColorFunc(phTag tag3) {
			this.Tag3 = tag3;
		}
	}
}
