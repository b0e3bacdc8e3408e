/*
 * Defines message objects that carry key lists, tag lists, a category map and Generic items, each
 * serialized by hand through ISerializable. Every class has three parts: a parameterless
 * constructor for building a message and filling its properties before it is sent, a constructor
 * taking SerializationInfo that a formatter calls when it reads the message back, and
 * GetObjectData, which a formatter calls when it writes the message. The two sides are linked only
 * by the string keys they share. Each key written in GetObjectData must be read back in the
 * matching constructor under the same spelling and a compatible type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tabbles.OutlookAddIn.Common.Types;

namespace Tabbles.OutlookAddIn.Common.Messages
{
    /// <summary>
    /// Carries one collection of key strings. The [Serializable] attribute is still needed
    /// alongside ISerializable, because a formatter rejects a type that lacks it before it ever
    /// calls GetObjectData.
    /// </summary>
    [Serializable]
    public class MsgAtomKeysDeleted : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// The property setter stores the reference it is given without copying it. Changes made to
        /// that collection after assignment therefore appear when the message is serialized.
        /// </summary>
        private IEnumerable<string> _AtomKeys;

        public IEnumerable<string> AtomKeys
        {
            get
            {
                return _AtomKeys;
            }
            set
            {
                _AtomKeys = value;
            }
        }

        public MsgAtomKeysDeleted() { }
        /// <summary>
        /// Deserialization constructor that rebuilds the message from the entries GetObjectData
        /// wrote. GetValue throws a SerializationException if the "AtomKeys" entry is absent, and a
        /// stored null comes back as null.
        /// </summary>
        public MsgAtomKeysDeleted(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.AtomKeys = info.GetValue("AtomKeys", typeof(IEnumerable<string>)) as IEnumerable<string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The collection is written under a single key as its runtime object. Whatever
            // concrete type was assigned, such as a list or an array, must itself be serializable
            // by the formatter, or the write fails.
            info.AddValue("AtomKeys", this.AtomKeys);
        }

    }

    /// <summary>
    /// Carries two plain strings and no nested objects, so it reads back with GetString rather than
    /// GetValue.
    /// </summary>
    [Serializable]
    public class MsgAtomKeyCreated : System.Runtime.Serialization.ISerializable
    {
        private string _AtomKeyName;
        private string _AtomKeyColor;

        public string AtomKeyName
        {
            get
            {
                return _AtomKeyName;
            }
            set
            {
                _AtomKeyName = value;
            }
        }

        public string AtomKeyColor
        {
            get
            {
                return _AtomKeyColor;
            }
            set
            {
                _AtomKeyColor = value;
            }
        }

        public MsgAtomKeyCreated() { }
        public MsgAtomKeyCreated(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // GetString returns null for a stored null, so an unset name or color survives the
            // round trip as null. A missing key throws instead.
            this.AtomKeyName = info.GetString("AtomKeyName");
            this.AtomKeyColor = info.GetString("AtomKeyColor");
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("AtomKeyName", this.AtomKeyName);
            info.AddValue("AtomKeyColor", this.AtomKeyColor);
        }

    }

    /// <summary>
    /// Pairs a collection of strings with a collection of NameColorPair items, and stores each one
    /// under its own key.
    /// </summary>
    [Serializable]
    public class MsgGensTagged : System.Runtime.Serialization.ISerializable
    {
        private IEnumerable<string> _gens;
        private IEnumerable<NameColorPair> _tags;

        public IEnumerable<string> gens
        {
            get
            {
                return _gens;
            }
            set
            {
                _gens = value;
            }
        }

        public IEnumerable<NameColorPair> tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        public MsgGensTagged() { }
        public MsgGensTagged(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.gens = info.GetValue("gens", typeof(IEnumerable<string>)) as IEnumerable<string>;
            // The formatter rebuilds this collection together with its NameColorPair elements.
            // Those elements must therefore be serializable as well, or both the write and the
            // read fail.
            this.tags = info.GetValue("tags", typeof(IEnumerable<NameColorPair>)) as IEnumerable<NameColorPair>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // Entries are looked up by name, not by position, so the order of these AddValue calls
            // does not have to match the order of the reads in the constructor.
            info.AddValue("gens", this.gens);
            info.AddValue("tags", this.tags);
        }
    }

    /// <summary>
    /// Uses the same "gens" and "tags" key names as MsgGensTagged, but here "tags" holds plain
    /// strings rather than NameColorPair items. A formatter records each object's type, so each
    /// constructor only ever sees entries written by its own class.
    /// </summary>
    [Serializable]
    public class MsgGensUntagged : System.Runtime.Serialization.ISerializable
    {
        private IEnumerable<string> _gens;
        private IEnumerable<string> _tags;

        public IEnumerable<string> gens
        {
            get
            {
                return _gens;
            }
            set
            {
                _gens = value;
            }
        }

        public IEnumerable<string> tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        public MsgGensUntagged() { }
        public MsgGensUntagged(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.gens = info.GetValue("gens", typeof(IEnumerable<string>)) as IEnumerable<string>;
            this.tags = info.GetValue("tags", typeof(IEnumerable<string>)) as IEnumerable<string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("gens", this.gens);
            info.AddValue("tags", this.tags);
        }
    }

    /// <summary>
    /// Carries one "tags" string collection. MsgRemoveTabblesFromCategories and
    /// MsgOpenMailsWithTags have exactly the same shape, so only the class tells a receiver which
    /// of the three it is handling.
    /// </summary>
    [Serializable]
    public class MsgAddTabblesToCategories : System.Runtime.Serialization.ISerializable
    {
        private IEnumerable<string> _tags;

        public IEnumerable<string> tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        public MsgAddTabblesToCategories() { }
        public MsgAddTabblesToCategories(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // As in the other single-collection messages, the value comes back as null if null was
            // stored.
            this.tags = info.GetValue("tags", typeof(IEnumerable<string>)) as IEnumerable<string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("tags", this.tags);
        }
    }

    /// <summary>
    /// Same layout and key as MsgAddTabblesToCategories, and only the type distinguishes the two.
    /// Renaming a key in one class does not affect the other.
    /// </summary>
    [Serializable]
    public class MsgRemoveTabblesFromCategories : System.Runtime.Serialization.ISerializable
    {
        private IEnumerable<string> _tags;

        public IEnumerable<string> tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        public MsgRemoveTabblesFromCategories() { }
        public MsgRemoveTabblesFromCategories(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.tags = info.GetValue("tags", typeof(IEnumerable<string>)) as IEnumerable<string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("tags", this.tags);
        }
    }

    /// <summary>
    /// Third message with the single "tags" layout; it is identified by its class alone.
    /// </summary>
    [Serializable]
    public class MsgOpenMailsWithTags : System.Runtime.Serialization.ISerializable
    {
        private IEnumerable<string> _tags;

        public IEnumerable<string> tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        public MsgOpenMailsWithTags() { }
        public MsgOpenMailsWithTags(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.tags = info.GetValue("tags", typeof(IEnumerable<string>)) as IEnumerable<string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("tags", this.tags);
        }
    }

    /// <summary>
    /// Combines one Generic item with a string-to-string dictionary, each stored under its own key.
    /// </summary>
    [Serializable]
    public class GenericChangedSomeCategory : System.Runtime.Serialization.ISerializable
    {
        private Generic _gen;
        private Dictionary<string, string> _categoriesWithColors;

        public Generic gen
        {
            get
            {
                return _gen;
            }
            set
            {
                _gen = value;
            }
        }

        public Dictionary<string, string> categoriesWithColors
        {
            get
            {
                return _categoriesWithColors;
            }
            set
            {
                _categoriesWithColors = value;
            }
        }

        public GenericChangedSomeCategory() { }
        public GenericChangedSomeCategory(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilding the nested Generic goes through Generic's own deserialization
            // constructor. That constructor must find all four of its keys, or this read fails
            // too.
            this.gen = info.GetValue("gen", typeof(Generic)) as Generic;
            this.categoriesWithColors = info.GetValue("categoriesWithColors", typeof(Dictionary<string, string>)) as Dictionary<string, string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("gen", this.gen);
            // Dictionary<string, string> is serializable in its own right, so the whole map,
            // including its key-value pairs, is written as one entry.
            info.AddValue("categoriesWithColors", this.categoriesWithColors);
        }
    }

    /// <summary>
    /// Carries a collection of Generic items rather than a single one.
    /// </summary>
    [Serializable]
    public class INeedToTagGenericsWithTabblesQuickTagDialog : System.Runtime.Serialization.ISerializable
    {
        private IEnumerable<Generic> _gens;

        public IEnumerable<Generic> gens
        {
            get
            {
                return _gens;
            }
            set
            {
                _gens = value;
            }
        }

        public INeedToTagGenericsWithTabblesQuickTagDialog() { }
        public INeedToTagGenericsWithTabblesQuickTagDialog(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // Each element is rebuilt through Generic's own deserialization constructor, so every
            // element's icon and other fields come back as well.
            this.gens = info.GetValue("gens", typeof(IEnumerable<Generic>)) as IEnumerable<Generic>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("gens", this.gens);
        }
    }

    /// <summary>
    /// Pairs one Generic item with a collection of tag strings.
    /// </summary>
    [Serializable]
    public class INeedToTagGenericWithKnownTags : System.Runtime.Serialization.ISerializable
    {
        private Generic _gen;
        private IEnumerable<string> _tags;

        public Generic gen
        {
            get
            {
                return _gen;
            }
            set
            {
                _gen = value;
            }
        }

        public IEnumerable<string> tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        public INeedToTagGenericWithKnownTags() { }
        public INeedToTagGenericWithKnownTags(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The two keys are read independently, so either value can come back as null without
            // affecting the other.
            this.gen = info.GetValue("gen", typeof(Generic)) as Generic;
            this.tags = info.GetValue("tags", typeof(IEnumerable<string>)) as IEnumerable<string>;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("gen", this.gen);
            info.AddValue("tags", this.tags);
        }
    }

    /// <summary>
    /// Carries a single Generic item and nothing else.
    /// </summary>
    [Serializable]
    public class INeedToOpenGenericInTabbles : System.Runtime.Serialization.ISerializable
    {
        private Generic _gen;

        public Generic gen
        {
            get
            {
                return _gen;
            }
            set
            {
                _gen = value;
            }
        }

        public INeedToOpenGenericInTabbles() { }
        public INeedToOpenGenericInTabbles(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The as cast leaves gen null when null was stored under "gen". Code receiving this
            // message should expect that possibility.
            this.gen = info.GetValue("gen", typeof(Generic)) as Generic;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("gen", this.gen);
        }
    }

}
