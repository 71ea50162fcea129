using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autoinstaller_2008;
using Xunit;

namespace Autoinstaller.Tests
{
    /// <summary>
    /// The verification file jobs, on order 1002's HTTP CSR Hash domain served by a loopback web server.
    /// </summary>
    public class FileTests
    {
        private static void WithHttpRow(bool validFileFirst, Action<Complete_DCV_Form, FileServer, Dialogs, string> test)
        {
            Ui.Sta(() =>
            {
                using (var web = new FileServer())
                using (new StandIn(8091, web.Port))
                using (var dialogs = new Dialogs())
                {
                    // The file name is fixed, and the tests only compare against it.
                    string file = web.Folder + "/.well-known/pki-validation/2BB20922C9C3C1712A80E285CAD17C49.txt";
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    // When true, a file with a hash line and a second line is in place before the
                    // window loads.
                    if (validFileFirst)
                        File.WriteAllText(file, "afd42da05121be9b530ec86ee880b665da46590e29f98bb5fdc22ee521bf21af\r\ncomodoca.com");
                    // The window is opened only after the file is written, because loading it
                    // starts the file check.
                    var dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1002");
                    Ui.Select(dcv, web.Domain);
                    test(dcv, web, dialogs, file);
                }
            });
        }

        private static string Status(Complete_DCV_Form dcv)
        {
            return Ui.List(dcv).SelectedItems[0].SubItems[1].Text;
        }

        [Fact]
        public void Check_file_tells_missing_wrong_format_and_valid_under_the_created_name()
        {
            WithHttpRow(false, (dcv, web, dialogs, file) =>
            {
                // The check started on load runs in the background, so the test polls until the
                // row reports the missing file.
                Ui.WaitFor(() => Status(dcv).EndsWith("Verification file not found."));
                // A single line without the second one is served, but it is not in the expected
                // format.
                File.WriteAllText(file, "afd42da05121be9b530ec86ee880b665da46590e29f98bb5fdc22ee521bf21af");
                // The click handler is called directly, with null sender and arguments.
                Ui.Call(dcv, "button_check_file_click", null, null);
                Assert.EndsWith("Verification file present.", Status(dcv));
                Assert.StartsWith("Verification file present but it is not in the correct format.", dialogs.Messages.Single());
                // A bare LF line break between the two lines is accepted too.
                File.AppendAllText(file, "\ncomodoca.com");
                // Checked again on the same host: each check must give its connection back.
                for (int i = 0; i < 3; i++)
                {
                    Ui.Call(dcv, "button_check_file_click", null, null);
                    Assert.EndsWith("File verification successful.", Status(dcv));
                }
                // After a successful check, the combined create-and-submit button is expected to
                // be disabled.
                Assert.False(Ui.Get<Button>(dcv, "create_and_submit_button").Enabled);
            });
        }

        [Fact]
        public void Loading_the_list_checks_the_file_of_every_HTTP_hash_row()
        {
            // The check runs in a background worker, which must leave the row to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                WithHttpRow(true, (dcv, web, dialogs, file) =>
                    Ui.WaitFor(() => Status(dcv) == "HTTP CSR Hash chosen for Domain Control Validation. Verification file present and has correct format."));
            }
            finally
            {
                // Reset in finally, so the strict cross-thread check never carries into later
                // tests, even when this one fails.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        [Fact]
        public void Create_file_writes_it_in_the_picked_folder_and_asks_before_replacing_it()
        {
            WithHttpRow(false, (dcv, web, dialogs, file) =>
            {
                // The folder dialog picks the served folder and clicks OK.
                dialogs.Folder = web.Folder;
                Ui.Click(dcv, "create_file_button");
                Assert.StartsWith("Verification file saved to " + web.Folder, dialogs.Messages.Single());
                Assert.EndsWith("File verification successful.", Status(dcv));
                Ui.Call(dcv, "Complete_DCV_Form_Load", null, null);
                Assert.Equal("Validated", Status(dcv));

                // A marker line shows whether the second create overwrote the file.
                File.AppendAllText(file, "\r\nkept");
                Ui.Click(dcv, "create_file_button");
                // The confirmation gets the default Answer, OK rather than Yes, and the file keeps
                // its marker.
                Assert.Equal("Are you sure you want to replace this verification file?", dialogs.Messages.Last());
                Assert.EndsWith("kept", File.ReadAllText(file));
            });
        }

        [Fact]
        public void Create_file_goes_to_the_IIS_site_of_the_domain()
        {
            // A made-up Windows folder holding only the IIS configuration directory; windir is
            // pointed at it so applicationHost.config is found there.
            string windir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), config = windir + "/system32/inetsrv/config";
            Directory.CreateDirectory(config);
            Environment.SetEnvironmentVariable("windir", windir);
            try
            {
                WithHttpRow(false, (dcv, web, dialogs, file) =>
                {
                    // One site named after the served domain, whose root virtual directory takes
                    // {0} as its physical path.
                    string site = "<configuration><system.applicationHost><sites><site name=\"" + web.Domain + "\"><application path=\"/\">" +
                                  "<virtualDirectory path=\"/\" physicalPath=\"{0}\" /></application></site></sites></system.applicationHost></configuration>";
                    File.WriteAllText(config + "/applicationHost.config", string.Format(site, web.Folder));
                    // No folder is set on Dialogs, so the file can only reach the served folder
                    // through the site config.
                    Ui.Click(dcv, "create_file_button");
                    Assert.True(File.Exists(file));
                    Assert.EndsWith("File verification successful.", Status(dcv));

                    // A site folder that can't be made: the message, and no progress window left.
                    File.WriteAllText(config + "/applicationHost.config", string.Format(site, file));
                    // Yes answers any confirmation that comes up, so the create goes on to fail.
                    dialogs.Answer = DialogResult.Yes;
                    Ui.Click(dcv, "create_file_button");
                    Assert.StartsWith("Can't create file.", dialogs.Messages.Last());
                    Assert.Empty(dcv.OwnedForms);
                });
            }
            finally
            {
                // Removes the variable again, in finally, so later tests don't see it.
                Environment.SetEnvironmentVariable("windir", null);
            }
        }

        [Fact]
        public void Create_file_and_submit_creates_the_file_then_submits_the_method()
        {
            WithHttpRow(false, (dcv, web, dialogs, file) =>
            {
                dialogs.Folder = web.Folder;
                // Set before the combined button is clicked.
                Ui.Get<RadioButton>(dcv, "radioButton3").Checked = true;
                Ui.Click(dcv, "create_and_submit_button");
                Assert.True(File.Exists(file));
                Assert.Equal("Domain Control Validation method for " + web.Domain + " changed successfully.\r\n\r\n", dialogs.Messages.Last());
                // After the submit, the row shows Validated.
                Assert.Equal("Validated", Status(dcv));
            });
        }
    }
}
