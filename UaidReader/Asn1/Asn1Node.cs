using System.Collections.Generic;

namespace UaidReader.Asn1
{
    /// <summary>
    /// One BER-TLV element: its tag, its value and, when constructed, the elements inside it
    /// </summary>
    public class Asn1Node
    {
        /// <summary>
        /// The tag bytes read as one number, e.g. 5F 1F gives 0x5F1F
        /// </summary>
        public int Tag { get; set; }

        /// <summary>
        /// 0 universal, 1 application, 2 context-specific, 3 private
        /// </summary>
        public int Class { get; set; }

        /// <summary>
        /// The tag number within its class, e.g. 5F 1F gives 31 and 61 gives 1
        /// </summary>
        public int Number { get; set; }

        public bool IsConstructed { get; set; }

        public byte[] Value { get; set; }

        /// <summary>
        /// The whole element: tag, length and value
        /// </summary>
        public byte[] Encoded { get; set; }

        public IList<Asn1Node> Children { get; set; }
    }
}
