/*
 * Takes a SOD buffer, then verifies the card and data groups by number. Only the card check
 * returns a result.
 */
using System.Threading.Tasks;

namespace UaidReader.Abstraction
{
    public interface IVerificationContext
    {
        Task InitializeAsync(byte[] sodBuffer);

        Task<bool> VerifyCardAsync();

        Task VerifyDataGroupAsync(int dataGroupNumber, byte[] dataGroupBuffer);
    }
}
