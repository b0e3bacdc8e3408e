/*
 * Holds one row of a LINQ to SQL query result with an id, three byte columns and a name, and every
 * one of them may be null. Each property's ColumnAttribute names its private field as Storage, so
 * LINQ to SQL writes that field directly when it reads rows. The setters run only when other code
 * assigns a value.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class exportDbResult
	{
		
		/// <summary>
		/// Nullable because the column is plain Int without NOT NULL, so a row can carry no id at
		/// all.
		/// </summary>
		private System.Nullable<int> _id;
		
		private System.Nullable<byte> _r;
		
		private System.Nullable<byte> _g;
		
		private System.Nullable<byte> _b;
		
		private string _name;
		
		public exportDbResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int")]
		public System.Nullable<int> id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_r", DbType="TinyInt")]
		public System.Nullable<byte> r
		{
			get
			{
				return this._r;
			}
			set
			{
				if ((this._r != value))
				{
					this._r = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g", DbType="TinyInt")]
		public System.Nullable<byte> g
		{
			get
			{
				return this._g;
			}
			set
			{
				if ((this._g != value))
				{
					this._g = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_b", DbType="TinyInt")]
		public System.Nullable<byte> b
		{
			get
			{
				return this._b;
			}
			set
			{
				if ((this._b != value))
				{
					this._b = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(MAX)")]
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
