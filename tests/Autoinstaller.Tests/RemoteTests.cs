/*
 * Runs the program in remote mode against a real SSH server on localhost:2222 as user dcvtest, so
 * these tests depend on that machine setup. Connect fills in and submits the SSH connection form.
 * The tests cover a /remote start through that form, finding a domain's document root over SSH,
 * and where a remote create puts the verification file.
 */
using System.IO;
using System.Windows.Forms;
using Autoinstaller_2008;
using Common_Tools;
using Xunit;

namespace Autoinstaller.Tests
{
    /// <summary>
    /// Remote mode against the sshd, user and Apache site file that tests/sshd-setup.sh makes.
    /// </summary>
    public class RemoteTests
    {
        private static void Connect(SSH_Connection_Form form, string password)
        {
            // Every test connects to the same host and account.
            form.host.Text = "localhost:2222";
            form.user.Text = "dcvtest";
            form.pass.Text = password;
            Ui.Click(form, "button1");
        }

        [Fact]
        public void Remote_start_connects_first_and_a_wrong_password_keeps_the_dialog()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (var dialogs = new Dialogs())
                {
                    // The first step tries a wrong password and then the right one in the same
                    // dialog; the second step closes the sign-in dialog.
                    dialogs.On<SSH_Connection_Form>(form =>
                    {
                        Connect(form, "wrong");
                        Assert.StartsWith("Can't connect to localhost:2222. ", dialogs.Messages[0]);
                        Assert.False(Program.is_remote);
                        Connect(form, "dcvtest-pass");
                    }).On<Login_Form>(login => Ui.Click(login, "button2"));
                    Program.Main(new[] { "/remote" });
                }
                // Checked after Main returns, once the connection has set the remote values.
                Assert.True(Program.is_remote);
                Assert.Equal("/tmp/dcvtest/", Remote_Server_Tools.linux_user_temp_dir);
            });
        }

        [Fact]
        public void Host_root_is_the_document_root_of_the_site_that_names_the_domain()
        {
            // Connects directly through the static helper, without the form.
            Remote_Server_Tools.Connect("localhost", 2222, "dcvtest", "dcvtest-pass");
            Assert.Equal("/home/dcvtest/www", SSH_Connection_Form.get_host_root("localhost:8083"));
            Assert.Null(SSH_Connection_Form.get_host_root("nosuch.example"));
        }

        [Fact]
        public void Remote_create_writes_the_file_in_the_document_root_or_the_user_temp_folder()
        {
            Ui.Sta(() =>
            {
                using (new FileServer(8083, "/home/dcvtest/www"))
                using (new StandIn(8084))
                using (var dialogs = new Dialogs())
                {
                    // Removes any .well-known folder left in the document root by an earlier run.
                    if (Directory.Exists("/home/dcvtest/www/.well-known"))
                        Directory.Delete("/home/dcvtest/www/.well-known", true);
                    Remote_Server_Tools.Connect("localhost", 2222, "dcvtest", "dcvtest-pass");
                    // Set directly, as a /remote start would after connecting.
                    Program.is_remote = true;
                    var dcv = Ui.OpenDcv("second_user", "Secret123", "2001");
                    Ui.Click(dcv, "create_file_button");
                    Assert.Equal("Verification file created /home/dcvtest/www/CBDB41298BAC44D95DDBF085FA853407.txt", dialogs.Messages[0]);
                    Assert.EndsWith("File verification successful.", Ui.List(dcv).Items[0].SubItems[1].Text);

                    // Order 1001's domain, localhost:8084, has no site, so its file is expected
                    // under the user temp folder.
                    dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1001");
                    Ui.Click(dcv, "create_file_button");
                    // The content is the hash text DcvTests expects for order 1001, followed by a
                    // second line.
                    Assert.Equal("06b14118f908f4c158ed11345929f913ee1078e5816319067ae942e8ccb7beb6\r\ncomodoca.com",
                                 File.ReadAllText("/tmp/dcvtest/localhost:8084/dcv/.well-known/pki-validation/FAAE2618858B0A3A444D7C802230C705.txt"));
                }
            });
        }
    }
}
