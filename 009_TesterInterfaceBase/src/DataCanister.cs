/*
 * Bundles named byte blocks (Canister objects) into one byte array and back. Pack writes a body of
 * container name, version byte, flag byte, entry count and each entry, then prefixes a two-byte
 * magic number and a four-byte byte-sum checksum of that body; UnPack checks both before
 * rebuilding the list. IsCanister and UnpackCanisterFast work on packed arrays without an
 * instance, the latter pulling out one entry's data by name without building the list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class DataCanister
    {
        public enum CanisterFlags { compressed };

        private string m_name;
        /// <summary>
        /// Bit set indexed by CanisterFlags; compressed is the enum's first member, so its mask is
        /// 1. Pack and UnPack carry it as a single byte.
        /// </summary>
        private byte m_flags = 0;
        List<Canister> m_canList;

        private const int current_version = 1;
        public const UInt16 magic_num = 0xbb02;


        public string Name { get { return m_name; } set { m_name = value; } }

        public int Count { get { return m_canList.Count; } }

        public DataCanister()
        {
            m_canList = new List<Canister>();
            m_name = "<unset>";
        }

        public DataCanister(string name)
        {
            m_canList = new List<Canister>();
            m_name = name;
        }

        //static helper methods to quickly pack and unpack canisters, but only retrieving the data for a single canister

        public static bool IsCanister(byte[] data)
        {
            // Arrays of two bytes or fewer are rejected, so only a magic number followed by
            // content counts.
            if(data == null || data.Length <= 2)
            {
                return false;
            }

            return BitConverter.ToUInt16(data, 0) == magic_num;
        }

        public void SetFlag(CanisterFlags flag)
        {
            // Flag value n maps to mask 1 << n, so setting compressed turns m_flags from 0 into 1.
            byte mask = (byte)(1 << (int)flag);

            m_flags |= mask;
        }

        public void ClearFlag(CanisterFlags flag)
        {
            byte mask = (byte)(1 << (int)flag);

            m_flags &= (byte)~mask;
        }

        public bool HasFlag(CanisterFlags flag)
        {
            byte mask = (byte)(1 << (int)flag);
            return ((m_flags & mask) != 0);
        }

        public bool AddCanister(Canister can)
        {
            if(can != null)
            {
                m_canList.Add(can);
            }
            return false;
        }


        public bool AddCanister(byte[] data, String name)
        {
            if(data == null || data.Length == 0 || String.IsNullOrEmpty(name))
                return false;

            Canister can = new Canister(data, name);

            return AddCanister(can);
        }

        public Canister GetCanister(int index)
        {
            if(index >= 0 && index < m_canList.Count)
                return m_canList[index];

            return null;
        }

        /// <summary>
        /// Linear scan by exact, case-sensitive name; when names repeat the first match wins, and
        /// null means none was found.
        /// </summary>
        public Canister FindCanister(string name)
        {
            if(m_canList.Count > 0)
            {
                foreach (Canister can in m_canList)
                    if (can.Name == name)
                        return can;
            }
            return null;
        }

        public byte[] FindCanisterData(string name)
        {
            Canister can = FindCanister(name);
            return can != null ? can.Data : null;
        }

        /// <summary>
        /// The checksum is the plain sum of all bytes as unsigned values, so {1, 2, 255} gives 258;
        /// it stays in int range for arrays up to about 8.4 million bytes, and a null or empty
        /// array gives 0.
        /// </summary>
        private static int GenerateCsum(byte[] data)
        {
            if (data == null || data.Length == 0)
                return 0;
            int csum = 0;
            foreach (byte b in data)
                csum += (int)b;
            return csum;
        }


        public byte[] Pack()
        {
            MemoryStream mstrm = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(mstrm);

            // With no entries or an empty name nothing is written and null is returned.
            if (writer != null && m_canList.Count > 0 && m_name.Length > 0)
            {
                //general part of a canister

                writer.Write(m_name);
                writer.Write((byte)current_version);
                writer.Write(m_flags);
                writer.Write(m_canList.Count);

                // iterate through list and write the entries to our stream

                foreach (Canister can in m_canList)
                    can.Pack(writer);

                writer.Flush();
                // The body is copied out before any header is written, so the checksum covers the
                // body only, as UnPack expects.
                byte[] forCsum = mstrm.ToArray();
                int csum = GenerateCsum(forCsum);

                // Writing header plus body from the start overwrites the old body in place; the
                // new content is six bytes longer, so the stream ends exactly after it with no
                // leftover bytes.
                mstrm.Seek(0, SeekOrigin.Begin);

                writer.Write(magic_num);     // first two bytes
                writer.Write(csum);          // next 4 bytes
                writer.Write(forCsum);       // rest of the output is the canister
                writer.Flush();

                byte[] retVal = mstrm.ToArray();
                mstrm.Dispose();
                return retVal;
            }
            mstrm.Dispose();
            return null;
        }

        public Boolean UnPack(byte[] data)
        {
            Boolean retVal = false;
            // Entries are appended to any already held, and true needs the final list size to
            // equal the stored count, so this expects an empty container; input shorter than what
            // is read makes BinaryReader throw.
            if (data == null || data.Length == 0) return false;

            MemoryStream stream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(stream);

            if(reader.ReadUInt16() == magic_num)
            {
                int receivedCsum = reader.ReadInt32();
                // Everything after the 6-byte header (2 magic plus 4 checksum) is the body the
                // checksum was computed over.
                byte[] forCsum = reader.ReadBytes(data.Length - 6);

                if(receivedCsum == GenerateCsum(forCsum))
                {
                    //reposition stream to start of canister proper
                    stream.Seek(6, SeekOrigin.Begin);

                    Name = "<unset>";       // illegal name so we force an explicit over write
                    m_name = reader.ReadString();
                    // For a newer version, m_name has already been taken from the data, but no
                    // entries are read and false is returned.
                    if (reader.ReadByte() <= current_version)
                    {
                        m_flags = reader.ReadByte();
                        int number = reader.ReadInt32();
                        for (int i = 0; i < number; i++)
                        {
                            AddCanister(Canister.UnPack(reader));
                        }
                        retVal = (m_canList.Count == number);
                    }
                }
            }
            stream.Dispose();
            return retVal;
        }


        //Reads only the data of the named canister, skipping over the others,
        //without unpacking the whole container.  This is much faster when the
        //number of calls or the canister sizes are large.
        public static byte[] UnpackCanisterFast(byte[] data, string canisterName)
        {
            // Reads the same header as UnPack, taking the checksum and name only to advance the
            // stream; each entry is read as a string name, an Int32 data length and another Int32,
            // followed by the data.
            if (data == null || data.Length == 0) return null;

            byte[] retVal = null;

            MemoryStream stream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(stream);

            if (reader.ReadUInt16() == magic_num)
            {
                int receivedCsum = reader.ReadInt32();
                string tempName = reader.ReadString();
                if (reader.ReadByte() <= current_version)
                {
                    byte flags = reader.ReadByte();
                    int number = reader.ReadInt32();
                    for (int i = 0; i < number; i++)
                    {
                        string name = reader.ReadString();
                        int dataLen = reader.ReadInt32();
                        int can = reader.ReadInt32();
                        if (name == canisterName)
                        {
                            retVal = reader.ReadBytes(dataLen);
                            break;
                        }
                        // Skips this entry's data so the next read lands on the following entry's
                        // name; null is returned when no name matches or the magic or version
                        // check fails.
                        stream.Seek(dataLen, SeekOrigin.Current);
                    }
                }
            }
            stream.Dispose();
            return retVal;
        }

    }
}
