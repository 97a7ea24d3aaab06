/*
 * Implements ISHA1 with SHA-256, so callers holding an ISHA1 get 32-byte digests from ComputeHash.
 */
using System;
using System.Security.Cryptography;
using UaidReader.Abstraction;

namespace UaidReader.Crypto
{
    public class Sha256 : ISHA1
    {
        private bool disposed;

        private SHA256 sha;

        public Sha256()
        {
            this.sha = SHA256.Create();
        }

        public byte[] ComputeHash(byte[] buffer)
        {
            return this.sha.ComputeHash(buffer);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag turns repeat Dispose calls into no-ops, so the SHA256 object is released only
        /// once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                this.sha.Dispose();
            }

            this.disposed = true;
        }
    }
}
