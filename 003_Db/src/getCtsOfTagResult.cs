/*
 * Holds one row of a LINQ to SQL result keyed by idTaggable, with three nullable groups of
 * columns. The fi group is idFile, fiPath, fiIsDir and fiDiskId. The url group is idUrl, urlUrl,
 * urlDesc and urlIdOwner. The gen group is idGen, genCmdLine, genDesc, genIdOwner, genDesc1 and
 * genIcon. Only idTaggable is NOT NULL, so each id column is read as nullable and any group may
 * come back empty. Every property names its backing field as Storage, so LINQ to SQL fills the
 * fields directly while reading.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getCtsOfTagResult
	{
		
		/// <summary>
		/// This is the only NOT NULL column and maps to plain int; every other member may come back
		/// null.
		/// </summary>
		private int _idTaggable;
		
		private System.Nullable<int> _idFile;
		
		private string _fiPath;
		
		/// <summary>
		/// A Bit column is read as Nullable&lt;bool&gt;, so null, true and false are distinct
		/// values. Lifted != treats null and null as equal, so assigning null again is skipped.
		/// </summary>
		private System.Nullable<bool> _fiIsDir;
		
		/// <summary>
		/// This column is NVarChar(250) here, while the same-named column in
		/// getAllCtsTaggedVisibleToUserResult is NVarChar(MAX). The setter enforces neither length.
		/// </summary>
		private string _fiDiskId;
		
		private System.Nullable<int> _idUrl;
		
		private string _urlUrl;
		
		private string _urlDesc;
		
		private System.Nullable<int> _urlIdOwner;
		
		private System.Nullable<int> _idGen;
		
		/// <summary>
		/// Only the column type caps this at NVarChar(250); nothing here trims or checks the
		/// string.
		/// </summary>
		private string _genCmdLine;
		
		private string _genDesc;
		
		private System.Nullable<int> _genIdOwner;
		
		/// <summary>
		/// A second NVarChar(200) column, mapped apart from _genDesc. LINQ to SQL matches result
		/// columns by name, so each field keeps its own value.
		/// </summary>
		private string _genDesc1;
		
		/// <summary>
		/// This is a nullable int from a plain Int column. Read it through HasValue or
		/// GetValueOrDefault, because .Value throws InvalidOperationException when it is null.
		/// </summary>
		private System.Nullable<int> _genIcon;
		
		public getCtsOfTagResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTaggable", DbType="Int NOT NULL")]
		public int idTaggable
		{
			get
			{
				return this._idTaggable;
			}
			set
			{
				if ((this._idTaggable != value))
				{
					this._idTaggable = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFile", DbType="Int")]
		public System.Nullable<int> idFile
		{
			get
			{
				return this._idFile;
			}
			set
			{
				if ((this._idFile != value))
				{
					this._idFile = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiDiskId", DbType="NVarChar(250)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idUrl", DbType="Int")]
		public System.Nullable<int> idUrl
		{
			get
			{
				return this._idUrl;
			}
			set
			{
				if ((this._idUrl != value))
				{
					this._idUrl = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_urlUrl", DbType="NVarChar(MAX)")]
		public string urlUrl
		{
			get
			{
				return this._urlUrl;
			}
			set
			{
				if ((this._urlUrl != value))
				{
					this._urlUrl = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_urlDesc", DbType="NVarChar(200)")]
		public string urlDesc
		{
			get
			{
				return this._urlDesc;
			}
			set
			{
				if ((this._urlDesc != value))
				{
					this._urlDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_urlIdOwner", DbType="Int")]
		public System.Nullable<int> urlIdOwner
		{
			get
			{
				return this._urlIdOwner;
			}
			set
			{
				if ((this._urlIdOwner != value))
				{
					this._urlIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idGen", DbType="Int")]
		public System.Nullable<int> idGen
		{
			get
			{
				return this._idGen;
			}
			set
			{
				if ((this._idGen != value))
				{
					this._idGen = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genCmdLine", DbType="NVarChar(250)")]
		public string genCmdLine
		{
			get
			{
				return this._genCmdLine;
			}
			set
			{
				if ((this._genCmdLine != value))
				{
					this._genCmdLine = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genDesc", DbType="NVarChar(200)")]
		public string genDesc
		{
			get
			{
				return this._genDesc;
			}
			set
			{
				if ((this._genDesc != value))
				{
					this._genDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genIdOwner", DbType="Int")]
		public System.Nullable<int> genIdOwner
		{
			get
			{
				return this._genIdOwner;
			}
			set
			{
				if ((this._genIdOwner != value))
				{
					this._genIdOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genDesc1", DbType="NVarChar(200)")]
		public string genDesc1
		{
			get
			{
				return this._genDesc1;
			}
			set
			{
				if ((this._genDesc1 != value))
				{
					this._genDesc1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genIcon", DbType="Int")]
		public System.Nullable<int> genIcon
		{
			get
			{
				return this._genIcon;
			}
			set
			{
				if ((this._genIcon != value))
				{
					this._genIcon = value;
				}
			}
		}
	}
}
