// Stands in for the SharpShell library: the attribute that says which items a shell extension is
// registered for.
using System;

namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        AllFiles,
        Directory
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociationAttribute : Attribute
    {
        public COMServerAssociationAttribute(AssociationType associationType)
        {
        }
    }
}
