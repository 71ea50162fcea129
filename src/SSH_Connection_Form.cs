/*
 * Collects host, user and password and opens the shared SSH connection through
 * Remote_Server_Tools, closing with OK only once Connect has succeeded. get_host_root then uses
 * that open connection to find a site's DocumentRoot in the remote Apache configuration. The title
 * label drags the borderless window, and the close button's hover images swap on mouse enter and
 * leave.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common_Tools;

namespace Autoinstaller_2008
{
    /// <summary>
    /// Connection dialog of the /remote start: OK once the SSH connection to the remote Linux
    /// server is open, Ignore from the close button.
    /// </summary>
    public class SSH_Connection_Form : Form
    {
        public TextBox host;
        public TextBox user;
        public TextBox pass;
        private MyButton button1;
        private Button button2;
        private Label label4;
        private Panel panel1;

        public SSH_Connection_Form()
        {
            InitializeComponent();
            Region = Program.CreateRegion(Width, Height, 5);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // "host" or "host:port"; the port is 22 unless given.
            string[] parts = host.Text.Trim().Split(':');
            try
            {
                // int.Parse is inside the try, so a port that is not a number is reported like any
                // other connection failure.
                Remote_Server_Tools.Connect(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 22, user.Text.Trim(), pass.Text);
            }
            catch (Exception ex)
            {
                Program.AddToLog("SSH connection error. " + ex.Message);
                MyMessageBox.Show("Can't connect to " + host.Text + ". " + ex.Message, false);
                // The dialog stays open after a failure, so the user can correct the fields and
                // try again.
                return;
            }
            Program.is_remote = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The DocumentRoot of the remote Apache virtual host whose ServerName or ServerAlias is
        /// the domain, or null where none is.
        /// </summary>
        public static string get_host_root(string domain)
        {
            // Joins every enabled site file into one text. The 2>/dev/null hides errors from a
            // missing folder, which then gives fewer lines or none.
            string sites = Remote_Server_Tools.ssh.RunCommand("cat /etc/apache2/sites-enabled/* /etc/httpd/conf.d/*.conf 2>/dev/null").Result;
            string root = null;
            bool named = false;
            foreach (string line in sites.Split('\n'))
            {
                string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string directive = words.Length > 0 ? words[0].ToLower() : "";
                // Each new VirtualHost block resets the root and the name match, so a DocumentRoot
                // from one block never pairs with a name from another.
                if (directive.StartsWith("<virtualhost"))
                {
                    root = null;
                    named = false;
                }
                else if (directive == "documentroot" && words.Length > 1)
                    root = words[1].Trim('"');
                else if (directive == "servername" || directive == "serveralias")
                    named |= words.Skip(1).Any(name => string.Equals(name, domain, StringComparison.OrdinalIgnoreCase));
                else if (directive == "</virtualhost>" && named && root != null)
                    return root;
            }
            // Only a block that matched the domain, has a DocumentRoot and reaches its closing tag
            // returns a root, and the first such block wins. For example, ServerName example.org
            // and DocumentRoot "/var/www/ex" give /var/www/ex for EXAMPLE.ORG.
            return null;
        }

        bool isMouseDown = false;
        Point mouseOffset;
        private void label4_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Stores the negated cursor position within the form, which is the position within the
            // label plus the label's offset. With the label at (8,9) and a press at (20,5), the
            // offset is (-28,-14).
            mouseOffset = new Point(-e.X - label4.Left, -e.Y - label4.Top);
            isMouseDown = true;
        }

        private void label4_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
                return;
            Point mousePos = Control.MousePosition;
            mousePos.Offset(mouseOffset.X, mouseOffset.Y);
            // Adding that offset to the screen cursor keeps the grabbed point under the mouse.
            // With the cursor at (500,300), the form moves to (472,286).
            Location = mousePos;
        }

        private void label4_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                isMouseDown = false;
        }

        private void button2_MouseLeave(object sender, EventArgs e)
        {
            button2.BackgroundImage = Properties.Resources.ButtonCloseAlone_normal;
        }

        private void button2_MouseEnter(object sender, EventArgs e)
        {
            button2.BackgroundImage = Properties.Resources.ButtonCloseAlone_hover;
        }

        private void InitializeComponent()
        {
            host = new TextBox { Location = new Point(108, 20), Size = new Size(213, 20), TabIndex = 0 };
            user = new TextBox { Location = new Point(108, 52), Size = new Size(213, 20), TabIndex = 1 };
            pass = new TextBox { Location = new Point(108, 84), Size = new Size(213, 20), TabIndex = 2, PasswordChar = '*' };
            panel1 = new Panel
            {
                BackgroundImage = Properties.Resources.window_background, BackgroundImageLayout = ImageLayout.Stretch,
                ForeColor = Color.Black, Location = new Point(6, 36), Size = new Size(371, 120)
            };
            panel1.Controls.AddRange(new Control[] { host, user, pass });
            string[] captions = { "Host[:port]", "Username", "Password" };
            for (int i = 0; i < captions.Length; i++)
                panel1.Controls.Add(new Label { Text = captions[i], Location = new Point(10, 22 + 32 * i), Size = new Size(92, 14), TextAlign = ContentAlignment.TopRight, BackColor = Color.Transparent });
            label4 = new Label
            {
                BackColor = Color.Transparent, Font = new Font("Arial", 8.25F, FontStyle.Bold), Image = Properties.Resources.pelrevo_title,
                ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(8, 9), Size = new Size(326, 15),
                Text = "Certificate Installer - Remote server     ", TextAlign = ContentAlignment.MiddleRight
            };
            label4.MouseDown += label4_MouseDown;
            label4.MouseMove += label4_MouseMove;
            label4.MouseUp += label4_MouseUp;
            button2 = new Button
            {
                BackgroundImage = Properties.Resources.ButtonCloseAlone_normal, DialogResult = DialogResult.Ignore, FlatStyle = FlatStyle.Flat,
                Location = new Point(337, 1), Size = new Size(38, 22), TabIndex = 4
            };
            button2.FlatAppearance.BorderSize = 0;
            button2.MouseEnter += button2_MouseEnter;
            button2.MouseLeave += button2_MouseLeave;
            button1 = new MyButton
            {
                BackgroundImage = Properties.Resources.button_normal, BackgroundImageLayout = ImageLayout.Stretch, FlatStyle = FlatStyle.Flat,
                Location = new Point(280, 165), Size = new Size(90, 33), TabIndex = 3, Text = "Connect"
            };
            button1.FlatAppearance.BorderSize = 0;
            button1.Click += button1_Click;
            AcceptButton = button1;
            BackColor = Color.FromArgb(74, 78, 89);
            BackgroundImage = Properties.Resources.main_background;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(381, 205);
            Controls.AddRange(new Control[] { label4, button2, panel1, button1 });
            Font = new Font("Arial", 8.25F);
            ForeColor = Color.FromArgb(218, 220, 228);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Remote server";
        }
    }
}
