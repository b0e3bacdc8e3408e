/*
 * Describes one row of a result set with thirteen columns. Only spid is NOT NULL and maps to int;
 * the other Int columns are Nullable<int>, the Bit column is Nullable<bool> and the NVarChar(MAX)
 * columns are strings that may be null. Each property's ColumnAttribute points LINQ to SQL at its
 * private field through Storage, and the setters skip the assignment when the value is unchanged.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class getUrlsOwnedByOrAccessibleToUserResult
	{
		
		/// <summary>
		/// spid is the sole non-nullable column; a row with NULL there could not be placed in this
		/// int field.
		/// </summary>
		private int _spid;
		
		private System.Nullable<int> _idCt;
		
		private System.Nullable<int> _idLocal;
		
		private string _fiDiskId;
		
		/// <summary>
		/// Nullable&lt;bool&gt; has three states: true, false, and null when the Bit column is
		/// NULL. Tests therefore compare with true or use GetValueOrDefault, because a plain if on
		/// it does not compile.
		/// </summary>
		private System.Nullable<bool> _fiIsDir;
		
		private string _fiPath;
		
		private string _uDesc;
		
		private System.Nullable<int> _uOwner;
		
		private string _uUrl;
		
		private string _gCmdLine;
		
		private string _gDesc;
		
		private System.Nullable<int> _gIcon;
		
		private System.Nullable<int> _gOwner;
		
		public getUrlsOwnedByOrAccessibleToUserResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_spid", DbType="Int NOT NULL")]
		public int spid
		{
			get
			{
				return this._spid;
			}
			set
			{
				if ((this._spid != value))
				{
					this._spid = value;
				}
			}
		}
		
		/// <summary>
		/// The attribute gives no Name, so idCt is read from the column whose name matches the
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCt", DbType="Int")]
		public System.Nullable<int> idCt
		{
			get
			{
				return this._idCt;
			}
			set
			{
				if ((this._idCt != value))
				{
					this._idCt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idLocal", DbType="Int")]
		public System.Nullable<int> idLocal
		{
			get
			{
				return this._idLocal;
			}
			set
			{
				if ((this._idLocal != value))
				{
					this._idLocal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiDiskId", DbType="NVarChar(MAX)")]
		public string fiDiskId
		{
			get
			{
				return this._fiDiskId;
			}
			set
			{
				if ((this._fiDiskId != value))
				{
					this._fiDiskId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiIsDir", DbType="Bit")]
		public System.Nullable<bool> fiIsDir
		{
			get
			{
				return this._fiIsDir;
			}
			set
			{
				// Lifted != on bool?: going from null to false counts as a change, while null to
				// null does not.
				if ((this._fiIsDir != value))
				{
					this._fiIsDir = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiPath", DbType="NVarChar(MAX)")]
		public string fiPath
		{
			get
			{
				return this._fiPath;
			}
			set
			{
				if ((this._fiPath != value))
				{
					this._fiPath = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uDesc", DbType="NVarChar(MAX)")]
		public string uDesc
		{
			get
			{
				return this._uDesc;
			}
			set
			{
				if ((this._uDesc != value))
				{
					this._uDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uOwner", DbType="Int")]
		public System.Nullable<int> uOwner
		{
			get
			{
				return this._uOwner;
			}
			set
			{
				if ((this._uOwner != value))
				{
					this._uOwner = value;
				}
			}
		}
		
		/// <summary>
		/// uUrl and the other text columns are NVarChar(MAX) with no length cap, so their values
		/// are unbounded strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uUrl", DbType="NVarChar(MAX)")]
		public string uUrl
		{
			get
			{
				return this._uUrl;
			}
			set
			{
				if ((this._uUrl != value))
				{
					this._uUrl = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gCmdLine", DbType="NVarChar(MAX)")]
		public string gCmdLine
		{
			get
			{
				return this._gCmdLine;
			}
			set
			{
				if ((this._gCmdLine != value))
				{
					this._gCmdLine = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gDesc", DbType="NVarChar(MAX)")]
		public string gDesc
		{
			get
			{
				return this._gDesc;
			}
			set
			{
				if ((this._gDesc != value))
				{
					this._gDesc = value;
				}
			}
		}
		
		/// <summary>
		/// Example: a row with gIcon NULL and gOwner 3 gives gIcon.HasValue false and gOwner.Value
		/// 3, because each nullable column is read independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gIcon", DbType="Int")]
		public System.Nullable<int> gIcon
		{
			get
			{
				return this._gIcon;
			}
			set
			{
				if ((this._gIcon != value))
				{
					this._gIcon = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gOwner", DbType="Int")]
		public System.Nullable<int> gOwner
		{
			get
			{
				return this._gOwner;
			}
			set
			{
				if ((this._gOwner != value))
				{
					this._gOwner = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
