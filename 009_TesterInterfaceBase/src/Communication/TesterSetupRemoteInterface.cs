/*
 * Provides the base for tester setup editing. SetupTypeInfo pairs a setup type with its item
 * format and item count. TesterSetups is an abstract class whose virtual members all default to
 * "not supported" results, so a subclass overrides only what its tester handles. Static helpers
 * give the shared set of characters not allowed in file names and replace those characters.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase.Communication
{
    /// <summary>
    /// Public fields are filled by the constructor in the order type, format, item count.
    /// </summary>
    public class SetupTypeInfo
    {
        public SetupType type;
        public SetupItemFormat format;
        public int items;

        public SetupTypeInfo(SetupType t, SetupItemFormat f, int i)
        {
            this.type = t;
            this.format = f;
            this.items = i;
        }

    }  // End of class SetupTypeInfo
    public abstract class TesterSetups
    {
        /// <summary>
        /// Starts false, and no method here changes it; subclasses set it through this protected
        /// field.
        /// </summary>
        protected bool m_open;

        public bool Open { get { return m_open; } }

        public TesterSetups()
        {
            m_open = false;
        }

        /// <summary>
        /// Every virtual here does nothing or returns null, 0, an empty string or false, except
        /// CheckStartStopId, which returns true, so an unsupported call quietly gives an empty
        /// answer.
        /// </summary>
        public virtual int[] GetEnumArray(SetupType sType) { return null; }
        public virtual bool HasType(SetupType type) { return false; }
        public virtual int GetSettingEnum(SetupType type) { return 0; }
        public virtual void SetSettingEnum(SetupType type, int enumVal) { }
        public virtual string GetSettingString(SetupType type, int instance) { return ""; }
        public virtual int GetSettingStringMax(SetupType type) { return 0; }
        public virtual string GetValidChars() { return ""; }
        public virtual void SetSettingString(SetupType type, int instance, string stringVal) { }
        public virtual bool CheckStartStopId() { return true; }
        public virtual SetupTypeInfo[] GetSetupInfo() { return null; }


        public virtual bool New() { return false; }
        public virtual bool OpenData(byte[] data) { return false; }
        public virtual byte[] SaveData() { return null; }
        public virtual void Close() { }

        public virtual bool SupportsListDownload() { return false; }
        public virtual bool SupportsLowerCase() { return false; }

        public virtual int GetIdListMaxIds() { return 0; }
        public virtual int GetIdListMaxChars() { return 0; }
        public virtual string GetIdListValidChars() { return ""; }
        public virtual string GetIdListValidChars2() { return ""; }
        public virtual bool HasIdListFolders() { return false; }

        public virtual bool SupportsTesterDelete() { return false; }

        public virtual List<IpItem> UnpackIpList(byte[] data) { return null; }
        public virtual byte[] PackIpList(List<IpItem> ipList) { return null; }
        public virtual int GetIpListMaxIps() { return 0; }
        public virtual int GetIpListMaxChars() { return 0; }
        public virtual string GetIpListValidChars() { return ""; }

        public virtual int GetProjectMaxChars() { return 0; }
        public virtual string GetProjectValidChars() { return ""; }
        public virtual string GetProjectValidCharsMessage() { return ""; }

        public static string InvalidFileChars()
        {
            // Unless otherwise specified always use this when checking for valid chars
            // and to insert replacements for invalid chars.
            return @"?<>:*|" + "\"" + @"\/;=";
        }

        /// <summary>
        /// Maps each character one for one, so the length is kept. For example, "a/b:c?" becomes
        /// "a-b,c%", and ':' and ';' both become ','. Null or empty input gives "".
        /// </summary>
        public static string ReplaceInvalidFileChars(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return "";
            string chars = InvalidFileChars();
            return fileName.Replace('?', '%').Replace('<', '[').Replace('>', ']').Replace(':', ',').Replace(';', ',').Replace('*', '^').Replace('|', '!').
                            Replace('"', '\'').Replace('/', '-').Replace('\\', '_');
        }

    } // End of class TesterSetups

}  // End of namespace TesterInterfaceBase.Communication
