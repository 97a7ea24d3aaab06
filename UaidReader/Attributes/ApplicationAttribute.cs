using System;

namespace UaidReader.Attributes
{
    /// <summary>
    /// Binds a data group class or property to the application tag with number Id (61 -> 1, 5F1F -> 31)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class ApplicationAttribute : Attribute
    {
        public ApplicationAttribute(int id)
        {
            this.Id = id;
        }

        public int Id { get; }
    }
}
