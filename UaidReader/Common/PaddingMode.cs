/*
 * Sets the padding for ITripleDES.Initialize. PKCS7 is 0, and it is also the default.
 */
namespace UaidReader.Common
{
    public enum PaddingMode
    {
        PKCS7,
        None,
        Zeros
    }
}
