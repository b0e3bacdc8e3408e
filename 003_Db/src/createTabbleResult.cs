/*
 * Holds one result row with the same sixteen columns, types and field names as
 * createDefaultShortcutsIfNeededResult, but as a distinct type, so values of one cannot be
 * assigned to the other without copying. LINQ to SQL creates an instance with the empty
 * constructor and then writes each column into the private field named by the Storage of its
 * ColumnAttribute. Every column is nullable: the eleven Int columns use Nullable<int> and the five
 * NVarChar(MAX) columns use string.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class createTabbleResult
	{
		
		/// <summary>
		/// Storage strings are matched against field names, so renaming _tagName without updating
		/// Storage would stop tagName from loading.
		/// </summary>
		private string _tagName;
		
		private System.Nullable<int> _tagIdOwner;
		
		private System.Nullable<int> _fshIdOwner;
		
		private string _fshPath;
		
		private string _fshDiskId;
		
		private System.Nullable<int> _extIdOwner;
		
		private string _extExt;
		
		private System.Nullable<int> _isAFolderIdOwner;
		
		private System.Nullable<int> _isTaggedIdOwner;
		
		private System.Nullable<int> _isUrlIdOwner;
		
		private System.Nullable<int> _idTabble;
		
		private System.Nullable<int> _idTag;
		
		private System.Nullable<int> _idExt;
		
		private System.Nullable<int> _idFsh;
		
		private System.Nullable<int> _idOwner;
		
		private string _fshName;
		
		/// <summary>
		/// Must stay public and parameterless for LINQ to SQL to create rows; every field starts as
		/// null until a column is written.
		/// </summary>
		public createTabbleResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagName", DbType="NVarChar(MAX)")]
		public string tagName
		{
			get
			{
				return this._tagName;
			}
			set
			{
				if ((this._tagName != value))
				{
					this._tagName = value;
				}
			}
		}
		
		/// <summary>
		/// The attribute gives no Name, so tagIdOwner is also the column name looked up in the
		/// result set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagIdOwner", DbType="Int")]
		public System.Nullable<int> tagIdOwner
		{
			get
			{
				return this._tagIdOwner;
			}
			// The setter assigns only when the value differs; with no change notification in this
			// class, the check does nothing beyond skipping a redundant write.
			set
			{
				if ((this._tagIdOwner != value))
				{
					this._tagIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshIdOwner", DbType="Int")]
		public System.Nullable<int> fshIdOwner
		{
			get
			{
				return this._fshIdOwner;
			}
			set
			{
				if ((this._fshIdOwner != value))
				{
					this._fshIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshPath", DbType="NVarChar(MAX)")]
		public string fshPath
		{
			get
			{
				return this._fshPath;
			}
			set
			{
				if ((this._fshPath != value))
				{
					this._fshPath = value;
				}
			}
		}
		
		/// <summary>
		/// fshDiskId is an NVarChar(MAX) column, unlike the Int id columns, so it is held as a
		/// string and not as a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshDiskId", DbType="NVarChar(MAX)")]
		public string fshDiskId
		{
			get
			{
				return this._fshDiskId;
			}
			set
			{
				if ((this._fshDiskId != value))
				{
					this._fshDiskId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extIdOwner", DbType="Int")]
		public System.Nullable<int> extIdOwner
		{
			get
			{
				return this._extIdOwner;
			}
			set
			{
				if ((this._extIdOwner != value))
				{
					this._extIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extExt", DbType="NVarChar(MAX)")]
		public string extExt
		{
			get
			{
				return this._extExt;
			}
			set
			{
				if ((this._extExt != value))
				{
					this._extExt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isAFolderIdOwner", DbType="Int")]
		public System.Nullable<int> isAFolderIdOwner
		{
			get
			{
				return this._isAFolderIdOwner;
			}
			set
			{
				if ((this._isAFolderIdOwner != value))
				{
					this._isAFolderIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isTaggedIdOwner", DbType="Int")]
		public System.Nullable<int> isTaggedIdOwner
		{
			get
			{
				return this._isTaggedIdOwner;
			}
			set
			{
				if ((this._isTaggedIdOwner != value))
				{
					this._isTaggedIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUrlIdOwner", DbType="Int")]
		public System.Nullable<int> isUrlIdOwner
		{
			get
			{
				return this._isUrlIdOwner;
			}
			set
			{
				if ((this._isUrlIdOwner != value))
				{
					this._isUrlIdOwner = value;
				}
			}
		}
		
		/// <summary>
		/// Example: a row whose idTabble column is NULL leaves idTabble.HasValue false; reading
		/// idTabble.Value then throws InvalidOperationException, so callers test HasValue or use
		/// GetValueOrDefault.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTabble", DbType="Int")]
		public System.Nullable<int> idTabble
		{
			get
			{
				return this._idTabble;
			}
			set
			{
				if ((this._idTabble != value))
				{
					this._idTabble = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTag", DbType="Int")]
		public System.Nullable<int> idTag
		{
			get
			{
				return this._idTag;
			}
			set
			{
				if ((this._idTag != value))
				{
					this._idTag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idExt", DbType="Int")]
		public System.Nullable<int> idExt
		{
			get
			{
				return this._idExt;
			}
			set
			{
				if ((this._idExt != value))
				{
					this._idExt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFsh", DbType="Int")]
		public System.Nullable<int> idFsh
		{
			get
			{
				return this._idFsh;
			}
			set
			{
				if ((this._idFsh != value))
				{
					this._idFsh = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOwner", DbType="Int")]
		public System.Nullable<int> idOwner
		{
			get
			{
				return this._idOwner;
			}
			set
			{
				if ((this._idOwner != value))
				{
					this._idOwner = value;
				}
			}
		}
		
		/// <summary>
		/// String comparison in the setter is by content, so assigning "a" over an equal "a" leaves
		/// the field untouched, while assigning null over "a" replaces it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshName", DbType="NVarChar(MAX)")]
		public string fshName
		{
			get
			{
				return this._fshName;
			}
			set
			{
				if ((this._fshName != value))
				{
					this._fshName = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
