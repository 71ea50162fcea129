/*
 * Builds and shows the installer's modal message dialog. The private constructor lays out the
 * icon, the message label and one button per answer passed in, and the static Show and ShowYesNo
 * methods create the form, show it modally and dispose it when it closes. Show also echoes the
 * text to the console first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Autoinstaller_2008
{
    /// <summary>
    /// The installer's message dialog: an icon, the text, and OK or Yes and No.
    /// </summary>
    public class MyMessageBox : Form
    {
        public Label text;

        private MyMessageBox(string message, Icon icon, params DialogResult[] answers)
        {
            BackColor = Color.FromArgb(74, 78, 89);
            BackgroundImage = Properties.Resources.main_background;
            BackgroundImageLayout = ImageLayout.Stretch;
            Font = new Font("Arial", 8.25F);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 170);
            Text = "Certificate Installer";
            var picture = new PictureBox { Image = icon.ToBitmap(), Location = new Point(16, 20), Size = new Size(32, 32), BackColor = Color.Transparent };
            text = new Label { Text = message, Location = new Point(60, 20), Size = new Size(340, 100), ForeColor = Color.FromArgb(218, 220, 228), BackColor = Color.Transparent };
            Controls.Add(picture);
            Controls.Add(text);
            // Right-aligns the buttons in 100-pixel slots (90 wide plus a 10 gap). Two answers
            // start at 420 - 200 = 220, which puts buttons at 220 and 320, and the last one ends
            // at 410.
            int left = ClientSize.Width - 100 * answers.Length;
            foreach (DialogResult answer in answers)
            {
                var button = new MyButton
                {
                    Text = answer.ToString(), DialogResult = answer, Location = new Point(left, 128), Size = new Size(90, 33),
                    BackgroundImage = Properties.Resources.button_normal, BackgroundImageLayout = ImageLayout.Stretch,
                    FlatStyle = FlatStyle.Flat, ForeColor = Color.FromArgb(218, 220, 228)
                };
                button.FlatAppearance.BorderSize = 0;
                Controls.Add(button);
                // Only the first button becomes the AcceptButton, so Enter picks OK or Yes.
                AcceptButton = AcceptButton ?? button;
                left += 100;
            }
            // Width and Height equal the client size here because the form has no border, so the
            // clipped region rounds the dialog's own corners.
            Region = Program.CreateRegion(Width, Height, 5);
        }

        public static void Show(string text, bool success)
        {
            Program.WriteLine(text);
            using (var box = new MyMessageBox(text, success ? SystemIcons.Information : SystemIcons.Error, DialogResult.OK))
                box.ShowDialog();
        }

        public static void Show(string text)
        {
            // A message shown without a success flag gets the error icon.
            Show(text, false);
        }

        public static DialogResult ShowYesNo(string text)
        {
            // Any other result, such as Cancel from closing the window, counts as No.
            using (var box = new MyMessageBox(text, SystemIcons.Question, DialogResult.Yes, DialogResult.No))
                return box.ShowDialog() == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
        }
    }
}
