/*
 * Holds one row of a LINQ to SQL result: an id, three bytes and a name, together with id_user,
 * id_color and specialRank. Every column except name is NOT NULL and maps to plain int or byte.
 * The type does no ordering or filtering of its own; it only stores what each row carries, filled
 * field by field through Storage.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getColorsInPaletteOfUserSortedResult
	{
		
		private int _id;
		
		/// <summary>
		/// TinyInt maps to byte, so the value range is 0 to 255. Calling the setter with the same
		/// byte leaves the field untouched.
		/// </summary>
		private byte _r;
		
		private byte _g;
		
		private byte _b;
		
		private string _name;
		
		private int _id_user;
		
		private int _id_color;
		
		/// <summary>
		/// This is a plain int from an Int NOT NULL column. The class sets no default, so an
		/// instance built with the empty constructor holds 0 here until a value is assigned.
		/// </summary>
		private int _specialRank;
		
		public getColorsInPaletteOfUserSortedResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_color", DbType="Int NOT NULL")]
		public int id_color
		{
			get
			{
				return this._id_color;
			}
			set
			{
				if ((this._id_color != value))
				{
					this._id_color = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_specialRank", DbType="Int NOT NULL")]
		public int specialRank
		{
			get
			{
				return this._specialRank;
			}
			set
			{
				if ((this._specialRank != value))
				{
					this._specialRank = value;
				}
			}
		}
	}
}
