/*
 * Maps a fixed set of tester setup items onto fields of a native SETTINGS block, and moves that
 * block in and out of byte arrays through temporary files. OpenData writes the incoming bytes to a
 * temp file and has the native loader build a block from it. New passes the loader the same temp
 * path after deleting any file there. SaveData has native code write the block to another temp
 * file and reads it back. GetSettingEnum reads raw item values through GetItemValue and turns them
 * into indexes that match GetEnumArray, returning -1 unless a block is loaded. Close and both
 * loaders release any previous block with Destroy and then Free.
 */
using System;

using TesterInterfaceBase.Communication;
using System.IO;
using System.Runtime.InteropServices;


namespace TesterZenbedor
{
    public unsafe class DtxSetups : TesterSetups
    {
        /// <summary>
        /// Native block owned by this instance; null when nothing is loaded. New and OpenData
        /// replace it, and Close releases it.
        /// </summary>
        private SETTINGS* m_pSettings;
        

        public DtxSetups()
        {

        }      

        /// <summary>
        /// Gives the selectable indexes for each enum-format item; these are the values
        /// GetSettingEnum can return for that type. IP-address, string and unlisted types get null.
        /// </summary>
        public override int[] GetEnumArray(SetupType sType)
        {
            switch (sType)
            { 
                case SetupType.StorePlotData:
                    return new int[3] {0, 1, 2};
                case SetupType.ResultLocation:
                    return new int[2] { 0, 1 };
                case SetupType.AudibleTone:
                    return new int[2] { 0, 1 };
                case SetupType.PowerFreq:
                    return new int[2] { 0, 1 };
                case SetupType.DateFmt:
                    return new int[6] { 0, 1, 2, 3, 4, 5 };
                case SetupType.TimeFmt:
                    return new int[2] { 0, 1 };
                case SetupType.NumberFmt:
                    return new int[2] { 0, 1 };
                case SetupType.LenUnits:
                    return new int[2] { 0, 1 };
                case SetupType.Language:
                    // Each index from 0 to 14 appears once, but not in ascending order, so the
                    // array order differs from numeric order. GetSettingEnum passes raw values
                    // 1–14 straight through.
                    return new int[15] { 0, 1, 2, 3, 6, 5, 8, 4, 7, 10, 9, 11, 13, 14, 12 };
                case SetupType.PowerDownTime:
                    return new int[4] { 0, 1, 2, 3 };
                case SetupType.BacklightTime:
                    return new int[4] { 0, 1, 2, 3 };
                case SetupType.IpAssignment:
                    // Lists 1 before 0; GetSettingEnum maps a raw value of 1 to index 0.
                    return new int[] { 1, 0 };
                default:
                    return null;
            }          
        }

        /// <summary>
        /// Accepts exactly the 19 types listed by GetSetupInfo. The ID-list types and DnsServer1–4
        /// break out to the same false as any type not named here.
        /// </summary>
        public override bool HasType(SetupType type)
        {
            switch (type)
            {
                case SetupType.StorePlotData:
                case SetupType.ResultLocation:
                case SetupType.AudibleTone:
                case SetupType.PowerFreq:
                case SetupType.DateFmt:
                case SetupType.TimeFmt:
                case SetupType.NumberFmt:
                case SetupType.LenUnits:
                case SetupType.Language:
                case SetupType.PowerDownTime:
                case SetupType.BacklightTime:
                case SetupType.IpAssignment:
                case SetupType.IpAddress:
                case SetupType.Mask:
                case SetupType.Gateway:
                case SetupType.DnsServer:
                case SetupType.Company:
                case SetupType.Site:
                case SetupType.Operator:
                    return true;

                case SetupType.AutoIncrement:                
                case SetupType.StartId:    
                case SetupType.EndId:
                    break;

                 case SetupType.DnsServer1:
                 case SetupType.DnsServer2:
                 case SetupType.DnsServer3:
                 case SetupType.DnsServer4:
                     break;
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when no block is loaded, and for any type without a case here, such as the
        /// ID-list, IP and string types. Each handled case reads one native item and maps raw
        /// values it does not recognise to 0.
        /// </summary>
        public override int GetSettingEnum(SetupType type)
        {
            if (m_open && m_pSettings != null)
            {
                int value;
                switch (type)
                {
                    case SetupType.StorePlotData:
                        value = GetItemValue(m_pSettings->pGunSetsCount);
                        // Example: a raw count of 1 gives 1 and 2 gives 2; 0, 3 or an unreadable
                        // item all give 0.
                        switch (value)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 2;
                            default:
                                return 0;
                        }

                    case SetupType.ResultLocation:
                        // Inverted mapping: raw 1 gives index 0, and every other raw value,
                        // including the 0 from an unreadable item, gives 1.
                        return GetItemValue(m_pSettings->pEnableDisable) == 1 ? 0 : 1;

                    case SetupType.AudibleTone:
                        return GetItemValue(m_pSettings->pDuration) != 0 ? 1 : 0;

                    case SetupType.PowerFreq:
                        return GetItemValue(m_pSettings->pDisableEnable) != 0 ? 1 : 0;

                    case SetupType.DateFmt:
                        value = GetItemValue(m_pSettings->pVolume);
                        // Raw 1–5 is returned unchanged; any other value, such as 7, becomes 0.
                        return (value >= 1 && value <= 5) ? value : 0;

                    case SetupType.TimeFmt:
                        return GetItemValue(m_pSettings->pValidateDisabledEnabled) != 0 ? 1 : 0;

                    case SetupType.NumberFmt:
                        return GetItemValue(m_pSettings->pValidateEnabledDisabled) != 0 ? 1 : 0;

                    case SetupType.LenUnits:
                        return GetItemValue(m_pSettings->pIndependentSets) != 0 ? 1 : 0;

                    case SetupType.Language:
                        value = GetItemValue(m_pSettings->pPulseInterval);
                        return (value >= 1 && value <= 14) ? value : 0;

                    case SetupType.AutoIncrement:
                    case SetupType.StartId:
                    case SetupType.EndId:
                        break;

                    case SetupType.PowerDownTime:
                        // Integer division by 60 before matching. Example: 600 gives 10 and so
                        // index 1, 1800 gives index 3, and 599 gives 9 and so falls to 0.
                        value = GetItemValue(m_pSettings->pTimeRecord) / 60;
                        switch (value)
                        {
                            case 10:
                                return 1;
                            case 20:
                                return 2;
                            case 30:
                                return 3;
                            default:
                                return 0;
                        }

                    case SetupType.BacklightTime:
                        // Example: 60 gives index 1, 300 gives 2 and 600 gives 3. Any raw value
                        // whose quotient is not 1, 5 or 10 gives 0.
                        value = GetItemValue(m_pSettings->pThreeSections) / 60;
                        switch (value)
                        {
                            case 1:
                                return 1;
                            case 5:
                                return 2;
                            case 10:
                                return 3;
                            default:
                                return 0;
                        }

                    case SetupType.IpAssignment:
                        return GetItemValue(m_pSettings->pAudibleAlarm) == 1 ? 0 : 1;
                }
            }
            // Keeps this instance from being collected until after the native pointer reads above.
            GC.KeepAlive(this);
            return -1;
        }

        /// <summary>
        /// Returns m_Value only when m_State is 0 or 1; any other state yields 0, which the callers
        /// above treat like a default. item must point to a valid XML_MIXED, because it is
        /// dereferenced without a check.
        /// </summary>
        private static int GetItemValue(XML_MIXED* item)
        {
            if (item->m_State == 1 || item->m_State == 0)
                return item->m_Value;
            return 0;
        }
        
        public override int GetIdListMaxIds()
        {
            return 2000;
        }

        public override int GetIdListMaxChars()
        {
            return 25;
        }

        public override string GetIdListValidChars()
        {
            return "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 /+_#*-.,:[]";
        }

        public override string GetIdListValidChars2()
        {
            // Readable form of the same character set that GetIdListValidChars returns, with SPACE
            // written out.
            return "A-Z 0-9 / # * - . , : _ + [ ] SPACE";
        }
        
        public override int GetIpListMaxIps()
        {
            return 23;
        }

        public override int GetIpListMaxChars()
        {
            return 25;
        }

        public override string GetIpListValidChars()
        {
            // IP list entries share the general character set, which also contains lowercase and
            // accented letters.
            return GetValidChars();
        }

        /// <summary>
        /// Only the three string items have a length limit; every other type reports 0.
        /// </summary>
        public override int GetSettingStringMax(SetupType type)
        {
            switch (type)
            {
                case SetupType.Company:
                case SetupType.Site:
                case SetupType.Operator:
                    return 25;
            }

            return 0;
        }

        public override string GetValidChars()
        {
            return "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890 /+_#*-.,:[]ÇÑßÀÁÂÃÄÈÉÊËÌÍÎÏÒÓÔÖÙÚÛÜ";
        }

        public override SetupTypeInfo[] GetSetupInfo()
        {
            // The 19 entries cover the same types that HasType accepts, in the same order. The
            // format chosen here decides which accessors apply to each item.
            SetupTypeInfo[] infos = new SetupTypeInfo[]
            {
                new SetupTypeInfo(SetupType.StorePlotData,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.ResultLocation,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.AudibleTone,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.PowerFreq,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.DateFmt,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.TimeFmt,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.NumberFmt,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.LenUnits,SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.Language, SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.PowerDownTime, SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.BacklightTime, SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.IpAssignment, SetupItemFormat.Enum, 1),
                new SetupTypeInfo(SetupType.IpAddress, SetupItemFormat.IpAddress, 1),
                new SetupTypeInfo(SetupType.Mask, SetupItemFormat.IpAddress, 1),
                new SetupTypeInfo(SetupType.Gateway, SetupItemFormat.IpAddress, 1),
                new SetupTypeInfo(SetupType.DnsServer, SetupItemFormat.IpAddress, 1),
                new SetupTypeInfo(SetupType.Company, SetupItemFormat.String, 1),
                new SetupTypeInfo(SetupType.Site, SetupItemFormat.String, 20),
                new SetupTypeInfo(SetupType.Operator, SetupItemFormat.String, 20),
            };
            return infos;
        }

        /// <summary>
        /// Deletes any existing temp-open file first, so the loader receives a path with no file
        /// behind it. m_open becomes true even if SettingsCreator returns null; GetSettingEnum and
        /// SaveData still check the pointer.
        /// </summary>
        public override bool New()
        {
            String file = Path.Combine(Path.GetTempPath(), "temp-open.dset");
            if (File.Exists(file))
                File.Delete(file);

            // The native loader takes a narrow char pointer, so the path is copied into unmanaged
            // ANSI memory. It is freed only after loading has returned.
            IntPtr file_dtx = Marshal.StringToHGlobalAnsi(file);
            sbyte* fileName = (sbyte*)file_dtx.ToPointer();

            // The previous block is released before the new one is created, so two blocks never
            // coexist in this instance.
            SETTINGS* old = m_pSettings;
            if (old != null)
            {
                NativeSettings.Destroy(old);
                NativeSettings.Free(old);
                m_pSettings = null;
            }
            
            m_pSettings = SettingsCreator(fileName);

            m_open = true;
            
            Marshal.FreeHGlobal(file_dtx);
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// A null array returns false and leaves the current block and m_open unchanged. The temp
        /// file is left on disk after loading, and New uses the same path, so each call overwrites
        /// it.
        /// </summary>
        public override bool OpenData(byte[] data)
        {
            if (data != null)
            {               
                string file = Path.Combine(Path.GetTempPath(), "temp-open.dset");
                if (File.Exists(file))
                    File.Delete(file);

                // FileMode.Create truncates any file that exists at this point.
                FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write);
                 
                stream.Write(data, 0, data.Length);
                stream.Close();

                IntPtr file_dtx = Marshal.StringToHGlobalAnsi(file);
                sbyte* fileName = (sbyte*)file_dtx.ToPointer();

                SETTINGS* old = m_pSettings;
                if (old != null)
                {
                    NativeSettings.Destroy(old);
                    NativeSettings.Free(old);
                    m_pSettings = null;
                }
                
                m_pSettings = SettingsCreator(fileName);

                Marshal.FreeHGlobal(file_dtx);

                m_open = true;
                GC.KeepAlive(this);
                return true;
            }
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Allocates a raw 716-byte buffer and has NativeSettings.Load initialise it from the file.
        /// If Allocate returns null, Load is skipped and null is returned. If Load throws, the
        /// finally block frees the buffer; otherwise the caller owns the returned pointer and
        /// releases it with Destroy and then Free.
        /// </summary>
        private static SETTINGS* SettingsCreator(sbyte* fileName)
        {
            SETTINGS* settings = (SETTINGS*)NativeSettings.Allocate(716u);
            SETTINGS* created;
            bool constructed = false;
            try
            {
                created = settings != null ? NativeSettings.Load(settings, fileName) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeSettings.Free(settings);
            }
            return created;
        }

        /// <summary>
        /// Returns null when nothing is loaded or when the native Save reports failure. Otherwise
        /// it returns the saved file's full contents, and the temp file is deleted after reading.
        /// </summary>
        public override byte[] SaveData()
        {
            byte[] ret = null;
            if (m_pSettings != null && m_open != false)
            {
                String save_name = Path.Combine(Path.GetTempPath(), "temp-save.dset");
                if (File.Exists(save_name))
                    File.Delete(save_name);

                IntPtr save_dtx = Marshal.StringToHGlobalAnsi(save_name);
                if (NativeSettings.Save(m_pSettings, (sbyte*)save_dtx.ToPointer()))
                {
                    FileStream stream = new FileStream(save_name, FileMode.Open, FileAccess.Read);
                    ret = new byte[stream.Length];
                    // Reads with a single call into an array sized from the stream length; the
                    // return value of Read is not checked.
                    stream.Read(ret, 0, (int)stream.Length);
                    stream.Close();

                    File.Delete(save_name);
                }

                // Freed whether or not Save succeeded, because the unmanaged path was allocated in
                // both cases.
                Marshal.FreeHGlobal(save_dtx);
            }
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Can be called with nothing loaded; it then only clears m_open. Destroy is called before
        /// Free, the same order New and OpenData use.
        /// </summary>
        public override void Close()
        {
            SETTINGS* data = m_pSettings;
            if (data != null)
            {
                NativeSettings.Destroy(data);
                NativeSettings.Free(data);
                m_pSettings = null;
            }
            m_open = false;

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Always reports support for downloading ID lists; the limits above describe what such a
        /// list may hold.
        /// </summary>
        public override bool SupportsListDownload()
        {
            return true;
        }

    }
}
