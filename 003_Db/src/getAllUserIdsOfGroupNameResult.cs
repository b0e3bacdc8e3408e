/*
 * Carries a single non-nullable Int column, id_user, from each row of a result set; a NULL in that
 * column could not be stored in the int field.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class getAllUserIdsOfGroupNameResult
	{
		
		private int _id_user;
		
		public getAllUserIdsOfGroupNameResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_user", DbType="Int NOT NULL")]
		public int id_user
		{
			get
			{
				return this._id_user;
			}
			set
			{
				if ((this._id_user != value))
				{
					this._id_user = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
