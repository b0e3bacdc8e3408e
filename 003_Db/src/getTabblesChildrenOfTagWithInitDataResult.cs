/*
 * Carries one row of a query result through LINQ to SQL column mapping. The runtime builds an
 * instance with the empty constructor, pairs each result column with the property of the same
 * name, and writes into the private field given as that property's Storage. Compared with
 * getTabblesChildrenOfTagForUserResult, it has no spid column and adds imgHandVisible. Its
 * hasChildren, isInDb and isUnwatchedDir flags are non-nullable ints rather than bool?, and
 * ownerName is declared NVarChar(50). The setters assign only when the new value differs and raise
 * nothing.
 */
namespace Db
{
    using System.Data.Linq.Mapping;
    using System.Data.Linq;
    using System.Linq.Expressions;
    using System;

    public partial class getTabblesChildrenOfTagWithInitDataResult
    {

        /// <summary>
        /// The string fields start null and stay null when the matching column is NULL or never
        /// set.
        /// </summary>
        private string _tagName;

        private System.Nullable<int> _tagIdOwner;

        private System.Nullable<int> _fshIdOwner;

        private string _fshPath;

        private string _fshDiskId;

        private string _fshName;

        private System.Nullable<int> _extIdOwner;

        private string _extExt;

        private System.Nullable<int> _isAFolderIdOwner;

        private System.Nullable<int> _isTaggedIdOwner;

        private System.Nullable<int> _isUrlIdOwner;

        private System.Nullable<int> _idTabble;

        private System.Nullable<int> _idTag;

        /// <summary>
        /// Three TinyInt channels held as byte?, each 0 to 255 and each able to be null
        /// independently of the others.
        /// </summary>
        private System.Nullable<byte> _textColorR;

        private System.Nullable<byte> _textColorG;

        private System.Nullable<byte> _textColorB;

        /// <summary>
        /// Unlike the nullable id fields, these four ints start at 0 and cannot hold null. A 0
        /// after construction is therefore indistinguishable from a 0 read from the query.
        /// </summary>
        private int _hasChildren;

        private int _isInDb;

        private int _imgHandVisible;
        
        private string _ownerName;

        private int _isUnwatchedDir;

        /// <summary>
        /// These ids are declared after the flags, but LINQ to SQL binds columns by property name,
        /// not position, so reordering declarations does not change the mapping.
        /// </summary>
        private System.Nullable<int> _idExt;

        private System.Nullable<int> _idFsh;

        private System.Nullable<int> _idOwner;

        /// <summary>
        /// The parameterless constructor lets LINQ to SQL create the object before filling it.
        /// Removing it, or adding only constructors with parameters, stops materialization.
        /// </summary>
        public getTabblesChildrenOfTagWithInitDataResult()
        {
        }

        /// <summary>
        /// With no Name argument the column name is taken from the property name tagName. Storage
        /// makes LINQ to SQL assign _tagName directly while reading rows, bypassing the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tagName", DbType = "NVarChar(MAX)")]
        public string tagName
        {
            get
            {
                return this._tagName;
            }
            set
            {
                // String != compares characters, so an equal string from another instance leaves
                // the field unchanged. Since nothing else happens in the setter, the outcome
                // matches a direct assignment.
                if ((this._tagName != value))
                {
                    this._tagName = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tagIdOwner", DbType = "Int")]
        public System.Nullable<int> tagIdOwner
        {
            get
            {
                return this._tagIdOwner;
            }
            set
            {
                // The lifted comparison on int? treats null and null as equal and skips the write.
                // Null against any number differs, so the write happens.
                if ((this._tagIdOwner != value))
                {
                    this._tagIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fshIdOwner", DbType = "Int")]
        public System.Nullable<int> fshIdOwner
        {
            get
            {
                return this._fshIdOwner;
            }
            set
            {
                if ((this._fshIdOwner != value))
                {
                    this._fshIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fshPath", DbType = "NVarChar(MAX)")]
        public string fshPath
        {
            get
            {
                return this._fshPath;
            }
            set
            {
                if ((this._fshPath != value))
                {
                    this._fshPath = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fshDiskId", DbType = "NVarChar(MAX)")]
        public string fshDiskId
        {
            get
            {
                return this._fshDiskId;
            }
            set
            {
                if ((this._fshDiskId != value))
                {
                    this._fshDiskId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fshName", DbType = "NVarChar(MAX)")]
        public string fshName
        {
            get
            {
                return this._fshName;
            }
            set
            {
                if ((this._fshName != value))
                {
                    this._fshName = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_extIdOwner", DbType = "Int")]
        public System.Nullable<int> extIdOwner
        {
            get
            {
                return this._extIdOwner;
            }
            set
            {
                if ((this._extIdOwner != value))
                {
                    this._extIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_extExt", DbType = "NVarChar(MAX)")]
        public string extExt
        {
            get
            {
                return this._extExt;
            }
            set
            {
                if ((this._extExt != value))
                {
                    this._extExt = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isAFolderIdOwner", DbType = "Int")]
        public System.Nullable<int> isAFolderIdOwner
        {
            get
            {
                return this._isAFolderIdOwner;
            }
            set
            {
                if ((this._isAFolderIdOwner != value))
                {
                    this._isAFolderIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isTaggedIdOwner", DbType = "Int")]
        public System.Nullable<int> isTaggedIdOwner
        {
            get
            {
                return this._isTaggedIdOwner;
            }
            set
            {
                if ((this._isTaggedIdOwner != value))
                {
                    this._isTaggedIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isUrlIdOwner", DbType = "Int")]
        public System.Nullable<int> isUrlIdOwner
        {
            get
            {
                return this._isUrlIdOwner;
            }
            set
            {
                if ((this._isUrlIdOwner != value))
                {
                    this._isUrlIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_idTabble", DbType = "Int")]
        public System.Nullable<int> idTabble
        {
            get
            {
                return this._idTabble;
            }
            set
            {
                if ((this._idTabble != value))
                {
                    this._idTabble = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_idTag", DbType = "Int")]
        public System.Nullable<int> idTag
        {
            get
            {
                return this._idTag;
            }
            set
            {
                if ((this._idTag != value))
                {
                    this._idTag = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_textColorR", DbType = "TinyInt")]
        public System.Nullable<byte> textColorR
        {
            get
            {
                return this._textColorR;
            }
            set
            {
                if ((this._textColorR != value))
                {
                    this._textColorR = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_textColorG", DbType = "TinyInt")]
        public System.Nullable<byte> textColorG
        {
            get
            {
                return this._textColorG;
            }
            set
            {
                if ((this._textColorG != value))
                {
                    this._textColorG = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_textColorB", DbType = "TinyInt")]
        public System.Nullable<byte> textColorB
        {
            get
            {
                return this._textColorB;
            }
            set
            {
                if ((this._textColorB != value))
                {
                    this._textColorB = value;
                }
            }
        }

        /// <summary>
        /// Mapped as "Int NOT NULL" to a plain int, so a NULL in this column makes LINQ to SQL fail
        /// the row rather than yield a default. Nothing here limits the value to 0 or 1, so a test
        /// of hasChildren != 0 covers any nonzero result, while hasChildren == 1 would miss a value
        /// such as 2.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_hasChildren", DbType = "Int NOT NULL")]
        public int hasChildren
        {
            get
            {
                return this._hasChildren;
            }
            set
            {
                if ((this._hasChildren != value))
                {
                    this._hasChildren = value;
                }
            }
        }

        /// <summary>
        /// Same non-nullable int mapping as hasChildren. The getTabblesChildrenOfTagForUserResult
        /// counterpart is bool?, so values cannot be copied across without conversion.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isInDb", DbType = "Int NOT NULL")]
        public int isInDb
        {
            get
            {
                return this._isInDb;
            }
            set
            {
                if ((this._isInDb != value))
                {
                    this._isInDb = value;
                }
            }
        }

        /// <summary>
        /// Present only in this result type among the shown ones. As an "Int NOT NULL" column it
        /// must be returned by the query under exactly this name, or it keeps its default of 0 only
        /// if LINQ to SQL tolerates the missing column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_imgHandVisible", DbType = "Int NOT NULL")]
        public int imgHandVisible
        {
            get
            {
                return this._imgHandVisible;
            }
            set
            {
                if ((this._imgHandVisible != value))
                {
                    this._imgHandVisible = value;
                }
            }
        }

        /// <summary>
        /// Declared NVarChar(50) here, against NVarChar(MAX) for ownerName in
        /// getTabblesChildrenOfTagForUserResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ownerName", DbType = "NVarChar(50)")]
        public string ownerName
        {
            get
            {
                return this._ownerName;
            }
            set
            {
                if ((this._ownerName != value))
                {
                    this._ownerName = value;
                }
            }
        }

        /// <summary>
        /// A non-nullable int here, whereas the other children-of-tag result maps isUnwatchedDir as
        /// a nullable Bit. Code handling both must convert between int and bool?.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isUnwatchedDir", DbType = "Int NOT NULL")]
        public int isUnwatchedDir
        {
            get
            {
                return this._isUnwatchedDir;
            }
            set
            {
                if ((this._isUnwatchedDir != value))
                {
                    this._isUnwatchedDir = value;
                }
            }
        }

        /// <summary>
        /// An "Int" column as int?, so a NULL id stays null. Check HasValue before using .Value,
        /// which throws on null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_idExt", DbType = "Int")]
        public System.Nullable<int> idExt
        {
            get
            {
                return this._idExt;
            }
            set
            {
                if ((this._idExt != value))
                {
                    this._idExt = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_idFsh", DbType = "Int")]
        public System.Nullable<int> idFsh
        {
            get
            {
                return this._idFsh;
            }
            set
            {
                if ((this._idFsh != value))
                {
                    this._idFsh = value;
                }
            }
        }

        /// <summary>
        /// Nullable like the other id columns, and also bound by name only, so the query must
        /// return a column called idOwner for this to be filled.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_idOwner", DbType = "Int")]
        public System.Nullable<int> idOwner
        {
            get
            {
                return this._idOwner;
            }
            set
            {
                if ((this._idOwner != value))
                {
                    this._idOwner = value;
                }
            }
        }
    }
}
