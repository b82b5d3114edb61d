/*
 * Edits lines in a Windows Forms dialog. The combo box text names a line, the text fields and two
 * codec lists hold its settings, and the buttons send them to cZalvinorLine or remove the line
 * there. OnSetActive fills the combo from cStoreLine and shows the selected line; each selection
 * change reloads the fields through ShowLineDetails and UpdateDlgUI. Codecs move between the
 * enabled and disabled list boxes, and the enabled list's order becomes the codec string passed
 * with the line. Saving goes to cZalvinorLine, while the details shown are always read back from
 * cStoreLine.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace ServerREC
{
    /// <summary>
    /// Dialog that adds, updates and removes lines through cZalvinorLine and reads saved lines back from
    /// cStoreLine.
    /// </summary>
    public class LineForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer component container; nothing in InitializeComponent creates it, so Dispose
        /// normally skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LineForm()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }


        #region  ---- VARIABLES DECLARATION ----

        internal Label Label3;
        internal Label Label4;
        /// <summary>
        /// Its Text is the line name used as the key by add, remove and lookup, whether typed or
        /// picked from the list.
        /// </summary>
        internal ComboBox ComboLine;
        internal Label Label2;
        internal Button BtnRemoveLine;
        internal Button BtnEnableCodec;
        internal Button BtnClearLineDlg;
        internal Button BtnDisableCodec;
        internal ListBox ListBoxDisableCodec;
        internal GroupBox GroupBox1;
        internal ListBox ListBoxEnableCodec;
        internal Button BtnAddLine;
        internal GroupBox GroupBox2;
        private GroupBox groupBoxLineType;
        internal RadioButton RadioLineTypeTLS;
        internal RadioButton RadioLineTypeTCP;
        internal RadioButton RadioLineTypeUDP;
        internal TextBox EditServerPort;
        internal TextBox EditPassword;
        internal Label Label7;
        internal Label Label6;
        internal TextBox EditServerAddr;
        internal Label Label8;
        internal TextBox EditAuthUser;
        internal Label Label5;
        internal CheckBox CheckBoxRegLine;
        #endregion

        #region  ---- EVENT HANDLERS ----

        private void BtnAddLine_Click(System.Object sender, System.EventArgs e)
        {

            // Name and codec checks come first, so the duplicate prompt never appears for an
            // invalid entry.
            if (!AddLineChecks())
            {
                return;
            }

            // FindStringExact ignores case, so a name that differs only in case also triggers the
            // prompt; answering Yes goes on to update the line.
            if (ComboLine.FindStringExact(ComboLine.Text) != -1)
            {
                if (MessageBox.Show("Line already exists, do you want to continue?", "ZalvinorVoIP", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            string sCodecs = GetAudioCodecUI();
            int nLineType = GetLineTypeUI();
            // A port that is not a whole number is refused like a line the control refuses.
            int nServerPort;
            if (!int.TryParse(EditServerPort.Text, out nServerPort) || !cZalvinorLine.AddLine(ComboLine.Text, nLineType, EditAuthUser.Text, EditPassword.Text, EditServerAddr.Text, nServerPort, sCodecs, CheckBoxRegLine.Checked))
            {
                MessageBox.Show("Line could not be added or Please start the server first.", "ZalvinorVoIP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The combo only gains a name once the control has accepted the line, and an existing
            // name is not listed twice.
            if (!ComboLine.Items.Contains(ComboLine.Text))
            {
                ComboLine.Items.Add(ComboLine.Text);
            }
            MessageBox.Show("Line added/updated successfully.", "ZalvinorVoIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void BtnRemoveLine_Click(System.Object sender, System.EventArgs e)
        {
            if (ComboLine.Text.Length == 0)
            {
                MessageBox.Show("Please enter line name.", "ZalvinorVoIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An unknown name returns silently, with no message and nothing sent to cZalvinorLine.
            int index = ComboLine.FindStringExact(ComboLine.Text);
            if (index == -1)
            {
                return;
            }

            // The line is removed from the control before the combo item goes, so a later failure
            // never leaves the combo listing a line the control no longer has.
            cZalvinorLine.RemoveLine(ComboLine.Text);
            ComboLine.Items.RemoveAt(index);

            // Clearing empties the name, so if no items remain the ShowLineDetails call below
            // returns at once instead of looking up a removed line.
            ClearDlgUI();

            if (ComboLine.Items.Count > 0)
            {
                ComboLine.SelectedIndex = 0;
            }

            ShowLineDetails();

            MessageBox.Show("Line removed successfully!", "ZalvinorVoIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ComboLine_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            ShowLineDetails();
        }

        private void BtnClearLine_Click(System.Object sender, System.EventArgs e)
        {
            ClearDlgUI();
        }

        #endregion


        #region  ---- PUBLIC METHODS ----

        /// <summary>
        /// The constructor loads nothing, so the host must call this before the dialog shows any
        /// lines; it clears and refills the combo on each call.
        /// </summary>
        public void OnSetActive()
        {
            LoadLineAll();
            ShowLineDetails();
        }
        #endregion

        #region  ---- PRIVATE METHODS ----

        /// <summary>
        /// Reads the selected line from cStoreLine through ref parameters; any value GetLine leaves
        /// unassigned is shown with the local's initial value, such as port 6080.
        /// </summary>
        private void ShowLineDetails()
        {
            string sLineName = ComboLine.Text;
            if (sLineName.Length == 0)
            {
                return;
            }

            string sAuthUser = "";
            string sAuthPwd = "";
            string sServerAddr = "";
            string sCodecs = "";
            int nServerPort = 6080;
            int nLineType = 0;
            bool bRegister = false;

            cStoreLine.GetLine(sLineName, ref nLineType, ref sAuthUser, ref sAuthPwd, ref sServerAddr, ref nServerPort, ref sCodecs, ref bRegister);

            UpdateDlgUI(sLineName, nLineType, sAuthUser, sAuthPwd, sServerAddr, nServerPort, sCodecs, bRegister);
        }

        private void UpdateDlgUI(string sLineName, int nLineType, string sAuthUser, string sAuthPwd, string sServerAddr, int nServerPort, string sAudioCodecList, bool bRegister)
        {
            if (sLineName.Length == 0)
            {
                return;
            }

            EditAuthUser.Text = sAuthUser;
            EditPassword.Text = sAuthPwd;
            EditServerAddr.Text = sServerAddr;
            EditServerPort.Text = nServerPort.ToString();
            CheckBoxRegLine.Checked = bRegister;

            UpdateLineTypeUI(nLineType);
            UpdateAudioCodecUI(sAudioCodecList);
        }

        /// <summary>
        /// Starts with every name from codec indices 0 to 4 disabled, then moves each codec in the
        /// list to the enabled box in list order. Each character of the string is looked up on its
        /// own, so a two-character list enables exactly two codecs.
        /// </summary>
        private void UpdateAudioCodecUI(string sAudioCodecList)
        {
            ListBoxEnableCodec.Items.Clear();
            ListBoxDisableCodec.Items.Clear();

            for (int i = 0; i < 5; i++)
            {
                ListBoxDisableCodec.Items.Add(cCodec.GetCodecName(i));
            }

            string sCodec = "";
            for (int i = 0; i < sAudioCodecList.Length; i++)
            {
                sCodec = cCodec.GetCodecName(sAudioCodecList[i]);
                ListBoxEnableCodec.Items.Add(sCodec);
                ListBoxDisableCodec.Items.Remove(sCodec);
            }
        }

        /// <summary>
        /// Builds the codec string by appending cCodec.GetCodecNo for each enabled name in display
        /// order; moving codecs between the boxes therefore reorders the saved string.
        /// </summary>
        private string GetAudioCodecUI()
        {
            string sCodecs = "";

            for (int i = 0; i < ListBoxEnableCodec.Items.Count; i++)
            {
                sCodecs += cCodec.GetCodecNo((string)ListBoxEnableCodec.Items[i]);
            }

            return sCodecs;
        }

        /// <summary>
        /// A type matching none of the three enum values falls back to UDP, so a bad stored value
        /// still leaves one button checked.
        /// </summary>
        private void UpdateLineTypeUI(int nLineType)
        {
            if (nLineType == (int)cZalvinorLine.enLineType.enLineTypeUDP)
            {
                RadioLineTypeUDP.Checked = true;
                return;
            }

            if (nLineType == (int)cZalvinorLine.enLineType.enLineTypeTCP)
            {
                RadioLineTypeTCP.Checked = true;
                return;
            }

            if (nLineType == (int)cZalvinorLine.enLineType.enLineTypeTLS)
            {
                RadioLineTypeTLS.Checked = true;
                return;
            }

            // default
            RadioLineTypeUDP.Checked = true;
        }

        /// <summary>
        /// UDP is also returned when no radio button is checked.
        /// </summary>
        private int GetLineTypeUI()
        {
            if (RadioLineTypeUDP.Checked)
            {
                return (int)cZalvinorLine.enLineType.enLineTypeUDP;
            }

            if (RadioLineTypeTCP.Checked)
            {
                return (int)cZalvinorLine.enLineType.enLineTypeTCP;
            }

            if (RadioLineTypeTLS.Checked)
            {
                return (int)cZalvinorLine.enLineType.enLineTypeTLS;
            }

            return (int)cZalvinorLine.enLineType.enLineTypeUDP;
        }

        /// <summary>
        /// Resets every field to new-line defaults: the same default port as ShowLineDetails, UDP,
        /// and all five codec names enabled, so a cleared form passes the codec check in
        /// AddLineChecks.
        /// </summary>
        private void ClearDlgUI()
        {
            ComboLine.Text = "";
            EditAuthUser.Text = "";
            EditPassword.Text = "";
            CheckBoxRegLine.Checked = false;
            EditServerAddr.Text = "";
            EditServerPort.Text = "6080";
            RadioLineTypeUDP.Checked = true;

            ListBoxEnableCodec.Items.Clear();
            ListBoxDisableCodec.Items.Clear();
            ListBoxEnableCodec.Items.Add("G711u-Law");
            ListBoxEnableCodec.Items.Add("G711a-Law");
            ListBoxEnableCodec.Items.Add("iLBC");
            ListBoxEnableCodec.Items.Add("GSM6.10");
            ListBoxEnableCodec.Items.Add("G729");
        }

        /// <summary>
        /// Checks only the name and that at least one codec is enabled; the port is validated later
        /// in BtnAddLine_Click.
        /// </summary>
        private bool AddLineChecks()
        {
            if (ComboLine.Text.Length == 0)
            {
                MessageBox.Show("Please enter Line Name.", "ZalvinorVoIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ListBoxEnableCodec.Items.Count == 0)
            {
                MessageBox.Show("Please select a codec.", "ZalvinorVoIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        #endregion

        #region  ---- CODEC LIST ----
        /// <summary>
        /// Moves only SelectedItem to the end of the other list; the SelectedItems count merely
        /// guards against having no selection.
        /// </summary>
        private void BtnDisableCodec_Click(System.Object sender, System.EventArgs e)
        {
            if (ListBoxEnableCodec.SelectedItems.Count == 0)
            {
                return;
            }

            ListBoxDisableCodec.Items.Add(ListBoxEnableCodec.SelectedItem.ToString());
            ListBoxEnableCodec.Items.Remove(ListBoxEnableCodec.SelectedItem);
        }

        private void BtnEnableCodec_Click(System.Object sender, System.EventArgs e)
        {
            if (ListBoxDisableCodec.SelectedItems.Count == 0)
            {
                return;
            }

            ListBoxEnableCodec.Items.Add(ListBoxDisableCodec.SelectedItem.ToString());
            ListBoxDisableCodec.Items.Remove(ListBoxDisableCodec.SelectedItem);
        }
        #endregion


        /// <summary>
        /// Setting SelectedIndex to 0 raises SelectedIndexChanged, which already shows that line
        /// before OnSetActive calls ShowLineDetails again.
        /// </summary>
        private void LoadLineAll()
        {
            ComboLine.Items.Clear();
            ArrayList lines = new ArrayList();

            cStoreLine.GetLineNameAll(ref lines);

            if (lines.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < lines.Count; i++)
            {
                this.ComboLine.Items.Add(lines[i]);
            }

            if (ComboLine.Items.Count > 0)
            {
                ComboLine.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Releases the designer container when disposing explicitly, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and attaches every event handler; the buttons and
        /// combo box do nothing unless their handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.ComboLine = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.BtnRemoveLine = new System.Windows.Forms.Button();
            this.BtnEnableCodec = new System.Windows.Forms.Button();
            this.BtnClearLineDlg = new System.Windows.Forms.Button();
            this.BtnDisableCodec = new System.Windows.Forms.Button();
            this.ListBoxDisableCodec = new System.Windows.Forms.ListBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.ListBoxEnableCodec = new System.Windows.Forms.ListBox();
            this.BtnAddLine = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBoxLineType = new System.Windows.Forms.GroupBox();
            this.RadioLineTypeTLS = new System.Windows.Forms.RadioButton();
            this.RadioLineTypeTCP = new System.Windows.Forms.RadioButton();
            this.RadioLineTypeUDP = new System.Windows.Forms.RadioButton();
            this.CheckBoxRegLine = new System.Windows.Forms.CheckBox();
            this.EditServerPort = new System.Windows.Forms.TextBox();
            this.EditPassword = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.EditServerAddr = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.EditAuthUser = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.groupBoxLineType.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(268, 28);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(120, 16);
            this.Label3.TabIndex = 33;
            this.Label3.Text = "Disabled codecs:";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(23, 12);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(81, 16);
            this.Label4.TabIndex = 29;
            this.Label4.Text = "Line Name:";
            // 
            // ComboLine
            // 
            this.ComboLine.FormattingEnabled = true;
            this.ComboLine.Location = new System.Drawing.Point(23, 32);
            this.ComboLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ComboLine.MaxLength = 32767;
            this.ComboLine.Name = "ComboLine";
            this.ComboLine.Size = new System.Drawing.Size(274, 24);
            this.ComboLine.TabIndex = 0;
            this.ComboLine.SelectedIndexChanged += new System.EventHandler(this.ComboLine_SelectedIndexChanged);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 28);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(117, 16);
            this.Label2.TabIndex = 32;
            this.Label2.Text = "Enabled codecs:";
            // 
            // BtnRemoveLine
            // 
            this.BtnRemoveLine.Location = new System.Drawing.Point(500, 79);
            this.BtnRemoveLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnRemoveLine.Name = "BtnRemoveLine";
            this.BtnRemoveLine.Size = new System.Drawing.Size(176, 38);
            this.BtnRemoveLine.TabIndex = 5;
            this.BtnRemoveLine.Text = "Remove";
            this.BtnRemoveLine.UseVisualStyleBackColor = true;
            this.BtnRemoveLine.Click += new System.EventHandler(this.BtnRemoveLine_Click);
            // 
            // BtnEnableCodec
            // 
            this.BtnEnableCodec.Location = new System.Drawing.Point(189, 107);
            this.BtnEnableCodec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnEnableCodec.Name = "BtnEnableCodec";
            this.BtnEnableCodec.Size = new System.Drawing.Size(50, 31);
            this.BtnEnableCodec.TabIndex = 2;
            this.BtnEnableCodec.Text = "<<";
            this.BtnEnableCodec.UseVisualStyleBackColor = true;
            this.BtnEnableCodec.Click += new System.EventHandler(this.BtnEnableCodec_Click);
            // 
            // BtnClearLineDlg
            // 
            this.BtnClearLineDlg.Location = new System.Drawing.Point(500, 126);
            this.BtnClearLineDlg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnClearLineDlg.Name = "BtnClearLineDlg";
            this.BtnClearLineDlg.Size = new System.Drawing.Size(176, 38);
            this.BtnClearLineDlg.TabIndex = 6;
            this.BtnClearLineDlg.Text = "Clear";
            this.BtnClearLineDlg.UseVisualStyleBackColor = true;
            this.BtnClearLineDlg.Click += new System.EventHandler(this.BtnClearLine_Click);
            // 
            // BtnDisableCodec
            // 
            this.BtnDisableCodec.Location = new System.Drawing.Point(189, 64);
            this.BtnDisableCodec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnDisableCodec.Name = "BtnDisableCodec";
            this.BtnDisableCodec.Size = new System.Drawing.Size(50, 31);
            this.BtnDisableCodec.TabIndex = 1;
            this.BtnDisableCodec.Text = ">>";
            this.BtnDisableCodec.UseVisualStyleBackColor = true;
            this.BtnDisableCodec.Click += new System.EventHandler(this.BtnDisableCodec_Click);
            // 
            // ListBoxDisableCodec
            // 
            this.ListBoxDisableCodec.FormattingEnabled = true;
            this.ListBoxDisableCodec.ItemHeight = 16;
            this.ListBoxDisableCodec.Location = new System.Drawing.Point(267, 48);
            this.ListBoxDisableCodec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ListBoxDisableCodec.Name = "ListBoxDisableCodec";
            this.ListBoxDisableCodec.Size = new System.Drawing.Size(142, 212);
            this.ListBoxDisableCodec.TabIndex = 3;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.BtnEnableCodec);
            this.GroupBox1.Controls.Add(this.BtnDisableCodec);
            this.GroupBox1.Controls.Add(this.ListBoxDisableCodec);
            this.GroupBox1.Controls.Add(this.ListBoxEnableCodec);
            this.GroupBox1.Location = new System.Drawing.Point(12, 259);
            this.GroupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupBox1.Size = new System.Drawing.Size(425, 274);
            this.GroupBox1.TabIndex = 2;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = " Codec Settings ";
            // 
            // ListBoxEnableCodec
            // 
            this.ListBoxEnableCodec.FormattingEnabled = true;
            this.ListBoxEnableCodec.ItemHeight = 16;
            this.ListBoxEnableCodec.Location = new System.Drawing.Point(12, 48);
            this.ListBoxEnableCodec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ListBoxEnableCodec.Name = "ListBoxEnableCodec";
            this.ListBoxEnableCodec.Size = new System.Drawing.Size(142, 212);
            this.ListBoxEnableCodec.TabIndex = 0;
            // 
            // BtnAddLine
            // 
            this.BtnAddLine.Location = new System.Drawing.Point(500, 32);
            this.BtnAddLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnAddLine.Name = "BtnAddLine";
            this.BtnAddLine.Size = new System.Drawing.Size(176, 38);
            this.BtnAddLine.TabIndex = 4;
            this.BtnAddLine.Text = "Add/Update";
            this.BtnAddLine.UseVisualStyleBackColor = true;
            this.BtnAddLine.Click += new System.EventHandler(this.BtnAddLine_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.groupBoxLineType);
            this.GroupBox2.Controls.Add(this.CheckBoxRegLine);
            this.GroupBox2.Controls.Add(this.EditServerPort);
            this.GroupBox2.Controls.Add(this.EditPassword);
            this.GroupBox2.Controls.Add(this.Label7);
            this.GroupBox2.Controls.Add(this.Label6);
            this.GroupBox2.Controls.Add(this.EditServerAddr);
            this.GroupBox2.Controls.Add(this.Label8);
            this.GroupBox2.Controls.Add(this.EditAuthUser);
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Location = new System.Drawing.Point(12, 72);
            this.GroupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupBox2.Size = new System.Drawing.Size(425, 179);
            this.GroupBox2.TabIndex = 35;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Line details";
            // 
            // groupBoxLineType
            // 
            this.groupBoxLineType.Controls.Add(this.RadioLineTypeTLS);
            this.groupBoxLineType.Controls.Add(this.RadioLineTypeTCP);
            this.groupBoxLineType.Controls.Add(this.RadioLineTypeUDP);
            this.groupBoxLineType.Location = new System.Drawing.Point(310, 27);
            this.groupBoxLineType.Name = "groupBoxLineType";
            this.groupBoxLineType.Size = new System.Drawing.Size(100, 133);
            this.groupBoxLineType.TabIndex = 35;
            this.groupBoxLineType.TabStop = false;
            this.groupBoxLineType.Text = "Line Type";
            // 
            // RadioLineTypeTLS
            // 
            this.RadioLineTypeTLS.AutoSize = true;
            this.RadioLineTypeTLS.Location = new System.Drawing.Point(11, 83);
            this.RadioLineTypeTLS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RadioLineTypeTLS.Name = "RadioLineTypeTLS";
            this.RadioLineTypeTLS.Size = new System.Drawing.Size(51, 20);
            this.RadioLineTypeTLS.TabIndex = 3;
            this.RadioLineTypeTLS.TabStop = true;
            this.RadioLineTypeTLS.Text = "TLS";
            this.RadioLineTypeTLS.UseVisualStyleBackColor = true;
            // 
            // RadioLineTypeTCP
            // 
            this.RadioLineTypeTCP.AutoSize = true;
            this.RadioLineTypeTCP.Location = new System.Drawing.Point(11, 60);
            this.RadioLineTypeTCP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RadioLineTypeTCP.Name = "RadioLineTypeTCP";
            this.RadioLineTypeTCP.Size = new System.Drawing.Size(52, 20);
            this.RadioLineTypeTCP.TabIndex = 2;
            this.RadioLineTypeTCP.TabStop = true;
            this.RadioLineTypeTCP.Text = "TCP";
            this.RadioLineTypeTCP.UseVisualStyleBackColor = true;
            // 
            // RadioLineTypeUDP
            // 
            this.RadioLineTypeUDP.AutoSize = true;
            this.RadioLineTypeUDP.Location = new System.Drawing.Point(11, 37);
            this.RadioLineTypeUDP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RadioLineTypeUDP.Name = "RadioLineTypeUDP";
            this.RadioLineTypeUDP.Size = new System.Drawing.Size(52, 20);
            this.RadioLineTypeUDP.TabIndex = 1;
            this.RadioLineTypeUDP.TabStop = true;
            this.RadioLineTypeUDP.Text = "UDP";
            this.RadioLineTypeUDP.UseVisualStyleBackColor = true;
            // 
            // CheckBoxRegLine
            // 
            this.CheckBoxRegLine.AutoSize = true;
            this.CheckBoxRegLine.Location = new System.Drawing.Point(14, 140);
            this.CheckBoxRegLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CheckBoxRegLine.Name = "CheckBoxRegLine";
            this.CheckBoxRegLine.Size = new System.Drawing.Size(107, 20);
            this.CheckBoxRegLine.TabIndex = 6;
            this.CheckBoxRegLine.Text = "Register line";
            this.CheckBoxRegLine.UseVisualStyleBackColor = true;
            // 
            // EditServerPort
            // 
            this.EditServerPort.Location = new System.Drawing.Point(158, 98);
            this.EditServerPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EditServerPort.Name = "EditServerPort";
            this.EditServerPort.Size = new System.Drawing.Size(127, 23);
            this.EditServerPort.TabIndex = 5;
            // 
            // EditPassword
            // 
            this.EditPassword.Location = new System.Drawing.Point(158, 47);
            this.EditPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EditPassword.Name = "EditPassword";
            this.EditPassword.Size = new System.Drawing.Size(127, 23);
            this.EditPassword.TabIndex = 2;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(158, 78);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(89, 16);
            this.Label7.TabIndex = 33;
            this.Label7.Text = "Server Port:";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(158, 27);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(112, 16);
            this.Label6.TabIndex = 27;
            this.Label6.Text = "Auth Password:";
            // 
            // EditServerAddr
            // 
            this.EditServerAddr.Location = new System.Drawing.Point(14, 98);
            this.EditServerAddr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EditServerAddr.Name = "EditServerAddr";
            this.EditServerAddr.Size = new System.Drawing.Size(127, 23);
            this.EditServerAddr.TabIndex = 4;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(14, 78);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(92, 16);
            this.Label8.TabIndex = 31;
            this.Label8.Text = "Server Addr:";
            // 
            // EditAuthUser
            // 
            this.EditAuthUser.Location = new System.Drawing.Point(14, 47);
            this.EditAuthUser.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EditAuthUser.Name = "EditAuthUser";
            this.EditAuthUser.Size = new System.Drawing.Size(127, 23);
            this.EditAuthUser.TabIndex = 1;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(14, 27);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(84, 16);
            this.Label5.TabIndex = 25;
            this.Label5.Text = "Auth Login:";
            // 
            // LineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 575);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.ComboLine);
            this.Controls.Add(this.BtnRemoveLine);
            this.Controls.Add(this.BtnClearLineDlg);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.BtnAddLine);
            this.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.MaximizeBox = false;
            this.Name = "LineForm";
            this.Text = "LineForm";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.groupBoxLineType.ResumeLayout(false);
            this.groupBoxLineType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
