/*
 * Holds one row of a LINQ to SQL result with the same columns and types as getDataOfFshResult,
 * except that idFile is declared before idCt. LINQ to SQL binds result columns to members by name,
 * so that order does not change which field receives which value. The first six columns are NOT
 * NULL; idFile and idCt may be null.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getDataOfFshsOfUserResult
	{
		
		private int _id;
		
		/// <summary>
		/// CanBeNull=false marks the column as never null for LINQ to SQL. The string setter still
		/// stores null if code assigns it, because != only compares values.
		/// </summary>
		private string _disk_Id;
		
		private string _path;
		
		private string _readable_name;
		
		private int _id_tabble;
		
		private int _id_user_owner;
		
		/// <summary>
		/// The comparison on Nullable&lt;int&gt; is lifted: going from null to 3 assigns, and going
		/// from 3 to 3 does not.
		/// </summary>
		private System.Nullable<int> _idFile;
		
		private System.Nullable<int> _idCt;
		
		public getDataOfFshsOfUserResult()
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
				// This is a plain int compare, so assigning the current id again leaves the field
				// unchanged. No event or change tracking fires in either case.
				if ((this._id != value))
				{
					this._id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_disk_Id", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string disk_Id
		{
			get
			{
				return this._disk_Id;
			}
			set
			{
				if ((this._disk_Id != value))
				{
					this._disk_Id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_path", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_readable_name", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string readable_name
		{
			get
			{
				return this._readable_name;
			}
			set
			{
				if ((this._readable_name != value))
				{
					this._readable_name = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_tabble", DbType="Int NOT NULL")]
		public int id_tabble
		{
			get
			{
				return this._id_tabble;
			}
			set
			{
				if ((this._id_tabble != value))
				{
					this._id_tabble = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_user_owner", DbType="Int NOT NULL")]
		public int id_user_owner
		{
			get
			{
				return this._id_user_owner;
			}
			set
			{
				if ((this._id_user_owner != value))
				{
					this._id_user_owner = value;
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
	}
}
