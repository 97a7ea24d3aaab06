namespace UaidReader.Abstraction
{
    /// <summary>
    /// Provides methods for operating with big integers
    /// </summary>
    public interface IBigIntProvider
    {
        /// <summary>
        /// Generates big integer based on the buffer of bytes
        /// </summary>
        /// <param name="buffer">big integer buffer</param>
        /// <returns>generated big integer</returns>
        IBigInt CreateBigInt(byte[] buffer);

        /// <summary>
        /// Generates big integer based on the buffer of bytes
        /// </summary>
        /// <param name="sign">big integer sign</param>
        /// <param name="buffer">big integer buffer</param>
        /// <returns>generated big integer</returns>
        IBigInt CreateBigInt(int sign, byte[] buffer);
    }
}
