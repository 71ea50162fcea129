/*
 * Tests the sign-in dialog in its username and voucher modes, either through Program.Main with
 * queued Dialogs steps or on a Login_Form shown directly. Fill types the fields and clicks the
 * sign-in button, leaving the order box alone when no order is given, as in voucher mode where it
 * is hidden. Successful runs end by closing the DCV window with its close button so that Main
 * returns. Runs with mistakes check the recorded messages and that the dialog keeps no result.
 */
using System.Linq;
using System.Windows.Forms;
using Autoinstaller_2008;
using Xunit;

namespace Autoinstaller.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Voucher codes the tests use, one expected to lead to a single order and the other to
        /// two.
        /// </summary>
        private const string OneOrderVoucher = "0123456789ABCDEF0123456789ABCDEF", TwoOrderVoucher = "FEDCBA9876543210FEDCBA9876543210";

        private static void Fill(Login_Form login, string user, string pass, string order = null)
        {
            login.login.Text = user;
            login.pass.Text = pass;
            // A null order skips the order box.
            if (order != null)
                login.order.Text = order;
            Ui.Click(login, "button1");
        }

        [Fact]
        public void Start_shows_the_sign_in_dialog_and_its_close_button_ends_the_program()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (new Dialogs().On<Login_Form>(login =>
                {
                    Assert.True(login.order.Visible);
                    Assert.Equal("Username", login.label1.Text);
                    // button2 closes the dialog without signing in.
                    Ui.Click(login, "button2");
                }))
                    Program.Main(new string[0]);
                // After Main returns, no visible form may remain.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible);
            });
        }

        [Fact]
        public void Username_sign_in_opens_the_DCV_window_of_the_order()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (new Dialogs()
                    .On<Login_Form>(login => Fill(login, "sample_user", "Passw0rd", "1002"))
                    .On<Complete_DCV_Form>(dcv =>
                    {
                        // The list fills after the window shows, so the test waits for all three
                        // rows.
                        Ui.WaitFor(() => Ui.List(dcv).Items.Count == 3);
                        Assert.Equal("shop.sample-site.example | Validated", Ui.Rows(dcv)[2]);
                        // button3 closes the window, which lets Main return.
                        Ui.Click(dcv, "button3");
                    }))
                    Program.Main(new string[0]);
                // The session id from the server is kept in Form1.
                Assert.NotEqual("", Form1.saspSessionID);
            });
        }

        [Fact]
        public void Username_sign_in_mistakes_keep_the_dialog_open()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (var dialogs = new Dialogs())
                {
                    var login = new Login_Form();
                    login.Show();
                    Application.DoEvents();
                    // Each bad field gives its own message; "10" is rejected as an order number.
                    Fill(login, "user", "Passw0rd", "1002");
                    Fill(login, "sample_user", "Passw0rd", "10");
                    Assert.Equal(new[] { "The value of Username is missing or invalid.", "The value of Order is missing or invalid." }, dialogs.Messages);

                    Fill(login, "sample_user", "wrong", "1002");
                    Assert.Equal("Wrong username or password.", dialogs.Messages[2]);
                    // After a wrong password, the password box is cleared and the order is kept.
                    Assert.Equal(new[] { "", "1002" }, new[] { login.pass.Text, login.order.Text });

                    Fill(login, "sample_user", "Passw0rd", "9999");
                    // For an order the server doesn't know, the password stays and the dialog
                    // keeps no result.
                    Assert.Equal("Please enter valid Order Number.", dialogs.Messages[3]);
                    Assert.Equal("Passw0rd", login.pass.Text);
                    Assert.Equal(DialogResult.None, login.DialogResult);
                    Assert.False(Program.exisiting_user);

                    // An unreachable server: its error is shown and the cursor comes back.
                    Program.URL = "http://localhost:" + Ui.FreePort();
                    Fill(login, "sample_user", "Passw0rd", "1002");
                    // Counting non-empty messages allows for any connection error text; the error
                    // must be the fifth message.
                    Assert.Equal(5, dialogs.Messages.Count(m => m.Length > 0));
                    // The default cursor must be back after the failure.
                    Assert.Equal(Cursors.Default, login.Cursor);
                    Assert.Equal(DialogResult.None, login.DialogResult);
                }
            });
        }

        [Fact]
        public void Voucher_of_one_order_signs_in_to_that_order()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (new Dialogs()
                    .On<Login_Form>(login =>
                    {
                        // Voucher mode hides the order box and renames the first label.
                        Assert.False(login.order.Visible);
                        Assert.Equal("Voucher Code", login.label1.Text);
                        Fill(login, OneOrderVoucher, "VC123456");
                    })
                    .On<Complete_DCV_Form>(dcv =>
                    {
                        Ui.WaitFor(() => Ui.List(dcv).Items.Count == 1);
                        // Default ports are used, so the voucher's order shows localhost:8083
                        // unchanged.
                        Assert.Equal("localhost:8083", Ui.List(dcv).Items[0].Text);
                        Ui.Click(dcv, "button3");
                    }))
                {
                    Program.Main(new[] { "/voucher" });
                }
            });
        }

        [Fact]
        public void Voucher_of_several_orders_lists_them_and_comes_back_in_username_mode()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (var dialogs = new Dialogs()
                    .On<Login_Form>(login => Fill(login, TwoOrderVoucher, "VC654321"))
                    .On<Login_Form>(login =>
                    {
                        // After listing both orders, the dialog comes back in username mode with
                        // the voucher, the verification code and the first order filled in.
                        Assert.Equal(new[] { TwoOrderVoucher, "VC654321", "1001", "Username" },
                                     new[] { login.login.Text, login.pass.Text, login.order.Text, login.label1.Text });
                        // Resubmits the fields as filled; with a null order the box keeps 1001.
                        Fill(login, login.login.Text, login.pass.Text);
                    })
                    .On<Complete_DCV_Form>(dcv =>
                    {
                        Ui.WaitFor(() => Ui.List(dcv).Items.Count == 1);
                        Assert.Equal("localhost:8081", Ui.List(dcv).Items[0].Text);
                        Ui.Click(dcv, "button3");
                    }))
                {
                    Program.Main(new[] { "/voucher" });
                    // Read after Main returns; the first message lists the voucher's orders one
                    // per line.
                    Assert.Contains("1001\r\n1002", dialogs.Messages[0]);
                }
            });
        }

        [Fact]
        public void Voucher_mistakes_keep_the_dialog_open()
        {
            Ui.Sta(() =>
            {
                using (new StandIn())
                using (var dialogs = new Dialogs())
                {
                    // Set directly, as the /voucher argument would set it.
                    Program.voucher = true;
                    var login = new Login_Form();
                    login.Show();
                    Application.DoEvents();
                    Fill(login, "", "VC123456");
                    Fill(login, "0123456789", "VC123456");
                    Fill(login, OneOrderVoucher, "");
                    // Format mistakes leave voucher mode on.
                    Assert.True(Program.voucher);
                    Fill(login, OneOrderVoucher, "VC000000");
                    Assert.Equal(new[] { "Voucher Code is missing.", "Voucher Code has wrong format.", "Verification Code is missing or invalid.",
                                         "Wrong voucher code or verification code." }, dialogs.Messages);
                    Assert.Equal("", login.pass.Text);
                    // A wrong voucher pair clears the verification code and leaves voucher mode.
                    Assert.False(Program.voucher);
                    Assert.Equal(DialogResult.None, login.DialogResult);
                }
            });
        }
    }
}
