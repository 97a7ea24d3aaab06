/*
 * Sets the block chaining mode passed to ITripleDES.Initialize: CBC or ECB.
 */
namespace UaidReader.Common
{
    public enum DesMode
    {
        CBC,
        ECB
    }
}
