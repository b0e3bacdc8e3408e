/*
 * Holds one row of a LINQ to SQL result with a name, an id and an admin flag, all NOT NULL, plus
 * tabbleIsInGroup. Fields are written directly through Storage when rows are read.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getGroupsThatUserCanAssignToTabbleResult
	{
		
		private string _name;
		
		private int _id;
		
		private bool _admin;
		
		/// <summary>
		/// An NVarChar(1) column kept as a nullable string rather than a char, so it holds null or
		/// a string of up to one character. The class does not interpret the value.
		/// </summary>
		private string _tabbleIsInGroup;
		
		public getGroupsThatUserCanAssignToTabbleResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this._name = value;
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_admin", DbType="Bit NOT NULL")]
		public bool admin
		{
			get
			{
				return this._admin;
			}
			set
			{
				if ((this._admin != value))
				{
					this._admin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tabbleIsInGroup", DbType="NVarChar(1)")]
		public string tabbleIsInGroup
		{
			get
			{
				return this._tabbleIsInGroup;
			}
			set
			{
				if ((this._tabbleIsInGroup != value))
				{
					this._tabbleIsInGroup = value;
				}
			}
		}
	}
}
