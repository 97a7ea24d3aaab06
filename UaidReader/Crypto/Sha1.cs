/*
 * Wraps one SHA1 instance behind ISHA1 and returns 20-byte digests of whole buffers; Dispose
 * releases it once and ignores any repeat calls.
 */
using System;
using System.Security.Cryptography;
using UaidReader.Abstraction;

namespace UaidReader.Crypto
{
    class Sha1 : ISHA1
    {
        private bool disposed;

        private SHA1 sha;

        public Sha1()
        {
            this.sha = SHA1.Create();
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
