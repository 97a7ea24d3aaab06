using System;
using System.Collections.Generic;
using System.Linq;
using UaidReader.Abstraction;

namespace UaidReader.Asn1
{
    /// <summary>
    /// BER-TLV reader: tags of one or more bytes, short and long lengths, constructed values read
    /// down to their primitive elements
    /// </summary>
    public class Asn1Reader : IAsn1Reader
    {
        private const int ApplicationClass = 1;

        private const int OctetStringTag = 0x04;

        public bool CheckRoot(byte[] buffer, int id)
        {
            if (buffer == null || buffer.Length == 0)
            {
                return false;
            }

            int offset = 0;
            Asn1Node root = ReadHeader(buffer, ref offset, out _);
            return root.Class == ApplicationClass && root.Number == id;
        }

        public object ReadApplication(byte[] buffer, int id)
        {
            return FindAll(Read(buffer).First().Children, n => n.Class == ApplicationClass && n.Number == id)
                .FirstOrDefault()?.Value;
        }

        public object ReadFirstOctetString(byte[] buffer)
        {
            return Find(Read(buffer).First().Children, OctetStringTag)?.Value;
        }

        /// <summary>
        /// Every element below the root with the application tag number id, whole (tag, length, value)
        /// </summary>
        public IList<byte[]> ReadApplications(byte[] buffer, int id)
        {
            return FindAll(Read(buffer).First().Children, n => n.Class == ApplicationClass && n.Number == id)
                .Select(n => n.Encoded)
                .ToList();
        }

        /// <summary>
        /// Reads the elements that follow each other in the buffer
        /// </summary>
        public IList<Asn1Node> Read(byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// The first element with the tag, searched depth first, or null
        /// </summary>
        public Asn1Node Find(IEnumerable<Asn1Node> nodes, int tag)
        {
            return FindAll(nodes, n => n.Tag == tag).FirstOrDefault();
        }

        /// <summary>
        /// The length of the whole element whose start is in header (tag and length bytes are enough)
        /// </summary>
        public int GetEncodedLength(byte[] header)
        {
            int offset = 0;
            ReadHeader(header, ref offset, out int length);
            return offset + length;
        }

        private IEnumerable<Asn1Node> FindAll(IEnumerable<Asn1Node> nodes, Func<Asn1Node, bool> match)
        {
            foreach (Asn1Node node in nodes)
            {
                if (match(node))
                {
                    yield return node;
                }

                if (node.Children != null)
                {
                    foreach (Asn1Node child in FindAll(node.Children, match))
                    {
                        yield return child;
                    }
                }
            }
        }

        private IList<Asn1Node> Read(byte[] buffer, int offset, int end)
        {
            var nodes = new List<Asn1Node>();
            while (offset < end)
            {
                int start = offset;
                Asn1Node node = ReadHeader(buffer, ref offset, out int length);
                if (length > end - offset)
                {
                    throw new FormatException("The value runs past the end of the buffer.");
                }

                node.Value = new byte[length];
                Array.Copy(buffer, offset, node.Value, 0, length);
                node.Encoded = new byte[offset + length - start];
                Array.Copy(buffer, start, node.Encoded, 0, node.Encoded.Length);
                if (node.IsConstructed)
                {
                    node.Children = Read(buffer, offset, offset + length);
                }

                offset += length;
                nodes.Add(node);
            }

            return nodes;
        }

        /// <summary>
        /// Reads the tag and the length at offset and moves offset to the value
        /// </summary>
        private Asn1Node ReadHeader(byte[] buffer, ref int offset, out int length)
        {
            var node = new Asn1Node();
            byte first = NextByte(buffer, ref offset);
            node.Tag = first;
            node.Class = first >> 6;
            node.IsConstructed = (first & 0x20) != 0;
            node.Number = first & 0x1F;
            if (node.Number == 0x1F)
            {
                // Multi-byte tag number: seven bits a byte, the top bit set on all but the last.
                node.Number = 0;
                byte next;
                do
                {
                    next = NextByte(buffer, ref offset);
                    node.Tag = (node.Tag << 8) | next;
                    node.Number = (node.Number << 7) | (next & 0x7F);
                }
                while ((next & 0x80) != 0);
            }

            length = NextByte(buffer, ref offset);
            if (length > 0x80)
            {
                // Long form: the low bits count the length bytes that follow, e.g. 82 01 2C is 300.
                int count = length & 0x7F;
                if (count > 3)
                {
                    throw new FormatException("Length too long.");
                }

                length = 0;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | NextByte(buffer, ref offset);
                }
            }
            else if (length == 0x80)
            {
                throw new FormatException("Indefinite length is not supported.");
            }

            return node;
        }

        private static byte NextByte(byte[] buffer, ref int offset)
        {
            if (offset >= buffer.Length)
            {
                throw new FormatException("The element ends before its header does.");
            }

            return buffer[offset++];
        }
    }
}
