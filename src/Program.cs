using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Autoinstaller_2008
{
    /// <summary>
    /// Starts the installer and holds the state that the forms share.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Base address of the order server, from App.config.
        /// </summary>
        public static string URL = ConfigurationManager.AppSettings["URL"];

        /// <summary>
        /// Voucher mode for the sign-in dialog; set by the /voucher start and cleared after a voucher sign-in.
        /// </summary>
        public static bool voucher;
        public static bool exisiting_user;

        /// <summary>
        /// Set once the SSH connection of the /remote start is open.
        /// </summary>
        public static bool is_remote;

        private static readonly string log_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Autoinstaller.log");

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            voucher = args.Contains("/voucher");
            if (args.Contains("/remote") && new SSH_Connection_Form().ShowDialog() != DialogResult.OK)
                return;
            var login = new Login_Form();
            var answer = login.ShowDialog();
            // A voucher of several orders answers Retry: its orders are listed and the dialog comes
            // back in username mode with the first one filled in.
            while (answer == DialogResult.Retry)
            {
                MyMessageBox.Show("This voucher covers the orders:\r\n" + string.Join("\r\n", Form1.csvOrderListCache), true);
                voucher = false;
                Form1.sOrder = Form1.csvOrderListCache[0];
                answer = login.ShowDialog();
            }
            if (answer == DialogResult.OK)
                new Complete_DCV_Form(login.status).ShowDialog();
        }

        /// <summary>
        /// A rectangle of the given size with corners rounded by the given radius.
        /// </summary>
        public static Region CreateRegion(int width, int height, int radius)
        {
            var path = new GraphicsPath();
            int d = radius * 2;
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(width - d, 0, d, d, 270, 90);
            path.AddArc(width - d, height - d, d, d, 0, 90);
            path.AddArc(0, height - d, d, d, 90, 90);
            path.CloseFigure();
            return new Region(path);
        }

        public static void WriteLine(string text)
        {
            Console.WriteLine(text);
        }

        public static void WriteToLog(string text)
        {
            File.AppendAllText(log_file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }

        public static void AddToLog(string text)
        {
            WriteLine(text);
            WriteToLog(text);
        }
    }
}
