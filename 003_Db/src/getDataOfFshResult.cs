/*
 * Holds one row of a LINQ to SQL result with id, disk_Id, path, readable_name, id_tabble and
 * id_user_owner, all NOT NULL, followed by nullable idCt and idFile. The three strings carry
 * CanBeNull=false, which tells LINQ to SQL the column holds no nulls, though the setters
 * themselves accept null. Fields are filled directly through Storage while rows are read.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getDataOfFshResult
	{
		
		private int _id;
		
		private string _disk_Id;
		
		private string _path;
		
		private string _readable_name;
		
		private int _id_tabble;
		
		private int _id_user_owner;
		
		/// <summary>
		/// Nullable, unlike the columns above it. A row may carry an id here, in idFile, in both or
		/// in neither, and the class does not tie them together.
		/// </summary>
		private System.Nullable<int> _idCt;
		
		private System.Nullable<int> _idFile;
		
		public getDataOfFshResult()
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
		/// The column type limits this to 50 characters, but the setter does not check length. Path
		/// below is limited to 255 in the same way.
		/// </summary>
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
	}
}
