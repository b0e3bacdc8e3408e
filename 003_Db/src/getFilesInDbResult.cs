/*
 * Represents one result row of five columns, all declared NOT NULL, so the two numbers use int,
 * is_dir uses bool and both strings are marked CanBeNull=false. LINQ to SQL fills the private
 * fields named in each Storage.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class getFilesInDbResult
	{
		
		private int _id;
		
		private string _path;
		
		private bool _is_dir;
		
		private int _id_taggable;
		
		private string _diskId;
		
		public getFilesInDbResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int NOT NULL")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this._id = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false records that path is never NULL in the result set; the property itself
		/// still accepts null when it is set from code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_path", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string path
		{
			get
			{
				return this._path;
			}
			set
			{
				if ((this._path != value))
				{
					this._path = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_dir", DbType="Bit NOT NULL")]
		public bool is_dir
		{
			get
			{
				return this._is_dir;
			}
			set
			{
				if ((this._is_dir != value))
				{
					this._is_dir = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_taggable", DbType="Int NOT NULL")]
		public int id_taggable
		{
			get
			{
				return this._id_taggable;
			}
			set
			{
				if ((this._id_taggable != value))
				{
					this._id_taggable = value;
				}
			}
		}
		
		/// <summary>
		/// diskId is capped at 250 characters in SQL by NVarChar(250), unlike path, which is
		/// NVarChar(MAX).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diskId", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string diskId
		{
			get
			{
				return this._diskId;
			}
			set
			{
				if ((this._diskId != value))
				{
					this._diskId = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
