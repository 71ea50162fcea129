/*
 * Runs a borderless dialog for domain control validation. It loads each domain's validation status
 * from the server into a list, lets the user pick a method per domain (an email address from the
 * WHOIS or level lists, or an HTTP, HTTPS or CNAME hash method) and submits that choice. It can
 * also upload an emailed code, and write or check a verification text file under
 * .well-known/pki-validation on the site. Complete_DCV_Form_Load must run first: it fills the
 * shared reply table t, the multi flag and the MD5 and SHA256 fields, which selection handling,
 * file checks and the background workers all read later. Each submit or code upload ends by
 * calling the load again, so rows and t always reflect the latest server reply.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Common_Tools;
using Microsoft.Web.Administration;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;

namespace Autoinstaller_2008
{
    public class Complete_DCV_Form : Form
    {
        public string CN = "sample-site.example", state;
        /// <summary>
        /// MD5 and SHA256 are overwritten from every successful load reply. MD5.ToUpper() names the
        /// verification file and SHA256 is its first line. hash_method holds the text of the
        /// checked HTTP or HTTPS radio button and is set only in cname_radioButton_CheckedChanged.
        /// </summary>
        private string MD5 = "MD5OFCSR", hash_method, SHA256 = "SHA1OFCSR";
        /// <summary>
        /// Set to true by OnSubmit and button_send_Click once a request has been sent; it is
        /// public, so the code that opens this form can read it after the dialog closes.
        /// </summary>
        public bool refresh;
        /// <summary>
        /// Drag state shared by Form_MouseDown, Form_MouseMove and Form_MouseUp; the move handler
        /// acts only while isMouseDown is true.
        /// </summary>
        private Point mouseOffset;
        private Boolean isMouseDown;
        /// <summary>
        /// The last GET-DCV-LIST reply keyed by field name. fillEmails, button_check_file_click and
        /// BackgroundWorker1_RunWorkerCompleted read it later, so they see whatever the most recent
        /// load returned.
        /// </summary>
        private Hashtable t;
        /// <summary>
        /// True when the reply has a domainName_1 key; every per-domain key then ends in "_n" with
        /// n the 1-based row, so row 0 reads storedEmail_1 and row 2 reads storedEmail_3.
        /// </summary>
        private bool multi;

        private System.ComponentModel.IContainer components;
        private GroupBox gB_Alternative;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton cname_radioButton;
        private RadioButton type_email;
        private RadioButton type_alternative;
        private Button button_submit;
        private LinkLabel linkLabel1;
        private ToolTip toolTip1;
        private LinkLabel linkLabel2;
        private RadioButton type_other;
        private Panel panel1;
        private GroupBox validation_code_groupBox;
        private Button button_send;
        private TextBox tB_Code;
        private Label label5;
        private Label label6;
        private Button button3;
        private Panel panel2;
        private ListView domain_names_lv;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private GroupBox gB_types;
        private Button button_check_file;
        private Button create_and_submit_button;
        private Label label1;
        private Label label4;
        private TextBox tB_sha256;
        private TextBox tB_md5;
        private Button create_file_button;
        private Button button_submit_for_all;

        public Complete_DCV_Form(string state)
        {
            InitializeComponent();
            toolTip1.ToolTipTitle = "Alternative Methods of Domain Control Validation (DCV)" +
                                    "\nAll Pelrevo certificates must pass through DCV (Domain Control Validation) before they are issued. DCV is a mechanism used to prove ownership or control of a registered domain name.";
            Region = Program.CreateRegion(Width, Height, 5);
            panel2.Region = Program.CreateRegion(panel2.Width, panel2.Height, 5);
            // This only holds until the first row is selected, because
            // domain_names_SelectedIndexChanged sets the group's Enabled value again on every
            // selection change.
            validation_code_groupBox.Enabled = state == "1";
        }

        #region Radio buttons logic
        /// <summary>
        /// Wired to CheckedChanged of type_email and type_alternative; checking type_other unchecks
        /// one of them, so it reaches here too. panel1 and gB_Alternative sit in the same area and
        /// only one is visible at a time. The CNAME handler is called to refresh the file buttons
        /// and hash_method for the alternative group.
        /// </summary>
        private void type_changed(object sender, EventArgs e)
        {
            panel1.Visible = type_email.Checked;
            gB_Alternative.Visible = type_alternative.Checked;
            if (type_alternative.Checked)
                cname_radioButton_CheckedChanged(null, null);
            // With the email method checked, only the selected row can be submitted, through
            // button_submit.
            button_submit_for_all.Enabled = !type_email.Checked;
        }

        /// <summary>
        /// Both question-mark link labels route here and open the help page through the shell; the
        /// designer starts both labels hidden.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "https://support.pelrevo.com/index.php?/Default/Knowledgebase/Article/View/791/16/alternative-methods-of-domain-control-validation-dcv&csrMD5=58AF9B74E8438518B346CA6AA47201B5&csrSHA1=9EA52C2A02CEE3DB53CC37DA7205EB6CA19CA451";
            System.Diagnostics.Process.Start(url);
        }
        #endregion

        #region Manual or Alternative methods of Domain Control Validation
        /// <summary>
        /// Collects the target domains, then posts one SET-DCV-EMAIL request per domain, with
        /// dcvEmailAddress set to the text of the checked radio button in the active group. Results
        /// are appended to one message per domain, the list is reloaded from the server and a
        /// single summary is shown, marked as failed if any domain failed.
        /// </summary>
        private void OnSubmit(object sender, EventArgs e)
        {
            refresh = true;
            string errormessage = "";
            bool success = true;
            var names = new List<string>();
            // MultiSelect is off in the designer, so SelectedItems[0] is the one selected row;
            // button_submit_for_all instead takes every row in list order.
            if (sender != null && (sender.Equals(button_submit) || sender.Equals(create_and_submit_button)))
                names.Add(domain_names_lv.SelectedItems[0].Text);
            else if (sender.Equals(button_submit_for_all))
                foreach (ListViewItem item in domain_names_lv.Items)
                    names.Add(item.SubItems[0].Text);
            ShowProgress.Start(this);
            string submit_data;
            Hashtable Response;
            foreach (string name in names)
            {
                // This default keeps the value Manual, which is what gets sent when "None of the
                // above" is checked. For a name "a.example" the request is
                // "&action=SET-DCV-EMAIL&dcvEmailAddress=Manual&domainName=a.example".
                submit_data = "&action=SET-DCV-EMAIL" + "&dcvEmailAddress=Manual" + "&domainName=" + name;
                ShowProgress.SetText("Submit: " + name);
                if (type_alternative.Checked)
                {
                    // The button text goes into the request as it is; the designer texts for the
                    // HTTP and HTTPS buttons end in a space. If no button in the group is checked,
                    // the default string keeps Manual and the following test stops the whole
                    // submit.
                    foreach (RadioButton radioButton in gB_Alternative.Controls.OfType<RadioButton>())
                    {
                        if (radioButton.Checked)
                        {
                            submit_data = "&action=SET-DCV-EMAIL" + "&dcvEmailAddress=" + radioButton.Text +
                                          "&domainName=" + name;
                            break;
                        }
                    }
                    // Returning here skips the refresh and the summary message for every domain.
                    if (submit_data.Contains("Manual"))
                    {
                        ShowProgress.Stop();
                        MessageBox.Show("Error");
                        return;
                    }
                }
                else if (type_email.Checked)
                {
                    foreach (RadioButton radioButton in panel1.Controls.OfType<RadioButton>())
                    {
                        if (radioButton.Checked)
                        {
                            submit_data = "&action=SET-DCV-EMAIL" + "&dcvEmailAddress=" + radioButton.Text +
                                          "&domainName=" + name;
                            break;
                        }
                    }
                    // Same test as in the alternative branch: an unchanged default means no
                    // address in panel1 was checked, and the submit ends before any request for
                    // this or later domains.
                    if (submit_data.Contains("Manual"))
                    {
                        ShowProgress.Stop();
                        MyMessageBox.Show("Error");
                        return;
                    }
                }
                // Each domain is logged and posted separately, so a failure for one domain does
                // not stop the requests for the rest.
                Program.AddToLog("submit MANAGEDCVDETAILS " + submit_data);
                Response = Form1.SendPostRequest(this, submit_data, Program.URL + "/!AIMANAGEDCVDETAILS");
                // The string "0" on the left means a missing errorCode compares as not equal, so
                // it counts as a failure instead of throwing.
                if ("0".Equals(Response["errorCode"]))
                    errormessage += "Domain Control Validation method for " + name + " changed successfully.\r\n\r\n";
                else
                {
                    Program.WriteToLog("Submit error. Code: " + Response["errorCode"] + ". " + Response["errorMessage"] + "\r\n\r\n");
                    // userMessage is preferred. Otherwise errorMessage is URL-unescaped and plus
                    // signs become spaces, so "Bad+name%21" is shown as "Bad name!".
                    errormessage += "Domain " + name + ". Error: " + (Response["userMessage"] != null ? Response["userMessage"] : Uri.UnescapeDataString(Response["errorMessage"].ToString()).Replace('+', ' ')) + "\r\n\r\n";
                    success = false;
                }
            }
            // The reload replaces every row and restores the selection by index while the progress
            // window is still shown.
            ShowProgress.SetText("Refreshing info ...");
            Complete_DCV_Form_Load(null, null);
            ShowProgress.Stop();
            // Pauses the UI thread for 100 ms between closing the progress window and showing the
            // summary.
            Thread.Sleep(100);
            MyMessageBox.Show(errormessage, success);
        }
        #endregion

        #region Form
        /// <summary>
        /// Wired to MouseDown on the two title labels, label5 and label6; only the left button
        /// starts a drag.
        /// </summary>
        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The offset is stored as a negative value so that MousePosition plus the offset gives
            // the new window origin. The sender's Left and Top are included because the drag starts
            // on title labels that are not at x = 0, y = 0.
            var xOffset = -e.Location.X - ((Control)sender).Left;
            var yOffset = -e.Y - ((Control)sender).Top;
            // Example: label5 has Left 127; a click at X 10 gives xOffset -137. If the mouse then
            // reaches screen X 500, the form's Left becomes 363, which keeps the label under the
            // cursor.
            mouseOffset = new Point(xOffset, yOffset);
            isMouseDown = true;
        }

        /// <summary>
        /// Moves the whole window to follow the cursor for as long as a drag started in
        /// Form_MouseDown is active.
        /// </summary>
        private void Form_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
                return;
            Point mousePos = Control.MousePosition;
            mousePos.Offset(mouseOffset.X, mouseOffset.Y);
            Location = mousePos;
        }

        /// <summary>
        /// Only a left-button release ends the drag, matching the button that started it in
        /// Form_MouseDown.
        /// </summary>
        private void Form_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            isMouseDown = false;
        }

        /// <summary>
        /// Hover images for the close button, button3; its DialogResult is Cancel, so clicking it
        /// closes the form when it is shown as a dialog.
        /// </summary>
        private void close_MouseLeave(object sender, EventArgs e)
        {
            ((Button) sender).BackgroundImage = Properties.Resources.ButtonCloseAlone_normal;
        }

        private void close_MouseEnter(object sender, EventArgs e)
        {
            ((Button) sender).BackgroundImage = Properties.Resources.ButtonCloseAlone_hover;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// These handlers swap the background image of the flat buttons. They cast sender to
        /// Button, so they must only be wired to Button controls.
        /// </summary>
        private void button_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.button_hover;
        }

        private void button_OK_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.button_pressed;
        }

        private void button_OK_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.button_normal;
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.button_normal;
        }
        #endregion

        #region Fill in the info from server
        /// <summary>
        /// Runs on form Load and after each submit or code upload. It posts GET-DCV-LIST, stores
        /// the reply in t and builds one row per domain, with the domain in column 0 and a status
        /// text in column 1. Item.Tag is 1 for a row whose method can still be changed and 0 once
        /// it is validated. Rows using an HTTP or HTTPS hash start a background file check.
        /// </summary>
        private void Complete_DCV_Form_Load(object sender, EventArgs e)
        {
            ListViewItem item;
            // The selection is remembered by index, not by name, and is restored at the end after
            // the rows are rebuilt.
            int focus = -1;
            if (domain_names_lv.SelectedItems.Count > 0)
                focus = domain_names_lv.SelectedItems[0].Index;
            domain_names_lv.Items.Clear();
            Program.AddToLog("MANAGEDCVDETAILS on load");
            // The reply replaces t at once, so any handler that runs later reads the new data,
            // including a worker that was started by an earlier load.
            t = Form1.SendPostRequest(this, "&action=GET-DCV-LIST", Program.URL + "/!AIMANAGEDCVDETAILS");
            if ("0".Equals(t["errorCode"]))
            {
                tB_md5.Text = (MD5 = t["MD5"].ToString().Trim(new[] {'\r', '\n', ' '}));
                // Trim removes CR, LF and spaces that the response may carry.
                tB_sha256.Text = (SHA256 = t["SHA256"].ToString().Trim(new[] {'\r', '\n', ' '}));
                // The reply layout decides the key names: one domain uses plain keys, several use
                // keys numbered from 1.
                multi = t["domainName_1"] != null;
                if (!multi)
                {

                    // Without a domainName key the list stays empty and nothing is selected.
                    if (t["domainName"] != null)
                    {
                        item = domain_names_lv.Items.Add(t["domainName"].ToString());
                        item.SubItems.Add("In progress...");
                        item.Tag = 1;
                        // Status order: valStatus "1" wins and marks the row Validated and locked.
                        // Otherwise both emailStatus and storedEmail must be present, or the row
                        // keeps "In progress...". Then comes "no method" for Manual or "Not
                        // selected yet", a hash method, an email already sent (emailStatus "1"),
                        // or an email method chosen.
                        if (t["valStatus"] != null && t["valStatus"].ToString() == "1")
                        {
                            item.SubItems[1].Text = "Validated";
                            item.ForeColor = Color.SeaGreen;
                            item.Tag = 0;
                        }
                        else
                            if (t["emailStatus"] != null && t["storedEmail"] != null)
                            {
                                if (t["storedEmail"].ToString() == "Manual" ||
                                    t["storedEmail"].ToString() == "Not selected yet")
                                {
                                    item.SubItems[1].Text =
                                        "No Domain Control Validation method selected";
                                }
                                else
                                    if (t["storedEmail"].ToString().EndsWith("Hash"))
                                    {
                                        // Example: storedEmail "HTTPS CSR Hash" gives "HTTPS CSR
                                        // Hash chosen for Domain Control Validation." and, because
                                        // HTTPS contains HTTP, also starts a file check; a CNAME
                                        // hash starts none.
                                        item.SubItems[1].Text =
                                            t["storedEmail"] +
                                            " chosen for Domain Control Validation.";
                                        // check the status of checking file
                                        if (t["storedEmail"].ToString().Contains("HTTP"))
                                        {
                                            // Each row gets its own worker; the row is passed in
                                            // as the argument and returned in the result, so
                                            // several checks can run at once.
                                            var BackgroundWorker1 = new BackgroundWorker();
                                            InitializeBackgroundWorker(BackgroundWorker1);
                                            BackgroundWorker1.RunWorkerAsync(item);
                                        }
                                    }
                                    else
                                        if (t["emailStatus"].ToString() == "1")
                                        {
                                            item.SubItems[1].Text =
                                                "Verification email sent to " +
                                                t["storedEmail"];
                                        }
                                        else
                                        {
                                            item.SubItems[1].Text =
                                                "Email validation chosen for Domain Control Validation";
                                        }
                            }
                    }
                }
                else
                    for (int i = 1; i <= t.Count; i++)
                    {
                        // The loop bound t.Count is the number of all reply keys, far above the
                        // number of domains; the real end is the first missing domainName_i. With
                        // _1 and _2 present and _3 missing, two rows are built.
                        if (t["domainName_" + i] == null)
                            break;
                        item = domain_names_lv.Items.Add(t["domainName_" + i].ToString());
                        item.SubItems.Add("In progress...");
                        item.Tag = 1;
                        if (t["valStatus_" + i] != null && t["valStatus_" + i].ToString() == "1")
                        {
                            item.SubItems[1].Text = "Validated";
                            item.ForeColor = Color.SeaGreen;
                            item.Tag = 0;
                        }
                        else
                            if (t["emailStatus_" + i] != null && t["storedEmail_" + i] != null)
                            {
                                if (t["storedEmail_" + i].ToString() == "Manual" ||
                                    t["storedEmail_" + i].ToString() == "Not selected yet")
                                {
                                    item.SubItems[1].Text =
                                        "No Domain Control Validation method selected";
                                }
                                else
                                    if (t["storedEmail_" + i].ToString().EndsWith("Hash"))
                                    {
                                        item.SubItems[1].Text =
                                            t["storedEmail_" + i] +
                                            " chosen for Domain Control Validation.";
                                        // check the status of checking file
                                        if (t["storedEmail_" + i].ToString().Contains("HTTP"))
                                        {
                                            var BackgroundWorker1 = new BackgroundWorker();
                                            InitializeBackgroundWorker(BackgroundWorker1);
                                            BackgroundWorker1.RunWorkerAsync(item);
                                        }
                                    }
                                    else
                                        if (t["emailStatus_" + i].ToString() ==
                                            "1")
                                        {
                                            item.SubItems[1].Text =
                                                "Verification email sent to " +
                                                t["storedEmail_" + i];
                                        }
                                        else
                                        {
                                            item.SubItems[1].Text =
                                                "Email validation chosen for Domain Control Validation";
                                        }
                            }
                    }
                // Selecting a row raises SelectedIndexChanged, which fills panel1 and sets the
                // buttons for that row.
                if (domain_names_lv.Items.Count > 0)
                    domain_names_lv.Items[focus != -1 ? focus : 0].Selected = true;
            }
            else
            {
                // The rows were already cleared, so after an error the list stays empty; error
                // code "-4" adds the order number from Form1.sOrder to the message.
                Program.WriteToLog("Getting DCV details error. Code: " +
                   t["errorCode"] + ". " + t["errorMessage"] + "\r\n\r\n");
                MyMessageBox.Show("Getting DCV details error. " + Uri.UnescapeDataString(t["errorMessage"].ToString()).Replace('+', ' ') +
                   (t["errorCode"].ToString() == "-4" ? " Order " + Form1.sOrder : ""), false);
            }
        }
        #endregion

        #region Fill in the info about the selected website
        /// <summary>
        /// Rebuilds panel1 with one radio button per address in the WHOIS list and in each "levelN"
        /// list for row n (1-based). It also sets the method radio buttons to match the stored
        /// choice. A missing stored value selects no method, and the first address is checked.
        /// </summary>
        private bool fillEmails(int n)
        {
            String reply_key = multi ? "storedEmail_" + n : "storedEmail";
            // manual starts true when a stored value exists and is cleared for the non-email
            // methods below, so only a stored email value is matched against the address buttons.
            bool manual = t[reply_key] != null;
            var selected = t[reply_key]?.ToString();
            bool contains = false;
            // Checking type_other or type_alternative here raises type_changed, which shows the
            // matching group. A plain value and its "pre-validated" form map to the same button,
            // for example "pre-validated (HTTPCSR)" to radioButton2.
            if (selected == "Manual")
            {
                type_other.Checked = true;
                manual = false;
            }
            else
                if (selected == "CNAME CSR Hash" || selected == "pre-validated (CNAMECSR)")
                {
                    type_alternative.Checked = true;
                    cname_radioButton.Checked = true;
                    manual = false;
                }
                else
                    if (selected == "HTTP CSR Hash" || selected == "pre-validated (HTTPCSR)")
                    {
                        type_alternative.Checked = true;
                        radioButton2.Checked = true;
                        manual = false;
                    }
                    else
                        if (selected == "HTTPS CSR Hash" || selected == "pre-validated (HTTPSCSR)")
                        {
                            type_alternative.Checked = true;
                            radioButton3.Checked = true;
                            manual = false;
                        }
            // The panel is rebuilt from t on every selection, so buttons for the previous row
            // never remain.
            panel1.Controls.Clear();

            // i counts rows 20 pixels high, and every heading first skips one blank row. Trace:
            // the WHOIS heading moves i from 0 to 1 and is placed at Top 20 with i then 2; two
            // addresses go to 40 and 60 (i = 4); the next level heading skips to 5 and sits at
            // 100.
            int i = 0;
            reply_key = multi ? ("whois_" + n) : "whois";
            var label = new Label();
            label.Text = "Registered Email Addresses (from WHOIS)";
            label.AutoSize = true;
            i++;
            label.Top = (i++) * 20;
            label.Font = new Font(label.Font, FontStyle.Bold);
            panel1.Controls.Add(label);
            // Addresses are comma-separated and empty pieces are skipped, so "a@x,,b@x," makes two
            // buttons.
            string[] mails = t[reply_key].ToString().Split(new[] {','});
            foreach (string mail in mails)
            {
                if (mail.Length != 0)
                {
                    var radio = new RadioButton();
                    if (manual)
                        if (selected == mail)
                        {
                            radio.Checked = true;
                            type_email.Checked = true;
                            contains = true;
                        }
                    radio.Text = mail;
                    radio.Top = (i++) * 20;
                    radio.Left = 5;
                    radio.Height = 20;
                    radio.Width = 350;
                    panel1.Controls.Add(radio);
                }
            }
            // Every levelj key present for j from 1 to t.Count is listed, so the level numbers do
            // not have to be consecutive.
            for (int j = 1; j <= t.Count; j++)
            {
                var key = "level" + j + "_" + n;
                if (!multi) key = "level" + j;
                if (t[key] != null)
                {
                    label = new Label();
                    // key[5] is the character right after "level", so "level3_2" gives the heading
                    // "Level 3 Email Addresses".
                    label.Text = "Level " + key[5] + " Email Addresses";
                    label.AutoSize = true;
                    i++;
                    label.Top = (i++) * 20;
                    label.Font = new Font(label.Font, FontStyle.Bold);
                    panel1.Controls.Add(label);
                    mails = t[key].ToString().Split(new[] {','});
                    foreach (string mail in mails)
                    {
                        if (mail.Length != 0)
                        {
                            var radio = new RadioButton();
                            if (manual)
                                if (selected == mail)
                                {
                                    radio.Checked = true;
                                    type_email.Checked = true;
                                    contains = true;
                                }

                            radio.Text = mail;
                            radio.Top = (i++) * 20;
                            radio.Left = 5;
                            radio.Width = 350;
                            panel1.Controls.Add(radio);
                        }
                    }
                }
            }
            // When the stored address matched none of the buttons, the first radio button in
            // panel1 is checked: the first WHOIS address, or the first level address when WHOIS
            // had none. type_email is left unchanged in that case.
            if (!contains)
                foreach (RadioButton radio in panel1.Controls.OfType<RadioButton>())
                {
                    radio.Checked = true;
                    break;
                }

            // The only return gives true, and domain_names_SelectedIndexChanged ignores the value.
            return true;
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and ItemActivate of the list. With no row selected,
        /// every method and code control is disabled.
        /// </summary>
        private void domain_names_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (domain_names_lv.SelectedItems.Count == 0)
            {
                validation_code_groupBox.Enabled =
                    type_alternative.Enabled =
                    gB_Alternative.Enabled =
                    button_submit.Enabled =
                    gB_types.Enabled =
                    panel1.Enabled = false;
                return;
            }
            var item = domain_names_lv.SelectedItems[0];
            validation_code_groupBox.Enabled =
                type_alternative.Enabled =
                gB_Alternative.Enabled =
                button_submit.Enabled =
                gB_types.Enabled =
                panel1.Enabled = true;
            // Reply keys are numbered from 1 while list indexes start at 0, so row 0 reads the
            // "_1" keys.
            fillEmails(item.Index + 1);
            // These lines run after fillEmails and override the Enabled values that its radio
            // changes set through type_changed and cname_radioButton_CheckedChanged. A Tag of 0
            // (validated) locks the method groups.
            button_submit.Enabled = item.SubItems[1].Text != "Validated";
            gB_types.Enabled = (int)item.Tag == 1;
            panel1.Enabled = (int)item.Tag == 1;
            gB_Alternative.Enabled = (int)item.Tag == 1;
            validation_code_groupBox.Enabled = item.SubItems[1].Text.StartsWith("Verification email sent");
            // The result of the last file check is kept in SubItems[1].Tag. Once that check
            // returned VALID, create-and-submit stays disabled for the row, even though its text
            // contains HTTP.
            create_and_submit_button.Enabled = item.SubItems[1].Text.Contains("HTTP");
            if (item.SubItems.Count > 1 && item.SubItems[1].Tag != null)
                create_and_submit_button.Enabled = (LinkState)item.SubItems[1].Tag != LinkState.VALID;
            button_check_file.Enabled = item.SubItems[1].Text.Contains("HTTP");
        }
        #endregion

        #region Check and Save file for Secure Site and Multi-Domain types of certificate
        /// <summary>
        /// Fetches the verification file over plain http from the domain. It returns NOT_FOUND for
        /// any exception, which includes error statuses such as 404 because GetResponse throws for
        /// them. It returns FOUND when the file is readable but its content does not match, and
        /// VALID when it matches. It reads the MD5 and SHA256 fields from the background worker
        /// thread too, so a reload that changes them can affect a check already running.
        /// </summary>
        private LinkState check_hash_code(object domain)
        {
            // The file is looked up under the name that the create step writes: MD5.ToUpper().
            string url_link = "http://" + domain + "/.well-known/pki-validation/" + MD5.ToUpper() + ".txt";
            HttpWebResponse httpWebResponse = null;
            try
            {
                Program.WriteLine("check_hash_code Find file");
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url_link);
                // Timeout is in milliseconds, so a host that does not answer within 2 s counts as
                // NOT_FOUND.
                httpWebRequest.Timeout = 2000;
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream stream = httpWebResponse.GetResponseStream();
                int count = 0;
                byte[] buf8 = new byte[4096];
                var sb = new StringBuilder();
                do
                {
                    // Read returns 0 only at the end of the stream, which ends the loop; each
                    // chunk is decoded as ASCII.
                    count = stream.Read(buf8, 0, buf8.Length);
                    if (count != 0)
                    {
                        sb.Append(Encoding.ASCII.GetString(buf8, 0, count));
                    }
                } while (count > 0);
                // Without RemoveEmptyEntries, "X\r\nY" split on both characters would give "X", ""
                // and "Y"; with it the result is "X" and "Y", so s[1] is the second non-empty
                // line.
                var str = sb.ToString().Trim();
                Program.WriteLine(url_link + "\r\n" + str);
                string[] s = str.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                // The file passes only when its text begins with the SHA256 field and its second
                // non-empty line equals the fixed host name written by the create step. A file
                // with only one line is in the wrong format: FOUND.
                if (str.StartsWith(SHA256) && s.Length > 1 && "comodoca.com".Equals(s[1].Trim()))
                {
                    Program.WriteLine("File OK!");
                    return LinkState.VALID;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a DNS error, a timeout or an HTTP error status, is
                // logged with the URL and reported as NOT_FOUND.
                Program.WriteToLog("There was an error while checking and validating the hash code.\n" + ex.Message + "\n URL: " + url_link);
                return LinkState.NOT_FOUND;
            }
            finally
            {
                // A response left open keeps one of the two connections allowed per host.
                httpWebResponse?.Close();
            }
            // Reached when the file was read but its content failed the test.
            return LinkState.FOUND;
        }
        #endregion

        #region Send verification code
        /// <summary>
        /// Posts the typed code as it stands, with no domain name; on success it clears the box and
        /// reloads every row.
        /// </summary>
        private void button_send_Click(object sender, EventArgs e)
        {
            refresh = true;
            // The code goes into the form data without encoding, so its characters reach the
            // server as typed.
            string requestData = "&action=UPLOAD-DCV-EMAILCODE" + "&dcvEmailCode=" + tB_Code.Text;
            Program.AddToLog("MANAGEDCVDETAILS on send");
            Hashtable Response = Form1.SendPostRequest(this, requestData, Program.URL + "/!AIMANAGEDCVDETAILS");
            // The form remains open after both success and failure, so the user can try again.
            if ("0".Equals(Response["errorCode"]))
            {
                tB_Code.Text = "";
                MyMessageBox.Show("Verification Code has been uploaded successfully", true);
                Complete_DCV_Form_Load(null, null);
            }
            else
            {
                Program.WriteToLog("Error submitting DCV code. Code: " + Response["errorCode"] + ". " + Response["errorMessage"] + "\r\n");
                MyMessageBox.Show("Error submitting DCV code. " + (Response["userMessage"] != null ? Response["userMessage"] : Uri.UnescapeDataString(Response["errorMessage"].ToString()).Replace('+', ' ')), false);
            }
        }
        #endregion

        #region Verification file
        /// <summary>
        /// Writes the verification file for the selected row, named MD5.ToUpper() + ".txt" and
        /// holding SHA256 plus the fixed host line. On a remote target it uses
        /// CSR.create_remote_dcv_files. Locally it uses the IIS site root when a site has the same
        /// name, or else a folder the user chooses. Afterwards it asks the server to recheck for
        /// HTTP rows and runs the file check on the row.
        /// </summary>
        private void button_create_file_click(object sender, EventArgs e)
        {
            ShowProgress.Start(this);
            ShowProgress.SetText("Creating file...");
            string path = "";
            string domain_name = domain_names_lv.SelectedItems[0].SubItems[0].Text;
            // A wildcard row "*.shop.example" is handled as "shop.example" both for the URL check
            // and for the IIS site lookup.
            if (domain_name.StartsWith("*."))
                domain_name = domain_name.Substring(2);
            // An existing valid file is replaced only after the user confirms; answering No
            // returns with the progress window already closed.
            if (check_hash_code(domain_name) == LinkState.VALID)
            {
                ShowProgress.Stop();
                if (MyMessageBox.ShowYesNo("Are you sure you want to replace this verification file?") == DialogResult.No)
                    return;
                else
                    ShowProgress.Start(this);
            }
            // For the remote target the local IIS and folder steps are skipped, and the method
            // ends here after the file check.
            if (Program.is_remote)
            {
                path = SSH_Connection_Form.get_host_root(domain_name);
                // When no host root is found, the raw row name is used under the temporary folder,
                // with "*." replaced, so "*.shop.example" becomes the folder
                // "STAR.shop.example/dcv".
                if (path == null)
                    path = (Remote_Server_Tools.linux_user_temp_dir + domain_names_lv.SelectedItems[0].SubItems[0].Text + "/dcv").Replace("*.", "STAR.");
                if (CSR.create_remote_dcv_files(new[] { path }, MD5.ToUpper(), SHA256))
                {
                    ShowProgress.Stop();
                    MyMessageBox.Show("Verification file created " + path + "/" + MD5.ToUpper() + ".txt", true);
                }
                else
                {
                    ShowProgress.Stop();
                    MyMessageBox.Show("Error creating verification file " + path + "/" + MD5.ToUpper() + ".txt", false);
                    return;
                }
                // The check shows the new status on the row and stores it in SubItems[1].Tag,
                // which the create-and-submit button reads on the next selection.
                button_check_file_click(null, null);
                return;
            }
            // The site is looked up by the domain name with any "*." removed, and its root
            // application's root virtual directory gives the path.
            if (IIS_Tools.iis_mgr_installed)
            {
                using (ServerManager serverManager = new ServerManager())
                {
                    Site site = serverManager.Sites[domain_name];
                    if (site != null)
                        path = site.Applications["/"].VirtualDirectories["/"].PhysicalPath;
                }
            }
            // With no IIS match the user picks the folder; cancelling the dialog returns with no
            // file written and the progress window closed.
            if (path == "")
            {
                ShowProgress.Stop();
                var FolderDialog = new FolderBrowserDialog();
                FolderDialog.Description = "Please enter the path to the " + domain_name + " root folder";
                if (FolderDialog.ShowDialog() != DialogResult.OK)
                    return;
                path = FolderDialog.SelectedPath;
                ShowProgress.Start(this);
            }
            // IIS can store a physical path such as %SystemDrive%\inetpub\wwwroot, which is
            // expanded here before directories are created.
            path = Environment.ExpandEnvironmentVariables(path);
            try
            {
                // The same relative path, .well-known\pki-validation, is the one check_hash_code
                // requests over http.
                path += @"\.well-known\pki-validation";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                // The content must match what check_hash_code expects: the SHA256 field on the first
                // line, then the fixed host name on the second.
                File.WriteAllText(path + @"\" + MD5.ToUpper() + ".txt", SHA256 + "\r\ncomodoca.com");
            }
            catch (Exception ex)
            {
                Program.WriteLine(ex.GetType() + ". " + ex.Message);
                ShowProgress.Stop();
                MyMessageBox.Show("Can't create file. " + ex.Message, false);
                return;
            }
            // Row texts built by the load start with the stored method, so HTTP and HTTPS hash
            // rows both match; the server's reply is only logged.
            if (domain_names_lv.SelectedItems[0].SubItems[1].Text.StartsWith("HTTP"))
            {
                // update the status of link
                var requestData = "&action=RECHECK-DCV-FILE&domainName=" + domain_names_lv.SelectedItems[0].Text;
                Hashtable Response = Form1.SendPostRequest(this, requestData, Program.URL + "/!AIMANAGEDCVDETAILS");
                Program.WriteToLog("RECHECK-DCV-FILE. Code: " + Response["errorCode"] + ". " +
                                   Response["errorMessage"]);

            }
            ShowProgress.Stop();
            MyMessageBox.Show("Verification file saved to " + path, true);
            // Runs the file check on the selected row again so that its status reflects the new
            // file.
            button_check_file_click(null, null);
        }

        /// <summary>
        /// Checks the selected row's file and rewrites its status text using hash_method, the
        /// currently checked HTTP or HTTPS button, rather than the stored method. A row must be
        /// selected, since the method reads SelectedItems[0]; it is also called after a file is
        /// created.
        /// </summary>
        private void button_check_file_click(object sender, EventArgs e)
        {
            ShowProgress.SetText("Checking file...");
            var item = domain_names_lv.SelectedItems[0];
            // With multi set, row index 2 maps to "domainName_3"; the message below shows that
            // reply value, with any "*." still in place.
            String domain_key = multi ? "domainName_" + (item.Index + 1) : "domainName";
            string domain_name = item.SubItems[0].Text;
            if (domain_name.StartsWith("*."))
                domain_name = domain_name.Substring(2);
            var res = check_hash_code(domain_name);
            if (res == LinkState.NOT_FOUND)
            {
                if (item.SubItems[1].Text.Contains("HTTP"))
                {
                    // Only rows whose status mentions HTTP are rewritten; the stored result in the
                    // Tag and the create-and-submit state below are updated for every row.
                    item.SubItems[1].Text = hash_method + " chosen for Domain Control Validation. Verification file not found.";
                    item.ForeColor = Color.DarkOrange;
                }
            }
            else
                if (res == LinkState.FOUND)
                {
                    if (item.SubItems[1].Text.Contains("HTTP"))
                    {
                        item.SubItems[1].Text = hash_method + " chosen for Domain Control Validation. Verification file present.";
                        item.ForeColor = Color.SeaGreen;
                    }
                    // FOUND means the file exists but fails the content test, so the user is asked
                    // to replace it.
                    MyMessageBox.Show("Verification file present but it is not in the correct format. Please replace the verification file for " + t[domain_key] + " in order to complete Domain Control Validation. ", false);
                }
                else
                    if (res == LinkState.VALID)
                    {
                        if (item.SubItems[1].Text.Contains("HTTP"))
                        {
                            item.SubItems[1].Text = hash_method + " chosen for Domain Control Validation. File verification successful.";
                            item.ForeColor = Color.SeaGreen;
                        }
                    }
            // The result stays on the row and domain_names_SelectedIndexChanged reads it on later
            // selections.
            item.SubItems[1].Tag = res;
            create_and_submit_button.Enabled = (res != LinkState.VALID);

        }
        #endregion

        #region BackgroundWorker
        /// <summary>
        /// RunWorkerCompleted runs on the thread that called RunWorkerAsync, here the UI thread
        /// during the load, so that handler may touch the ListView directly.
        /// </summary>
        private void InitializeBackgroundWorker(BackgroundWorker BackgroundWorker1)
        {
            BackgroundWorker1.DoWork +=
                new DoWorkEventHandler(BackgroundWorker1_DoWork);
            BackgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
                    BackgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs off the UI thread, so the ListViewItem is read and marked on the list's thread
        /// through Invoke. check_hash_code reads only the MD5 and SHA256 fields, and the final row
        /// text is written in RunWorkerCompleted.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker gets the row it must check as its argument.
            var item = (ListViewItem)e.Argument;
            string domain_name = null;
            // Invoke waits until the delegate finishes on the UI thread, so domain_name is set
            // before check_hash_code runs.
            domain_names_lv.Invoke((MethodInvoker)delegate
            {
                domain_name = item.SubItems[0].Text;
                if (domain_name.StartsWith("*."))
                    domain_name = domain_name.Substring(2);
                item.SubItems[1].Text += " Checking file...";
                item.ForeColor = Color.YellowGreen;
            });
            // The result pairs the check outcome with its row, so the completion handler knows
            // which row to update.
            e.Result = new worker_result(check_hash_code(domain_name), item);

        }

        /// <summary>
        /// Writes the final status for the checked row from the stored method in t, colours it and
        /// saves the result in SubItems[1].Tag for the selection handler.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var item = ((worker_result)e.Result).item;
            // The key is rebuilt from the row's current index, so row 1 reads storedEmail_2 when
            // multi is set.
            String stored_key = multi ? "storedEmail_" + (item.Index + 1) : "storedEmail";
            var res = ((worker_result)e.Result).res;
            if (res == LinkState.NOT_FOUND)
            {
                item.SubItems[1].Text = t[stored_key] + " chosen for Domain Control Validation. Verification file not found.";
                item.ForeColor = Color.DarkOrange;
            }
            else
                if (res == LinkState.FOUND)
                {
                    item.SubItems[1].Text = t[stored_key] + " chosen for Domain Control Validation. Verification file present.";
                    item.ForeColor = Color.SeaGreen;
                }
                else
                    if (res == LinkState.VALID)
                    {
                        item.SubItems[1].Text = t[stored_key] + " chosen for Domain Control Validation. Verification file present and has correct format.";
                        item.ForeColor = Color.SeaGreen;
                    }
            // Saving the result here lets the create-and-submit button stay disabled for a row
            // whose file is already valid.
            item.SubItems[1].Tag = res;
        }
        #endregion

        #region Hash code methods
        /// <summary>
        /// Wired to CheckedChanged of cname_radioButton and radioButton2 only. Any switch among the
        /// three alternative buttons changes at least one of those two, so this runs on every
        /// switch. A CNAME choice disables the three file buttons.
        /// </summary>
        private void cname_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            button_check_file.Enabled = !cname_radioButton.Checked;
            create_and_submit_button.Enabled = !cname_radioButton.Checked;
            create_file_button.Enabled = !cname_radioButton.Checked;
            // hash_method takes radioButton2's text when it is checked, and radioButton3's text in
            // every other case, including when CNAME is checked.
            hash_method = radioButton2.Checked ? radioButton2.Text : radioButton3.Text;
        }
        #endregion

        /// <summary>
        /// Any text, including only spaces, enables Send; an empty box disables it.
        /// </summary>
        private void tB_Code_TextChanged(object sender, EventArgs e)
        {
            button_send.Enabled = tB_Code.Text.Length > 0;
        }

        /// <summary>
        /// Creates the file and then submits only the selected row, because this button is passed
        /// on as the sender. The submit runs even when file creation ended early after an error or
        /// a cancelled folder dialog.
        /// </summary>
        private void button_create_and_submit_click(object sender, EventArgs e)
        {
            button_create_file_click(null, null);
            ShowProgress.Stop();
            // OnSubmit starts its own progress window, so the one from file creation is stopped
            // first.
            OnSubmit(sender, null);
        }

        /// <summary>
        /// components owns toolTip1, which was created with it in InitializeComponent, so disposing
        /// it releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events: OnSubmit handles both submit buttons, the title
        /// labels move the window, the list's SelectedIndexChanged and ItemActivate share one
        /// handler, and Load starts Complete_DCV_Form_Load. panel1 and gB_Alternative overlap and
        /// both start hidden until type_changed shows one of them; button_check_file starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Complete_DCV_Form));
            this.gB_Alternative = new System.Windows.Forms.GroupBox();
            this.tB_md5 = new System.Windows.Forms.TextBox();
            this.tB_sha256 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.cname_radioButton = new System.Windows.Forms.RadioButton();
            this.button_check_file = new System.Windows.Forms.Button();
            this.create_file_button = new System.Windows.Forms.Button();
            this.create_and_submit_button = new System.Windows.Forms.Button();
            this.type_email = new System.Windows.Forms.RadioButton();
            this.type_alternative = new System.Windows.Forms.RadioButton();
            this.button_submit = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.type_other = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.validation_code_groupBox = new System.Windows.Forms.GroupBox();
            this.button_send = new System.Windows.Forms.Button();
            this.tB_Code = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gB_types = new System.Windows.Forms.GroupBox();
            this.domain_names_lv = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.button_submit_for_all = new System.Windows.Forms.Button();
            this.gB_Alternative.SuspendLayout();
            this.validation_code_groupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gB_types.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_Alternative
            // 
            this.gB_Alternative.BackColor = System.Drawing.Color.Transparent;
            this.gB_Alternative.Controls.Add(this.tB_md5);
            this.gB_Alternative.Controls.Add(this.tB_sha256);
            this.gB_Alternative.Controls.Add(this.label4);
            this.gB_Alternative.Controls.Add(this.label1);
            this.gB_Alternative.Controls.Add(this.radioButton3);
            this.gB_Alternative.Controls.Add(this.radioButton2);
            this.gB_Alternative.Controls.Add(this.cname_radioButton);
            this.gB_Alternative.Controls.Add(this.button_check_file);
            this.gB_Alternative.Controls.Add(this.create_file_button);
            this.gB_Alternative.Controls.Add(this.create_and_submit_button);
            this.gB_Alternative.Location = new System.Drawing.Point(308, 178);
            this.gB_Alternative.Name = "gB_Alternative";
            this.gB_Alternative.Size = new System.Drawing.Size(578, 195);
            this.gB_Alternative.TabIndex = 2;
            this.gB_Alternative.TabStop = false;
            this.gB_Alternative.Visible = false;
            // 
            // tB_md5
            // 
            this.tB_md5.BackColor = System.Drawing.Color.White;
            this.tB_md5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_md5.Location = new System.Drawing.Point(79, 105);
            this.tB_md5.Name = "tB_md5";
            this.tB_md5.ReadOnly = true;
            this.tB_md5.Size = new System.Drawing.Size(291, 13);
            this.tB_md5.TabIndex = 7;
            // 
            // tB_sha256
            // 
            this.tB_sha256.BackColor = System.Drawing.Color.White;
            this.tB_sha256.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tB_sha256.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_sha256.Location = new System.Drawing.Point(79, 127);
            this.tB_sha256.Name = "tB_sha256";
            this.tB_sha256.ReadOnly = true;
            this.tB_sha256.Size = new System.Drawing.Size(485, 13);
            this.tB_sha256.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "SHA256: ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "MD5: ";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(8, 43);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(117, 17);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.Text = "HTTPS CSR Hash ";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(8, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(110, 17);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "HTTP CSR Hash ";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.cname_radioButton_CheckedChanged);
            // 
            // cname_radioButton
            // 
            this.cname_radioButton.AutoSize = true;
            this.cname_radioButton.Location = new System.Drawing.Point(8, 70);
            this.cname_radioButton.Name = "cname_radioButton";
            this.cname_radioButton.Size = new System.Drawing.Size(116, 17);
            this.cname_radioButton.TabIndex = 0;
            this.cname_radioButton.Text = "CNAME CSR Hash";
            this.cname_radioButton.UseVisualStyleBackColor = true;
            this.cname_radioButton.CheckedChanged += new System.EventHandler(this.cname_radioButton_CheckedChanged);
            // 
            // button_check_file
            // 
            this.button_check_file.BackColor = System.Drawing.Color.White;
            this.button_check_file.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_check_file.BackgroundImage")));
            this.button_check_file.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_check_file.CausesValidation = false;
            this.button_check_file.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_check_file.FlatAppearance.BorderSize = 0;
            this.button_check_file.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_check_file.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_check_file.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_check_file.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_check_file.ForeColor = System.Drawing.Color.White;
            this.button_check_file.Location = new System.Drawing.Point(489, 158);
            this.button_check_file.Name = "button_check_file";
            this.button_check_file.Size = new System.Drawing.Size(75, 23);
            this.button_check_file.TabIndex = 4;
            this.button_check_file.Text = "Check file";
            this.button_check_file.UseVisualStyleBackColor = false;
            this.button_check_file.Visible = false;
            this.button_check_file.Click += new System.EventHandler(this.button_check_file_click);
            this.button_check_file.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.button_check_file.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.button_check_file.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseUp);
            // 
            // create_file_button
            // 
            this.create_file_button.BackColor = System.Drawing.Color.White;
            this.create_file_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("create_file_button.BackgroundImage")));
            this.create_file_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.create_file_button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_file_button.FlatAppearance.BorderSize = 0;
            this.create_file_button.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_file_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_file_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_file_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.create_file_button.ForeColor = System.Drawing.Color.White;
            this.create_file_button.Location = new System.Drawing.Point(150, 158);
            this.create_file_button.Name = "create_file_button";
            this.create_file_button.Size = new System.Drawing.Size(74, 23);
            this.create_file_button.TabIndex = 4;
            this.create_file_button.Text = "Create file";
            this.create_file_button.UseVisualStyleBackColor = false;
            this.create_file_button.Click += new System.EventHandler(this.button_create_file_click);
            this.create_file_button.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.create_file_button.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.create_file_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseUp);
            // 
            // create_and_submit_button
            // 
            this.create_and_submit_button.BackColor = System.Drawing.Color.White;
            this.create_and_submit_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("create_and_submit_button.BackgroundImage")));
            this.create_and_submit_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.create_and_submit_button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_and_submit_button.FlatAppearance.BorderSize = 0;
            this.create_and_submit_button.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_and_submit_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_and_submit_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.create_and_submit_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.create_and_submit_button.ForeColor = System.Drawing.Color.White;
            this.create_and_submit_button.Location = new System.Drawing.Point(8, 158);
            this.create_and_submit_button.Name = "create_and_submit_button";
            this.create_and_submit_button.Size = new System.Drawing.Size(139, 23);
            this.create_and_submit_button.TabIndex = 4;
            this.create_and_submit_button.Text = "Create file && submit";
            this.create_and_submit_button.UseVisualStyleBackColor = false;
            this.create_and_submit_button.Click += new System.EventHandler(this.button_create_and_submit_click);
            this.create_and_submit_button.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.create_and_submit_button.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.create_and_submit_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseUp);
            // 
            // type_email
            // 
            this.type_email.AutoSize = true;
            this.type_email.BackColor = System.Drawing.Color.Transparent;
            this.type_email.Location = new System.Drawing.Point(6, 17);
            this.type_email.Name = "type_email";
            this.type_email.Size = new System.Drawing.Size(102, 17);
            this.type_email.TabIndex = 3;
            this.type_email.Text = "Email Addresses";
            this.type_email.UseVisualStyleBackColor = false;
            this.type_email.CheckedChanged += new System.EventHandler(this.type_changed);
            // 
            // type_alternative
            // 
            this.type_alternative.BackColor = System.Drawing.Color.Transparent;
            this.type_alternative.Location = new System.Drawing.Point(6, 35);
            this.type_alternative.Name = "type_alternative";
            this.type_alternative.Size = new System.Drawing.Size(223, 37);
            this.type_alternative.TabIndex = 3;
            this.type_alternative.Text = "Alternative methods of DCV";
            this.type_alternative.UseVisualStyleBackColor = false;
            this.type_alternative.CheckedChanged += new System.EventHandler(this.type_changed);
            // 
            // button_submit
            // 
            this.button_submit.BackColor = System.Drawing.Color.White;
            this.button_submit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_submit.BackgroundImage")));
            this.button_submit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_submit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit.FlatAppearance.BorderSize = 0;
            this.button_submit.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_submit.ForeColor = System.Drawing.Color.White;
            this.button_submit.Location = new System.Drawing.Point(715, 379);
            this.button_submit.Name = "button_submit";
            this.button_submit.Size = new System.Drawing.Size(75, 23);
            this.button_submit.TabIndex = 4;
            this.button_submit.Text = "Submit";
            this.button_submit.UseVisualStyleBackColor = false;
            this.button_submit.Click += new System.EventHandler(this.OnSubmit);
            this.button_submit.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.button_submit.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.button_submit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseUp);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Location = new System.Drawing.Point(268, 19);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(13, 13);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "?";
            this.toolTip1.SetToolTip(this.linkLabel1, "LaLaLa Visit ...");
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel2.Location = new System.Drawing.Point(268, 48);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(13, 13);
            this.linkLabel2.TabIndex = 7;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "?";
            this.toolTip1.SetToolTip(this.linkLabel2, "O-o-o visit");
            this.linkLabel2.Visible = false;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // type_other
            // 
            this.type_other.AutoSize = true;
            this.type_other.BackColor = System.Drawing.Color.Transparent;
            this.type_other.Checked = true;
            this.type_other.Location = new System.Drawing.Point(6, 73);
            this.type_other.Name = "type_other";
            this.type_other.Size = new System.Drawing.Size(114, 17);
            this.type_other.TabIndex = 9;
            this.type_other.TabStop = true;
            this.type_other.Text = "None of the above";
            this.type_other.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(308, 182);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(403, 191);
            this.panel1.TabIndex = 11;
            this.panel1.Visible = false;
            // 
            // validation_code_groupBox
            // 
            this.validation_code_groupBox.BackColor = System.Drawing.Color.Transparent;
            this.validation_code_groupBox.Controls.Add(this.button_send);
            this.validation_code_groupBox.Controls.Add(this.tB_Code);
            this.validation_code_groupBox.Enabled = false;
            this.validation_code_groupBox.Location = new System.Drawing.Point(12, 406);
            this.validation_code_groupBox.Name = "validation_code_groupBox";
            this.validation_code_groupBox.Size = new System.Drawing.Size(874, 60);
            this.validation_code_groupBox.TabIndex = 12;
            this.validation_code_groupBox.TabStop = false;
            this.validation_code_groupBox.Text = "Please enter a validation code that was received via email:";
            // 
            // button_send
            // 
            this.button_send.BackColor = System.Drawing.Color.White;
            this.button_send.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_send.BackgroundImage")));
            this.button_send.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_send.Enabled = false;
            this.button_send.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_send.FlatAppearance.BorderSize = 0;
            this.button_send.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_send.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_send.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_send.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_send.ForeColor = System.Drawing.Color.White;
            this.button_send.Location = new System.Drawing.Point(785, 21);
            this.button_send.Name = "button_send";
            this.button_send.Size = new System.Drawing.Size(75, 23);
            this.button_send.TabIndex = 2;
            this.button_send.Text = "Send";
            this.button_send.UseVisualStyleBackColor = false;
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            this.button_send.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.button_send.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.button_send.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseUp);
            // 
            // tB_Code
            // 
            this.tB_Code.Location = new System.Drawing.Point(10, 24);
            this.tB_Code.Name = "tB_Code";
            this.tB_Code.Size = new System.Drawing.Size(769, 20);
            this.tB_Code.TabIndex = 1;
            this.tB_Code.TextChanged += new System.EventHandler(this.tB_Code_TextChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(220)))), ((int)(((byte)(228)))));
            this.label5.Location = new System.Drawing.Point(127, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(730, 31);
            this.label5.TabIndex = 38;
            this.label5.Text = "Certificate Installer - Domain Control Validation";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.label5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.label5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Image = global::Autoinstaller_2008.Properties.Resources.pelrevo_title;
            this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(5, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 31);
            this.label6.TabIndex = 36;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.label6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.label6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.ButtonCloseAlone_normal;
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ImageIndex = 0;
            this.button3.Location = new System.Drawing.Point(860, 5);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(38, 22);
            this.button3.TabIndex = 37;
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.MouseEnter += new System.EventHandler(this.close_MouseEnter);
            this.button3.MouseLeave += new System.EventHandler(this.close_MouseLeave);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.window_background;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.gB_types);
            this.panel2.Controls.Add(this.gB_Alternative);
            this.panel2.Controls.Add(this.domain_names_lv);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.validation_code_groupBox);
            this.panel2.Controls.Add(this.button_submit_for_all);
            this.panel2.Controls.Add(this.button_submit);
            this.panel2.Location = new System.Drawing.Point(8, 39);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel2.Size = new System.Drawing.Size(896, 484);
            this.panel2.TabIndex = 39;
            // 
            // gB_types
            // 
            this.gB_types.BackColor = System.Drawing.Color.Transparent;
            this.gB_types.Controls.Add(this.type_alternative);
            this.gB_types.Controls.Add(this.linkLabel2);
            this.gB_types.Controls.Add(this.type_other);
            this.gB_types.Controls.Add(this.linkLabel1);
            this.gB_types.Controls.Add(this.type_email);
            this.gB_types.ForeColor = System.Drawing.Color.Black;
            this.gB_types.Location = new System.Drawing.Point(12, 178);
            this.gB_types.Name = "gB_types";
            this.gB_types.Size = new System.Drawing.Size(290, 195);
            this.gB_types.TabIndex = 15;
            this.gB_types.TabStop = false;
            this.gB_types.Text = "Method of Domain Control Validation";
            // 
            // domain_names_lv
            // 
            this.domain_names_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.domain_names_lv.FullRowSelect = true;
            this.domain_names_lv.GridLines = true;
            this.domain_names_lv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.domain_names_lv.HideSelection = false;
            this.domain_names_lv.Location = new System.Drawing.Point(13, 19);
            this.domain_names_lv.MultiSelect = false;
            this.domain_names_lv.Name = "domain_names_lv";
            this.domain_names_lv.ShowGroups = false;
            this.domain_names_lv.Size = new System.Drawing.Size(873, 150);
            this.domain_names_lv.TabIndex = 14;
            this.domain_names_lv.UseCompatibleStateImageBehavior = false;
            this.domain_names_lv.View = System.Windows.Forms.View.Details;
            this.domain_names_lv.ItemActivate += new System.EventHandler(this.domain_names_SelectedIndexChanged);
            this.domain_names_lv.SelectedIndexChanged += new System.EventHandler(this.domain_names_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Domain";
            this.columnHeader1.Width = 195;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Status";
            this.columnHeader2.Width = 495;
            // 
            // button_submit_for_all
            // 
            this.button_submit_for_all.BackColor = System.Drawing.Color.White;
            this.button_submit_for_all.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_submit_for_all.BackgroundImage")));
            this.button_submit_for_all.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_submit_for_all.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit_for_all.FlatAppearance.BorderSize = 0;
            this.button_submit_for_all.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit_for_all.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit_for_all.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(78)))), ((int)(((byte)(89)))));
            this.button_submit_for_all.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_submit_for_all.ForeColor = System.Drawing.Color.White;
            this.button_submit_for_all.Location = new System.Drawing.Point(797, 379);
            this.button_submit_for_all.Name = "button_submit_for_all";
            this.button_submit_for_all.Size = new System.Drawing.Size(75, 23);
            this.button_submit_for_all.TabIndex = 4;
            this.button_submit_for_all.Text = "Submit for all";
            this.button_submit_for_all.UseVisualStyleBackColor = false;
            this.button_submit_for_all.Click += new System.EventHandler(this.OnSubmit);
            this.button_submit_for_all.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.button_submit_for_all.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.button_submit_for_all.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseUp);
            // 
            // Complete_DCV_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.main_background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(906, 527);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.button3);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Complete_DCV_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Domain Control Validation";
            this.Load += new System.EventHandler(this.Complete_DCV_Form_Load);
            this.gB_Alternative.ResumeLayout(false);
            this.gB_Alternative.PerformLayout();
            this.validation_code_groupBox.ResumeLayout(false);
            this.validation_code_groupBox.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gB_types.ResumeLayout(false);
            this.gB_types.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
