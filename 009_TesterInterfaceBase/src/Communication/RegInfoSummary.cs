using System;

namespace TesterInterfaceBase.Communication
{
    // Summary of a device's registration information
    public class RegInfoSummary
    {
        /// <summary>
        /// Plain public fields with no validation; an unset date stays at DateTime.MinValue and an
        /// unset MachineID stays null.
        /// </summary>
        public string MachineID;
        public DateTime DeviceDate;
        public DateTime FnoDate;

        // Constructor
        public RegInfoSummary()
        {
        }
    }
}
