/*
 * Holds one row with a non-null int id, a name that may be NULL and an owner id that may be NULL,
 * each loaded into the field named by its Storage.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class getSyncGroupsOfUserResult
	{
		
		private int _id;
		
		private string _name;
		
		private System.Nullable<int> _id_user_owner;
		
		public getSyncGroupsOfUserResult()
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
		/// Without NOT NULL, this NVarChar(200) column may arrive as NULL, so name can be null even
		/// when id is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(200)")]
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
		
		/// <summary>
		/// A NULL id_user_owner leaves HasValue false rather than giving 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_user_owner", DbType="Int")]
		public System.Nullable<int> id_user_owner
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
	}
}
#pragma warning restore 1591
