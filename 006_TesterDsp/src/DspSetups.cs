/*
 * Exposes the line settings held in a native LINK_DATA_4100 block as the generic setup items of
 * TesterSetups. GetSetupInfo and HasType name the twelve supported items. Enum items are read and
 * written through GetSettingEnum and SetSettingEnum, which translate between raw stored codes and
 * the choice numbers listed by GetEnumArray. String items are read straight from fixed-width
 * character fields and written through native Setup helpers. Every accessor first checks the
 * inherited m_open flag and a non-null settings pointer, and returns -1, null or false, or does
 * nothing, when either check fails; after Close frees the block, all accessors fall back to those
 * defaults.
 */
using System;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using System.Runtime.InteropServices;

namespace TesterDsp
{
    public unsafe class DspSetups : TesterSetups
    {

        /// <summary>
        /// Native settings block used by all accessors; Close releases it with Setup.delete and
        /// resets it to null, so a null value means no block is attached.
        /// </summary>
        private LINK_DATA_4100* m_pSettings;


        /// <summary>
        /// Returns the choice numbers offered for an enum item, or null for items with no fixed
        /// list, including the line number, test path and drive level types listed here. The values
        /// are choice numbers, not raw field codes: GetSettingEnum and SetSettingEnum convert
        /// between the two.
        /// </summary>
        public override int[] GetEnumArray(SetupType sType) 
        {
            int[] enumArray = null;
            switch (sType)
            {
                case SetupType.STYPE_TYPE_OF_LINE:
                    // Line type is offered as choices 3 and 4, which stand for a raw typeOfLine of
                    // 0 and nonzero.
                    enumArray = new int[] { 3, 4 };
                    break;
                case SetupType.STYPE_LINE_NUMBER:
                    break;
                case SetupType.STYPE_TEST_PATH:
                    break;
                case SetupType.STYPE_LINE_DRIVE_LEVEL:
                    break;
                case SetupType.STYPE_START:
                    enumArray = new[] { 0, 1, 2, 3, 4, 5 };
                    break;
                case SetupType.STYPE_OPEN_LINE_CHECK:
                    enumArray = new[] { 0, 1 };
                    break;
                case SetupType.STYPE_REMOTES:
                    enumArray = new[] { 0, 1 };
                    break;
                case SetupType.STYPE_LAST_QUESTION:
                    enumArray = new[] { 0, 1 };
                    break;
                case SetupType.STYPE_SLOT_FILL:
                    // Slot-fill choices are listed in the order 0,1,2,3,6,5,4 rather than numeric
                    // order; each choice stands for a raw code, for example choice 6 for 115 and
                    // choice 4 for 106.
                    enumArray = new[] { 0, 1, 2, 3, 6, 5, 4 };
                    break;
                case SetupType.STYPE_IDLIST_SEPARATOR:
                    enumArray = new[] { 0, 1, 2 };
                    break;
            }
            return enumArray;
        }

        /// <summary>
        /// Matches exactly the twelve types described by GetSetupInfo; LINE_NUMBER, TEST_PATH and
        /// LINE_DRIVE_LEVEL have cases in GetEnumArray but report false here.
        /// </summary>
        public override bool HasType(SetupType type) 
        {
            switch(type)
            {
                case SetupType.STYPE_TYPE_OF_LINE:
                case SetupType.STYPE_START:
                case SetupType.STYPE_OPEN_LINE_CHECK:
                case SetupType.STYPE_REMOTES:
                case SetupType.STYPE_LAST_QUESTION:
                case SetupType.STYPE_SLOT_FILL:
                case SetupType.STYPE_IDLIST_SEPARATOR:
                case SetupType.MLT_ANNOUNCEMENT_LIST:
                case SetupType.MLT_ANNOUNCEMENT_DETAILS:
                case SetupType.GLOBALACCESS_LINE_NUMBER:
                case SetupType.GLOBALACCESS_LINE_NUMBER_SELECT:
                case SetupType.GLOBALACCESS_LINE_ARRAY:
                    return true;      
            }
            return false;
        }
    
        /// <summary>
        /// Reads one enum item from the block and converts its raw code to a choice number; returns
        /// -1 when closed, when no block is attached, or for a type without a case.
        /// </summary>
        public override int GetSettingEnum(SetupType type) 
        {
            if (m_open)
            {
                LINK_DATA_4100 *pCfg = (LINK_DATA_4100 *)m_pSettings;
                if (pCfg != null)
                {
                    switch (type)
                    {
                        case SetupType.STYPE_TYPE_OF_LINE:
                            // Any nonzero raw typeOfLine reads as choice 4, matching the 1 that
                            // SetSettingEnum writes for choice 4.
                            return ((int)pCfg->typeOfLine == 0) ? 3 : 4;

                        case SetupType.STYPE_OPEN_LINE_CHECK:
                            // The on/off fields collapse any nonzero byte to 1, so a stored 7
                            // reads back as 1.
                            return ((int)pCfg->openLineCheck == 0) ? 0 : 1;

                        case SetupType.STYPE_REMOTES:
                            return ((int)pCfg->remote == 0) ? 0 : 1;

                        case SetupType.STYPE_START:
                            // Raw start codes 1 to 5 pass through unchanged; any other byte, such
                            // as 0 or 9, reads as 0.
                            switch (pCfg->linkStart)
                            {
                                case 1: return 1;
                                case 2: return 2;
                                case 3: return 3;
                                case 4: return 4;
                                case 5: return 5;
                                default: return 0;
                            }

                        case SetupType.STYPE_LAST_QUESTION:
                            return ((int)pCfg->lastQuestion == 0) ? 0 : 1;

                        case SetupType.STYPE_SLOT_FILL:
                            // Converts raw slot-fill codes to choice numbers, the inverse of the
                            // table in SetSettingEnum; for example slotFill 112 gives choice 5.
                            switch (pCfg->slotFill)
                            {
                                case 101: return 0;
                                case 102: return 1;
                                case 103: return 2;
                                case 105: return 3;
                                case 106: return 4;
                                case 112: return 5;
                                case 115: return 6;
                            }
                            // An unrecognised slot-fill code reads as choice 0, the same as code
                            // 101.
                            return 0;

                        case SetupType.STYPE_IDLIST_SEPARATOR:
                            switch (pCfg->idListSeparator)
                            {
                                case 0: return 0;
                                case 1: return 1;
                                case 2: return 2;
                            }
                            goto case SetupType.STYPE_SLOT_FILL;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes one enum item back into the block; does nothing when closed or with no block
        /// attached. Choices are stored by plain byte casts except for line type and slot fill, so
        /// values above 255 wrap.
        /// </summary>
        public override void SetSettingEnum(SetupType type, int enumValue) 
        {
            if (m_open)
            {
                LINK_DATA_4100 *pCfg = (LINK_DATA_4100 *)m_pSettings;
                if (pCfg != null)
                {
                    switch (type)
                    {
                        case SetupType.STYPE_TYPE_OF_LINE:
                            // Only choice 4 stores 1; choice 3 and every other value store 0.
                            pCfg->typeOfLine = (byte)((enumValue == 4) ? 1 : 0);
                            break;

                        case SetupType.STYPE_OPEN_LINE_CHECK:
                            pCfg->openLineCheck = (byte)enumValue;
                            break;

                        case SetupType.STYPE_REMOTES:
                            pCfg->remote = (byte)enumValue;
                            break;

                        case SetupType.STYPE_START:
                            pCfg->linkStart = (byte)enumValue;
                            break;

                        case SetupType.STYPE_LAST_QUESTION:
                            pCfg->lastQuestion = (byte)enumValue;
                            break;

                        case SetupType.STYPE_SLOT_FILL:
                            // Choice numbers outside 0 to 6 match no case and leave slotFill as it
                            // was; for example choice 3 stores 105.
                            switch (enumValue)
                            {
                                case 0: pCfg->slotFill = 101; break;
                                case 1: pCfg->slotFill = 102; break;
                                case 2: pCfg->slotFill = 103; break;
                                case 3: pCfg->slotFill = 105; break;
                                case 4: pCfg->slotFill = 106; break;
                                case 5: pCfg->slotFill = 112; break;
                                case 6: pCfg->slotFill = 115; break;
                            }
                            break;

                        case SetupType.STYPE_IDLIST_SEPARATOR:
                            pCfg->idListSeparator = (byte)enumValue;
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Returns a string item read from its fixed character field up to the first zero byte, or
        /// null when closed, with no block attached, or for a non-string type.
        /// </summary>
        public override string GetSettingString(SetupType type, int instance) 
        {
            if (m_open)
            {
                sbyte *pString = null;
                LINK_DATA_4100 *pCfg = (LINK_DATA_4100 *)m_pSettings;

                if (pCfg != null)
                {
                    switch (type)
                    {
                        case SetupType.MLT_ANNOUNCEMENT_LIST:
                            pString = (sbyte *)(pCfg->MLTAnnouncementList);
                            break;
                        case SetupType.MLT_ANNOUNCEMENT_DETAILS:
                            pString = (sbyte *)(pCfg->MLTAnnouncementDetails);
                            break;
                        case SetupType.GLOBALACCESS_LINE_NUMBER:
                            pString = (sbyte *)(pCfg->lastGlobalNotes);
                            break;
                        case SetupType.GLOBALACCESS_LINE_NUMBER_SELECT:
                            // The selectable and array items are rows of 31 bytes, so instance 2
                            // starts 62 bytes into globalNotes or lineNotes; GetSetupInfo reports
                            // 20 instances for each of these items.
                            pString = (sbyte *)(&pCfg->globalNotes[instance * 31]);
                            break;
                        case SetupType.GLOBALACCESS_LINE_ARRAY:
                            pString = (sbyte *)(&pCfg->lineNotes[instance * 31]);
                            break;

                    }
                    if (pString != null) 
                    {
                        return new string(pString); 
                    }
                
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the longest string accepted for a string item: 18 for the announcement fields, 27
        /// for the global access fields and 0 for all other types. SetSettingString uses this as
        /// its length limit.
        /// </summary>
        public override int GetSettingStringMax(SetupType type) 
        {
            switch (type)
            {
                case SetupType.MLT_ANNOUNCEMENT_LIST:
                case SetupType.MLT_ANNOUNCEMENT_DETAILS:
                    return 18;
                case SetupType.GLOBALACCESS_LINE_NUMBER:
                case SetupType.GLOBALACCESS_LINE_NUMBER_SELECT:
                case SetupType.GLOBALACCESS_LINE_ARRAY:
                    return 27;
            }
            return 0;
        }

        /// <summary>
        /// Characters allowed in setup strings: upper and lower case letters, digits, some
        /// punctuation and a set of accented and other extended letters.
        /// </summary>
        public override string GetValidChars() {
          return "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890 /_#*-.,[]:+ÇÑßÀÁÂÃÄÈÉÊËÌÍÎÏÒÓÔÖÙÚÛÜ";
        }

        /// <summary>
        /// Copies the string into an unmanaged ANSI buffer, passes it to the matching native Setup
        /// helper, then frees the buffer. The write is skipped without notice when the settings are
        /// closed, when no block is attached, or when the string is longer than GetSettingStringMax
        /// allows; a null string does nothing.
        /// </summary>
        public override void SetSettingString(SetupType type, int instance, String stringValue) 
        {
            if (stringValue != null)
            {
                sbyte *pStr;
                // The buffer is allocated before the open and length checks, so it is freed below
                // whether or not the write happens.
                IntPtr p = Marshal.StringToHGlobalAnsi(stringValue);
                IntPtr pFreeParam;
                int maxLen;
                
                pStr = (sbyte *)p.ToPointer();
                if (m_open)
                {                
                    if (m_pSettings != null)
                    {
                        maxLen = GetSettingStringMax(type);
                        // The limit compares .NET characters, not ANSI bytes. For types other than
                        // the five string items the limit is 0, so only an empty string passes,
                        // and then no case matches.
                        if (stringValue.Length <= maxLen)
                        {
                            switch (type)
                            {
                                case SetupType.MLT_ANNOUNCEMENT_LIST:
                                    Setup.SetLinkDataMLTAnnouncementList((LINK_DATA_4100 *)m_pSettings, pStr);
                                    break;

                                case SetupType.MLT_ANNOUNCEMENT_DETAILS:
                                    Setup.SetLinkDataMLTAnnouncementDetails((LINK_DATA_4100 *)m_pSettings, pStr);
                                    break;

                                case SetupType.GLOBALACCESS_LINE_NUMBER:
                                    Setup.SetLinkDataLastGlobalNote((LINK_DATA *)m_pSettings, pStr);
                                    break;

                                case SetupType.GLOBALACCESS_LINE_NUMBER_SELECT:
                                    Setup.SetLinkDataGlobalNoteSelected((LINK_DATA *)m_pSettings, pStr, instance);
                                    break;

                                case SetupType.GLOBALACCESS_LINE_ARRAY:
                                    Setup.SetLinkDataLineNote((LINK_DATA *)m_pSettings, pStr, instance);
                                    break;
                            }
                        }
                    }
                }
                
                // pFreeParam holds the same address as p, releasing the StringToHGlobalAnsi
                // allocation.
                pFreeParam = new IntPtr(pStr);
                Marshal.FreeHGlobal(pFreeParam);
            }
            // Keeps this instance reachable until the native calls above have finished with its
            // settings pointer.
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Asks native code to validate the start and stop IDs in the block; returns false when
        /// closed or when no block is attached.
        /// </summary>
        public override bool CheckStartStopId() 
        {
            if (m_open)
            {
                LINK_DATA_4100 *pCfg = (LINK_DATA_4100 *)m_pSettings;
                if (pCfg != null)
                {
					bool ok = Setup.CheckLinkDataStartStopIds(pCfg);
                    GC.KeepAlive(this);
                    return ok;
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Describes the twelve items in a fixed order, seven enum items followed by five string
        /// items. The last two allow 20 instances each, which are indexed by the instance argument
        /// of the string accessors.
        /// </summary>
        public override SetupTypeInfo[] GetSetupInfo() 
        {
            SetupTypeInfo[] info = new SetupTypeInfo[12];
            info[0] = new SetupTypeInfo(SetupType.STYPE_TYPE_OF_LINE, SetupItemFormat.Enum, 1); 
            info[1] = new SetupTypeInfo(SetupType.STYPE_START, SetupItemFormat.Enum, 1);
            info[2] = new SetupTypeInfo(SetupType.STYPE_OPEN_LINE_CHECK, SetupItemFormat.Enum, 1);
            info[3] = new SetupTypeInfo(SetupType.STYPE_REMOTES, SetupItemFormat.Enum, 1);
            info[4] = new SetupTypeInfo(SetupType.STYPE_LAST_QUESTION, SetupItemFormat.Enum, 1);
            info[5] = new SetupTypeInfo(SetupType.STYPE_SLOT_FILL, SetupItemFormat.Enum, 1);
            info[6] = new SetupTypeInfo(SetupType.STYPE_IDLIST_SEPARATOR, SetupItemFormat.Enum, 1);
            info[7] = new SetupTypeInfo(SetupType.MLT_ANNOUNCEMENT_LIST, SetupItemFormat.String, 1);
            info[8] = new SetupTypeInfo(SetupType.MLT_ANNOUNCEMENT_DETAILS, SetupItemFormat.String, 1);
            info[9] = new SetupTypeInfo(SetupType.GLOBALACCESS_LINE_NUMBER, SetupItemFormat.String, 1);
            info[10] = new SetupTypeInfo(SetupType.GLOBALACCESS_LINE_NUMBER_SELECT, SetupItemFormat.String, 20);
            info[11] = new SetupTypeInfo(SetupType.GLOBALACCESS_LINE_ARRAY, SetupItemFormat.String, 20);

            return info;
        }
        
        /// <summary>
        /// Frees the native block if one is attached and marks the settings closed; a second call
        /// finds a null pointer and only clears m_open again.
        /// </summary>
        public override void Close() 
        {
            if (m_pSettings != null)
            {
                LINK_DATA_4100 *data = m_pSettings;
                Setup.delete (data);
                m_pSettings = null;
            }
            m_open = false;
            GC.KeepAlive(this);
        }

        public override bool SupportsListDownload() 
        {
            return false;
        }

        /// <summary>
        /// Limits for ID lists: up to 253 IDs of at most 18 characters each, the same length as the
        /// announcement strings.
        /// </summary>
        public override int GetIdListMaxIds() 
        {
            return 253;
        }
            
        public override int GetIdListMaxChars() 
        {
            return 18;
        }
        
        /// <summary>
        /// ID lists accept a narrower set than GetValidChars: upper case letters, digits, space and
        /// the punctuation shown, with no lower case or accented letters.
        /// </summary>
        public override string GetIdListValidChars() {
            return "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 /_#*-.,[]:+";
        }

        /// <summary>
        /// Spells out the same ID list character set for display, using ranges and the word SPACE
        /// in place of the blank.
        /// </summary>
        public override string GetIdListValidChars2() {
            return "A-Z 0-9 / # * - . , : _ + [ ] SPACE";
        }
    }
}
