/*
 * Fills an object of type T from an ASN.1-encoded data group using reflection. The
 * ApplicationAttribute Id on the type must match the buffer's root through IAsn1Reader.CheckRoot.
 * After that, each public property marked with ApplicationAttribute is read by its tag Id, and
 * each property marked only with OctetStringAttribute gets the buffer's first octet string. A null
 * buffer, an unmarked type or a root mismatch returns a freshly constructed T.
 */
using System;
using System.Reflection;
using UaidReader.Abstraction;
using UaidReader.Attributes;

namespace UaidReader.Implementation
{
    /// <summary>
    /// DataGroup context.
    /// </summary>
    public class DataGroupContext : IDataGroupContext
    {
        private IAsn1Reader asnReader;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:UaidReader.Implementation.DataGroupContext"/> class.
        /// </summary>
        /// <param name="asnReader">Asn1 reader.</param>
        public DataGroupContext(IAsn1Reader asnReader)
        {
            if (asnReader == null)
            {
                throw new ArgumentNullException("asnReader");
            }

            this.asnReader = asnReader;
        }

        /// <summary>
        /// Gets the data group.
        /// </summary>
        /// <returns>The data group.</returns>
        /// <param name="dataGroupBuffer">Data group buffer.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T GetDataGroup<T>(byte[] dataGroupBuffer) where T : new()
        {
            Type type = typeof(T);
            // Created first so that every early exit returns a default instance, never null.
            T result = new T();

            if (dataGroupBuffer == null)
            {
                return result;
            }

            Attribute attribute = type.GetCustomAttribute(typeof(ApplicationAttribute));
            if (attribute == null)
            {
                return result;
            }

            ApplicationAttribute appAttribute = attribute as ApplicationAttribute;

            // A root mismatch skips all properties and returns the empty result.
            if (asnReader.CheckRoot(dataGroupBuffer, appAttribute.Id))
            {
                foreach (PropertyInfo pi in type.GetProperties())
                {
                    // ApplicationAttribute takes precedence: a property carrying both attributes
                    // is read only by tag.
                    attribute = pi.GetCustomAttribute(typeof(ApplicationAttribute));
                    if (attribute != null)
                    {
                        appAttribute = attribute as ApplicationAttribute;
                        object val = asnReader.ReadApplication(dataGroupBuffer, appAttribute.Id);
                        // A null from the reader leaves the property at its default; a value whose
                        // type does not fit the property makes SetValue throw ArgumentException.
                        if (val != null)
                        {
                            pi.SetValue(result, val);
                        }
                    }
                    else
                    {
                        attribute = pi.GetCustomAttribute(typeof(OctetStringAttribute));
                        if (attribute != null)
                        {
                            // Every octet-string property receives the same first octet string
                            // from the buffer.
                            object val = asnReader.ReadFirstOctetString(dataGroupBuffer);
                            if (val != null)
                            {
                                pi.SetValue(result, val);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
