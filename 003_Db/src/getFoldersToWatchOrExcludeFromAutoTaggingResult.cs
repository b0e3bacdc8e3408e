/*
 * Holds one row of a LINQ to SQL result: an id, a path of up to 255 characters, a diskId of up to
 * 50, an idUser and an exclude flag, all NOT NULL. There is no separate type for each kind of row;
 * exclude is the only flag the class carries.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getFoldersToWatchOrExcludeFromAutoTaggingResult
	{
		
		private int _id;
		
		private string _path;
		
		private string _diskId;
		
		private int _idUser;
		
		/// <summary>
		/// Bit NOT NULL maps to plain bool with no null state. The empty constructor leaves it
		/// false until LINQ to SQL or code assigns it.
		/// </summary>
		private bool _exclude;
		
		public getFoldersToWatchOrExcludeFromAutoTaggingResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diskId", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idUser", DbType="Int NOT NULL")]
		public int idUser
		{
			get
			{
				return this._idUser;
			}
			set
			{
				if ((this._idUser != value))
				{
					this._idUser = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_exclude", DbType="Bit NOT NULL")]
		public bool exclude
		{
			get
			{
				return this._exclude;
			}
			set
			{
				if ((this._exclude != value))
				{
					this._exclude = value;
				}
			}
		}
	}
}
