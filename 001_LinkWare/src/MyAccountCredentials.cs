/*
 * Keeps account credentials in MySettings. The password and cloud token are encrypted with Windows
 * DPAPI for the current user and stored as base64, then decrypted on read to build base64
 * 'name|password' or 'name:password' strings. The cloud persona's identity is cached alongside
 * them and compared with personas returned by the service. Device login values are read from app
 * config, AES-decrypted and appended to MySettings.lstDeviceCredentials. lwCredentialManager keeps
 * tester PINs in the Windows Credential Manager, keyed by serial number.
 */
using CredentialManagement;
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LinkWare
{
	public static class MyAccountCredentials
	{
		/// <summary>
		/// Only checks that both settings are non-empty, not that the stored password still
		/// decrypts.
		/// </summary>
		public static bool AreCached
		{
			get
			{
				if (string.IsNullOrEmpty(MySettings.UserName)) return false;
				if (string.IsNullOrEmpty(MySettings.UserPW)) return false;
				return true;
			}
		}
		/// <summary>
		/// The token is checked in its stored, encrypted form.
		/// </summary>
		public static bool CloudPersonaCached
		{
			get
			{
				if (string.IsNullOrEmpty(MySettings.CloudUserToken)) return false;
				if (string.IsNullOrEmpty(UserID)) return false;
				if (string.IsNullOrEmpty(UserOrganizationID)) return false;
				return true;
			}
		}

		public static string UserName
		{
			get { return MySettings.UserName; }
		}
		public static string UserID
		{
			get { return MySettings.UserID; }
		}
		public static string UserToken
		{
			get
			{
				// Any failure, such as bad base64 or DPAPI refusing data protected under another
				// user, yields an empty string.
				try
				{
					byte[] decrypted = ProtectedData.Unprotect(Convert.FromBase64String(MySettings.CloudUserToken), null, DataProtectionScope.CurrentUser);
					return Encoding.Unicode.GetString(decrypted);
				}
				catch (Exception) { }
				return "";
			}
		}
		public static string UserFirstName
		{
			get { return MySettings.UserFirstName; }
		}
		public static string UserOrganization
		{
			get { return MySettings.UserOrganization; }
			set { MySettings.UserOrganization = value; }
		}
		public static string UserOrganizationID
		{
			get { return MySettings.UserOrganizationID; }
		}
		public static bool UserHasManyOrgs
		{
			get { return MySettings.UserHasManyOrgs; }
		}

		public static string EncodedForRegService
		{
			get
			{
				if (!AreCached) return "";

				// Unlike EncodedForCloudAPI, decryption errors here are not caught and reach the
				// caller.
				byte[] decrypted = ProtectedData.Unprotect(Convert.FromBase64String(MySettings.UserPW), null, DataProtectionScope.CurrentUser);
				string decryptedPW = Encoding.Unicode.GetString(decrypted);

				string combinedUserPW = MySettings.UserName + "|" + decryptedPW;
				return Convert.ToBase64String(Encoding.UTF8.GetBytes(combinedUserPW));
			}
		}

		/// <summary>
		/// Example: name 'user' and password 'pw' give 'user:pw', which encodes as 'dXNlcjpwdw=='.
		/// A password that fails to decrypt clears the cache and returns an empty string.
		/// </summary>
		public static string EncodedForCloudAPI
		{
			get
			{
				if (!AreCached) return "";
				try
				{
					byte[] decrypted = ProtectedData.Unprotect(Convert.FromBase64String(MySettings.UserPW), null, DataProtectionScope.CurrentUser);
					string decryptedPW = Encoding.Unicode.GetString(decrypted);

					string combinedUserPW = MySettings.UserName + ":" + decryptedPW;
					return Convert.ToBase64String(Encoding.UTF8.GetBytes(combinedUserPW));
				}
				catch
				{
					ClearCache();
					return "";
				}

			}
		}

		public static void Cache(string userName, string password)
		{
			if (string.IsNullOrEmpty(userName)) return;
			if (string.IsNullOrEmpty(password)) return;

			MySettings.UserName = userName;
			// The password is protected as UTF-16 bytes, matching the Encoding.Unicode decode in
			// the readers. An empty name or password leaves the settings unchanged.
			MySettings.UserPW = Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(password), null, DataProtectionScope.CurrentUser));
		}

		// true if persona was valid and cached
		public static bool CachePersona(CloudPersona persona, bool hasMultipleOrgs)
		{
			// if any part of the persona is missing, do not save
			if (persona == null) return false;
			if (string.IsNullOrEmpty(persona.remember_token)) return false;
			if (string.IsNullOrEmpty(persona.id)) return false;
			CloudOrganization org = persona.organization;
			if (org == null) return false;
			if (string.IsNullOrEmpty(org.id)) return false;

			// All checks run before any write, and a failed token encryption returns before the
			// other settings change, so no partial persona is stored.
			try
			{
				MySettings.CloudUserToken = Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(persona.remember_token), null, DataProtectionScope.CurrentUser));
			}
			catch (Exception) { return false; }
			MySettings.UserID = persona.id;
			MySettings.UserOrganizationID = org.id;
			MySettings.UserFirstName = string.IsNullOrEmpty(persona.first_name) ? "" : persona.first_name;
			MySettings.UserOrganization = string.IsNullOrEmpty(org.name) ? "" : org.name;

			MySettings.UserHasManyOrgs = hasMultipleOrgs;

			return true;
		}

		public static bool IsSameAsCachedPersona(CloudPersona persona)
		{
			if (persona == null) return false;

			if (persona.id != UserID) return false;
			if (persona.organization == null) return false;
			if (persona.organization.id != UserOrganizationID) return false;
			// The stored token is decrypted again on every comparison.
			if (persona.remember_token != UserToken) return false;

			return true;
		}

		public static CloudPersona FindCachedPersona(CloudUser user)
		{
			if (user != null)
			{
				foreach (CloudPersona persona in user.ValidPersonaIterator())
				{
					// Returns the first valid persona that matches the cache, or null.
					if (IsSameAsCachedPersona(persona)) return persona;
				}
			}
			return null;
		}


		public static void ClearCache()
		{
			// UserName is kept; clearing the password alone is enough to make AreCached false.
			MySettings.UserPW = "";
			MySettings.CloudUserToken = "";
			MySettings.UserID = "";
			MySettings.UserFirstName = "";
			MySettings.UserOrganization = "";
			MySettings.UserOrganizationID = "";
			MySettings.UserHasManyOrgs = false;
		}

		public static void UpdateDevicesCrds()
		{
			try
			{
				//For LinkIQ
				string username = Decrypt(ConfigurationManager.AppSettings["LinkIQUsername"].ToString());
				string pwd = Decrypt(ConfigurationManager.AppSettings["LinkIQPassword"].ToString());
				string ppharse = Decrypt(ConfigurationManager.AppSettings["LinkIQPassPharse"].ToString());
				string pem = Decrypt(ConfigurationManager.AppSettings["LinkIQPEM"].ToString());

				// PrivateKey receives the PEM value and PassPhrase the PassPharse value.
				MySettings.lstDeviceCredentials.Add(new MySettings.DeviceCredentials()
				{
					Username = username,
					Password = pwd,
					DeviceName = "LinkIQ",
					PrivateKey = pem,
					PassPhrase = ppharse
				});

				//For Versiv
				string username2 = Decrypt(ConfigurationManager.AppSettings["VersivUsername"].ToString());
				string pwd2 = Decrypt(ConfigurationManager.AppSettings["VersivPassword"].ToString());
				string ppharse2 = Decrypt(ConfigurationManager.AppSettings["VersivPassPharse"].ToString());
				string pem2 = Decrypt(ConfigurationManager.AppSettings["VersivPEM"].ToString());

				MySettings.lstDeviceCredentials.Add(new MySettings.DeviceCredentials()
				{
					Username = username2,
					Password = pwd2,
					DeviceName = "Versiv",
					PrivateKey = pem2,
					PassPhrase = ppharse2
				});
			}
			catch (Exception) { }
		}

		public static string Decrypt(string cipherText)
		{
			string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
			// Maps spaces back to '+', so base64 text whose plus signs became spaces still
			// decodes.
			cipherText = cipherText.Replace(" ", "+");
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			using (Aes encryptor = Aes.Create())
			{
				Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
				// Key and IV come from one PBKDF2 stream, the first 32 bytes and then the next 16,
				// so this order must match the encrypting side.
				encryptor.Key = pdb.GetBytes(32);
				encryptor.IV = pdb.GetBytes(16);
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cs.Write(cipherBytes, 0, cipherBytes.Length);
						// Closing flushes the final padded block into the memory stream before
						// ToArray reads it.
						cs.Close();
					}
					// The plaintext is read as UTF-16, so the encrypting side must have used
					// Encoding.Unicode.
					cipherText = Encoding.Unicode.GetString(ms.ToArray());
				}
			}
			return cipherText;
		}
	}

	public static class lwCredentialManager
	{
		public static bool StoreCredentials(string SerialNumber, string PIN)
		{
			// The target 'LWPC-Versiv-' plus the serial number is the lookup key shared by all
			// three methods. LocalComputer persistence keeps the credential across logon sessions.
			Credential credential = new Credential
			{
				Target = "LWPC-Versiv-" + SerialNumber,
				Username = SerialNumber, Password = PIN,
				PersistanceType = PersistanceType.LocalComputer
			};
			// Saves the credential to the Windows Credential Manager
			return  credential.Save();
		}

		public static Credential RetriveCredentials(string SerialNumber)
		{
			// Create a Credential object to retrieve the credentials
			Credential retrievedCredential = new Credential { Target = "LWPC-Versiv-" + SerialNumber };
			// Load Credential data from the Windows Credential Store
			if (retrievedCredential.Load())
			{
				return retrievedCredential;
			}
			// Return null if credentials no longer exist
			return null;

		}

		public static bool DeleteCredentials(string SerialNumber)
		{
			// Create a Credential object to delete
			Credential credentialToDelete = new Credential
			{
				Target = "LWPC-Versiv-" + SerialNumber // Must match the original target
			};
			// Delete the credential from the Windows Credential Manager
			bool result = credentialToDelete.Delete();
			// Both outcomes show a message box before returning the Delete result.
			if (result) 
			{
				MyMessageBox.Show("Credential deleted successfully.");
				return result;
			}
			else
			{
				MyMessageBox.Show("Failed to delete credential or credential not found.");
				return result;
			}
			
		}
	}

}
