/*
 * Defines three row shapes that LINQ to SQL fills from query results. Each public property carries
 * a ColumnAttribute that names its private field as Storage and gives the SQL type of the column.
 * The materializer creates an instance through the empty constructor, matches columns to
 * properties by member name, and writes the fields directly. The three classes share most columns
 * and differ in which extra columns they carry, whether idTabble may be null, and whether the flag
 * columns come back as NOT NULL integers or as nullable bits. No state is shared between
 * instances. The setters copy a value only when it differs from the one already stored.
 */
namespace Db
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;


    /// <summary>
    /// Row type with the tag, fsh, ext, owner and id columns and no colour, flag, owner name or
    /// time columns. Every member is either a string or a nullable int, so a row whose columns are
    /// all NULL still materializes without error.
    /// </summary>
    public class getTabblesInFavResult
    {

        /// <summary>
        /// Backing field for tagName. Because the ColumnAttribute names this field as Storage, LINQ
        /// to SQL writes here directly, and the setter below runs only when other code assigns the
        /// property.
        /// </summary>
        private string _tagName;

        /// <summary>
        /// Null when the column came back NULL. Test HasValue before reading Value, because Value
        /// throws InvalidOperationException on null.
        /// </summary>
        private System.Nullable<int> _tagIdOwner;

        private System.Nullable<int> _fshIdOwner;

        /// <summary>
        /// Holds the fshPath string exactly as returned, with no trimming or normalising, so two
        /// paths that differ only in case or separators stay distinct.
        /// </summary>
        private string _fshPath;

        private string _fshDiskId;

        private System.Nullable<int> _extIdOwner;

        private string _extExt;

        private System.Nullable<int> _isAFolderIdOwner;

        private System.Nullable<int> _isTaggedIdOwner;

        private System.Nullable<int> _isUrlIdOwner;

        /// <summary>
        /// idTabble is nullable here and in getTabblesInWorkspaceResult but int NOT NULL in
        /// getTabblesVisibleToUserExceptWsResult, so code that handles rows of more than one kind
        /// has to convert between int? and int.
        /// </summary>
        private System.Nullable<int> _idTabble;

        private System.Nullable<int> _idTag;

        private System.Nullable<int> _idExt;

        private System.Nullable<int> _idFsh;

        private System.Nullable<int> _idOwner;

        /// <summary>
        /// fshName is declared last here, while the other two classes put it right after fshDiskId.
        /// Columns are matched by member name, so declaration order does not affect how rows are
        /// read.
        /// </summary>
        private string _fshName;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create each row before filling its
        /// storage fields. It sets nothing, so a row created with new starts with every field null.
        /// </summary>
        public getTabblesInFavResult()
        {
        }

        /// <summary>
        /// No Name is given, so the column is looked up under the member name tagName. DbType
        /// NVarChar(MAX) describes the column, and the string property itself sets no length limit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagName", DbType="NVarChar(MAX)")]
        public string tagName
        {
            // Returns the field with no conversion or default, so a NULL column reads as a null
            // string rather than an empty one.
            get
            {
                return this._tagName;
            }
            set
            {
                // The string != operator compares content ordinally. Assigning an equal string, or
                // null over null, leaves the field untouched; any difference, including letter
                // case, replaces it. For example, assigning "a" over "A" stores "a".
                if ((this._tagName != value))
                {
                    this._tagName = value;
                }
            }
        }

        /// <summary>
        /// Maps to a nullable Int column. A NULL arrives as a null int? rather than 0, so callers
        /// can tell a missing value from zero.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagIdOwner", DbType="Int")]
        public System.Nullable<int> tagIdOwner
        {
            get
            {
                return this._tagIdOwner;
            }
            set
            {
                // For Nullable<int>, != treats two nulls as equal and null as unequal to any
                // number. Assigning 5 over null stores 5, assigning 5 over 5 or null over null
                // does nothing, and assigning null over 5 clears the field. There is no change
                // notification, so the only visible effect is that the new value is stored.
                if ((this._tagIdOwner != value))
                {
                    this._tagIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshIdOwner", DbType="Int")]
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

        /// <summary>
        /// fshPath is NVarChar(MAX) like the other text columns here. Any length the query returns
        /// fits in the string.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshPath", DbType="NVarChar(MAX)")]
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

        /// <summary>
        /// fshDiskId is a string column, not an int, so it is compared and stored as text, not
        /// parsed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshDiskId", DbType="NVarChar(MAX)")]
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

        /// <summary>
        /// extIdOwner follows the same nullable int pattern as tagIdOwner and fshIdOwner. Each can
        /// be null independently of the others in the same row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extIdOwner", DbType="Int")]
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

        /// <summary>
        /// extExt is kept as returned. Any leading dot or case difference is preserved exactly as
        /// the query produced it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extExt", DbType="NVarChar(MAX)")]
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

        /// <summary>
        /// Despite its name, isAFolderIdOwner is a nullable Int column, not a bit. A row can hold
        /// null, zero or any integer here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isAFolderIdOwner", DbType="Int")]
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

        /// <summary>
        /// isTaggedIdOwner is another nullable Int column read without interpretation. Its value is
        /// whatever the query placed in that column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isTaggedIdOwner", DbType="Int")]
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

        /// <summary>
        /// isUrlIdOwner behaves like isAFolderIdOwner: a nullable Int stored as is.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUrlIdOwner", DbType="Int")]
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

        /// <summary>
        /// Maps idTabble as a nullable Int. In this row a NULL idTabble materializes as null
        /// instead of failing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTabble", DbType="Int")]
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

        /// <summary>
        /// idTag, idExt, idFsh and idOwner are each nullable Int columns. A row may carry any
        /// combination of them as null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTag", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idExt", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFsh", DbType="Int")]
        public System.Nullable<int> idFsh
        {
            get
            {
                return this._idFsh;
            }
            set
            {
                // The same nullable comparison applies here: only a change between null and a
                // number, or between two different numbers, writes the field.
                if ((this._idFsh != value))
                {
                    this._idFsh = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOwner", DbType="Int")]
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

        /// <summary>
        /// fshName maps like the other text columns. It is matched by name, so its position at the
        /// end of the class does not matter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshName", DbType="NVarChar(MAX)")]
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
    }

    /// <summary>
    /// Workspace row type. It carries every column of getTabblesInFavResult plus three colour
    /// bytes, four flag columns typed Int NOT NULL, and an owner name limited to fifty characters
    /// in the column type.
    /// </summary>
    public class getTabblesInWorkspaceResult
    {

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
        /// Colour channels are nullable bytes mapped to TinyInt, so each holds 0 to 255 or null.
        /// Nothing here checks that all three channels are either set or null together.
        /// </summary>
        private System.Nullable<byte> _textColorR;

        private System.Nullable<byte> _textColorG;

        private System.Nullable<byte> _textColorB;

        /// <summary>
        /// hasChildren, isInDb, imgHandVisible and isUnwatchedDir are plain ints from Int NOT NULL
        /// columns. The query must return a value in each, because a NULL cannot be stored in an
        /// int and makes materialization fail.
        /// </summary>
        private int _hasChildren;

        private int _isInDb;

        private int _imgHandVisible;

        /// <summary>
        /// ownerName is NVarChar(50) here but NVarChar(MAX) in
        /// getTabblesVisibleToUserExceptWsResult. Both map to the same unbounded string type, and
        /// DbType does not shorten what is read.
        /// </summary>
        private string _ownerName;

        private int _isUnwatchedDir;

        private System.Nullable<int> _idExt;

        private System.Nullable<int> _idFsh;

        private System.Nullable<int> _idOwner;

        public getTabblesInWorkspaceResult()
        {
        }

        /// <summary>
        /// The mapping for tagName is identical to getTabblesInFavResult. Rows of the two kinds can
        /// be read the same way for these shared columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagName", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagIdOwner", DbType="Int")]
        public System.Nullable<int> tagIdOwner
        {
            get
            {
                return this._tagIdOwner;
            }
            set
            {
                if ((this._tagIdOwner != value))
                {
                    this._tagIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshPath", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshDiskId", DbType="NVarChar(MAX)")]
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

        /// <summary>
        /// In this class fshName sits beside the other fsh columns. It maps the same way as in
        /// getTabblesInFavResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshName", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extExt", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isAFolderIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isTaggedIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUrlIdOwner", DbType="Int")]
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

        /// <summary>
        /// idTabble here is nullable, as in the favourites row, so a NULL id yields null instead of
        /// an error.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTabble", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTag", DbType="Int")]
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

        /// <summary>
        /// TinyInt maps to byte, so the SQL value range 0 to 255 matches the C# type exactly and no
        /// overflow can occur on read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorR", DbType="TinyInt")]
        public System.Nullable<byte> textColorR
        {
            get
            {
                return this._textColorR;
            }
            set
            {
                // Nullable<byte> != behaves like the int case. For example, assigning 0 over null
                // stores 0, because null and 0 are unequal.
                if ((this._textColorR != value))
                {
                    this._textColorR = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorG", DbType="TinyInt")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorB", DbType="TinyInt")]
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
        /// Int NOT NULL maps to int, not bool. Any integer the query returns is kept, such as 2 or
        /// -1, rather than being narrowed to 0 or 1.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasChildren", DbType="Int NOT NULL")]
        public int hasChildren
        {
            get
            {
                return this._hasChildren;
            }
            set
            {
                // Plain int comparison. Assigning the current value does nothing, and a row
                // created with new starts at 0 until assigned.
                if ((this._hasChildren != value))
                {
                    this._hasChildren = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isInDb", DbType="Int NOT NULL")]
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
        /// imgHandVisible follows the same Int NOT NULL rule as hasChildren. It cannot be null and
        /// holds whatever integer the query produced.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgHandVisible", DbType="Int NOT NULL")]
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
        /// The column is declared with a length of 50. The setter accepts any length, so a longer
        /// string assigned in code is kept whole.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerName", DbType="NVarChar(50)")]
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
        /// isUnwatchedDir is the fourth non-nullable int flag in this row. Its bool-typed twin in
        /// getTabblesVisibleToUserExceptWsResult is nullable.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUnwatchedDir", DbType="Int NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idExt", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFsh", DbType="Int")]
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
        /// idOwner is nullable here, so rows without an owner id still materialize.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOwner", DbType="Int")]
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

    /// <summary>
    /// Row type with the workspace columns plus tabbleName and two time columns. Here idTabble is
    /// Int NOT NULL, and the four flags are nullable bools read from Bit columns, so each flag can
    /// be true, false or null.
    /// </summary>
    public class getTabblesVisibleToUserExceptWsResult
    {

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

        /// <summary>
        /// idTabble is a plain int. Every row must carry a value, because a NULL in this column
        /// cannot be stored and makes materialization fail.
        /// </summary>
        private int _idTabble;

        private System.Nullable<int> _idTag;

        /// <summary>
        /// tabbleName appears only in this row type. It is a nullable NVarChar(MAX) string.
        /// </summary>
        private string _tabbleName;

        private System.Nullable<byte> _textColorR;

        private System.Nullable<byte> _textColorG;

        private System.Nullable<byte> _textColorB;

        /// <summary>
        /// The four flags in this class are bool? from Bit columns. Test with == true or
        /// GetValueOrDefault(), because null is neither true nor false and reading Value on null
        /// throws.
        /// </summary>
        private System.Nullable<bool> _hasChildren;

        private System.Nullable<bool> _isInDb;

        private System.Nullable<bool> _imgHandVisible;

        /// <summary>
        /// ownerName is NVarChar(MAX) here, unlike the fifty-character column in the workspace row.
        /// Both are plain strings.
        /// </summary>
        private string _ownerName;

        private System.Nullable<bool> _isUnwatchedDir;

        private System.Nullable<int> _idExt;

        private System.Nullable<int> _idFsh;

        private System.Nullable<int> _idOwner;

        /// <summary>
        /// tim may be null. timeNull is a separate Int NOT NULL column that always has a value. The
        /// class does not tie the two together, so any link between them comes from the query that
        /// fills them.
        /// </summary>
        private System.Nullable<System.DateTime> _tim;

        private int _timeNull;

        public getTabblesVisibleToUserExceptWsResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagName", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagIdOwner", DbType="Int")]
        public System.Nullable<int> tagIdOwner
        {
            get
            {
                return this._tagIdOwner;
            }
            set
            {
                if ((this._tagIdOwner != value))
                {
                    this._tagIdOwner = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshPath", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshDiskId", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshName", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extExt", DbType="NVarChar(MAX)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isAFolderIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isTaggedIdOwner", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUrlIdOwner", DbType="Int")]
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

        /// <summary>
        /// The Int NOT NULL DbType matches the non-nullable int property. A zero here is a real
        /// value, not a missing one.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTabble", DbType="Int NOT NULL")]
        public int idTabble
        {
            get
            {
                return this._idTabble;
            }
            set
            {
                // Plain int comparison. Only a different number replaces the stored id.
                if ((this._idTabble != value))
                {
                    this._idTabble = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTag", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tabbleName", DbType="NVarChar(MAX)")]
        public string tabbleName
        {
            get
            {
                return this._tabbleName;
            }
            set
            {
                if ((this._tabbleName != value))
                {
                    this._tabbleName = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorR", DbType="TinyInt")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorG", DbType="TinyInt")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorB", DbType="TinyInt")]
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
        /// Bit maps to bool?. A NULL bit gives null, not false, which matters when callers count or
        /// filter rows by this flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasChildren", DbType="Bit")]
        public System.Nullable<bool> hasChildren
        {
            get
            {
                return this._hasChildren;
            }
            set
            {
                // For bool?, null is unequal to both true and false. Assigning false over null
                // stores false, and assigning null over false clears it.
                if ((this._hasChildren != value))
                {
                    this._hasChildren = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isInDb", DbType="Bit")]
        public System.Nullable<bool> isInDb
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgHandVisible", DbType="Bit")]
        public System.Nullable<bool> imgHandVisible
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
        /// Mapped as NVarChar(MAX). An owner name of any length is carried through unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerName", DbType="NVarChar(MAX)")]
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
        /// isUnwatchedDir is the nullable bit twin of the int flag in getTabblesInWorkspaceResult.
        /// Code that reads both row kinds must treat 0 or 1 there and false, true or null here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUnwatchedDir", DbType="Bit")]
        public System.Nullable<bool> isUnwatchedDir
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idExt", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFsh", DbType="Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOwner", DbType="Int")]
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

        /// <summary>
        /// tim maps a nullable DateTime column. A NULL arrives as null, not as DateTime.MinValue.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tim", DbType="DateTime")]
        public System.Nullable<System.DateTime> tim
        {
            get
            {
                return this._tim;
            }
            set
            {
                // DateTime equality compares ticks only and ignores Kind. Assigning the same
                // instant with a different Kind is skipped, so the old Kind is kept.
                if ((this._tim != value))
                {
                    this._tim = value;
                }
            }
        }

        /// <summary>
        /// timeNull is Int NOT NULL, so the query must always supply it. Unlike tim, it can never
        /// be null in a materialized row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeNull", DbType="Int NOT NULL")]
        public int timeNull
        {
            get
            {
                return this._timeNull;
            }
            set
            {
                // Plain int comparison. For example, assigning 1 over 0 stores 1, while assigning
                // 0 over 0 leaves the field as it was.
                if ((this._timeNull != value))
                {
                    this._timeNull = value;
                }
            }
        }
    }
}
