// Stand-in for Android's Java.Lang: the base object, classes, exceptions and char sequences.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Class Class => new Class(this.GetType());

        /// <summary>
        /// Does nothing in this stub, while Xamarin's Java.Lang.Object.Dispose releases the Java
        /// peer reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class Class : Object
    {
        internal readonly Type Type;

        internal Class(Type type)
        {
            this.Type = type;
        }

        public string Name => this.Type.FullName;
    }

    public class Exception : System.Exception
    {
        public Exception(string message)
            : base(message)
        {
        }
    }

    public interface ICharSequence
    {
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => this.value;
    }
}
