/*
 * Shows a calibration-expiry reminder for the connected tester and, if there is one, an attached
 * module, and records dismissals in the current user's registry so the dialog does not keep coming
 * back. Check builds a value name for each device from its type, serial number and calibration
 * date. It counts the days left until one year after calibration and warns when 30 or fewer days
 * remain, or when WarnEarly allows a reminder in the 31 to 60 day window. Dismissal flags (1
 * before expiry, 2 after) and early-warning counters share one subkey, which Reset deletes.
 * Registry errors are swallowed throughout.
 */
using Microsoft.Win32;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    public static class CalDateWarn
    {
        /// <summary>
        /// Removes the whole CalInfo subtree, which clears the dismissal flags and early-warning
        /// counters of every device so all reminders can appear again; a missing key or any
        /// registry error is ignored.
        /// </summary>
        public static void Reset()
        {
            string baseKey = @"Software\Example Vendor\Example Vendor LinkWare\CalInfo";
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(baseKey);
            }
            catch { }
        }

        /// <summary>
        /// Does nothing when the tester or its utility object is null. Each device is checked on
        /// its own, so one call can show up to two dialogs in a row.
        /// </summary>
        public static void Check(ITester iTester, TesterConnectInfo tInfo)
        {
            ITesterUtility util = iTester?.GetTesterUtilities();
            if (util != null)
            {
                string baseKey = @"Software\Example Vendor\Example Vendor LinkWare\CalInfo";
                // Pass 0 checks the tester itself and pass 1 checks the attached module.
                for (int idx = 0; idx < 2; ++idx)
                {
                    int regVal = 0;

                    string module = "";
                    string moduleSerNum = "";
                    var calDt = (idx == 0) ? util.TesterCalDate() : util.ModuleCalDate(ref module, ref moduleSerNum);
                    // DateTime.MinValue means the device reported no calibration date, and that
                    // pass is skipped.
                    if (calDt != System.DateTime.MinValue)
                    {
                        // This is the last pass, so break just ends the check.
                        if ((idx == 1) && string.IsNullOrEmpty(module))
                        {
                            //  module sent back name string but name empty
                            break;
                        }

                        string testerType = EnumString.Text(tInfo.Platform);
                        if (tInfo.Model != TesterModel.NotSet)
                        {
                            // use model if valid model
                            testerType = EnumString.Text(tInfo.Model);
                        }
                        //  if idx==0 tester serial number is already assigned
                        var serNum = tInfo.SerialNumber;
                        if (!string.IsNullOrEmpty(module))
                        {
                            testerType = module;
                            if (!string.IsNullOrEmpty(moduleSerNum))
                            {
                                serNum = moduleSerNum;
                            }
                        }
                        //  key val is tester name:SN:caldate(expire)
                        string monthTxt = string.Format("{0:D2}{1:D2}{2:D4}", calDt.Month, calDt.Day, calDt.Year);
                        string keyVal = testerType + ":" + serNum + ":" + monthTxt;
                        try
                        {
                            RegistryKey rk = Registry.CurrentUser.OpenSubKey(baseKey);
                            if (rk != null)
                            {
                                // Value 2 means the warning was dismissed after expiry, and the
                                // device is then skipped for good. Value 1 stays in regVal and
                                // only suppresses warnings before expiry. If the stored value is
                                // not an int, the cast throws, the exception is caught and regVal
                                // stays 0.
                                regVal = (int)rk.GetValue(keyVal, 0);
                                rk.Close();
                                if (regVal > 1) continue;  // previously warned
                            }
                        }
                        catch { }

                        System.DateTime oneYearLater = System.DateTime.MinValue;
                        try
                        {
                            int calDay = calDt.Day;
                            int calMonth = calDt.Month;
                            //  for Feb. 29th, just set expiration date to Mar. 1st in next year
                            if ((calMonth == 2) && (calDay == 29))
                            {
                                // Without this remapping, the DateTime constructor would throw
                                // whenever the following year is not a leap year.
                                calMonth = 3;
                                calDay = 1;
                            }
                            // A calibration year of 9999 overflows here; the catch leaves MinValue
                            // and no warning is shown.
                            oneYearLater = new System.DateTime(calDt.Year + 1, calMonth, calDay);
                        }
                        catch
                        {
                            oneYearLater = System.DateTime.MinValue;
                        }
                        if (oneYearLater != System.DateTime.MinValue)
                        {
                            var ts = oneYearLater - System.DateTime.Now;
                            // The cast truncates toward zero and then one day is added. For
                            // example, 12.3 days left gives 12 and then 13. A value of -0.5 gives
                            // 0 and is not incremented, so any time past the expiration date
                            // counts as expired.
                            int expireDays = (int)ts.TotalDays;
                            if (ts.TotalDays > 0)
                            {
                                ++expireDays; // round up to next day
                            }
                            // Evaluated before the 30-day test so that a reminder can still be
                            // raised in the 31 to 60 day window; outside that window it returns
                            // false.
                            bool earlyWarn = WarnEarly(baseKey, keyVal, expireDays);
                            if ((expireDays <= 30) || earlyWarn)    // less than 30 days
                            {
                                // Once the date has passed, the warning shows on every check even
                                // if the user dismissed it earlier with flag 1.
                                if ((expireDays <= 0) || (regVal != 1))  // expired so show warning or not warned yet
                                {
                                    string line1 = testerType + "     " + Txt.SERIAL_NUMBER_LABEL + serNum;
                                    string line2 = Txt.EXPIRES + ": " + LWDate.DateOnly(oneYearLater);
                                    string expireText = string.Format(Txt.CAL_EXPIRE_DAYS, expireDays);
                                    if (expireDays <= 0)
                                        expireText = Txt.CAL_EXPIRED;
                                    expireText += "\r\n" + line1;
                                    expireText += "\r\n" + line2;

                                    var title = Txt.CAL_TESTER;
                                    var check = Txt.CAL_DONT_SHOW;
                                    MessageBoxCheck mb = new MessageBoxCheck(expireText, check);
                                    mb.Title = title;
                                    mb.ShowCheck = true;
                                    mb.OkOnly = true;
                                    // The dialog is modal, so execution waits here until the user
                                    // presses OK.
                                    mb.ShowDialog();
                                    if (mb.Checked)
                                    {
                                        try
                                        {
                                            RegistryKey rk = Registry.CurrentUser.OpenSubKey(baseKey, true);
                                            if (rk == null)  // didn't find key
                                            {
                                                rk = Registry.CurrentUser.CreateSubKey(baseKey);
                                            }
                                            if (rk != null)
                                            {
                                                // Writes 2 when dismissed after expiry, which
                                                // silences the device permanently through the check
                                                // above. Otherwise it writes 1, which silences the
                                                // device only until expiry.
                                                rk.SetValue(keyVal, (expireDays <= 0) ? 2 : 1);
                                            }
                                        }
                                        catch { }
                                    }
                                    // The early-warning counter advances whether or not the box
                                    // was ticked, so each early reminder is shown once.
                                    if (earlyWarn)
                                    {
                                        WarnedEarly(baseKey, keyVal, expireDays);
                                    }
                                    mb.Dispose();
                                    mb = null;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Allows at most two early reminders per device: one while 46 to 60 days remain (counter 0
        /// or missing) and one at 45 days or fewer (counter 1). For example, counter 1 at 50 days
        /// returns false and at 40 days returns true. Any registry error returns false.
        /// </summary>
        static bool WarnEarly(string key, string keyVal, int daysTilExpires)
        {
            if ((daysTilExpires <= 60) && (daysTilExpires > 30))  // less than 60 days
            {
                try
                {
                    // The suffix keeps this counter separate from the dismissal flag stored under
                    // the device's plain value name.
                    keyVal += "_earlyWarn";
                    int regVal = 0;
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(key);
                    if (rk != null)
                    {
                        regVal = (int)rk.GetValue(keyVal, 0);
                        rk.Close();
                        if ((regVal == 0) || ((daysTilExpires <= 45) && (regVal == 1)))  // more than 14 days
                        {
                            return true;
                        }
                    }
                    else  // not found
                    {
                        return true;
                    }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Records that an early reminder was shown. If the subkey is missing, it writes 1 above 45
        /// days and 2 at 45 or fewer. If a first reminder (counter 0) already falls at 45 days or
        /// fewer, the counter jumps straight to 2 so no second reminder follows; any other value is
        /// incremented.
        /// </summary>
        static void WarnedEarly(string key, string keyVal, int daysTilExpire)
        {
            if ((daysTilExpire <= 60) && (daysTilExpire > 30))  // less than 60 days
            {
                try
                {
                    int regVal = 0;
                    keyVal += "_earlyWarn";

                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(key, true);
                    if (rk == null)  // didn't find key
                    {
                        rk = Registry.CurrentUser.CreateSubKey(key);
                        if (daysTilExpire > 45)  // more than 14 days
                        {
                            regVal = 1;
                        }
                        else
                        {
                            regVal = 2;
                        }
                    }
                    else
                    {
                        regVal = (int)rk.GetValue(keyVal, 0);
                        if ((regVal == 0) && (daysTilExpire <= 45))  // more than 14 days
                        {
                            regVal = 2;
                        }
                        else
                        {
                            ++regVal;
                        }
                    }
                    if (rk != null)
                    {
                        rk.SetValue(keyVal, regVal);
                    }
                    rk.Close();
                }
                catch { }
            }
        }

    }

}
