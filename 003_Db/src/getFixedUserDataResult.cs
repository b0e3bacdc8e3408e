/*
 * Carries one result row read through LINQ to SQL: each public property is tied to a database
 * column by a ColumnAttribute, and its Storage value names the private field that holds the value.
 * When rows are materialized, LINQ to SQL writes straight into those fields through the Storage
 * mapping, so the property setters run only when other code assigns values. The object shares no
 * state with other types and needs no call order: it is created, filled once per row and then
 * read.
 */
namespace Db
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    /// <summary>
    /// The class carries only column mappings and no TableAttribute, so it describes the shape of a
    /// result set rather than a mapped table.
    /// </summary>
    public class getFixedUserDataResult
    {
        /// <summary>
        /// Nullable because the dbVersion column is declared as plain Int without NOT NULL, so a
        /// database NULL arrives as null rather than as 0.
        /// </summary>
        private System.Nullable<int> _dbVersion;
        private string _email;
        /// <summary>
        /// Non-nullable int fields start at 0, so a freshly constructed instance reports 0 for uid
        /// and the other Int NOT NULL ids until a row fills them.
        /// </summary>
        private int _uid;
        private int _wsTagId;
        private int _wsTabbleId;
        private string _wsTagName;
        private int _favTagId;
        private int _favTabbleId;
        private string _favTagName;
        private int _compTagId;
        private int _compTabbleId;
        private string _compTagName;
        /// <summary>
        /// Three byte fields match TinyInt columns one to one, so each holds a value from 0 to 255
        /// with no conversion.
        /// </summary>
        private byte _colGenR;
        private byte _colGenG;
        private byte _colGenB;
        private int _colGenId;
        private int _colCompId;
        /// <summary>
        /// activation_key, windows_username and the three machine name fields map to columns
        /// without NOT NULL, so null is an ordinary value for each of them.
        /// </summary>
        private string _activation_key;
        private string _windows_username;
        private string _machine_name1;
        private string _machine_name2;
        private string _machine_name3;
        /// <summary>
        /// Nullable bool gives three states: true, false, or null when the Bit column is NULL.
        /// </summary>
        private System.Nullable<bool> _special_overlay_is_enabled;
        
        /// <summary>
        /// The public parameterless constructor lets LINQ to SQL create an instance per row before
        /// filling its fields; it does no work, so every field starts at its type default.
        /// </summary>
        public getFixedUserDataResult()
        {
        }
        
        /// <summary>
        /// Storage lets the mapper set _dbVersion directly; DbType "Int" without NOT NULL matches
        /// the nullable property type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dbVersion", DbType="Int")]
        public System.Nullable<int> dbVersion
        {
            get
            {
                return this._dbVersion;
            }
            set
            {
                // Lifted comparison on Nullable<int>: null against null counts as equal and skips
                // the write, while null against 5 counts as different and stores 5.
                if ((this._dbVersion != value))
                {
                    this._dbVersion = value;
                }
            }
        }
        
        /// <summary>
        /// CanBeNull=false records that the column is NOT NULL, but the setter itself has no null
        /// check, so code can still assign null to email.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
        public string email
        {
            get
            {
                return this._email;
            }
            set
            {
                // String != compares contents, not references, so assigning an equal string built
                // elsewhere keeps the instance already stored.
                if ((this._email != value))
                {
                    this._email = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uid", DbType="Int NOT NULL")]
        public int uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                // The comparison only skips writing an equal value; no change event or other
                // member runs, so the end state always matches a plain assignment.
                if ((this._uid != value))
                {
                    this._uid = value;
                }
            }
        }
        
        /// <summary>
        /// The ws, fav and comp groups each repeat the same three columns: an Int NOT NULL tag id,
        /// an Int NOT NULL tabble id and an NVarChar(150) NOT NULL tag name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wsTagId", DbType="Int NOT NULL")]
        public int wsTagId
        {
            get
            {
                return this._wsTagId;
            }
            set
            {
                if ((this._wsTagId != value))
                {
                    this._wsTagId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wsTabbleId", DbType="Int NOT NULL")]
        public int wsTabbleId
        {
            get
            {
                return this._wsTabbleId;
            }
            set
            {
                if ((this._wsTabbleId != value))
                {
                    this._wsTabbleId = value;
                }
            }
        }
        
        /// <summary>
        /// The 150-character limit lives in the column type only; the setter stores a string of any
        /// length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wsTagName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
        public string wsTagName
        {
            get
            {
                return this._wsTagName;
            }
            set
            {
                if ((this._wsTagName != value))
                {
                    this._wsTagName = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_favTagId", DbType="Int NOT NULL")]
        public int favTagId
        {
            get
            {
                return this._favTagId;
            }
            set
            {
                if ((this._favTagId != value))
                {
                    this._favTagId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_favTabbleId", DbType="Int NOT NULL")]
        public int favTabbleId
        {
            get
            {
                return this._favTabbleId;
            }
            set
            {
                if ((this._favTabbleId != value))
                {
                    this._favTabbleId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_favTagName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
        public string favTagName
        {
            get
            {
                return this._favTagName;
            }
            set
            {
                if ((this._favTagName != value))
                {
                    this._favTagName = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_compTagId", DbType="Int NOT NULL")]
        public int compTagId
        {
            get
            {
                return this._compTagId;
            }
            set
            {
                if ((this._compTagId != value))
                {
                    this._compTagId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_compTabbleId", DbType="Int NOT NULL")]
        public int compTabbleId
        {
            get
            {
                return this._compTabbleId;
            }
            set
            {
                if ((this._compTabbleId != value))
                {
                    this._compTabbleId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_compTagName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
        public string compTagName
        {
            get
            {
                return this._compTagName;
            }
            set
            {
                if ((this._compTagName != value))
                {
                    this._compTagName = value;
                }
            }
        }
        
        /// <summary>
        /// TinyInt NOT NULL maps to byte, so a column value of 200 arrives as (byte)200 and no
        /// value outside 0 to 255 can be held.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_colGenR", DbType="TinyInt NOT NULL")]
        public byte colGenR
        {
            get
            {
                return this._colGenR;
            }
            set
            {
                if ((this._colGenR != value))
                {
                    this._colGenR = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_colGenG", DbType="TinyInt NOT NULL")]
        public byte colGenG
        {
            get
            {
                return this._colGenG;
            }
            set
            {
                if ((this._colGenG != value))
                {
                    this._colGenG = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_colGenB", DbType="TinyInt NOT NULL")]
        public byte colGenB
        {
            get
            {
                return this._colGenB;
            }
            set
            {
                if ((this._colGenB != value))
                {
                    this._colGenB = value;
                }
            }
        }
        
        /// <summary>
        /// colGenId and colCompId are Int NOT NULL, so unlike dbVersion they have no null case to
        /// handle.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_colGenId", DbType="Int NOT NULL")]
        public int colGenId
        {
            get
            {
                return this._colGenId;
            }
            set
            {
                if ((this._colGenId != value))
                {
                    this._colGenId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_colCompId", DbType="Int NOT NULL")]
        public int colCompId
        {
            get
            {
                return this._colCompId;
            }
            set
            {
                if ((this._colCompId != value))
                {
                    this._colCompId = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(250) without NOT NULL and with no CanBeNull setting, so the mapping treats the
        /// column as nullable and a database NULL leaves activation_key null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activation_key", DbType="NVarChar(250)")]
        public string activation_key
        {
            get
            {
                return this._activation_key;
            }
            set
            {
                if ((this._activation_key != value))
                {
                    this._activation_key = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_windows_username", DbType="NVarChar(250)")]
        public string windows_username
        {
            get
            {
                return this._windows_username;
            }
            set
            {
                if ((this._windows_username != value))
                {
                    this._windows_username = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(MAX) sets no fixed length limit on the column, unlike the 150 and 250 character
        /// columns above.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_machine_name1", DbType="NVarChar(MAX)")]
        public string machine_name1
        {
            get
            {
                return this._machine_name1;
            }
            set
            {
                if ((this._machine_name1 != value))
                {
                    this._machine_name1 = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_machine_name2", DbType="NVarChar(MAX)")]
        public string machine_name2
        {
            get
            {
                return this._machine_name2;
            }
            set
            {
                if ((this._machine_name2 != value))
                {
                    this._machine_name2 = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_machine_name3", DbType="NVarChar(MAX)")]
        public string machine_name3
        {
            get
            {
                return this._machine_name3;
            }
            set
            {
                if ((this._machine_name3 != value))
                {
                    this._machine_name3 = value;
                }
            }
        }
        
        /// <summary>
        /// Bit without NOT NULL maps to Nullable&lt;bool&gt;, so readers must handle null, for
        /// example GetValueOrDefault() turns null into false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_special_overlay_is_enabled", DbType="Bit")]
        public System.Nullable<bool> special_overlay_is_enabled
        {
            get
            {
                return this._special_overlay_is_enabled;
            }
            set
            {
                // true against null counts as different and triggers the write; null against null
                // counts as equal and skips it.
                if ((this._special_overlay_is_enabled != value))
                {
                    this._special_overlay_is_enabled = value;
                }
            }
        }
    }
}
