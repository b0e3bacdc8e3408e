/*
 * Carries one result row read through LINQ to SQL, with the same column names, database types and
 * nullability as moveSingleCtWithTagsResult, field for field. The two are still separate types
 * with no conversion between them. Each property is bound to a column, and its Storage setting
 * names the private field the mapper writes directly during materialization, so setters run only
 * for assignments from other code. idTaggable is the only NOT NULL column; all others may arrive
 * as null.
 */
namespace Db
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// No TableAttribute, only column mappings, so instances describe query results and are not
    /// mapped to a table.
    /// </summary>
    public class resyncGroupNowResult
    {
        
        /// <summary>
        /// Plain int for the single Int NOT NULL column; holds 0 until set.
        /// </summary>
        private int _idTaggable;
        
        /// <summary>
        /// Nullable&lt;int&gt; mirrors the plain Int column, keeping a database NULL distinct from
        /// 0.
        /// </summary>
        private System.Nullable<int> _idFile;
        
        private string _fiPath;
        
        /// <summary>
        /// A Bit column without NOT NULL gives three states: true, false and null.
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
        /// LINQ to SQL needs this parameterless constructor to build an instance for each row; it
        /// does nothing, so fields start at their defaults.
        /// </summary>
        public resyncGroupNowResult()
        {
        }
        
        /// <summary>
        /// Storage points the mapper at _idTaggable, so the value is stored without passing through
        /// the setter below.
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
                // An equal value is not rewritten; with no notification involved, the outcome
                // equals a plain assignment.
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
                // Nullable comparison is lifted: 7 against 7 is equal and skips the write, while 7
                // against null differs and stores null.
                if ((this._idFile != value))
                {
                    this._idFile = value;
                }
            }
        }
        
        /// <summary>
        /// The 255-character limit belongs to the column type; nothing here checks the length of an
        /// assigned string.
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
        /// NVarChar(MAX) has no fixed upper length, unlike the 200 and 250 character columns in
        /// this class.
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
        /// Nullable in the mapping because the DbType lacks NOT NULL and CanBeNull is left unset.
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
        /// A NULL gIcon column reads as null; callers wanting a number must choose a fallback such
        /// as GetValueOrDefault(), which yields 0.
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
