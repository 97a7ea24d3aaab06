/*
 * Chooses raw bytes, hex text or Base64 as a data representation.
 */
namespace UaidReader.Common
{
    public enum DataFormat
    {
        Bytes,
        Hex,
        Base64
    }
}
