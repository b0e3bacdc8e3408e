/*
 * Holds one row of a LINQ to SQL result: spid, idCt, idLocal, and three groups of columns prefixed
 * fi, u and g. Only spid is declared NOT NULL. Every other column maps to a nullable value type or
 * a string, so a consumer should expect null in any of them. Each ColumnAttribute names its
 * backing field as Storage, so loading a row writes the fields directly and skips the setters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getAllCtsTaggedVisibleToUserResult
	{
		
		/// <summary>
		/// This is the one column declared Int NOT NULL, so it maps to plain int rather than
		/// Nullable&lt;int&gt;.
		/// </summary>
		private int _spid;
		
		private System.Nullable<int> _idCt;
		
		private System.Nullable<int> _idLocal;
		
		private string _fiDiskId;
		
		/// <summary>
		/// A Bit column read as a nullable bool has three states, true, false and null. A test such
		/// as fiIsDir == true treats null like false.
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
		
		public getAllCtsTaggedVisibleToUserResult()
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
				// The inequality test skips assigning an equal value. No change notification is
				// raised either way, so the guard only avoids a redundant write.
				if ((this._spid != value))
				{
					this._spid = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCt", DbType="Int")]
		public System.Nullable<int> idCt
		{
			get
			{
				return this._idCt;
			}
			set
			{
				// Lifted != on Nullable<int> treats null against null as equal and skips the
				// write. Null against 5 counts as different and assigns.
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
		
		/// <summary>
		/// The string columns here are NVarChar(MAX), so there is no length cap to respect. They
		/// carry no CanBeNull=false, so any of them may be null.
		/// </summary>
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
