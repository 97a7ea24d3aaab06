/*
 * Builds a smart-card command APDU from header bytes, optional data and an expected response
 * length, then serialises it to bytes or to a readable line. Setting Data also overwrites Lc with
 * the data length. The constructor assigns Data before Lc, so an explicit lc argument wins.
 * GetBytes picks short or extended length encoding for Lc and Le.
 */
using System.Text;
using System.Collections.Generic;

namespace UaidReader.Apdu
{
    public class ApduCommand
    {
        private byte[] data;

        public const int APDU_MIN_LENGTH = 4;

        public ApduCommand() { }

        public ApduCommand(byte bCla, byte bIns, byte bP1, byte bP2, byte[] baData, int? lc, int bLe) {
            this.Cla = bCla;
            this.Ins = bIns;
            this.P1 = bP1;
            this.P2 = bP2;
            this.Data = baData;
            this.Lc = lc;
            this.Le = bLe;
        }

        public byte Cla { get; set; }

        public byte Ins { get; set; }

        public byte P1 { get; set; }

        public byte P2 { get; set; }
        
        public int? Lc { get; set; }

        public byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                // Assigning Data keeps Lc in step with it: null clears Lc, an array sets Lc to its
                // length.
                this.data = value;
                if (value == null)
                {
                    this.Lc = null;
                }
                else
                {
                    this.Lc = value.Length;
                }
            }
        }

        public int Le { get; set; }

        public byte[] GetBytes()
        {
            List<byte> commandApdu = new List<byte>();
            bool threeByteTransmission = false;

            commandApdu.Add(this.Cla);
            commandApdu.Add(this.Ins);
            commandApdu.Add(this.P1);
            commandApdu.Add(this.P2);

            if (this.Lc != null)
            {
                // Lc up to 255 takes one byte. A larger Lc uses extended form, a zero marker byte
                // and then two big-endian bytes, so Lc 300 becomes 00 01 2C.
                if (this.Lc <= 255)
                {
                    commandApdu.Add((byte) (this.Lc & 0xff));
                }
                else
                {
                    threeByteTransmission = true;
                    commandApdu.Add(0);
                    commandApdu.Add((byte) ((this.Lc & 0xff00) >> 8));
                    commandApdu.Add((byte) (this.Lc & 0xff));
                }
                int position;
                // Copies Lc bytes from Data, so Data must hold at least Lc bytes.
                for (position = 0; position < this.Lc; position++)
                    commandApdu.Add(this.Data[position]);
            }

            // Le 0 means no response data is expected, so no Le is written.
            if (this.Le != 0)
            {
                // An extended Lc forces Le into extended form as well, and so does any Le above
                // 256.
                bool threeByteLe = threeByteTransmission || this.Le > 256;
                if(!threeByteLe)
                {
                    // In short form an Le of 256 is written as 00.
                    if (this.Le == 256)
                        commandApdu.Add(0);
                    else
                        commandApdu.Add((byte)(this.Le & 0xff));
                }
                else
                {
                    // An Le of 65536 is written as two zero bytes, preceded by the zero marker
                    // only when no extended Lc has already written one.
                    if (this.Le == 65536)
                    {
                        if (!threeByteTransmission)
                        {
                            commandApdu.Add(0);
                            commandApdu.Add(0);
                            commandApdu.Add(0);
                        }
                        else
                        {
                            commandApdu.Add(0);
                            commandApdu.Add(0);
                        }

                    }
                    else if (!threeByteTransmission)
                    {
                        // Extended Le with no extended Lc needs its own zero marker, so Le 1000
                        // becomes 00 03 E8.
                        commandApdu.Add(0);
                        commandApdu.Add((byte)((this.Le & 0xff00) >> 8));
                        commandApdu.Add((byte)(this.Le & 0xff));
                    }
                    else
                    {
                        // The extended Lc already wrote the zero marker, so only the two Le bytes
                        // follow.
                        commandApdu.Add((byte)((this.Le & 0xff00) >> 8));
                        commandApdu.Add((byte)(this.Le & 0xff));
                    }
                }
            }
            return commandApdu.ToArray();
        }

        public override string ToString()
        {
            string dataHexdump = null;
            int le = this.Le;
            if (this.Data != null)
            {
                StringBuilder hexdumpBuilder = new StringBuilder(this.Data.Length * 2);
                for (int position = 0; position < this.Data.Length; position++)
                    hexdumpBuilder.AppendFormat("{0:X02}", this.Data[position]);
                dataHexdump = "Data=" + hexdumpBuilder;
                // P3 shows the data length when Data is present and Le otherwise.
                le = this.Data.Length;
            }
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("Class={0:X02} Ins={1:X02} P1={2:X02} P2={3:X02} P3={4:X02} ", this.Cla, this.Ins, this.P1, this.P2, le);
            if (this.Data != null)
                stringBuilder.Append(dataHexdump);
            return stringBuilder.ToString();
        }
    }
}
