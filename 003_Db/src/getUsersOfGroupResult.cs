/*
 * Maps each result row to a user name, a user id and two nullable Int columns, admin and member,
 * written into the fields named by Storage.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class getUsersOfGroupResult
	{
		
		private string _userName;
		
		private int _idUser;
		
		/// <summary>
		/// admin is an Int column, not a Bit, and may be NULL, so it is held as Nullable&lt;int&gt;
		/// and its values are read as numbers rather than as true or false.
		/// </summary>
		private System.Nullable<int> _admin;
		
		private System.Nullable<int> _member;
		
		public getUsersOfGroupResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string userName
		{
			get
			{
				return this._userName;
			}
			set
			{
				if ((this._userName != value))
				{
					this._userName = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_admin", DbType="Int")]
		public System.Nullable<int> admin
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
		
		/// <summary>
		/// Like admin, a NULL member gives HasValue false, which is distinct from a stored 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_member", DbType="Int")]
		public System.Nullable<int> member
		{
			get
			{
				return this._member;
			}
			set
			{
				if ((this._member != value))
				{
					this._member = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
