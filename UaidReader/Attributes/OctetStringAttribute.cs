using System;

namespace UaidReader.Attributes
{
    /// <summary>
    /// Binds a data group property to the first octet string of the data group
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OctetStringAttribute : Attribute
    {
    }
}
