/*
 * Carries a tag's name and colour through .NET serialization. GetObjectData writes both strings
 * under the keys "Name" and "Color", and the serialization constructor reads them back under the
 * same keys.
 */
using System;

namespace Tabbles.OutlookAddIn.Common.Types
{
    /// <summary>
    /// A tag name with its colour, as MsgGensTagged sends them.
    /// </summary>
    [Serializable]
    public class NameColorPair : System.Runtime.Serialization.ISerializable
    {
        public string Name { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// Leaves Name and Color null until they are set.
        /// </summary>
        public NameColorPair() { }
        public NameColorPair(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The keys must match those written in GetObjectData, or GetString throws for the
            // missing entry.
            this.Name = info.GetString("Name");
            this.Color = info.GetString("Color");
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", this.Name);
            info.AddValue("Color", this.Color);
        }
    }
}
