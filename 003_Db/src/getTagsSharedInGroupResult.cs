/*
 * Describes one result row of seven columns, all of them NOT NULL: an int tagOwner, three strings
 * flagged CanBeNull=false and three TinyInt columns mapped to byte. LINQ to SQL creates the object
 * with the empty constructor and then writes each column into the private field named by its
 * Storage.
 */
#pragma warning disable 1591

namespace Db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class getTagsSharedInGroupResult
	{
		
		private int _tagOwner;
		
		private string _tagName;
		
		private string _permission;
		
		private byte _r;
		
		private byte _g;
		
		private byte _b;
		
		private string _tagOwnerName;
		
		public getTagsSharedInGroupResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagOwner", DbType="Int NOT NULL")]
		public int tagOwner
		{
			get
			{
				return this._tagOwner;
			}
			set
			{
				if ((this._tagOwner != value))
				{
					this._tagOwner = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string tagName
		{
			get
			{
				return this._tagName;
			}
			set
			{
				if ((this._tagName != value))
				{
					this._tagName = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(1) NOT NULL holds at most one character, so permission is a string of length 0
		/// or 1 rather than a char.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permission", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string permission
		{
			get
			{
				return this._permission;
			}
			set
			{
				if ((this._permission != value))
				{
					this._permission = value;
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so r ranges from 0 to 255; arithmetic on it promotes to int, and
		/// the result needs a cast to go back into byte.
		/// </summary>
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
		/// tagOwnerName is capped at 50 characters by NVarChar(50), shorter than the 150 allowed
		/// for tagName.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagOwnerName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string tagOwnerName
		{
			get
			{
				return this._tagOwnerName;
			}
			set
			{
				if ((this._tagOwnerName != value))
				{
					this._tagOwnerName = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
