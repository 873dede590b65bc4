using System;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// The program's message box. Boxes without an owner are shown over the main window, and a call
    /// from a worker thread is passed to the thread that called Init (the main window's thread).
    /// </summary>
    public static class MyMessageBox
    {
        static Control m_uiControl;

        /// <summary>
        /// Called once by the main window when it loads, on its own thread.
        /// </summary>
        public static void Init()
        {
            m_uiControl = LinkWareApp.MF;
        }

        public static DialogResult Show(string text)
        {
            return Show(null, text, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Control ui = m_uiControl;
            if (ui != null && !ui.IsDisposed && ui.IsHandleCreated && ui.InvokeRequired)
            {
                // A worker thread: the box is shown by the main window's thread.
                return (DialogResult)ui.Invoke(new Func<DialogResult>(() => Show(owner, text, caption, buttons, icon)));
            }
            if (owner == null && ui != null && !ui.IsDisposed && ui.Visible)
            {
                owner = ui;
            }
            return owner != null ? MessageBox.Show(owner, text, caption, buttons, icon) : MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
