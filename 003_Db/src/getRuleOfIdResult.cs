/*
 * Holds one row of a LINQ to SQL result: an id, two NVarChar(MAX) strings regexp and pattern_end,
 * an id_user_owner and five Bit NOT NULL flags. Only the two strings may be null; every flag maps
 * to plain bool and both ints are NOT NULL. The class only stores the values. It does not compile
 * or apply regexp, so how the flags are used is up to the caller. Fields are filled directly
 * through Storage while rows are read.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Db
{
	public class getRuleOfIdResult
	{
		
		private int _id;
		
		/// <summary>
		/// This column is NVarChar(MAX) without CanBeNull=false, so null is allowed. Check it
		/// before handing it to a Regex constructor, which throws ArgumentNullException on null.
		/// </summary>
		private string _regexp;
		
		private string _pattern_end;
		
		/// <summary>
		/// Bit NOT NULL, so this is a plain bool with no null state; a new instance holds false
		/// until it is assigned.
		/// </summary>
		private bool _show_popup;
		
		private int _id_user_owner;
		
		/// <summary>
		/// The four pattern_ flags are independent bools, and this class has no rule tying them
		/// together. Any combination can be stored, including all true.
		/// </summary>
		private bool _pattern_match_whole_word;
		
		private bool _pattern_match_whole_path;
		
		private bool _pattern_neg_match_whole_word;
		
		private bool _pattern_neg_whole_path;
		
		public getRuleOfIdResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_regexp", DbType="NVarChar(MAX)")]
		public string regexp
		{
			get
			{
				return this._regexp;
			}
			set
			{
				if ((this._regexp != value))
				{
					this._regexp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pattern_end", DbType="NVarChar(MAX)")]
		public string pattern_end
		{
			get
			{
				return this._pattern_end;
			}
			set
			{
				if ((this._pattern_end != value))
				{
					this._pattern_end = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_show_popup", DbType="Bit NOT NULL")]
		public bool show_popup
		{
			get
			{
				return this._show_popup;
			}
			set
			{
				if ((this._show_popup != value))
				{
					this._show_popup = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_user_owner", DbType="Int NOT NULL")]
		public int id_user_owner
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pattern_match_whole_word", DbType="Bit NOT NULL")]
		public bool pattern_match_whole_word
		{
			get
			{
				return this._pattern_match_whole_word;
			}
			set
			{
				if ((this._pattern_match_whole_word != value))
				{
					this._pattern_match_whole_word = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pattern_match_whole_path", DbType="Bit NOT NULL")]
		public bool pattern_match_whole_path
		{
			get
			{
				return this._pattern_match_whole_path;
			}
			set
			{
				if ((this._pattern_match_whole_path != value))
				{
					this._pattern_match_whole_path = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pattern_neg_match_whole_word", DbType="Bit NOT NULL")]
		public bool pattern_neg_match_whole_word
		{
			get
			{
				return this._pattern_neg_match_whole_word;
			}
			set
			{
				if ((this._pattern_neg_match_whole_word != value))
				{
					this._pattern_neg_match_whole_word = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pattern_neg_whole_path", DbType="Bit NOT NULL")]
		public bool pattern_neg_whole_path
		{
			get
			{
				return this._pattern_neg_whole_path;
			}
			set
			{
				if ((this._pattern_neg_whole_path != value))
				{
					this._pattern_neg_whole_path = value;
				}
			}
		}
	}
}
