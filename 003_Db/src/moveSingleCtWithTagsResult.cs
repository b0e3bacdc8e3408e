/*
 * Carries one result row read through LINQ to SQL, with each property bound to a column and to the
 * private field named in its Storage setting, which the mapper fills directly. Beside idTaggable
 * the row holds columns prefixed fi, u, g and gen, each id among them nullable on its own. Only
 * idTaggable is declared NOT NULL; every other column may come back as NULL, which the nullable
 * value types and plain string references carry as null. No state is shared and no call order is
 * needed.
 */
namespace Db
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Only column mappings and no TableAttribute, so the type describes the shape of a result set,
    /// not a mapped table.
    /// </summary>
    public class moveSingleCtWithTagsResult
    {
        
        /// <summary>
        /// The only non-nullable field; it reads 0 until a row or a caller sets it.
        /// </summary>
        private int _idTaggable;
        
        /// <summary>
        /// Nullable because the column is plain Int; a database NULL stays null here instead of
        /// becoming 0.
        /// </summary>
        private System.Nullable<int> _idFile;
        
        private string _fiPath;
        
        /// <summary>
        /// Three states: true, false, or null when the Bit column is NULL.
        /// </summary>
        private System.Nullable<bool> _fiIsDir;
        
        private string _fiDiskId;
        
        private System.Nullable<int> _idUrl;
        
        private string _uUrl;
        
        private string _uDesc;
        
        private System.Nullable<int> _uOwner;
        
        private System.Nullable<int> _idGen;
        
        private string _gCmdLine;
        
        private string _gDesc;

        private System.Nullable<int> _gOwner;
        

        private string _genDesc;
        
        private System.Nullable<int> _gIcon;
        
        /// <summary>
        /// Parameterless constructor for LINQ to SQL to create one instance per row; it sets
        /// nothing, so every field keeps its type default until filled.
        /// </summary>
        public moveSingleCtWithTagsResult()
        {
        }
        
        /// <summary>
        /// Int NOT NULL is the only column here without a null case.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTaggable", DbType="Int NOT NULL")]
        public int idTaggable
        {
            get
            {
                return this._idTaggable;
            }
            set
            {
                // Skips writing an equal value; nothing else reacts to the change, so the result
                // is the same as a plain assignment.
                if ((this._idTaggable != value))
                {
                    this._idTaggable = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFile", DbType="Int")]
        public System.Nullable<int> idFile
        {
            get
            {
                return this._idFile;
            }
            set
            {
                // Lifted Nullable<int> comparison: null against null is equal and skips the write,
                // while 4 against null differs and stores null.
                if ((this._idFile != value))
                {
                    this._idFile = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(255) limits the column, not the property; the setter accepts a string of any
        /// length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiPath", DbType="NVarChar(255)")]
        public string fiPath
        {
            get
            {
                return this._fiPath;
            }
            set
            {
                if ((this._fiPath != value))
                {
                    this._fiPath = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiIsDir", DbType="Bit")]
        public System.Nullable<bool> fiIsDir
        {
            get
            {
                return this._fiIsDir;
            }
            set
            {
                if ((this._fiIsDir != value))
                {
                    this._fiIsDir = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fiDiskId", DbType="NVarChar(250)")]
        public string fiDiskId
        {
            get
            {
                return this._fiDiskId;
            }
            set
            {
                if ((this._fiDiskId != value))
                {
                    this._fiDiskId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idUrl", DbType="Int")]
        public System.Nullable<int> idUrl
        {
            get
            {
                return this._idUrl;
            }
            set
            {
                if ((this._idUrl != value))
                {
                    this._idUrl = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(MAX) gives the column no fixed length limit, unlike uDesc at 200.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uUrl", DbType="NVarChar(MAX)")]
        public string uUrl
        {
            get
            {
                return this._uUrl;
            }
            set
            {
                if ((this._uUrl != value))
                {
                    this._uUrl = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uDesc", DbType="NVarChar(200)")]
        public string uDesc
        {
            get
            {
                return this._uDesc;
            }
            set
            {
                if ((this._uDesc != value))
                {
                    this._uDesc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uOwner", DbType="Int")]
        public System.Nullable<int> uOwner
        {
            get
            {
                return this._uOwner;
            }
            set
            {
                if ((this._uOwner != value))
                {
                    this._uOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idGen", DbType="Int")]
        public System.Nullable<int> idGen
        {
            get
            {
                return this._idGen;
            }
            set
            {
                if ((this._idGen != value))
                {
                    this._idGen = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(250), nullable in the mapping because the DbType has no NOT NULL and CanBeNull
        /// is not set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gCmdLine", DbType="NVarChar(250)")]
        public string gCmdLine
        {
            get
            {
                return this._gCmdLine;
            }
            set
            {
                if ((this._gCmdLine != value))
                {
                    this._gCmdLine = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gDesc", DbType="NVarChar(200)")]
        public string gDesc
        {
            get
            {
                return this._gDesc;
            }
            set
            {
                if ((this._gDesc != value))
                {
                    this._gDesc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gOwner", DbType="Int")]
        public System.Nullable<int> gOwner
        {
            get
            {
                return this._gOwner;
            }
            set
            {
                if ((this._gOwner != value))
                {
                    this._gOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_genDesc", DbType="NVarChar(200)")]
        public string genDesc
        {
            get
            {
                return this._genDesc;
            }
            set
            {
                if ((this._genDesc != value))
                {
                    this._genDesc = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable int, so a missing value reads as null; GetValueOrDefault() would turn it into
        /// 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gIcon", DbType="Int")]
        public System.Nullable<int> gIcon
        {
            get
            {
                return this._gIcon;
            }
            set
            {
                if ((this._gIcon != value))
                {
                    this._gIcon = value;
                }
            }
        }
    }
}
