// Stand-in for CredentialManagement (a wrapper of the Windows credential store, not served), written from the
// program's callers. Each target is one file under the user's local application data, holding the user name and
// password encrypted for the current user with ProtectedData.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CredentialManagement
{
  public enum PersistanceType
  {
    LocalComputer
  }

  public class Credential
  {
    public string Target { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public PersistanceType PersistanceType { get; set; }

    private string FilePath
    {
      get
      {
        string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CredentialManagement");
        return Path.Combine(dir, Uri.EscapeDataString(Target) + ".cred");
      }
    }

    public bool Save()
    {
      try
      {
        byte[] data = Encoding.UTF8.GetBytes((Username ?? "") + "\n" + (Password ?? ""));
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllBytes(FilePath, ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public bool Load()
    {
      try
      {
        if (!File.Exists(FilePath)) return false;
        string data = Encoding.UTF8.GetString(ProtectedData.Unprotect(File.ReadAllBytes(FilePath), null, DataProtectionScope.CurrentUser));
        int split = data.IndexOf('\n');
        Username = data.Substring(0, split);
        Password = data.Substring(split + 1);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public bool Delete()
    {
      if (!File.Exists(FilePath)) return false;
      File.Delete(FilePath);
      return true;
    }
  }
}
