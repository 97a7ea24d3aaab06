/*
 * Sends byte buffers to an Android NFC tag over IsoDep. Connect only stores the tag; each Transmit
 * or TransmitAsync call gets a fresh IsoDep for it, connects, sets the timeout, exchanges one
 * buffer and closes it again in finally, so no link stays open between calls. Failures are logged
 * and rethrown as ConnectionTransmitException, and a tag that yields no IsoDep gives a null
 * response.
 */
using System;
using System.Threading.Tasks;
using Android.Nfc.Tech;
using Android.Nfc;
using UaidReader.Abstraction;
using UaidReader.Exceptions;
using UaidReader.Logger;

namespace UaidReader.Desktop.Scard
{
    public class Connection : IConnection
    {
        /// <summary>
        /// The IsoDep in use; both transmit methods replace it and reset it to null, so it is state
        /// shared by all calls on one instance.
        /// </summary>
        private IsoDep iso;
        private Tag tag;

        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <value>The context.</value>
        public IntPtr Context
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Connect to the specified tag.
        /// </summary>
        /// <param name="tag">Tag.</param>
        public void Connect(Android.Nfc.Tag tag)
        {
            // The tag is kept for later transmits; the IsoDep made here is never connected and is
            // replaced at the next transmit.
            this.tag = tag;
            this.iso = IsoDep.Get(tag);
        }

        /// <summary>
        /// Disconnect this instance.
        /// </summary>
        public void Disconnect()
        {
            // The null check makes repeat calls harmless; after a transmit the field is already
            // null, so this only closes what Connect left.
            if (this.iso != null)
            {
                this.iso.Close();
                this.iso = null;
            }
        }

        /// <summary>
        /// Transmit the specified sendBuffer.
        /// </summary>
        /// <returns>The transmit.</returns>
        /// <param name="sendBuffer">Send buffer.</param>
        public byte[] Transmit(byte[] sendBuffer)
        {
            this.iso = IsoDep.Get(tag);
       
            if (this.iso != null)
            {
                try
                {
                    this.iso.Connect();
                    // The timeout is in milliseconds, so one exchange may wait up to 15 seconds.
                    this.iso.SetTimeout(15000);
                    return this.iso.Transceive(sendBuffer);
                }
                catch (Exception ex)
                {
                    LogHelper.Log("[Connection][TransmitAsync]Transceive throw exception.");
                    LogHelper.Log($"[Connection][TransmitAsync]Exception message: {ex.Message}");
                    throw new ConnectionTransmitException();
                }
                finally
                {
                    // Runs whether Connect or Transceive returns or throws, so the tag is closed
                    // and the field reset on both paths.
                    this.iso.Close();
                    this.iso = null;
                }
            }

            // Reached when IsoDep.Get gives null because the tag does not support IsoDep; callers
            // must handle a null response.
            return null;
        }

        /// <summary>
        /// Transmits the async.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="sendBuffer">Send buffer.</param>
        public Task<byte[]> TransmitAsync(byte[] sendBuffer)
        {
            // The work runs on a thread-pool thread; exceptions thrown inside fault the returned
            // task and surface when it is awaited.
            return Task.Run(() =>
            {
                try
                {
                    // Unlike Transmit, a Java exception from IsoDep.Get is also logged and wrapped
                    // here.
                    this.iso = IsoDep.Get(tag);
                }
                catch (Java.Lang.Exception ex)
                {
                    LogHelper.Log("[Connection][TransmitAsync]IsoDep.Get(tag) throw exception.");
                    LogHelper.Log($"[Connection][TransmitAsync]Exception message: {ex.Message}");
                    throw new ConnectionTransmitException(ex.Message);
                }

                if (this.iso != null)
                {
                    try
                    {
                        this.iso.Connect();
                        this.iso.SetTimeout(15000);
                        return this.iso.Transceive(sendBuffer);
                    }
                    catch (Java.Lang.Exception ex)
                    {
                        // Only Java exceptions reach this handler; .NET exceptions from these
                        // calls propagate unchanged.
                        LogHelper.Log("[Connection][TransmitAsync]throw exception.");
                        LogHelper.Log($"[Connection][TransmitAsync]Exception message: {ex.Message}");
                        throw new ConnectionTransmitException(ex.Message);
                    }
                    finally
                    {
                        this.iso.Close();
                        this.iso = null;
                    }
                }

                return null;
            });
        }
    }
}
