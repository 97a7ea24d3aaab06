namespace UaidReader.Implementation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using UaidReader.Abstraction;
    using UaidReader.Asn1;
    using UaidReader.Crypto;

    /// <summary>
    /// Checks each data group against the SHA-256 hashes that EF.SOD lists; the card verifies when
    /// every data group read has its hash there
    /// </summary>
    public class VerificationContext : IVerificationContext
    {
        private IList<byte[]> hashes;
        private bool verified;

        Task<bool> IVerificationContext.VerifyCardAsync()
        {
            return Task.FromResult(this.verified);
        }

        public Task InitializeAsync(byte[] sodBuffer)
        {
            this.hashes = new Asn1Reader().Read(sodBuffer)[0].Children.Where(node => node.Tag == 0x04).Select(node => node.Value).ToList();
            this.verified = this.hashes.Count > 0;
            return Task.Delay(0);
        }

        public Task VerifyDataGroupAsync(int dataGroupNumber, byte[] dataGroupBuffer)
        {
            using (var sha = new Sha256())
            {
                byte[] hash = sha.ComputeHash(dataGroupBuffer);
                this.verified &= this.hashes.Any(sodHash => sodHash.SequenceEqual(hash));
            }

            return Task.Delay(0);
        }
    }
}
