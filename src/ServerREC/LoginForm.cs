/*
 * Windows Forms dialog that creates, updates and removes numeric logins, each with a password and
 * an ordered list of enabled audio codecs. OnSetActive fills the login combo from cStoreUser and
 * shows the selected entry, and picking another entry reloads its password and codec lists. The
 * arrow buttons move codec names between an enabled and a disabled list box. Add/update turns the
 * enabled box back into a codec string, in its displayed order, and passes it to cZalvinorUser
 * with the login and password. The handlers share state only through the controls, and the combo
 * text is the login key they all read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ServerREC
{
    public class LoginForm : Form
    {
        private System.ComponentModel.IContainer components;

        internal GroupBox GroupBox1;
        internal Label Label3;
        internal Label Label2;
        internal Button BtnEnableCodec;
        internal Button BtnDisableCodec;
        internal ListBox ListBoxDisableCodec;
        internal ListBox ListBoxEnableCodec;
        internal Button BtnClearLoginDlg;
        internal Button BtnRemoveLogin;
        internal Label Label1;
        internal Button BtnAddLogin;
        internal Label Label10;
        internal ComboBox ComboLogin;
        internal TextBox EditPassword;
        internal Label label6;


        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validation runs first, so nothing is stored when any rule in AddLoginChecks fails.
        /// </summary>
        private void BtnAddLogin_Click(object sender, EventArgs e)
        {
            if (!AddLoginChecks())
                return;

            // An existing name is not rejected: after a Yes it is passed to AddUser again, which
            // is what makes the button an update as well as an add.
            if (ComboLogin.FindStringExact(ComboLogin.Text) != -1)
                if (MessageBox.Show("Login already exists, do you want to continue?", "VelveRo", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;

            string sAudioCodecList = GetAudioCodecUI();

            // A false result leaves the combo untouched and shows the stop message.
            if (!cZalvinorUser.AddUser(ComboLogin.Text, EditPassword.Text, sAudioCodecList))
            {
                MessageBox.Show("Login could not be created or Please start the server first.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The Contains check keeps an updated login from appearing twice in the combo.
            if (!ComboLogin.Items.Contains(ComboLogin.Text))
                ComboLogin.Items.Add(ComboLogin.Text);

            MessageBox.Show("Login added/updated successfully.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The login must be in the combo exactly. A typed name that is not listed returns without
        /// any message or store call.
        /// </summary>
        private void BtnRemoveLogin_Click(object sender, EventArgs e)
        {
            if (ComboLogin.Text.Length == 0)
            {
                MessageBox.Show("Please enter a login name.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int nPos = ComboLogin.FindStringExact(ComboLogin.Text);
            if (nPos == -1)
                return;

            cZalvinorUser.RemoveUser(ComboLogin.Text);
            ComboLogin.Items.RemoveAt(nPos);
            ClearDlgUI();
            // Selecting index 0 triggers SelectedIndexChanged, and ShowLoginDetails runs once more
            // below. When the list is now empty, the following call sees the empty text that
            // ClearDlgUI set and returns.
            if (ComboLogin.Items.Count > 0) ComboLogin.SelectedIndex = 0;
            ShowLoginDetails();

            MessageBox.Show("Login removed successfully!", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ComboLogin_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLoginDetails();
        }

        private void BtnClearLogin_Click(object sender, EventArgs e)
        {
            ClearDlgUI();
        }

        /// <summary>
        /// The combo is cleared before the early return, so an empty store leaves it with no
        /// entries.
        /// </summary>
        private void LoadLoginAll()
        {
            ComboLogin.Items.Clear();
            ArrayList aList = new ArrayList();
            cStoreUser.GetUserAll(ref aList);
            if (aList.Count <= 0)
                return;

            for (int i = 0; i < aList.Count; i++)
            {
                ComboLogin.Items.Add(aList[i]);
            }
            // Setting SelectedIndex from -1 to 0 fires ComboLogin_SelectedIndexChanged, which
            // already fills the password and codec boxes.
            if (ComboLogin.Items.Count > 0) ComboLogin.SelectedIndex = 0;
        }

        public void OnSetActive()
        {
            LoadLoginAll();
            ShowLoginDetails();
        }

        /// <summary>
        /// Text that is empty leaves the password and codec boxes as they were.
        /// </summary>
        private void ShowLoginDetails()
        {
            string sLogin = ComboLogin.Text;
            if (sLogin.Length == 0)
                return;

            string sPassword = "";
            string sAudioCodecList = "";
            cStoreUser.GetUser(sLogin, ref sPassword, ref sAudioCodecList);

            UpdateDlgUI(sLogin, sPassword, sAudioCodecList);
        }

        private void UpdateDlgUI(string sLogin, string sPassword, string sAudioCodecList)
        {
            if (sLogin.Length == 0) return;

            EditPassword.Text = sPassword;

            UpdateAudioCodecUI(sAudioCodecList);
        }

        /// <summary>
        /// The disabled box is first filled with codec names for indexes 0 to 4. Then each
        /// character of the stored list is mapped to a name, added to the enabled box and removed
        /// from the disabled one. The enabled order follows the stored string.
        /// </summary>
        private void UpdateAudioCodecUI(string sAudioCodecList)
        {
            ListBoxEnableCodec.Items.Clear();
            ListBoxDisableCodec.Items.Clear();
            for (int i = 0; i < 5; i++)
            {
                ListBoxDisableCodec.Items.Add(cCodec.GetCodecName(i));
            }
            string sCodecName = "";
            for (int i = 0; i < sAudioCodecList.Length; i++)
            {
                sCodecName = cCodec.GetCodecName(sAudioCodecList[i]);
                ListBoxEnableCodec.Items.Add(sCodecName);
                ListBoxDisableCodec.Items.Remove(sCodecName);
            }
        }

        private string GetAudioCodecUI()
        {
            string sAudioCodecList = "";
            for (int i = 0; i < ListBoxEnableCodec.Items.Count; i++)
            {
                // Each enabled name is mapped back to its codec number and appended in display
                // order. This is the inverse of the character lookup in UpdateAudioCodecUI.
                sAudioCodecList += cCodec.GetCodecNo((string) ListBoxEnableCodec.Items[i]);
            }
            return sAudioCodecList;
        }

        /// <summary>
        /// Resets the form for a new entry and puts five codec names in the enabled box, so a new
        /// login starts with every listed codec enabled.
        /// </summary>
        private void ClearDlgUI()
        {
            ComboLogin.Text = "";
            EditPassword.Text = "";
            ListBoxEnableCodec.Items.Clear();
            ListBoxDisableCodec.Items.Clear();
            ListBoxEnableCodec.Items.Add("G711u-Law");
            ListBoxEnableCodec.Items.Add("G711a-Law");
            ListBoxEnableCodec.Items.Add("iLBC");
            ListBoxEnableCodec.Items.Add("GSM6.10");
            ListBoxEnableCodec.Items.Add("G729");
        }

        /// <summary>
        /// Each check shows its own warning and stops at the first failure. The empty-login test
        /// comes before IsDigitAll, so the digit check never sees empty text.
        /// </summary>
        private bool AddLoginChecks()
        {
            if (ComboLogin.Text.Length == 0)
            {
                MessageBox.Show("Please enter login.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (cZalvinorDefine.IsDigitAll(ComboLogin.Text) == false)
            {
                MessageBox.Show("Login should contain only numerals 0 through 9. For example: 12, 324323, 800122, 2109756 etc.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (EditPassword.Text.Length == 0)
            {
                MessageBox.Show("Please enter login password.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // MaxLength is 20 on both controls, but this check still rejects longer text, for
            // example text set from code.
            if (ComboLogin.Text.Length > 20 || EditPassword.Text.Length > 20)
            {
                MessageBox.Show("Login && password size should not be more than 20.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // "00" is rejected even though it passes the digit check. The message says that prefix
            // is kept for the dial plan.
            if (ComboLogin.Text.StartsWith("00", StringComparison.Ordinal))
            {
                MessageBox.Show("Please do not enter 00 as login prefix. 00 prefix is use to prepare dial plan.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (ListBoxEnableCodec.Items.Count == 0)
            {
                MessageBox.Show("Please select a codec.", "VelveRo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Nothing happens without a selection. The name is added to the other box before the
        /// selected item is removed, because removal clears SelectedItem.
        /// </summary>
        private void BtnDisableCodec_Click(object sender, EventArgs e)
        {
            if (ListBoxEnableCodec.SelectedItems.Count == 0)
                return;
            ListBoxDisableCodec.Items.Add(ListBoxEnableCodec.SelectedItem.ToString());
            ListBoxEnableCodec.Items.Remove(ListBoxEnableCodec.SelectedItem);
        }

        private void BtnEnableCodec_Click(object sender, EventArgs e)
        {
            if (ListBoxDisableCodec.SelectedItems.Count == 0)
                return;
            ListBoxEnableCodec.Items.Add(ListBoxDisableCodec.SelectedItem.ToString());
            ListBoxDisableCodec.Items.Remove(ListBoxDisableCodec.SelectedItem);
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
        /// Layout is suspended while the controls are built and their Click and
        /// SelectedIndexChanged handlers are attached, and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox1 = new GroupBox();
            Label3 = new Label();
            Label2 = new Label();
            BtnEnableCodec = new Button();
            BtnDisableCodec = new Button();
            ListBoxDisableCodec = new ListBox();
            ListBoxEnableCodec = new ListBox();
            BtnClearLoginDlg = new Button();
            BtnRemoveLogin = new Button();
            Label1 = new Label();
            BtnAddLogin = new Button();
            Label10 = new Label();
            ComboLogin = new ComboBox();
            EditPassword = new TextBox();
            label6 = new Label();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            //
            // GroupBox1
            //
            GroupBox1.Controls.Add(Label3);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(BtnEnableCodec);
            GroupBox1.Controls.Add(BtnDisableCodec);
            GroupBox1.Controls.Add(ListBoxDisableCodec);
            GroupBox1.Controls.Add(ListBoxEnableCodec);
            GroupBox1.Location = new Point(12, 163);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(375, 261);
            GroupBox1.TabIndex = 57;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Codec Settings";
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(213, 29);
            Label3.Name = "Label3";
            Label3.Size = new Size(120, 16);
            Label3.TabIndex = 55;
            Label3.Text = "Disabled codecs:";
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(14, 29);
            Label2.Name = "Label2";
            Label2.Size = new Size(117, 16);
            Label2.TabIndex = 54;
            Label2.Text = "Enabled codecs:";
            //
            // BtnEnableCodec
            //
            BtnEnableCodec.Location = new Point(165, 103);
            BtnEnableCodec.Margin = new Padding(3, 4, 3, 4);
            BtnEnableCodec.Name = "BtnEnableCodec";
            BtnEnableCodec.Size = new Size(43, 36);
            BtnEnableCodec.TabIndex = 53;
            BtnEnableCodec.Text = "<<";
            BtnEnableCodec.UseVisualStyleBackColor = true;
            //
            // BtnDisableCodec
            //
            BtnDisableCodec.Location = new Point(165, 60);
            BtnDisableCodec.Margin = new Padding(3, 4, 3, 4);
            BtnDisableCodec.Name = "BtnDisableCodec";
            BtnDisableCodec.Size = new Size(43, 36);
            BtnDisableCodec.TabIndex = 52;
            BtnDisableCodec.Text = ">>";
            BtnDisableCodec.UseVisualStyleBackColor = true;
            BtnDisableCodec.Click += new EventHandler(BtnDisableCodec_Click);
            BtnEnableCodec.Click += new EventHandler(BtnEnableCodec_Click);
            //
            // ListBoxDisableCodec
            //
            ListBoxDisableCodec.FormattingEnabled = true;
            ListBoxDisableCodec.ItemHeight = 16;
            ListBoxDisableCodec.Location = new Point(217, 49);
            ListBoxDisableCodec.Margin = new Padding(3, 4, 3, 4);
            ListBoxDisableCodec.Name = "ListBoxDisableCodec";
            ListBoxDisableCodec.Size = new Size(140, 196);
            ListBoxDisableCodec.TabIndex = 51;
            //
            // ListBoxEnableCodec
            //
            ListBoxEnableCodec.FormattingEnabled = true;
            ListBoxEnableCodec.ItemHeight = 16;
            ListBoxEnableCodec.Location = new Point(14, 49);
            ListBoxEnableCodec.Margin = new Padding(3, 4, 3, 4);
            ListBoxEnableCodec.Name = "ListBoxEnableCodec";
            ListBoxEnableCodec.Size = new Size(140, 196);
            ListBoxEnableCodec.TabIndex = 50;
            //
            // BtnClearLoginDlg
            //
            BtnClearLoginDlg.Location = new Point(472, 104);
            BtnClearLoginDlg.Margin = new Padding(3, 4, 3, 4);
            BtnClearLoginDlg.Name = "BtnClearLoginDlg";
            BtnClearLoginDlg.Size = new Size(176, 38);
            BtnClearLoginDlg.TabIndex = 56;
            BtnClearLoginDlg.Text = "Clear";
            BtnClearLoginDlg.UseVisualStyleBackColor = true;
            BtnClearLoginDlg.Click += new EventHandler(BtnClearLogin_Click);
            //
            // BtnRemoveLogin
            //
            BtnRemoveLogin.Location = new Point(472, 57);
            BtnRemoveLogin.Margin = new Padding(3, 4, 3, 4);
            BtnRemoveLogin.Name = "BtnRemoveLogin";
            BtnRemoveLogin.Size = new Size(176, 38);
            BtnRemoveLogin.TabIndex = 55;
            BtnRemoveLogin.Text = "Remove";
            BtnRemoveLogin.UseVisualStyleBackColor = true;
            BtnRemoveLogin.Click += new EventHandler(BtnRemoveLogin_Click);
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(25, 84);
            Label1.Name = "Label1";
            Label1.Size = new Size(76, 16);
            Label1.TabIndex = 52;
            Label1.Text = "Password:";
            //
            // BtnAddLogin
            //
            BtnAddLogin.Location = new Point(472, 10);
            BtnAddLogin.Margin = new Padding(3, 4, 3, 4);
            BtnAddLogin.Name = "BtnAddLogin";
            BtnAddLogin.Size = new Size(176, 38);
            BtnAddLogin.TabIndex = 51;
            BtnAddLogin.Text = "Add/update";
            BtnAddLogin.UseVisualStyleBackColor = true;
            BtnAddLogin.Click += new EventHandler(BtnAddLogin_Click);
            //
            // Label10
            //
            Label10.AutoSize = true;
            Label10.Location = new Point(25, 25);
            Label10.Name = "Label10";
            Label10.Size = new Size(48, 16);
            Label10.TabIndex = 50;
            Label10.Text = "Login:";
            //
            // ComboLogin
            //
            ComboLogin.FormattingEnabled = true;
            ComboLogin.Location = new Point(25, 45);
            ComboLogin.Margin = new Padding(3, 4, 3, 4);
            ComboLogin.MaxLength = 20;
            ComboLogin.Name = "ComboLogin";
            ComboLogin.Size = new Size(344, 24);
            ComboLogin.TabIndex = 48;
            ComboLogin.SelectedIndexChanged += new EventHandler(ComboLogin_SelectedIndexChanged);
            //
            // EditPassword
            //
            EditPassword.Location = new Point(25, 104);
            EditPassword.Margin = new Padding(3, 4, 3, 4);
            EditPassword.MaxLength = 20;
            EditPassword.Name = "EditPassword";
            EditPassword.Size = new Size(344, 23);
            EditPassword.TabIndex = 49;
            //
            // label6
            //
            label6.Location = new Point(12, 438);
            label6.Name = "label6";
            label6.Size = new Size(605, 35);
            label6.TabIndex = 67;
            label6.Text = "Create SIP accounts and integrate them into VelveRo Phone SDK, VelveRo Server SDK, or any other SIP REC compliant client.";
            //
            // LoginForm
            //
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(770, 585);
            Controls.Add(label6);
            Controls.Add(GroupBox1);
            Controls.Add(BtnClearLoginDlg);
            Controls.Add(BtnRemoveLogin);
            Controls.Add(Label1);
            Controls.Add(BtnAddLogin);
            Controls.Add(Label10);
            Controls.Add(ComboLogin);
            Controls.Add(EditPassword);
            Font = new Font("Verdana", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            Name = "LoginForm";
            Text = "Add/Remove Login";
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
