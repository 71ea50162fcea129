/*
 * Shows a borderless "please wait" window over an owner form, and SetText updates it while long
 * work runs on the UI thread. Start and Stop share the static window, so only one exists at a
 * time.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Autoinstaller_2008
{
    /// <summary>
    /// A small window over the owner that tells what the installer is doing while the work runs
    /// on the UI thread.
    /// </summary>
    public static class ShowProgress
    {
        private static Form window;
        private static Label label;

        public static void Start(Form owner)
        {
            // Closes any earlier window, so only one exists at a time.
            Stop();
            label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Please wait..." };
            window = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, Size = new Size(300, 60), BackColor = Color.FromArgb(236, 237, 240),
                StartPosition = FormStartPosition.Manual, Owner = owner,
                Location = new Point(owner.Left + (owner.Width - 300) / 2, owner.Top + (owner.Height - 60) / 2)
            };
            window.Controls.Add(label);
            window.Show();
            // Paints at once, because the busy UI thread will not process paint messages until the
            // work ends.
            window.Refresh();
        }

        public static void SetText(string text)
        {
            if (window == null)
                return;
            label.Text = text;
            window.Refresh();
        }

        public static void Stop()
        {
            if (window == null)
                return;
            window.Close();
            // Clearing the field makes later SetText and Stop calls do nothing.
            window = null;
        }
    }
}
