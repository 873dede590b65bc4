using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LinkWareData;
using TesterInterfaceBase;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace LinkWare
{
    /// <summary>
    /// The cloud user - which is someone who has logged into the cloud, and
    /// may be associated with  one or more customers for whom they want to
    /// download result files.
    /// </summary>
    public class CloudUser
    {
        public string id;                       // unique ID within cloud
        public string remember_token;           // used to authenticate subsequent  transactions
        public CloudPersona[] personas;         // customers associated with this user account
        public CloudToSSInfo tos;               // Terms of Service information

        // Just the enabled/valid organizations
        //
        public System.Collections.IEnumerable ValidPersonaIterator()
        {
            // This throws if personas is null. Persona and GetOrganizationID check
            // HasOrganizations before iterating, but the count and list properties do not.
            foreach (var persona in this.personas)
            {
                if (persona.organization != null && persona.Enabled)
                {
                    yield return persona;
                }
            }
        }

        // The persona at a certain index in the list of valid personas,
        // null if not available
        public CloudPersona Persona(int i)
        {
            // The index i counts only valid personas, but it is bounded here by the full personas
            // array. An index past the last valid persona falls through the loop and returns null.
            if (!HasOrganizations || i < 0 || i >= this.personas.Length)
            {
                return null;
            }
            int index = 0;
            foreach (var persona in ValidPersonaIterator())
            {
                if (index == i)
                {
                    return (CloudPersona)persona;
                }
                ++index;
            }
            return null;
        }

        //
        // Organizations
        //

        public bool HasOrganizations
        {
            get { return this.personas != null && this.personas.Length != 0; }
        }
        public int ValidOrganizationCount
        {
            get
            {
                int validOrgCount = 0;
                foreach (var persona in ValidPersonaIterator())
                {
                    ++validOrgCount;
                }
                return validOrgCount;
            }
        }
        public bool HasValidOrganizations
        {
            get { return this.ValidOrganizationCount > 0; }
        }
        public bool HasMultipleValidOrganizations
        {
            get { return this.ValidOrganizationCount > 1; }
        }
        public List<string> ValidOrganizationList
        {
            get
            {
                List<string> orgs = new List<string>();
                foreach (CloudPersona persona in ValidPersonaIterator())
                {
                    orgs.Add(persona.organization.name);
                }
                return orgs;
            }
        }

        // Whether org with specified ID is found
        //
        public int FindOrganizationIndex(string orgID)
        {
            int i = 0;
            foreach (var persona in ValidPersonaIterator())
            {
                // The iterator is non-generic, so each item has to be cast back to CloudPersona.
                if (((CloudPersona)persona).organization.id == orgID)
                {
                    return i;
                }
                ++i;
            }
            // A null or unknown orgID gives -1.
            return -1;
        }

        // Organization ID of the organization at the specified index
        //
        public string GetOrganizationID(int i)
        {
            // This uses the same indexing as Persona: positions among valid personas only. An
            // index that is out of range returns "" rather than null.
            if (!HasOrganizations || i < 0 || i >= this.personas.Length)
            {
                return "";
            }
            int index = 0;
            foreach (CloudPersona persona in ValidPersonaIterator())
            {
                if (index == i)
                {
                    return persona.organization.id;
                }
                ++index;
            }
            return "";
        }

        // Terms of service
        // 
        public bool TermsOfServiceNeedsAccepting
        {
            // A user record with no tos block is treated as having nothing to accept and version
            // 0.
            get { return (this.tos == null) ? false : this.tos.needs_update; }
        }
        public int TermsOfServiceVersion
        {
            get { return (this.tos == null) ? 0 : this.tos.current_version; }
        }
        public string TosRemoveAcceptanceUrl
        {
            // If the acceptance block is missing, "" is returned, so callers get an empty URL
            // rather than null.
            get { return (this.tos == null || this.tos.acceptance == null) ? "" : this.tos.acceptance.href; }
        }
    }

    /// <summary>
    /// Bedrock persona - which is essentially an authenticated ID for an
    /// organization (customer) associated with a cloud user.
    /// </summary>
    public class CloudPersona
    {
        public string id;                       // unique ID within cloud
        public string first_name;               
        public string last_name;                
        public CloudOrganization organization;  // customer account
        public string remember_token;           // used for subsequent authentications
        public string status;                   // Enabled or disabled
        public string username;

        // Whether this persona's organization is authorized to use the cloud
        //
        public bool Enabled
        {
            get
            {
                // The status comparison ignores case, so "enabled" and "Enabled" both count. A
                // null or empty status means disabled.
                return !string.IsNullOrEmpty(status) && status.ToUpper() == "ENABLED";
            }
        }
    }

    /// <summary>
    /// Organization is basically a customer, such as a company
    /// A persona is just an identity that a user can assume while logged in
    /// as a user. An organization might want multiple personas on its account.
    /// </summary>
    public class CloudOrganization
    {
        public string id;                   // unique ID within bedrock
        public string name;                 // client/customer name
    }

    /// <summary>
    /// cloudversion: error returend from the cloud service's RESTful call
    /// </summary>
    public class CloudError
    {
        public int code;
        public DateTime locked_until;
        public string message;
        public string messageDev;
    }

    /// <summary>
    /// Object with a project list returned from the cloud service's
    /// RESTful call to list projects...
    /// </summary>
    public class CloudProjectList
    {
        public CloudProject[] items;
    }

    /// <summary>
    /// CloudVersion: Project description object returned by cloud service's
    /// RESTful call to list projects...
    /// </summary>
    public class CloudProject
    {
        public string name;
        public string id;
        public DateTime updated_at;

        // Property: Age in days since last updated
        public int daysOld
        {
            get
            {
                // TimeSpan.Days truncates toward zero, so a project updated 23 hours ago is 0 days
                // old. An updated_at in the future gives zero or a negative age, which always
                // passes the age filters.
                return (DateTime.UtcNow - updated_at).Days;
            }
        }
    }

    /// <summary>
    /// CloudVersion: Result object returned by cloud service's RESTful call
    /// to retrieve the .tst file associated with a result.
    /// </summary>
    public class CloudResult
    {
        public byte[] item;
    }

    // CloudTst: Carries the tst file info from restful binary server to
    // the base64 encoder (CloudSyncService)
    public class CloudTst
    {
        public string id;       // tst file (converted to base64)...
        public int size;        // Size of binary file
    }

    /// <summary>
    /// CloudVersion: Terms of Service/Service Agreement details
    /// "tos": {
    ///   "acceptance": {
    ///     "id": 4,
    ///     "href": "/users/{user id}/terms_of_service/app/client"},
    ///   "current_version": 1,
    ///   "needs_update": false}
    /// </summary>
    public class CloudToSSInfo
    {
        public CloudToSSAcceptance acceptance;
        public int current_version;
        public bool needs_update;
    }
    public class CloudToSSAcceptance
    {
        public int id;  // unique number
        public string href;
    }

    /// <summary>
    /// CloudVersion: Unaccepted versions of terms of service 
    ///   returned json object from call to get all unaccepted versions
    /// </summary>
    public class UnacceptedList
    {
        public UnacceptedItem[] items;
    }
    public class UnacceptedItem
    {
        public int id;          // Version number
        public string type;
        public string[] client;
        public string[] country_code;
        public string href;     // Referenced terms of service link
    }

    /// <summary>
    /// Main program interface, which includes shared functions for managing
    /// communications via the HTTP protocol (authentication, gets and puts,
    /// etc.) with the LinkWare Live cloud service.
    /// </summary>
    public static class CloudSyncMgr
    {
        private static CloudUser m_user;
        private static CloudSyncData m_cloudSyncData;
        private static RecTbl m_records;
        private static PopupMessageBox m_popupBox;
        private static Form m_mainUI;

        /// <summary>
        /// Before accessing any cloud services, this method has to be called
        /// to initialize. Also authenticates the user.
        /// </summary>
        /// <returns>True if user has successfully signed into bedrock, 
        /// and terms of service acceptance checked</returns>
        public static bool Initialize(Form ui,
            TesterInterfaceBase.Communication.ICloudService cloudImportSvc = null)
        {
            // Each call replaces the shared sync data. Any ServiceCode or LogMessage from an
            // earlier session is discarded.
            m_cloudSyncData = new CloudSyncData();
            // If no service is injected, the default CloudSyncService is used.
            m_cloudSyncData.Service = (cloudImportSvc == null) ?
                new CloudSyncService() : cloudImportSvc;
            m_mainUI = ui;  // So we can open popup message box on main UI
            bool authError = false;

            // The popup is shown before any network call. The finally block below closes it on
            // every exit path, including returns and exceptions.
            PopupMessage(TextLib.Txt.CONTACTING_REMOTE_SERVICE, ui, true);

            try
            {
                // First, try authenticating existing credentials
                //
                if (!AuthenticateUser(ref authError, ui))
                {
                    PopupClose(ui);
                    // ServiceNotSubscribed is not shown as an error here. It falls through to the
                    // sign-in dialog so the user can try another account.
                    if (authError && m_cloudSyncData.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.UnauthorizedAcct)
                    {
                        DisplayError(m_cloudSyncData);
                        return false;
                    }

                    // If that didn't work, get new credentials from the user
                    //
                    MyAccountCredentials.ClearCache();
                    m_user = null;
                    UserLogin signInDlg = new UserLogin(ui, true,
                        "LinkWare™ Live", false, false, false, false)
                        { UserName = MyAccountCredentials.UserName, SignIn = CloudSyncMgr.SignIn};
                    // SignIn sets FormLoadExit when the user closes the organization picker, and
                    // that is handled here the same way as Cancel.
                    if (signInDlg.ShowDialog() == DialogResult.Cancel ||
                        m_cloudSyncData.ServiceCode == TesterInterfaceBase.Communication.WebService.ReturnCode.Canceled)
                    {
                        return false;   // User canceled
                    }
                    // A failed sign-in is reported, but the result still depends on whether a
                    // persona ended up cached.
                    if (m_cloudSyncData.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
                    {
                        DisplayError(m_cloudSyncData);
                    }

                    // In case we didn't need to sign in (if user + persona are already cached)
                    // then CachePersona() won't be called by SignIn() func b/c it is only
                    // called when the credentials/persona are new. So make sure a persona is cached.
                    // If none are cached, it means there isn't one chosen already and we have to
                    // return false.
                    if (!MyAccountCredentials.CloudPersonaCached)
                    {
                        return false;
                    }
                }
                // Check if latest Terms of Service/Service Agreement has been accepted
                //
                if (!CheckTermsOfService())
                {
                    return false;
                }
                return true;  // Credentials accepted!
            }
            catch (Exception ex)
            {
                // Every exception is logged and turned into a false return, so callers never see
                // the exception.
                Log.ExceptionMsg(ex, "Initializing Cloud Manager");  // Not a debug assert
                return false;
            }
            finally 
            {
                PopupClose(ui);

            }
        }

        /// <summary>
        /// Initialize cloud service, user, user selectable options, on-demand,
        /// and return an object to the caller that can carry out the import process
        /// sequentially.
        /// </summary>
        public static CloudResultImporter StartCloudImport(
            TesterInterfaceBase.Communication.ICloudService cloudImportSvc,
            RecTbl records, System.Windows.Forms.Form ui)
        {
            // First, authenticate user...
            if (!Initialize(ui, cloudImportSvc))
            {
                return null;    // Couldn't authenticate user
            }

            // Next, download the project list and get user selection...
            //
            m_records = records;
            // The project window is never shorter than 365 days. A setting of 90 gives 365, and a
            // setting of 400 gives 400.
            int oldestProjectAge = (MySettings.CloudProjListDefAge > 365) ?
                MySettings.CloudProjListDefAge : 365;
            CloudProject[] unfilteredProjectList =
                DownloadProjectList(oldestProjectAge, ui);  // from now

            // DownloadProjectList already closed the popup in its finally block; closing it again
            // here also resets the cursor on ui.
            PopupClose(ui);
            // A null project list together with an Ok code falls through to the dialog, which
            // receives the null list.
            if (m_cloudSyncData.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
            {
                DisplayError(m_cloudSyncData);
                return null;    // Couldn't download projects
            }

            // If invoking the project dialog from the main program UI, this function allows the sign
            // in menu to be re-initialized if the user signs in from the project pane for the first
            // time...
            CloudProjectSelectDialog.UpdateUiSignInMenu updateMenu = null;
            // Only the main form supplies a menu refresh callback; other forms pass null to the
            // dialog.
            if (ui is MainForm)
            {
                updateMenu = ((MainForm)ui).InitSignInMenu;
                updateMenu.Invoke();    // Refresh menu now in case user changed it
                                        // prior to invoking cloud import...
            }

            CloudProjectSelectDialog projPick =
                new CloudProjectSelectDialog(
                    unfilteredProjectList, oldestProjectAge, DownloadProjectList, updateMenu);
            List<CloudResultImporter.ProjDesc> projectsSelected =
                new List<CloudResultImporter.ProjDesc>();
            DialogResult pickProjectsRc = projPick.ShowDialog();
            if (pickProjectsRc == DialogResult.OK)
            {
                projectsSelected = projPick.SelectedProjects;
            }
            else if (pickProjectsRc == DialogResult.Abort)  // Couldn't download project list
            {
                DisplayError(m_cloudSyncData);
            }
            // Cancel, an error and an empty selection all end the import with null.
            if (projectsSelected == null || projectsSelected.Count == 0)
            {
                return null;    // User canceled, or no projects to download
            }

            // Create the result importer object that will download the selected projects...
            //
            return new CloudResultImporter(
                cloudImportSvc,
                records,
                projectsSelected,
                DownloadResultList,
                DownloadResult,
                DisplayDownloadingSummaryList,
                LinkWareApp.Debug
                );
        }

        /// <summary>
        /// Authenticate a cached user (not currently authenticated, but we have
        /// valid credentials (name/password) from having authenticated
        /// it in the past).
        /// </summary>
        ///         
        /// <param name="error">Returns whether there was an error authenticating
        /// cached user. If user specifies bad password, not an error, because they can 
        /// come up with new credentials. If there's any other kind of error, this is
        /// an error.</param>
        /// <param name="ui">The UI of the program requesting user authentication</param>
        /// 
        /// <returns>True if we authenticated the cached user successfully.
        /// False if the credentials fail authentication.</returns>
        private static bool AuthenticateUser(ref bool error, Form ui)
        {
            // The error flag is reset first, so a false return with error still false means "ask
            // the user for credentials".
            error = false;  // No errors yet
            // If we have user information cached, try validating it, otherwise get it from the user
            //
            if (MyAccountCredentials.CloudPersonaCached)
            {
                using (Log.StartContext("Authenticating cached user credentials"))
                {
                    CloudUser cloudUser = DownloadCloudUser();
                    if (cloudUser != null)
                    {
                        // The login can succeed while the cached persona is no longer among this
                        // user's personas. In that case this returns false without setting error.
                        CloudPersona cpersona = MyAccountCredentials.FindCachedPersona(cloudUser);
                        if (cpersona != null)
                        {
                            // The persona is cached again on every successful authentication,
                            // together with whether more than one valid organization exists.
                            MyAccountCredentials.CachePersona(
                                cpersona, cloudUser.HasMultipleValidOrganizations);
                            m_user = cloudUser;
                            return true;
                        }
                    }
                    else
                    {
                        LogError(m_cloudSyncData);
                        // A password mismatch is not flagged as an error, so the caller goes on to
                        // prompt for new credentials instead of stopping.
                        if (m_cloudSyncData.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.InvalidUserPassword)    
                        {
                            error = true;   // Only return error if it isn't a login problem
                        }
                    }
                }
            }
            return false;       // Nothing cached, or authentication failed
        }

        /// <summary>
        /// Sign in using credentials via LinkWare (e.g., bpg:, cetk:,etc).
        /// </summary>
        /// <param name="ui">The current user interface</param>
        /// <returns>
        /// True - m_cloudSyncData has a valid return code; we assume we don't
        /// need to tell the user about any errors, since it will be part of the
        /// info report.
        /// False - an error occurred, but we should tell the user about it,
        /// so leave it for CloudSyncMgr.
        /// </returns>
        public static bool SignIn(Form ui)
        {
            // This can only run after Initialize has created the service and the entered
            // credentials have been cached.
            if (!MyAccountCredentials.AreCached || m_cloudSyncData == null || m_cloudSyncData.Service == null)
            {
                return false;
            }
            using (Log.StartContext("Authenticating user-entered credentials"))
            {
                m_user = DownloadCloudUser();           // Throws timeout exception

                if (m_cloudSyncData != null && !string.IsNullOrEmpty(m_cloudSyncData.LogMessage))
                {
                    LogError(m_cloudSyncData);
                }
                // A password mismatch returns false; every other outcome returns true with the
                // code left in m_cloudSyncData.
                if (m_cloudSyncData.ServiceCode == TesterInterfaceBase.Communication.WebService.ReturnCode.InvalidUserPassword)
                {
                    return false;
                }
                if (m_cloudSyncData.ServiceCode == TesterInterfaceBase.Communication.WebService.ReturnCode.Success && m_user != null)
                {
                    // A login with no enabled organization is reported as ServiceNotSubscribed.
                    if (!m_user.HasValidOrganizations)
                    {
                        m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.UnauthorizedAcct;
                        return true;    // Handled error
                    }
                    // With an empty orgID nothing matches, so the picker preselects the first
                    // organization. A single organization is chosen without showing the dialog.
                    int match = SelectUserPersona(m_user, "");   // No CURRENT persona yet
                    if (match == -1)
                    {
                        m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.Canceled;    // When user closes dialg normally...
                        return true;    // Handled error
                    }
                    // match is an index among valid personas only, which is the indexing Persona
                    // uses.
                    bool bFlag= MyAccountCredentials.CachePersona(
                        m_user.Persona(match), m_user.HasMultipleValidOrganizations);
                    if (bFlag)
                    {
                        m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.Success;
                    }
                    else                          
                    {
                        m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.UnauthorizedAcct; // Shouldn't get here
                    }
                    return true;    // m_cloudSyncData has a valid return code
                }
                // This is reached when the login failed or returned no user. The code that
                // DownloadObject set is left in place.
                return true;        // m_cloudSyncData holds the error return code
            }
        }

        /// <summary>
        /// Before allowing registration or cloud access, this method is called
        /// 
        /// First, it makes sure the user has an account (that doesn't have ToS checks)
        /// Next, it checks if terms of service have to be accepted, and allows the operation to continue, if so.
        /// </summary>
        /// <returns>True if the user accepted or already had accepted the
        /// LinkWare Live terms of service, false if the user cancels or there's an error.</returns>
        public static bool CheckTermsOfService()
        {
            using (Log.StartContext("Checking For Unaccepted TOS"))
            {
                try
                {
                    UnacceptedList unaccepteds;
                    // m_user must already be set; a null m_user throws and is caught below as a
                    // false return.
                    unaccepteds = DownloadObject<UnacceptedList>(
                        string.Format(UrlMgr.LopezUnacceptedTosList, m_user.id));
                    if (m_cloudSyncData.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
                    {
                        DisplayError(m_cloudSyncData);
                        LogError(m_cloudSyncData);
                        return false;   // Couldn't check for unaccepted intermediate versions
                    }
                    // An empty or missing list means every version has been accepted.
                    if (unaccepteds == null || unaccepteds.items == null || unaccepteds.items.Length == 0)
                    {
                        return true;    // User hasn't accepted any intermediate versions 
                    }

                    // Check all the versions the user hasn't accepted yet,
                    // and give them the option to accept those in succession
                    //
                    foreach (UnacceptedItem ui in unaccepteds.items)
                    {
                        string tosText = ""; // Text to display to user
                        // The terms text is requested in the app's current language.
                        if (Get(ui.href + "?language_code=" + TxtLang.LinkWareLiveLanguageCode,
                            ref tosText) != TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
                        {
                            DisplayError(m_cloudSyncData);
                            LogError(m_cloudSyncData);
                            return false;   // Couldn't get terms of service
                        }
                        TosDialog tosDialog = new TosDialog(tosText);
                        if (tosDialog.ShowDialog() == DialogResult.OK && tosDialog.Accepted)
                        {
                            // Tell server user has accepted
                            //
                            string acceptUrl = string.Format(UrlMgr.LopezTosAccept, m_user.id);
                            // The body carries the version number, so an item with id 4 sends {
                            // "version":4}.
                            string json = "{ \"version\":" + ui.id.ToString() + "}";
                            // The POST result is not checked, and the loop goes straight on to the
                            // next version.
                            Post(acceptUrl, json);
                        }
                        else
                        {
                            return false;   // User doesn't accept, so then they can't use this
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Log.ExceptionMsg(ex, "Checking for Unaccepted TOS");
                    return false;
                }
            }
        }


        /// <summary>
        /// For test purposes, this method resets the terms of service acceptance from the account
        /// on linkware live.
        /// 
        /// It must be called after logging in with the cached credentials/persona!!!
        /// </summary>
        public static void ResetTosAcceptance()
        {
            using (Log.StartContext("Resetting ToSS Acceptance"))
            {
                // The locally stored accepted version is cleared before any check, so it is reset
                // even when the server call below is never made.
                MySettings.LastVerAcceptedCloudToSS = 0;

                if (!MyAccountCredentials.CloudPersonaCached)
                {
                    Log.ErrMsg("Must be signed in");
                    return;
                }

                if (m_cloudSyncData == null)
                {
                    m_cloudSyncData = new CloudSyncData();
                    m_cloudSyncData.Service = new CloudSyncService();
                }

                // The signed-in user is reused when there is one; otherwise a new login is made
                // with the cached credentials.
                CloudUser cloudUser = (m_user != null) ? m_user : DownloadCloudUser();
                // If terms already need accepting, there is no server acceptance to remove.
                if (cloudUser == null || cloudUser.TermsOfServiceNeedsAccepting)
                {
                    if (cloudUser == null && LinkWareApp.Debug)
                    {
                        // Didn't authenticate, need to log in
                        DisplayError(m_cloudSyncData);  // Usually want error popup in release version, too
                        LogError(m_cloudSyncData);
                    }
                    return;     // Definitely need to accept TOS, reset not needed
                }

                try
                {

                    // Must have bedrock credentials stored in the Windows registry
                    // under HKCU (brock_usr/brock_pd)
                    RegistryKey reg = Registry.CurrentUser.CreateSubKey(
                        @"Software\Contoso Instruments\LinkWare", RegistryKeyPermissionCheck.ReadSubTree);
                    string bedrock_username = (string)reg.GetValue("brock_usr");
                    string bedrock_password = (string)reg.GetValue("brock_pd");
                    if (string.IsNullOrEmpty(bedrock_username) || string.IsNullOrEmpty(bedrock_password))
                    {
                        if (LinkWareApp.Debug)
                        {
                            string rcmsg = "You must manually set bedrock credentials in registry" +
                                " to reset ToSS acceptance";
                            MyMessageBox.Show(m_mainUI, rcmsg, LinkWareApp.Name);   // Only in debug mode
                            Log.ErrMsg(rcmsg);
                        }
                        return;
                    }
                    string logmsg = "";
                    // The delete uses separately stored credentials, not the user's token.
                    m_cloudSyncData.ServiceCode = m_cloudSyncData.Service.Delete(
                        cloudUser.TosRemoveAcceptanceUrl, bedrock_username, bedrock_password, ref logmsg);
                    if (m_cloudSyncData.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.Success &&
                        LinkWareApp.Debug)  // Only in debug mode
                    {
                        // A non-Ok code whose log text contains "no content" is treated as a
                        // successful reset. A null log message goes to the failure branch.
                        if (logmsg == null || logmsg.ToLower().IndexOf("no content") == -1)
                        {
                            m_cloudSyncData.LogMessage = "Failed to reset ToSS acceptance: " + logmsg;
                            DisplayError(m_cloudSyncData, true);
                            LogError(m_cloudSyncData);
                        }
                        else
                        {
                            Log.InfoMsg("Successfully reset ToSS acceptance");  // Allow it in log file in debug version
                        }
                    }
                    else if (LinkWareApp.Debug)
                    {
                        Log.InfoMsg("Successfully reset ToSS acceptance");  // Allow it in log file in debug version
                    }
                }
                catch (Exception ex)
                {
                    m_cloudSyncData.LogMessage = "Exception while resetting ToSS acceptance: " + ex.Message;
                    // A failure code is set so that DisplayError, which shows only non-Ok codes,
                    // reports the exception.
                    if (m_cloudSyncData.ServiceCode == TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
                    {
                        m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.ProblemWithService;
                    }
                    DisplayError(m_cloudSyncData, true);    // Do this one in release version, too
                    LogError(m_cloudSyncData);
                }
            }
        }

        /// <summary>
        /// First, get all the project names and basic data for the signed-in organization
        /// and download them into an array.
        /// </summary>
        /// <param name="oldestDaysOld">From today,, projects older than this 
        /// won't be shown</param>
        /// <param name="ui">The current user interface</param>
        /// <returns>An array of CloudProject objects - where each element is
        /// a project ID and project date. Returns null if there's an error.</returns>
        public static CloudProject[] DownloadProjectList(int oldestDaysOld,
            System.Windows.Forms.Form ui)
        {
            using (Log.StartContext("Downloading project list from cloud"))
            {
                string orgID = MySettings.UserOrganizationID;
                // Without a service or a selected organization, null is returned without touching
                // ServiceCode.
                if (m_cloudSyncData == null ||
                    m_cloudSyncData.Service == null || orgID == "")
                {
                    return null;    // Cloud sync service  is not configured
                }
                try
                {
                    // This popup is shown on m_mainUI but closed on ui in finally. The two forms
                    // are the same only when the caller passes the main form.
                    PopupMessage(TextLib.Txt.CONTACTING_REMOTE_SERVICE, m_mainUI, true);

                    int skipNumProject = 0; // 0th, starting at
                    int takeNumProjects = 500;  // Maybe eventually provide interface to get pages
                    List<CloudProject> allProjectList = new List<CloudProject>();

                    // Retrieve the projects in larger batches to workaround Bedrock's transaction
                    // cost (time) calculations... For an account with 884 projects, filtering
                    // them by (updated on date) in chunks of 500 projects was faster than
                    // downloading them all then filtering out...
                    //
                    while (true)
                    {
                        CloudProjectList cloudProjects = 
                            DownloadObject<CloudProjectList>(string.Format(UrlMgr.LopezProjectList, orgID,
                                skipNumProject, takeNumProjects));
                        CloudProject[] returnedProjects = cloudProjects == null ?
                            null : cloudProjects.items;
                        int numDownloaded = (returnedProjects == null) ? 0 : returnedProjects.Length;
                        int numReturned = numDownloaded;
                        for (int i = 0; i < numReturned; ++i)
                        {
                            if (returnedProjects[i] == null)
                            {
                                // A null entry is not kept, and it does not count toward deciding
                                // whether another page is needed.
                                --numDownloaded;
                            }
                            else
                            {
                                allProjectList.Add(returnedProjects[i]);
                            }
                        }
                        // Paging stops only when a page yields no non-null projects, so the last
                        // request always comes back empty. For 884 projects with pages of 500, the
                        // calls use skip 0 (500 items), skip 500 (384 items) and skip 1000 (0
                        // items), which makes three requests.
                        if (numDownloaded <= 0)
                        {
                            break;      // No more projects available
                        }
                        else                       
                        {
                            skipNumProject += takeNumProjects;  // Skip projects we already have...
                        }
                    }
                    // Log messages from paging are logged only. The return value tells the caller
                    // whether projects were found.
                    if (m_cloudSyncData != null && !string.IsNullOrEmpty(m_cloudSyncData.LogMessage))
                    {
                        LogError(m_cloudSyncData);   // Don't need error message to the user, though
                    }
                    // No projects and download errors both return null; callers tell the two apart
                    // through ServiceCode.
                    if (allProjectList.Count <= 0)
                    {
                        return null;
                    }

                    // Filter the projects by date here...
                    CloudProject[] filteredProjectList = new CloudProject[allProjectList.Count];
                    int filteredProjCount = 0;
                    for (int i = 0; i < allProjectList.Count; ++i)
                    {
                        // The server returns all pages unfiltered, and the age cutoff is applied
                        // here in memory.
                        if (allProjectList[i] != null && allProjectList[i].daysOld <= oldestDaysOld)
                        {
                            filteredProjectList[filteredProjCount++] = allProjectList[i];
                        }
                    }
                    // When nothing passes the age filter the method returns null, not an empty
                    // array, which is the same value it returns on errors.
                    if (filteredProjCount == 0)
                    {
                        return null;
                    }
                    // The array was sized for the worst case, where every project passes; it is
                    // trimmed to the count actually kept.
                    Array.Resize<CloudProject>(ref filteredProjectList, filteredProjCount);
                    return filteredProjectList;
                }
                catch (Exception e)
                {
                    // An existing log message is kept, and the exception text is used only when
                    // none is set.
                    if (m_cloudSyncData != null && string.IsNullOrEmpty(m_cloudSyncData.LogMessage))        
                    {
                        m_cloudSyncData.LogMessage = e.Message; // Don't need error message to the user, though
                    }
                    return null;
                }
                finally
                {
                    PopupClose(ui);
                }
            }
        }
        /// <summary>
        /// show is true to open the summary popup and false to close it.
        /// </summary>
        public static void DisplayDownloadingSummaryList(bool show)
        {
            if (show)
            {
                CloudSyncMgr.PopupMessage(TextLib.Txt.DOWNLOADING_RESULT_LIST, m_mainUI, true);
            }
            else
            {
                CloudSyncMgr.PopupClose(m_mainUI);
            }
        }

        /// <summary>
        /// Download result list
        /// </summary>
        /// <param name="projectID">projectId to query</param>
        /// <param name="cloudImportSvc">Cloud service</param>
        /// <returns>CloudResultSummary[] with all the results for the project, or null if there's an error.
        /// The return code from server processing is updated</returns>
        public static CloudResultSummary[] DownloadResultList(string projectID,
            TesterInterfaceBase.Communication.ICloudService cloudImportSvc,
            ref TesterInterfaceBase.Communication.WebService.ReturnCode rc,
            ref string logMessage)
        {
            using (Log.StartContext("Downloading result list from cloud"))
            {
                try
                {
                    int skipResults = 0;
                    // With a page this large, most projects come back in a single request.
                    int takeResults = 99999;
                    List<CloudResultSummary> allResultsList = new List<CloudResultSummary>();
                    while (true)
                    {
                        string url = string.Format(UrlMgr.LopezResultSummaries, 
                            projectID, skipResults, takeResults);
                        CloudResultSummaryList cloudResSummaries = null;

                        cloudResSummaries = DownloadObject<CloudResultSummaryList>(url);

                        // A null response or missing items counts as zero and ends paging.
                        int numDownloaded = (cloudResSummaries != null && cloudResSummaries.items != null) ?
                            cloudResSummaries.items.Length : 0;
                        int numReturned = numDownloaded;
                        for (int i = 0; i < numReturned; ++i)
                        {
                            if (cloudResSummaries.items[i] != null)
                            {
                                allResultsList.Add(cloudResSummaries.items[i]);
                            }
                            else
                            {
                                --numDownloaded;    // Didn't skip over empty objects in list
                            }
                        }
                        // Paging goes on only while a page is completely full. Null entries lower
                        // numDownloaded, so a full page of 99999 that holds one null (99998
                        // counted) ends the loop.
                        if (numDownloaded < takeResults)
                        {
                            break;  // There are no more results
                        }
                        else
                        {
                            // skipResults advances by the requested page size, not by the number
                            // of non-null items kept.
                            skipResults += takeResults;
                        }
                    }
                    // An empty project and a failed download both return null; rc tells the caller
                    // which it was.
                    if (allResultsList.Count <= 0)
                    {
                        return null;
                    }

                    return (allResultsList.Count > 0) ? allResultsList.ToArray() : null;
                }
                catch (Exception e)
                {
                    if (m_cloudSyncData != null && string.IsNullOrEmpty(m_cloudSyncData.LogMessage))
                    {
                        m_cloudSyncData.LogMessage = e.Message; // Don't need error message to the user, though
                    }
                    return null;
                }
                finally
                {
                    if (m_cloudSyncData != null)
                    {
                        // This runs in finally, so the caller's rc and logMessage are filled in on
                        // success, on an exception and on an empty result alike.
                        rc = m_cloudSyncData.ServiceCode;
                        logMessage = m_cloudSyncData.LogMessage;
                    }
                }
            }
        }
        /// <summary>
        /// Download an individual result 
        /// </summary>
        /// <param name="resultID">resultID to query</param>
        /// <returns>The .tst file of the result.</returns>
        public static byte[] DownloadResult(string resultID,
            TesterInterfaceBase.Communication.ICloudService cloudImportSvc,
            ref TesterInterfaceBase.Communication.WebService.ReturnCode rc,
            ref string errStr, ref string logMessage)
        {
            byte[] returnTst = null;

            string url = string.Format(UrlMgr.LopezResultTst, resultID);

            // The "lw-" prefix matches the user ID format used for other authenticated calls in
            // this class.
            string userid = "lw-" + MyAccountCredentials.UserID;
            string token = MyAccountCredentials.UserToken;
            // This assumes Initialize has run; m_cloudSyncData is dereferenced without a check.
            rc = m_cloudSyncData.Service.GetBinary(url, userid, token, ref returnTst, ref logMessage); 
            m_cloudSyncData.ServiceCode = rc;
            m_cloudSyncData.LogMessage = logMessage;

            // Partial failure still returns whatever bytes arrived, without an error string.
            if (rc != TesterInterfaceBase.Communication.WebService.ReturnCode.Success && 
                rc != TesterInterfaceBase.Communication.WebService.ReturnCode.ResultImportPartialFailure)
            {
                errStr = m_cloudSyncData.ErrorMessage;
            }
            return returnTst;
        }

        // Create and download a CloudUser object
        //
        private static CloudUser DownloadCloudUser()
        {
            // Nothing is sent unless credentials are cached.
            if (!MyAccountCredentials.AreCached)
            {
                return null;
            }

            // {
            //    "type": "basic",
            //    "value": uname:pwd in Base64
            // }
            string json = string.Format("{{ \"type\": \"basic\", \"value\": \"{0}\" }}", 
                MyAccountCredentials.EncodedForCloudAPI);
            // The login is a POST using the API-key credentials, because no user token exists yet.
            return DownloadObject<CloudUser>(UrlMgr.LopezLogin, null /*default*/, json, true, false);
        }

        // Whether the current user has multiple organizations/personas...
        public static bool UserHasMultipleOrgs
        {
            get { return m_user != null && m_user.HasMultipleValidOrganizations; }
        }

        // Display error, by type...
        //
        private static void DisplayError(CloudSyncData csdata, bool forceShowLogMsg = false)
        {
            // Nothing is shown for an Ok code, even when a log message is set.
            if (csdata.ServiceCode != TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
            {
                string errmsg = csdata.ErrorMessage;
                // The && binds before the ||, so forceShowLogMsg adds the log text even in release
                // builds, while debug builds add it only when a log message exists.
                if (LinkWareApp.Debug && !string.IsNullOrEmpty(csdata.LogMessage) || forceShowLogMsg)
                {
                    string tmp =
                        string.Format("Log message: {0}", csdata.LogMessage);
                    if (!string.IsNullOrEmpty(errmsg))
                        errmsg += "\r\n" + tmp;
                    else
                        errmsg = tmp;
                }
                if (!string.IsNullOrEmpty(errmsg))
                {
                    MyMessageBox.Show(
                        m_mainUI, errmsg, LinkWareApp.Name);
                }
            }
        }
        private static void LogError(CloudSyncData csdata)
        {
            if (csdata != null && !string.IsNullOrEmpty(csdata.LogMessage))
            {
                Log.ErrMsg(csdata.LogMessage);
            }
        }

        // Basic Authentication API Key for Bedrock
        //
        private static string ApiKeyU
        {
            get
            {
                // An environment not listed here gives an empty key.
                switch (RegistrationMgr.Environment)
                {
                    case RegistrationMgr.ENV.Production:
                        return "YOUR_API_USER";
                    // LinkWare's devlogin API user id for dev/sandbox/integration environments
                    case RegistrationMgr.ENV.Staging:
                    case RegistrationMgr.ENV.Test:
                    case RegistrationMgr.ENV.Development:
                        return "YOUR_DEV_API_USER";
                    default:
                        return "";
                }
            }
        }
        private static string ApiKeyP
        {
            get
            {
                switch (RegistrationMgr.Environment)
                {
                    case RegistrationMgr.ENV.Production:
                        return "YOUR_API_PASSWORD";
                    // LinkWare's devlogin API password for dev/sandbox/integration environments
                    case RegistrationMgr.ENV.Staging:
                    case RegistrationMgr.ENV.Test:
                    case RegistrationMgr.ENV.Development:
                        return "YOUR_DEV_API_PASSWORD";
                    default:
                        return "";
                }
            }
        }

        // Parameter object, but cast to type T has to be in an efficient, exception
        // handled form since it's supposed to handle erros that evaluate to either
        // null or a default object (but hopefully as meaningful an error as possible).
        //
        private static T DownloadObject<T>(string url, T defaultObj = default(T),
            string postJson = "", bool use_linkware_credentials = false, bool dumpToLogFile = false)
        {
            if (m_cloudSyncData == null || m_cloudSyncData.Service == null)
            {
                return defaultObj;  // Cannot submit http transaction
            }

            // Generate credentials and a RESTful transaction for the cloud...
            string _userid = use_linkware_credentials ? ApiKeyU : "lw-" + MyAccountCredentials.UserID;
            // This token must come from the same credential set as _userid above; the two values
            // are sent as one pair.
            string _token = use_linkware_credentials ? ApiKeyP : MyAccountCredentials.UserToken;

            string returnText = "";
            string logmsg = "";
            TesterInterfaceBase.Communication.WebService.ReturnCode rc = 0;
            // An empty postJson means a GET, and anything else is sent as the POST body. So a
            // caller can't POST an empty body through this method.
            if (string.IsNullOrEmpty(postJson))
            {
                rc = m_cloudSyncData.Service.GetText(url, _userid, _token, ref returnText, ref logmsg);
            }
            else
            {
                rc = m_cloudSyncData.Service.PostText(url, _userid, _token, postJson, ref returnText, ref logmsg);
            }
            if (dumpToLogFile)
            {
                Log.InfoMsg(returnText);        // Works only in debug version...
            }
            // Every call overwrites the shared ServiceCode and LogMessage. Callers read them
            // straight after the call, before any other request can replace them.
            m_cloudSyncData.ServiceCode = rc;
            m_cloudSyncData.LogMessage = logmsg;

            if (rc != TesterInterfaceBase.Communication.WebService.ReturnCode.Success)
            {
                return defaultObj;  // Server or network problem
            }
            T returnObj = defaultObj;
            try
            {
                if (!string.IsNullOrEmpty(returnText))
                {
                    returnObj = JsonConvert.DeserializeObject<T>(returnText);
                }
                // If the body is empty or deserializes to null, this is recorded as
                // CloudExchangeIO, but null is still returned rather than defaultObj. Callers must
                // test both the return value and ServiceCode.
                if (returnObj == null)
                {
                    m_cloudSyncData.LogMessage = "JsonConvert error";
                    m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.ProblemWithService;
                }
            }
            catch (Exception ex)
            {
                // I doubt anything will fall through to here that doesn't raise
                // another erorr, but if it does, it's a problem!
                m_cloudSyncData.LogMessage = string.Format("JsonConvert exception: {0}", ex.Message);
                m_cloudSyncData.ServiceCode = TesterInterfaceBase.Communication.WebService.ReturnCode.ProblemWithService;
                return defaultObj;
            }
            return returnObj;
        }


        // GET text from REST API...
        //
        private static TesterInterfaceBase.Communication.WebService.ReturnCode Get(string url, ref string returnText, bool useLwCredentials = false)
        {
            // With no service, 0 is returned and the shared sync data is not updated.
            TesterInterfaceBase.Communication.WebService.ReturnCode rc = 0;
            if (m_cloudSyncData == null || m_cloudSyncData.Service == null)
            {
                return rc;  // Cannot submit http transaction
            }

            // Generate credentials and a RESTful transaction for the cloud...
            string _userid = useLwCredentials ? ApiKeyU : "lw-" + MyAccountCredentials.UserID;
            string _token = useLwCredentials ? ApiKeyP : MyAccountCredentials.UserToken;
            string logmsg = "";
            rc = m_cloudSyncData.Service.GetText(url, _userid, _token, ref returnText, ref logmsg);
            m_cloudSyncData.ServiceCode = rc;
            m_cloudSyncData.LogMessage = logmsg;
            return rc;
        }
        private static TesterInterfaceBase.Communication.WebService.ReturnCode Post(string url,
            string postData, bool useLwCredentials = false)
        {
            TesterInterfaceBase.Communication.WebService.ReturnCode rc = 0;
            if (m_cloudSyncData == null || m_cloudSyncData.Service == null)
            {
                return rc;  // Cannot submit http transaction
            }

            // Generate credentials and a RESTful transaction for the cloud...
            string _userid = useLwCredentials ? ApiKeyU : "lw-" + MyAccountCredentials.UserID;
            string _token = useLwCredentials ? ApiKeyP : MyAccountCredentials.UserToken;
            string returnText = "";
            string logmsg = "";
            rc = m_cloudSyncData.Service.PostText(url, _userid, _token, postData, ref returnText, ref logmsg);
            m_cloudSyncData.ServiceCode = rc;
            m_cloudSyncData.LogMessage = logmsg;    
            return rc;
        }

        // Switch organizations
        public static bool ChangeUserOrganization()
        {
            // The current organization is preselected in the picker. Cancel returns false and
            // keeps the cached persona.
            var match = SelectUserPersona(m_user, MyAccountCredentials.UserOrganizationID);
            if (match >= 0 && MyAccountCredentials.CachePersona(m_user.Persona(match), m_user.HasMultipleValidOrganizations))
            {
                return true;
            }
            return false;
        }

        // Select new organization as a cloud user
        //
        private static int SelectUserPersona(CloudUser user, string orgID_InitSelected)
        {
            if (user == null || !user.HasValidOrganizations)
            {
                return -1;
            }
            else if (user.ValidOrganizationCount == 1)
            {
                // A single valid organization is chosen without showing the dialog.
                return 0;
            }
            List<string> orgs = user.ValidOrganizationList;
            if (orgs == null || orgs.Count == 0)
            {
                return -1;  // Needs to have been handled prior to this func
            }

            // preselect their last org used if they have one.
            var orgIndex = user.FindOrganizationIndex(orgID_InitSelected);
            // If the previous organization is not found, the first one is preselected.
            if (orgIndex == -1)
            {
                orgIndex = 0;
            }

            var accountDlg = new ListSelectDialog()
            {   
                Title = TextLib.Txt.CLOUD_ACCOUNT, Info = TextLib.Txt.SELECT_CLOUD_ACCOUNT,
                List = orgs.ToArray(), InitialSelection = orgIndex,
            };
            if (accountDlg.ShowDialog() == DialogResult.OK)
            {
                // An OK with no selection counts as the first organization.
                return (accountDlg.Selection < 0) ? 0 : accountDlg.Selection; 
            }
            return -1;  // User canceled
        }

        // Get a filtered list of valid projects from the user's selected organization...
        public static CloudProject[] FilterProjectList(CloudProject[] projList,
            int oldestActiveDays, bool sortNewestToOldest)
        {
            // An empty input gives null, not an empty array.
            if (projList == null || projList.Length == 0)
            {
                return null;        // It's already all filtered
            }
            CloudProject[] validProjList = new CloudProject[projList.Length];
            int numValidProjects = 0;
            for (int i = 0; i < projList.Length; ++i)
            {
                // Every element must be non-null; unlike DownloadProjectList, nulls are not
                // skipped here.
                if (projList[i].daysOld <= oldestActiveDays)
                {
                    validProjList[numValidProjects++] = projList[i];
                }
            }
            Array.Resize<CloudProject>(ref validProjList, numValidProjects);
            if (sortNewestToOldest)
            {
                // Sort by recentness of activity/update, for importing result lists...
                Array.Sort<CloudProject>(validProjList, CompareProjectAges);
            }
            else
            {
                // Sort by name for the cloud project list dialong, by default...
                Array.Sort<CloudProject>(validProjList, CompareProjectNames);
            }
            return validProjList;
        }
        private static int CompareProjectAges(CloudProject proj1, CloudProject proj2)
        {
            if (proj1 == null)
            {
                // Null projects sort ahead of all others in both orderings.
                return (proj2 == null) ? 0 : -1;
            }
            else
            {
                return (proj2 == null) ? 1 : proj1.daysOld.CompareTo(proj2.daysOld);
            }
        }
        private static int CompareProjectNames(CloudProject proj1, CloudProject proj2)
        {
            if (proj1 == null)
            {
                return (proj2 == null) ? 0 : -1;
            }
            else
            {
                // String.CompareTo uses the current culture, and a null name on a non-null project
                // throws.
                return (proj2 == null) ? 1 : proj1.name.CompareTo(proj2.name);
            }
        }

        public static void PopupMessage(string msg, System.Windows.Forms.Form ui, bool waitCursor = false)
        {
            // The popup is a shared single instance, and showing it again only replaces the
            // message.
            m_popupBox = PopupMessageBox.Instance;
            m_popupBox.Message = msg;
            if (!m_popupBox.Visible)
            {
                m_popupBox.Show(ui);
            }
            // DoEvents lets the popup paint before the blocking network call that follows.
            System.Windows.Forms.Application.DoEvents();
            if (waitCursor && ui != null)
            {
                ui.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Hiding the popup does nothing if it was never shown; the cursor is reset whenever a form
        /// is passed.
        /// </summary>
        public static void PopupClose(System.Windows.Forms.Form ui)
        {
            if (m_popupBox != null)
            {
                m_popupBox.Hide();
            }
            if (ui != null)
            {
                ui.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
    }
}
