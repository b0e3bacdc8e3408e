/*
 * Maps each result row to a group name and a numeric id, both NOT NULL, filled through their
 * Storage fields.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class getGroupsOfUserResult
	{
		
		private string _name;
		
		private int _id;
		
		public getGroupsOfUserResult()
		{
		}
		
		/// <summary>
		/// NVarChar(200) NOT NULL allows up to 200 characters, and CanBeNull=false marks the column
		/// as never NULL in results.
		/// </summary>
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
	}
}
#pragma warning restore 1591
