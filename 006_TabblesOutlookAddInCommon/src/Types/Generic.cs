/*
 * Describes an item by a name, a command line, an icon and a flag, and serializes those four
 * values by hand. This lets it travel inside the message classes that hold Generic properties or
 * collections. The deserialization constructor reads back exactly the four keys that GetObjectData
 * writes.
 */
using System;
using System.Drawing;
using System.Text;
using Tabbles.OutlookAddIn.Common.Messages;


namespace Tabbles.OutlookAddIn.Common.Types
{
    /// <summary>
    /// Because the messages nest this type, any key added here must be written and read on both
    /// sides.
    /// </summary>
    [Serializable]
    public class Generic : System.Runtime.Serialization.ISerializable
    {
        private string _name;
        private string _commandLine;
        /// <summary>
        /// The icon is serialized together with the item, so a null icon is written as null and
        /// read back as null.
        /// </summary>
        private Icon _icon;
        private bool _showCommandLine;

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string commandLine
        {
            get
            {
                return _commandLine;
            }
            set
            {
                _commandLine = value;
            }
        }
        public Icon icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
            }
        }
        public bool showCommandLine
        {
            get
            {
                return _showCommandLine;
            }
            set
            {
                _showCommandLine = value;
            }
        }

        public Generic() { }
        public Generic(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.name = info.GetString("name");
            this.commandLine = info.GetString("commandLine");
            this.icon = info.GetValue("icon", typeof(Icon)) as Icon;
            // GetBoolean, like GetString, throws if its key is missing. A bool has no null to fall
            // back on, so the value must always have been written.
            this.showCommandLine = info.GetBoolean("showCommandLine");
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("name", this.name);
            info.AddValue("commandLine", this.commandLine);
            // The icon goes into the same serialization stream as the text fields, so the
            // message's size grows with the icon's image data.
            info.AddValue("icon", this.icon);
            info.AddValue("showCommandLine", this.showCommandLine);
        }
    }
}
