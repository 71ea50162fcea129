using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autoinstaller_2008;
using Xunit;

namespace Autoinstaller.Tests
{
    public class DcvTests
    {
        [Fact]
        public void DCV_list_shows_the_domains_their_status_and_the_hashes()
        {
            Ui.Sta(() =>
            {
                // Moving localhost:8081 to 8091 is why the single row of order 1001 reads
                // localhost:8091.
                using (new StandIn(8091))
                using (var dialogs = new Dialogs())
                {
                    var dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1001");
                    // Rows formats each item as "domain | status", so this checks both that order
                    // 1001 has exactly one domain and what its status text is.
                    Assert.Equal(new[] { "localhost:8091 | No Domain Control Validation method selected" }, Ui.Rows(dcv));
                    // The hash boxes are read through their private fields, and the expected
                    // strings are compared exactly as given.
                    Assert.Equal("faae2618858b0a3a444d7c802230c705", Ui.Get<TextBox>(dcv, "tB_md5").Text);
                    Assert.Equal("06b14118f908f4c158ed11345929f913ee1078e5816319067ae942e8ccb7beb6", Ui.Get<TextBox>(dcv, "tB_sha256").Text);

                    // Reopening with order 1002 gives a three-row list, and Skip(1) leaves the
                    // statuses of the second and third rows.
                    dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1002");
                    Assert.Equal(new[] { "Email validation chosen for Domain Control Validation", "Validated" },
                                 Ui.List(dcv).Items.Cast<ListViewItem>().Skip(1).Select(i => i.SubItems[1].Text));

                    Form1.sOrder = "9999";
                    Ui.Call(dcv, "Complete_DCV_Form_Load", null, null);
                    Assert.StartsWith("Getting DCV details error. ", dialogs.Messages.Single());
                    Assert.EndsWith(" Order 9999", dialogs.Messages.Single());
                }
            });
        }

        [Fact]
        public void Selecting_a_domain_fills_its_addresses_and_stored_method()
        {
            Ui.Sta(() =>
            {
                // Port 8092 is moved as well here, so order 1002's second local domain appears as
                // localhost:8092.
                using (new StandIn(8091, 8092))
                using (new Dialogs())
                {
                    var dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1002");
                    // Select pumps the message loop, so the selection handler has filled panel1
                    // before the assertions read it.
                    Ui.Select(dcv, "www.sample-site.example");
                    var panel = Ui.Get<Panel>(dcv, "panel1");
                    // The panel's controls are compared in order, headings and addresses together,
                    // so any change in layout order fails this.
                    Assert.Equal(new[] { "Registered Email Addresses (from WHOIS)", "hostmaster@sample-site.example", "Level 1 Email Addresses", "admin@www.sample-site.example",
                                         "Level 2 Email Addresses", "admin@sample-site.example", "webmaster@sample-site.example" },
                                 panel.Controls.Cast<Control>().Select(c => c.Text));
                    // Single fails if no address or more than one address is checked.
                    Assert.Equal("admin@sample-site.example", panel.Controls.OfType<RadioButton>().Single(r => r.Checked).Text);
                    Assert.True(Ui.Get<RadioButton>(dcv, "type_email").Checked);

                    Ui.Select(dcv, "localhost:8092");
                    Assert.True(Ui.Get<RadioButton>(dcv, "type_alternative").Checked);
                    Assert.True(Ui.Get<RadioButton>(dcv, "radioButton2").Checked);

                    // SignInTests expects this row to read "Validated", and here the form is
                    // expected to lock both the method choice and the submit button.
                    Ui.Select(dcv, "shop.sample-site.example");
                    Assert.True(Ui.Get<RadioButton>(dcv, "cname_radioButton").Checked);
                    Assert.False(Ui.Get<GroupBox>(dcv, "gB_types").Enabled);
                    Assert.False(Ui.Get<Button>(dcv, "button_submit").Enabled);

                    // A reply without the stored method of a row: no address is chosen, so the first one is.
                    Ui.Get<Hashtable>(dcv, "t").Remove("storedEmail_2");
                    // Selecting the row again rebuilds the panel from the changed table.
                    Ui.Select(dcv, "www.sample-site.example");
                    Assert.Equal("hostmaster@sample-site.example", panel.Controls.OfType<RadioButton>().Single(r => r.Checked).Text);
                }
            });
        }

        [Fact]
        public void Submit_for_all_sets_the_method_of_every_domain()
        {
            Ui.Sta(() =>
            {
                using (new StandIn(8091, 8092))
                using (var dialogs = new Dialogs())
                {
                    var dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1002");
                    Ui.Select(dcv, "www.sample-site.example");
                    // The type and the CNAME option are both set by hand before submitting, as a
                    // user would pick them.
                    Ui.Get<RadioButton>(dcv, "type_alternative").Checked = true;
                    Ui.Get<RadioButton>(dcv, "cname_radioButton").Checked = true;
                    Ui.Click(dcv, "button_submit_for_all");
                    // Splitting on the phrase with option 0 (None) gives one more piece than the
                    // phrase occurs; for example "a changed successfully. b changed successfully."
                    // gives 3 pieces and a count of 2. Here the single message must name three
                    // changes.
                    Assert.Equal(3, dialogs.Messages.Single().Split(new[] { "changed successfully." }, 0).Length - 1);
                    // The first two rows take the new method, while the row that was already
                    // validated keeps its status.
                    Assert.Equal(new[] { "CNAME CSR Hash chosen for Domain Control Validation.", "CNAME CSR Hash chosen for Domain Control Validation.", "Validated" },
                                 Ui.List(dcv).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                }
            });
        }

        [Fact]
        public void Submit_without_a_chosen_address_stops_the_progress_window()
        {
            Ui.Sta(() =>
            {
                using (new StandIn(8091))
                using (var dialogs = new Dialogs())
                {
                    var dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1001");
                    // Choosing the email type and unchecking every address leaves no address to
                    // submit.
                    Ui.Get<RadioButton>(dcv, "type_email").Checked = true;
                    foreach (RadioButton radio in Ui.Get<Panel>(dcv, "panel1").Controls.OfType<RadioButton>())
                        radio.Checked = false;
                    Ui.Click(dcv, "button_submit");
                    Assert.Equal("Error", dialogs.Messages.Single());
                    // An empty OwnedForms shows that the progress window opened for the submit was
                    // closed again.
                    Assert.Empty(dcv.OwnedForms);
                }
            });
        }

        [Fact]
        public void Email_method_then_its_code_validates_the_domain()
        {
            Ui.Sta(() =>
            {
                // The server is kept in a variable because its printed verification code is needed
                // below.
                using (var server = new StandIn(8091))
                using (var dialogs = new Dialogs())
                {
                    var dcv = Ui.OpenDcv("sample_user", "Passw0rd", "1001");
                    Ui.Get<RadioButton>(dcv, "type_email").Checked = true;
                    Ui.Get<Panel>(dcv, "panel1").Controls.OfType<RadioButton>().Single(r => r.Text == "owner@localhost").Checked = true;
                    Ui.Click(dcv, "button_submit");
                    // Messages[0] must be the exact success text, including its two trailing line
                    // breaks.
                    Assert.Equal("Domain Control Validation method for localhost:8091 changed successfully.\r\n\r\n", dialogs.Messages[0]);
                    Assert.Equal("localhost:8091 | Verification email sent to owner@localhost", Ui.Rows(dcv).Single());

                    var code = Ui.Get<TextBox>(dcv, "tB_Code");
                    // With the code box still empty, the send button is expected to be disabled.
                    Assert.False(Ui.Get<Button>(dcv, "button_send").Enabled);
                    code.Text = "WRONG123";
                    Ui.Click(dcv, "button_send");
                    Assert.Equal("Error submitting DCV code. The verification code is not valid.", dialogs.Messages[1]);
                    code.Text = server.Code("localhost:8091");
                    Ui.Click(dcv, "button_send");
                    Assert.Equal("Verification Code has been uploaded successfully", dialogs.Messages[2]);
                    Assert.Equal("localhost:8091 | Validated", Ui.Rows(dcv).Single());
                }
            });
        }

        /// <summary>
        /// Reads the red component of the top-left pixel, which is enough to tell the button's
        /// state images apart; the cast throws if the background image is not a Bitmap.
        /// </summary>
        private static int Shade(Control control)
        {
            return ((Bitmap)control.BackgroundImage).GetPixel(0, 0).R;
        }

        [Fact]
        public void Buttons_swap_their_images_and_windows_drag_by_their_title()
        {
            Ui.Sta(() =>
            {
                var login = new Login_Form();
                var button = Ui.Get<MyButton>(login, "button1");
                // A left press at (10, 4) with one click and no wheel delta, reused for every
                // raised event.
                var press = new MouseEventArgs(MouseButtons.Left, 1, 10, 4, 0);
                // Raise calls the virtual On... handlers, so MyButton's overrides run and swap the
                // background image on enter, press and release.
                Ui.Raise(button, "OnMouseEnter", press);
                Assert.Equal(135, Shade(button));
                Ui.Raise(button, "OnMouseDown", press);
                Assert.Equal(90, Shade(button));
                Ui.Raise(button, "OnMouseUp", press);
                Assert.Equal(110, Shade(button));
                // button2 is read as a plain Button field but still shows its own image on hover.
                Ui.Raise(Ui.Get<Button>(login, "button2"), "OnMouseEnter", press);
                Assert.Equal(205, Shade(Ui.Get<Button>(login, "button2")));

                // A DCV window built with "0" and never shown is enough to test its title label.
                var dcv = new Complete_DCV_Form("0");
                foreach (var form in new Form[] { login, dcv })
                {
                    var title = Ui.Get<Label>(form, form == login ? "label4" : "label5");
                    Ui.Raise(title, "OnMouseDown", press);
                    Ui.Raise(title, "OnMouseMove", press);
                    // After a press at (10, 4) on the label and a move, the form must sit so that
                    // the press point stays under the cursor; for example, a cursor at (500, 300)
                    // with the label at (20, 0) puts the form at (470, 296).
                    Assert.Equal(new Point(Control.MousePosition.X - 10 - title.Left, Control.MousePosition.Y - 4 - title.Top), form.Location);
                }
            });
        }
    }
}
