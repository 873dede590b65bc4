// Stand-in for Microsoft.WindowsAPICodePack's taskbar progress (Windows only, not served), written from the
// program's callers. There is no Windows taskbar on this platform: IsPlatformSupported is false, and every caller
// checks it before touching Instance.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
  public enum TaskbarProgressBarState
  {
    NoProgress,
    Indeterminate,
    Normal
  }

  public class TaskbarManager
  {
    private static TaskbarManager s_instance;

    private TaskbarManager()
    {
    }

    public static bool IsPlatformSupported
    {
      get { return false; }
    }

    public static TaskbarManager Instance
    {
      get
      {
        if (!IsPlatformSupported)
          throw new System.PlatformNotSupportedException("There is no Windows taskbar on this platform.");
        return s_instance ?? (s_instance = new TaskbarManager());
      }
    }

    public void SetProgressState(TaskbarProgressBarState state)
    {
    }

    public void SetProgressValue(int currentValue, int maximumValue)
    {
    }
  }
}
