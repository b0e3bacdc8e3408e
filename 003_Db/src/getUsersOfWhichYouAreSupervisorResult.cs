/*
 * Holds one row with a non-null int id and a name of up to 50 characters marked CanBeNull=false,
 * loaded through the private fields named in Storage.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class getUsersOfWhichYouAreSupervisorResult
	{
		
		private int _id;
		
		private string _name;
		
		/// <summary>
		/// The public parameterless constructor leaves id at 0 and name null until a row is loaded.
		/// </summary>
		public getUsersOfWhichYouAreSupervisorResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
	}
}
#pragma warning restore 1591
