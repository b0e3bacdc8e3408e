/*
 * Holds one row of a LINQ to SQL result with an int id, three byte columns and a name. Unlike
 * exportDbResult, every column except name is NOT NULL and maps to a plain value type. LINQ to SQL
 * writes the backing fields directly through Storage.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getColorDataResult
	{
		
		private int _id;
		
		private byte _r;
		
		private byte _g;
		
		private byte _b;
		
		private string _name;
		
		public getColorDataResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_r", DbType="TinyInt NOT NULL")]
		public byte r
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g", DbType="TinyInt NOT NULL")]
		public byte g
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_b", DbType="TinyInt NOT NULL")]
		public byte b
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
		
		/// <summary>
		/// The setter does not enforce the NVarChar(50) limit, so a longer string assigned in code
		/// is kept as it is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(50)")]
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
