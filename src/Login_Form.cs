/*
 * Shows a borderless login dialog that checks either a voucher pair or a username, password and
 * order number against the server, and reports the outcome through DialogResult. Login_Form_Shown
 * picks the mode from Program.voucher by showing or hiding the order box and relabelling the
 * fields, and button1_Click branches on that same visibility. Entered values are copied into
 * Form1's static fields before each request and are read back into the boxes the next time the
 * form is shown. Dragging the title label moves the window.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Autoinstaller_2008
{
    public class Login_Form : Form
    {
        /// <summary>
        /// Holds the last reply from Form1.SendPostRequest, indexed by keys such as errorCode,
        /// errorMessage and csvOrderList.
        /// </summary>
        public Hashtable t;

        /// <summary>
        /// Text the caller can read after the dialog closes: the raw csvOrderList on Retry, or
        /// certStatus (empty if absent) on an order-mode OK.
        /// </summary>
        public string status = "undefined";

        private IContainer components = null;
        private MyButton button1;
        public TextBox login;
        public TextBox pass;
        public TextBox order;
        private Panel panel1;
        private Button button2;
        private Label label4;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        public TextBox tB_voucher;
        private Label label5;
        public Label label3;
        public Label label1;
        public Label label2;
        public RadioButton radioButton3;

        public Login_Form()
        {
            InitializeComponent();
            Region = Program.CreateRegion(Width, Height, 5);
            button2.FlatAppearance.BorderSize = 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Trimmed values are written back to the boxes, so the length checks and the stored
            // Form1 values see the same text.
            login.Text = login.Text.Trim();
            pass.Text = pass.Text.Trim();

            // A hidden order box means voucher mode, as set in Login_Form_Shown.
            if (!order.Visible)
            {
                if (login.Text.Length == 0)
                {
                    MyMessageBox.Show("Voucher Code is missing.", false);
                    return;
                }
                else if (login.Text.Length != 32)
                {
                    MyMessageBox.Show("Voucher Code has wrong format.", false);
                    return;
                }
                else if (pass.Text.Length != 8)
                {
                    MyMessageBox.Show("Verification Code is missing or invalid.", false);
                    return;
                }

                Form1.sLogin = login.Text;
                Form1.sPass  = pass.Text;
                Form1.sOrder = "";

                Program.WriteLine("Checking vouchers…");
                Program.voucher = true;

                t = Form1.SendPostRequest(this, "", Program.URL + "/!AIGETCERTSTATE");

                // Error code -24 closes with OK, while 0 closes with Retry and caches the order
                // list split on ';'; any other code keeps the form open.
                if ("-24".Equals(t["errorCode"]))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if ("0".Equals(t["errorCode"]))
                {
                    Form1.csvOrderListCache = t["csvOrderList"].ToString().Split(';');
                    
                    status = t["csvOrderList"].ToString();
                    
                    DialogResult = DialogResult.Retry;
                    Close();
                    return;
                }
                else
                {
                    pass.Text = "";
                    // The message comes back form-encoded, so it is unescaped and '+' becomes a space.
                    MyMessageBox.Show(Uri.UnescapeDataString(t["errorMessage"].ToString()).Replace('+', ' '), false);
                    // Clearing the flag on failure lets the rest of the program see that voucher
                    // login did not succeed.
                    Program.voucher = false;
                }
            }
            else
            {
                // With radioButton2 checked, the dialog closes with No before any input is
                // validated.
                if (radioButton2.Checked)
                {
                    DialogResult = DialogResult.No;
                    Close();
                    return;
                }
                if (login.Text.Length < 5)
                {
                    MyMessageBox.Show("The value of Username is missing or invalid.", false);
                    return;
                }
                if (order.Text.Length < 3)
                {
                    MyMessageBox.Show("The value of Order is missing or invalid.", false);
                    return;
                }

                Program.WriteLine("Retreiving order status...");

                Form1.sLogin = login.Text;
                Form1.sPass = pass.Text;
                Form1.sOrder = order.Text;
                
                Program.exisiting_user = true;

                // Init session
                Program.WriteLine("/!AIinitSession");
                // Cleared first, so the session ID stays empty if the init request does not return
                // error code 0.
                Form1.saspSessionID = "";
                t = Form1.SendPostRequest(this, "", Program.URL + "/!AIinitSession");
                if ("0".Equals(t["errorCode"]))
                    Form1.saspSessionID = t["saspSessionID"].ToString();

                Console.WriteLine("/!AIGETCERTSTATE");
                t = Form1.SendPostRequest(this, "", Program.URL + "/!AIGETCERTSTATE");
                // Both 0 and -41 count as success here; any other code keeps the form open and
                // shows an error.
                if (!"0".Equals(t["errorCode"]) && !"-41".Equals(t["errorCode"]))
                {
                    Program.exisiting_user = false;
                    string log_message = "";
                    // When the server flags orderNumber, a fixed prompt replaces its message, and
                    // the password box is left as it was.
                    if ("orderNumber".Equals(t["errorItem"]))
                    {
                        log_message = "Please enter valid Order Number.";
                    }
                    else
                    {
                        pass.Text = "";
                        log_message = Uri.UnescapeDataString(t["errorMessage"].ToString()).Replace('+', ' ');
                    }
                    Program.AddToLog("Error. " + log_message);
                    MyMessageBox.Show(log_message, false);
                    return;
                }
                // The boxes can be cleared because the entered values already sit in Form1's
                // static fields.
                login.Text = "";
                pass.Text = "";
                order.Text = "";

                status = t.ContainsKey("certStatus") ? t["certStatus"].ToString() : "";
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        bool isMouseDown = false;
        Point mouseOffset;
        private void Login_Form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The offset is the negated cursor position within the form, so later adding it to
                // the screen cursor position keeps the grabbed point under the pointer.
                int xOffset = -e.Location.X - ((Control)sender).Left;
                int yOffset = -e.Y - ((Control)sender).Top;
                mouseOffset = new Point(xOffset, yOffset);
                isMouseDown = true;
            }
        }

        private void Login_Form_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void Login_Form_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        private void button2_MouseLeave(object sender, EventArgs e)
        {
            button2.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.ButtonCloseAlone_normal;
        }

        private void button2_MouseEnter(object sender, EventArgs e)
        {
            button2.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.ButtonCloseAlone_hover;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            button1.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.button_normal;
        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {
            button1.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.button_hover;
        }

        private void login_type_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Login_Form_Shown(object sender, EventArgs e)
        {
            Program.WriteLine(order.Visible + " - " + Program.voucher);
            if (Program.voucher)
            {
                // The chained assignment hides or shows the label and the order box together,
                // which also switches the branch taken in button1_Click.
                label3.Visible = order.Visible = false;
                label1.Text = "Voucher Code";
                label2.Text = "Verification Code";
            }
            else
            {
                label3.Visible = order.Visible = true;
                label1.Text = "Username";
                label2.Text = "Password";
            }

            // Refills the boxes from Form1's stored values, so a form shown again after an error
            // or Retry keeps what was typed.
            login.Text = Form1.sLogin;
            pass.Text  = Form1.sPass;
            order.Text = Form1.sOrder;
            
            login.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button2 has DialogResult Ignore, so clicking it closes the form with Ignore; label4
        /// carries the drag handlers, and AcceptButton makes Enter run button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Login_Form));
            this.label3 = new Label();
            this.login = new TextBox();
            this.pass = new TextBox();
            this.order = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.radioButton3 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.tB_voucher = new TextBox();
            this.label5 = new Label();
            this.button2 = new Button();
            this.label4 = new Label();
            this.button1 = new MyButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(10, 112);
            this.label3.Name = "label3";
            this.label3.Size = new Size(92, 14);
            this.label3.TabIndex = 16;
            this.label3.Text = "Order #";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // login
            // 
            this.login.Location = new Point(108, 40);
            this.login.Name = "login";
            this.login.Size = new Size(213, 20);
            this.login.TabIndex = 0;
            // 
            // pass
            // 
            this.pass.Location = new Point(108, 72);
            this.pass.Name = "pass";
            this.pass.PasswordChar = '*';
            this.pass.Size = new Size(213, 20);
            this.pass.TabIndex = 1;
            // 
            // order
            // 
            this.order.Location = new Point(108, 110);
            this.order.Name = "order";
            this.order.Size = new Size(213, 20);
            this.order.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(10, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 14);
            this.label1.TabIndex = 14;
            this.label1.Text = "Username ";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(10, 74);
            this.label2.Name = "label2";
            this.label2.Size = new Size(92, 14);
            this.label2.TabIndex = 15;
            this.label2.Text = "Password";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.window_background;
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.pass);
            this.panel1.Controls.Add(this.tB_voucher);
            this.panel1.Controls.Add(this.order);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.login);
            this.panel1.ForeColor = Color.FromArgb(68, 73, 84);
            this.panel1.Location = new Point(6, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(371, 170);
            this.panel1.TabIndex = 19;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.BackColor = Color.Transparent;
            this.radioButton3.Location = new Point(16, 145);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(75, 18);
            this.radioButton3.TabIndex = 17;
            this.radioButton3.Text = "Free Utility";
            this.radioButton3.UseVisualStyleBackColor = false;
            this.radioButton3.Visible = false;
            this.radioButton3.CheckedChanged += new EventHandler(this.login_type_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.BackColor = Color.Transparent;
            this.radioButton2.Location = new Point(16, 179);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(66, 18);
            this.radioButton2.TabIndex = 17;
            this.radioButton2.Text = "Voucher";
            this.radioButton2.UseVisualStyleBackColor = false;
            this.radioButton2.Visible = false;
            this.radioButton2.CheckedChanged += new EventHandler(this.login_type_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.BackColor = Color.Transparent;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(16, 13);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(112, 18);
            this.radioButton1.TabIndex = 17;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Pelrevo customer";
            this.radioButton1.UseVisualStyleBackColor = false;
            this.radioButton1.Visible = false;
            this.radioButton1.CheckedChanged += new EventHandler(this.login_type_CheckedChanged);
            // 
            // tB_voucher
            // 
            this.tB_voucher.Location = new Point(123, 203);
            this.tB_voucher.Name = "tB_voucher";
            this.tB_voucher.Size = new Size(184, 20);
            this.tB_voucher.TabIndex = 2;
            this.tB_voucher.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(49, 206);
            this.label5.Name = "label5";
            this.label5.Size = new Size(57, 14);
            this.label5.TabIndex = 16;
            this.label5.Text = "Voucher #";
            this.label5.Visible = false;
            // 
            // button2
            // 
            this.button2.BackColor = Color.Transparent;
            this.button2.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.ButtonCloseAlone_normal;
            this.button2.BackgroundImageLayout = ImageLayout.None;
            this.button2.DialogResult = DialogResult.Ignore;
            this.button2.FlatAppearance.BorderColor = Color.FromArgb(74, 78, 89);
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = Color.FromArgb(74, 78, 89);
            this.button2.FlatAppearance.MouseOverBackColor = Color.FromArgb(74, 78, 89);
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.ImageIndex = 0;
            this.button2.Location = new Point(337, 1);
            this.button2.Margin = new Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new Size(38, 22);
            this.button2.TabIndex = 1;
            this.button2.TextImageRelation = TextImageRelation.ImageAboveText;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.MouseEnter += new EventHandler(this.button2_MouseEnter);
            this.button2.MouseLeave += new EventHandler(this.button2_MouseLeave);
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Image = global::Autoinstaller_2008.Properties.Resources.pelrevo_title;
            this.label4.ImageAlign = ContentAlignment.MiddleLeft;
            this.label4.Location = new Point(8, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(326, 15);
            this.label4.TabIndex = 21;
            this.label4.Text = "Certificate Installer - Login     ";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            this.label4.MouseDown += new MouseEventHandler(this.Login_Form_MouseDown);
            this.label4.MouseMove += new MouseEventHandler(this.Login_Form_MouseMove);
            this.label4.MouseUp += new MouseEventHandler(this.Login_Form_MouseUp);
            // 
            // button1
            // 
            this.button1.BackColor = Color.Transparent;
            this.button1.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.button_normal;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.FlatAppearance.BorderColor = Color.FromArgb(74, 78, 89);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = Color.FromArgb(74, 78, 89);
            this.button1.FlatAppearance.MouseOverBackColor = Color.FromArgb(74, 78, 89);
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(280, 215);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 33);
            this.button1.TabIndex = 0;
            this.button1.Text = "Login";
            this.button1.TextImageRelation = TextImageRelation.ImageAboveText;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // Login_Form
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(74, 78, 89);
            this.BackgroundImage = global::Autoinstaller_2008.Properties.Resources.main_background;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(381, 255);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(218, 220, 228);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login_Form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Shown += new EventHandler(this.Login_Form_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
