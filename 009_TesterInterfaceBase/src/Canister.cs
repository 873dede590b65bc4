using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace TesterInterfaceBase
{
    // These objects are used for communication of binary data between SW integrated
    // into the OTDR and PC Software (Link-Ware, Sunny, MiniOLP).  The idea is to package
    // data into a named entity that can be read and processed by the application to which
    // the test was ultimately assigned.  It can contain any general kind of data.  In the proof
    // of concept, this data is being used to pass a copy of Sunny's Event Map data (when such
    // a test has been completed) to Sunny software to be saved in an .epj2 file.
    public class Canister
    {
        private string m_name;
        private byte[] m_data;

        // This canister's designation.
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        // Byte array of data that this canister contains, or null if data
        // has not been added to this canister.
        public byte[] Data
        {
            get
            {
                return m_data;
            }
        }

        public Canister()
        {
            m_name = "<unset>";
        }

        public Canister(byte[] data, string name)
        {
            m_name = name;
            m_data = data;
        }

        private static int GenerateCsum(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return 0;
            }
            // A plain byte sum in an int; it cannot overflow below about 8 MB of data. Any
            // reordering of the bytes gives the same sum.
            int csum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                csum += data[i];
            }
            return csum;
        }

        // Read up to count bytes without allocating more than the stream can supply.
        private static byte[] ReadData(BinaryReader br, int count)
        {
            Stream stream = br.BaseStream;
            if (stream.CanSeek)
            {
                // On a seekable stream, null means fewer bytes remain than count, so a bad length
                // field never causes an oversized allocation.
                return count <= stream.Length - stream.Position ? br.ReadBytes(count) : null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                int remaining = count;
                byte[] chunk;
                // Reads in 80 KB chunks until count bytes are read or the stream ends. A short
                // result then fails the checksum, unless the missing bytes sum to zero.
                while (remaining > 0 && (chunk = br.ReadBytes(Math.Min(remaining, 81920))).Length > 0)
                {
                    ms.Write(chunk, 0, chunk.Length);
                    remaining -= chunk.Length;
                }
                return ms.ToArray();
            }
        }

        public bool AddData(byte[] data)
        {
            if (data != null && data.Length > 0)
            {
                m_data = data;
                return true;
            }
            return false;
        }

        // Pack this object into a binary stream suitable for unpacking by the
        // recipient.  Format is: String (UTF8 encoding) (length based) of the Canister
        // name, followed by an integer byte count, followed by a checksum, followed by the
        // data.
        public void Pack(BinaryWriter bw)
        {
            // Nothing is written when there is no data or no name, so the recipient sees no entry
            // at all.
            if (bw != null && m_data != null && m_data.Length > 0 && !String.IsNullOrEmpty(m_name))
            {
                bw.Write(m_name);
                bw.Write(m_data.Length);
                int csum = GenerateCsum(m_data);
                bw.Write(csum);
                // The layout is: name string, Int32 length, Int32 checksum, then the bytes. UnPack
                // reads in the same order.
                bw.Write(m_data);
            }
        }

        // Unpack an item for the byte stream extracted from the status[2] field of
        // the Data Ready Event.  This is un-necessary for the Link-Ware integration;
        // it should be removed from that code used instead by C# implementations on
        // the controller side.
        public static Canister UnPack(BinaryReader br)
        {
            if (br != null)
            {
                string name = br.ReadString();
                int bytecount = br.ReadInt32();
                int csumin = br.ReadInt32();
                // A negative length from a damaged stream is refused before any bytes are read.
                if (bytecount < 0)
                {
                    return null;
                }
                byte[] indata = ReadData(br, bytecount);
                if (indata == null)
                {
                    return null;
                }
                int csum = GenerateCsum(indata);
                // A checksum mismatch returns null, the same result as a damaged or cut-short
                // stream.
                if (csumin == csum)
                {
                    return new Canister(indata, name);
                }
            }
            return null;
        }
    }
}
