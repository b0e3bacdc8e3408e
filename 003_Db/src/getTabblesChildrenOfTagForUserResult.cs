/*
 * Holds one row of a query result whose columns are mapped with LINQ to SQL attributes. LINQ to
 * SQL creates an instance with the parameterless constructor. It then matches each result column
 * to a property by the property's name and writes the value into the private field named in that
 * property's Storage setting. After that, callers only read the properties. Nothing is shared
 * between instances, and there is no call order beyond construct-then-fill. The properties carry
 * ids, strings, three byte colour channels and nullable flags, and every setter only assigns when
 * the value differs.
 */
namespace Db {
    using System.Data.Linq.Mapping;
    using System.Data.Linq;
    using System.Linq.Expressions;
    using System;

    public partial class getTabblesChildrenOfTagForUserResult {
        
        /// <summary>
        /// Non-nullable and filled from an "Int NOT NULL" column, so it starts at 0 after
        /// construction. If the query yields NULL for this column, LINQ to SQL cannot store it here
        /// and reports an error instead of producing the row.
        /// </summary>
        private int _spid;
        
        private string _tagName;
        
        /// <summary>
        /// The "Int" columns map to int?, so a NULL in the result leaves the field null. Reading
        /// .Value on such a property without checking HasValue throws InvalidOperationException.
        /// </summary>
        private System.Nullable<int> _tagIdOwner;
        
        private System.Nullable<int> _fshIdOwner;
        
        private string _fshPath;
        
        private string _fshName;
        
        private string _fshDiskId;
        
        private System.Nullable<int> _extIdOwner;
        
        private string _extExt;
        
        private System.Nullable<int> _isAFolderIdOwner;
        
        private System.Nullable<int> _isTaggedIdOwner;
        
        private System.Nullable<int> _isUrlIdOwner;
        
        private System.Nullable<int> _idTabble;
        
        private System.Nullable<int> _idTag;
        
        private System.Nullable<int> _idExt;
        
        private System.Nullable<int> _idFsh;
        
        private System.Nullable<int> _idOwner;

        /// <summary>
        /// Each TinyInt channel fits a byte, 0 to 255, and is nullable on its own. One channel can
        /// be null while the other two hold values, so a reader must check all three before
        /// combining them.
        /// </summary>
        private System.Nullable<byte> _textColorR;

        private System.Nullable<byte> _textColorG;

        private System.Nullable<byte> _textColorB;

        /// <summary>
        /// The Bit columns map to bool?, which gives three states: true, false and null when the
        /// column was NULL. A test such as hasChildren == true treats null the same as false.
        /// </summary>
        private System.Nullable<bool> _hasChildren;

        private System.Nullable<bool> _isInDb;

        private System.Nullable<bool> _isShared;

        private string _ownerName;

        private System.Nullable<bool> _isUnwatchedDir;
        
        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create the instance before it fills
        /// the fields. Until it does, strings and nullables are null and spid is 0.
        /// </summary>
        public getTabblesChildrenOfTagForUserResult() {
        }
        
        /// <summary>
        /// No Name is given, so the result column must be named spid to bind here, and renaming the
        /// property changes which column it reads. Storage points LINQ to SQL at _spid, so
        /// materialization writes the field directly rather than calling the setter below.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_spid", DbType="Int NOT NULL")]
        public int spid {
            get {
                return this._spid;
            }
            set {
                // The value is only written when it differs. No notification or other side effect
                // follows, so the visible result is the same as a plain assignment.
                if ((this._spid != value)) {
                    this._spid = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagName", DbType="NVarChar(MAX)")]
        public string tagName {
            get {
                return this._tagName;
            }
            set {
                // The string != operator compares content, so assigning a different string
                // instance with the same characters skips the write. Assigning null over null also
                // skips it.
                if ((this._tagName != value)) {
                    this._tagName = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagIdOwner", DbType="Int")]
        public System.Nullable<int> tagIdOwner {
            get {
                return this._tagIdOwner;
            }
            set {
                // Nullable != is lifted: two nulls compare equal and the write is skipped, while
                // null against 5, or 5 against 6, counts as different and the write happens.
                if ((this._tagIdOwner != value)) {
                    this._tagIdOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshIdOwner", DbType="Int")]
        public System.Nullable<int> fshIdOwner {
            get {
                return this._fshIdOwner;
            }
            set {
                if ((this._fshIdOwner != value)) {
                    this._fshIdOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshPath", DbType="NVarChar(MAX)")]
        public string fshPath {
            get {
                return this._fshPath;
            }
            set {
                if ((this._fshPath != value)) {
                    this._fshPath = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshName", DbType="NVarChar(MAX)")]
        public string fshName {
            get {
                return this._fshName;
            }
            set {
                if ((this._fshName != value)) {
                    this._fshName = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fshDiskId", DbType="NVarChar(MAX)")]
        public string fshDiskId {
            get {
                return this._fshDiskId;
            }
            set {
                if ((this._fshDiskId != value)) {
                    this._fshDiskId = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extIdOwner", DbType="Int")]
        public System.Nullable<int> extIdOwner {
            get {
                return this._extIdOwner;
            }
            set {
                if ((this._extIdOwner != value)) {
                    this._extIdOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_extExt", DbType="NVarChar(MAX)")]
        public string extExt {
            get {
                return this._extExt;
            }
            set {
                if ((this._extExt != value)) {
                    this._extExt = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isAFolderIdOwner", DbType="Int")]
        public System.Nullable<int> isAFolderIdOwner {
            get {
                return this._isAFolderIdOwner;
            }
            set {
                if ((this._isAFolderIdOwner != value)) {
                    this._isAFolderIdOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isTaggedIdOwner", DbType="Int")]
        public System.Nullable<int> isTaggedIdOwner {
            get {
                return this._isTaggedIdOwner;
            }
            set {
                if ((this._isTaggedIdOwner != value)) {
                    this._isTaggedIdOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUrlIdOwner", DbType="Int")]
        public System.Nullable<int> isUrlIdOwner {
            get {
                return this._isUrlIdOwner;
            }
            set {
                if ((this._isUrlIdOwner != value)) {
                    this._isUrlIdOwner = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTabble", DbType="Int")]
        public System.Nullable<int> idTabble {
            get {
                return this._idTabble;
            }
            set {
                if ((this._idTabble != value)) {
                    this._idTabble = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTag", DbType="Int")]
        public System.Nullable<int> idTag {
            get {
                return this._idTag;
            }
            set {
                if ((this._idTag != value)) {
                    this._idTag = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idExt", DbType="Int")]
        public System.Nullable<int> idExt {
            get {
                return this._idExt;
            }
            set {
                if ((this._idExt != value)) {
                    this._idExt = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFsh", DbType="Int")]
        public System.Nullable<int> idFsh {
            get {
                return this._idFsh;
            }
            set {
                if ((this._idFsh != value)) {
                    this._idFsh = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOwner", DbType="Int")]
        public System.Nullable<int> idOwner {
            get {
                return this._idOwner;
            }
            set {
                if ((this._idOwner != value)) {
                    this._idOwner = value;
                }
            }
        }

        /// <summary>
        /// Because the column is declared TinyInt and the property is byte?, a value outside 0–255
        /// cannot be represented here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorR", DbType="TinyInt")]
        public System.Nullable<byte> textColorR {
            get {
                return this._textColorR;
            }
            set {
                if ((this._textColorR != value)) {
                    this._textColorR = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorG", DbType="TinyInt")]
        public System.Nullable<byte> textColorG {
            get {
                return this._textColorG;
            }
            set {
                if ((this._textColorG != value)) {
                    this._textColorG = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textColorB", DbType="TinyInt")]
        public System.Nullable<byte> textColorB {
            get {
                return this._textColorB;
            }
            set {
                if ((this._textColorB != value)) {
                    this._textColorB = value;
                }
            }
        }

        /// <summary>
        /// Here hasChildren is bool? from a Bit column, whereas
        /// getTabblesChildrenOfTagWithInitDataResult declares hasChildren as a non-nullable int.
        /// Code reading both result types cannot share one comparison for this flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasChildren", DbType="Bit")]
        public System.Nullable<bool> hasChildren {
            get {
                return this._hasChildren;
            }
            set {
                if ((this._hasChildren != value)) {
                    this._hasChildren = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isInDb", DbType="Bit")]
        public System.Nullable<bool> isInDb {
            get {
                return this._isInDb;
            }
            set {
                if ((this._isInDb != value)) {
                    this._isInDb = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isShared", DbType="Bit")]
        public System.Nullable<bool> isShared {
            get {
                return this._isShared;
            }
            set {
                if((this._isShared != value)) {
                    this._isShared = value;
                }
            }
        }

        /// <summary>
        /// Declared NVarChar(MAX) here, while the same-named property in
        /// getTabblesChildrenOfTagWithInitDataResult is declared NVarChar(50).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ownerName", DbType = "NVarChar(MAX)")]
        public string ownerName {
            get {
                return this._ownerName;
            }
            set {
                if ((this._ownerName != value)) {
                    this._ownerName = value;
                }
            }
        }

        /// <summary>
        /// The nullable Bit mapping means a NULL from the query is kept as null and not turned into
        /// false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isUnwatchedDir", DbType = "Bit")]
        public System.Nullable<bool> isUnwatchedDir {
            get {
                return this._isUnwatchedDir;
            }
            set {
                if((this._isUnwatchedDir != value)) {
                    this._isUnwatchedDir = value;
                }
            }
        }
    }
}
