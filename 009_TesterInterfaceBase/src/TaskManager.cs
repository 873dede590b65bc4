using System.Threading;

namespace TesterInterfaceBase
{
public class TaskManager
{
	public delegate void ProcessUIEventsDelegate();
	public delegate void UpdateProgressDelegate(int progress, int maxValue, string info);

	private ProcessUIEventsDelegate m_processUIEvents;
	private UpdateProgressDelegate m_updateProgress;

	private bool m_processing;
	public bool m_cancelTask;
	private int m_progress;
	private int m_step;
	private int m_maxProgress;
	private string m_progressText;
	public int m_progressTemp;

	/// <summary>
	/// Started depends only on MaxProgress being nonzero, not on InProcess; ClearProgress makes it
	/// false again.
	/// </summary>
	public bool Started { get { return m_maxProgress != 0; } }

	// ========================================================
	// Maximum working progress value. Could be set in advance before starting task.
	// ========================================================
	public int MaxProgress
	{
		get
		{
			return m_maxProgress;
		}
		set
		{
			m_maxProgress = value;
		}
	}

	// ========================================================
	// Descriptive text to be used in task work progress monitor dialog.
	// ========================================================
	public string ProgressText
	{
		get
		{
			return m_progressText;
		}
		set
		{
			m_progressText = (value != null ? value : "");
		}
	}

	/// <summary>
	/// Initializes the task manager.
	/// </summary>
	public TaskManager()
	{
		m_processing = false;
		m_cancelTask = false;
		m_processUIEvents = null;
		m_updateProgress = null;
		m_progressText = "";
	}

	/// <summary>
	/// Starts the task.
	/// </summary>
	public void StartingTask(int maxProgress, int step)
	{
		m_processing = true;
		// Starting resets both progress values so a previous run's position is not reported.
		m_progressTemp = m_progress = 0;
		m_step = step;
		m_maxProgress = maxProgress;
		UpdateProgress(0);
	}

	// ========================================================
	// Resets indication of a work progress.
	// ========================================================
	public void ClearProgress()
	{
		m_maxProgress = m_step = 0;
		UpdateProgress(0);
	}

	// ========================================================
	// Finalizes the task.
	// ========================================================
	public void StoppedTask()
	{
		m_processing = false;
	}
		
	// ========================================================
	// Checks if the task is running.
	// ========================================================
	public bool InProcess
	{
		get
		{
			return m_processing;
		}
	}

	// ========================================================
	// Checks if the task is canceled.
	// Sets the task status to be canceled or not.
	// ========================================================
	public bool Canceled 
	{
		get
		{
			return m_cancelTask;
		}
		// Setting Canceled either way also marks the task as no longer processing; clearing the
		// flag does not restart it.
		set
		{
			m_cancelTask = value;
			m_processing = false;
		}
	}

	// ========================================================
	// Set to static method to be invoked by some form.
	// ========================================================
	public void SetProcessEventsDelegate(ProcessUIEventsDelegate d)
	{
		m_processUIEvents = d;
	}

	// ========================================================
	// Process message queue.
	// ========================================================
	public void ProcessEvents()
	{
		// Without a registered delegate this does nothing, so a task loop still runs without a UI.
		if (m_processUIEvents != null)
			m_processUIEvents();
	}

	// ========================================================
	// Set to static method to be invoked by some form.
	// ========================================================
	public void SetUpdateProgressDelegate(UpdateProgressDelegate d)
	{
		m_updateProgress = d;
	}

	// ========================================================
	// Checks if the work progress is aligned with temporary progress value.
	// ========================================================
	public void CheckTempProgress()
	{
		if (m_progressTemp != m_progress)
		{
			UpdateProgress(m_progressTemp);
		}
	}

	// ========================================================
	// Updates work progress of the task.
	// ========================================================
	public void UpdateProgress(int progress)
	{
		// Both values are kept equal after an explicit update so CheckTempProgress does not report
		// it twice.
		m_progressTemp = m_progress = progress;
		if (m_updateProgress != null)
			m_updateProgress(progress, m_maxProgress, m_progressText);
	}

	// ========================================================
	// Updates work progress of the task with additional text.
	// ========================================================
	public void UpdateProgress2(int progress, string info)
	{
		m_progressTemp = m_progress = progress;
		if (m_updateProgress != null)
			m_updateProgress(progress, m_maxProgress, info);
	}

	// ========================================================
	// Updates work progress of the task by step.
	// ========================================================
	public void IncrementProgress()
	{
		// Adds the step set by StartingTask; after ClearProgress the step is 0 and this reports
		// without moving. Nothing caps progress at MaxProgress.
		m_progress += m_step;
		m_progressTemp = m_progress;
		if (m_updateProgress != null)
			m_updateProgress(m_progress, m_maxProgress, m_progressText);
	}

	// ========================================================
	// Delay for specified amount of milliseconds.
	// ========================================================
	public static void Delay(int milliSeconds)
	{
		// Blocks the calling thread; on the UI thread nothing repaints during the delay.
		Thread.Sleep(milliSeconds);
	}

}
}
