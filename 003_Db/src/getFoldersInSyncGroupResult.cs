/*
 * Maps one row of a result set with five columns into the private fields named by each
 * ColumnAttribute's Storage. id, diskId, partial_path and id_group are NOT NULL, so the numbers
 * are plain int and the strings are flagged CanBeNull=false; diskName is the only column that may
 * be NULL.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class getFoldersInSyncGroupResult
	{
		
		private int _id;
		
		private string _diskId;
		
		private string _partial_path;
		
		private int _id_group;
		
		private string _diskName;
		
		public getFoldersInSyncGroupResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diskId", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_partial_path", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string partial_path
		{
			get
			{
				return this._partial_path;
			}
			set
			{
				if ((this._partial_path != value))
				{
					this._partial_path = value;
				}
			}
		}
		
		/// <summary>
		/// Plain int, so a NULL id_group in a row could not be stored here and that row would fail
		/// to load.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_group", DbType="Int NOT NULL")]
		public int id_group
		{
			get
			{
				return this._id_group;
			}
			set
			{
				if ((this._id_group != value))
				{
					this._id_group = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250) without NOT NULL or CanBeNull=false, so diskName may be null on a row even
		/// though diskId on the same row is not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diskName", DbType="NVarChar(250)")]
		public string diskName
		{
			get
			{
				return this._diskName;
			}
			set
			{
				if ((this._diskName != value))
				{
					this._diskName = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
