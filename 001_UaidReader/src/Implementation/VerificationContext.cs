namespace UaidReader.Implementation
{
    using System.Threading.Tasks;
    using UaidReader.Abstraction;

    public class VerificationContext : IVerificationContext
    {
        Task<bool> IVerificationContext.VerifyCardAsync()
        {
            return Task.FromResult(true);
        }

        public Task InitializeAsync(byte[] sodBuffer)
        {
            return Task.Delay(0);
        }

        public Task VerifyDataGroupAsync(int dataGroupNumber, byte[] dataGroupBuffer)
        {
            return Task.Delay(0);
        }
    }
}
