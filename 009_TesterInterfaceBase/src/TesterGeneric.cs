/*
 * Keeps a generic tester's descriptive fields as values in a ParamCollection keyed by the ParamID
 * numbers, and converts that collection to a byte array and back. Each property reads or writes
 * one key. Pack and UnPack leave the binary format to ParamCollection.
 */
using System;
using System.Linq;

namespace TesterInterfaceBase
{
    //Proxy class to store and serialize/deserialize Generic Tester metadata
    public class TesterGeneric
    {
        /// <summary>
        /// These numbers are the keys stored in packed data. Changing one makes previously packed
        /// values appear under a different property.
        /// </summary>
        public enum ParamID
        {
            NotSet = 0,
            CableID = 1,
            Operator = 2,
            Site = 3,
            SwVersion = 4,
            StdVersion = 5,
            SerNumber = 6,
            Limit = 7,
            Cable = 8,
            Model = 9,
            LengthM = 10,
            HasPlot = 11,
            TimeSpan1970 = 12,
            Project = 13,
            Status = 14,
            FirstUseTimeSpan1970 = 15,
        }


        ParamCollection m_params;

        public TesterGeneric()
        {
            m_params = new ParamCollection();
        }

        public string CableID
        {
            get { return (string)m_params[(int)ParamID.CableID]; }
            set { m_params.SetValue((int)ParamID.CableID, value); }
        }
        public string Operator
        {
            get { return (string)m_params[(int)ParamID.Operator]; }
            set { m_params.SetValue((int)ParamID.Operator, value); }
        }
        public string Site
        {
            get { return (string)m_params[(int)ParamID.Site]; }
            set { m_params.SetValue((int)ParamID.Site, value); }
        }
        public string Project
        {
            get { return (string)m_params[(int)ParamID.Project]; }
            set { m_params.SetValue((int)ParamID.Project, value); }
        }


        public string SwVer
        {
            get { return (string)m_params[(int)ParamID.SwVersion]; }
            set { m_params.SetValue((int)ParamID.SwVersion, value); }
        }
        public string StdVer
        {
            get { return (string)m_params[(int)ParamID.StdVersion]; }
            set { m_params.SetValue((int)ParamID.StdVersion, value); }
        }
        public string SerNum
        {
            get { return (string)m_params[(int)ParamID.SerNumber]; }
            set { m_params.SetValue((int)ParamID.SerNumber, value); }
        }
        public string Limit
        {
            get { return (string)m_params[(int)ParamID.Limit]; }
            set { m_params.SetValue((int)ParamID.Limit, value); }
        }
        public string Cable
        {
            get { return (string)m_params[(int)ParamID.Cable]; }
            set { m_params.SetValue((int)ParamID.Cable, value); }
        }

        /// <summary>
        /// The indexer result is unboxed directly, so the stored object must be exactly this type.
        /// For example, an int stored under LengthM throws InvalidCastException when read as a
        /// float.
        /// </summary>
        public int Model
        {
            get { return (int)m_params[(int)ParamID.Model]; }
            set { m_params.SetValue((int)ParamID.Model, value); }
        }
        public float LengthM
        {
            get { return (float)m_params[(int)ParamID.LengthM]; }
            set { m_params.SetValue((int)ParamID.LengthM, value); }
        }
        public bool HasPlot
        {
            get { return (bool)m_params[(int)ParamID.HasPlot]; }
            set { m_params.SetValue((int)ParamID.HasPlot, value); }
        }


        public long TimeSpan1970
        {
            get { return (long)m_params[(int)ParamID.TimeSpan1970]; }
            set { m_params.SetValue((int)ParamID.TimeSpan1970, value); }
        }

        public long FirstUseTimeSpan1970 //Historical first use data for generic testers
        {
            // Unlike the cast-based properties, this one and Status read through GetValue with a
            // default, so a missing key yields 0 here.
            get { return m_params.GetValue((int)ParamID.FirstUseTimeSpan1970, 0L); }
            set { m_params.SetValue((int)ParamID.FirstUseTimeSpan1970, value); }
        }

        public ResultStatus Status
        {
            get
            {
                // The status is kept as an int, and any number that is not a defined ResultStatus
                // member reads back as NotSet.
                int val = m_params.GetValue((int)ParamID.Status, (int)ResultStatus.NotSet);
                if (Enum.IsDefined(typeof(ResultStatus), val))
                    return (ResultStatus)val;
                return ResultStatus.NotSet;
            }
            set { m_params.SetValue((int)ParamID.Status, (int)value); }
        }

        //Convert contents to raw data format, used to read/write record files
        const int current_version = 1;
        public byte[] Pack()
        {
            System.IO.MemoryStream MS = new System.IO.MemoryStream();
            System.IO.BinaryWriter BW = new System.IO.BinaryWriter(MS);
            SerializeStatus SS = m_params.Serialize(BW);
            if (SS == SerializeStatus.OK)
            {
                // Flush pushes any buffered bytes into the stream before ToArray copies them. A
                // failed serialize returns null instead of partial bytes.
                BW.Flush();
                return MS.ToArray();
            }
            return null;
        }

        //Convert raw data format to contents, used to read/write record files
        public bool UnPack(byte[] data)
        {
            bool retVal = false;
            if (data != null)
            {
                System.IO.MemoryStream MS = new System.IO.MemoryStream(data);
                System.IO.BinaryReader BR = new System.IO.BinaryReader(MS);
                // The old collection is replaced before reading, so a failed read still loses the
                // previous values. Null input leaves the object untouched and returns false.
                m_params = new ParamCollection();
                SerializeStatus SS = m_params.Deserialize(BR);
                retVal = SS == SerializeStatus.OK;
                MS.Dispose();
            }
            return retVal;
        }
    }
}
