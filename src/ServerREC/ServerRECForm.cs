/*
 * Main window of the recording server: its constructor fills the listen address, SIP port and
 * recording folder from the app settings and then creates the shared cZalvinorServerREC, whose
 * Start and Stop the two buttons call. The control and its handlers report back through
 * AddStatusLog, which moves each line onto the UI thread before touching the list. The Lines and
 * Logins buttons open modal dialogs, each prepared by OnSetActive first.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace ServerREC
{
    /// <summary>
    /// The main window: starts and stops the server, opens the line and login dialogs and shows the
    /// status log with the registered-user count.
    /// </summary>
    public class ServerRECForm : Form
    {
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal TextBox EditListenAddr;
        internal TextBox EditSipPort;
        internal TextBox EditRecordingFolder;
        internal Button BtnStart;
        internal Button BtnStop;
        internal Button BtnLine;
        internal Button BtnLogin;
        internal Label LabelUserCount;
        internal ListBox ListBoxStatus;

        public ServerRECForm()
        {
            InitializeComponent();
            EditListenAddr.Text = ConfigurationManager.AppSettings["ListenAddress"];
            EditSipPort.Text = ConfigurationManager.AppSettings["SipPort"];
            EditRecordingFolder.Text = ConfigurationManager.AppSettings["RecordingFolder"];
            // This must follow InitializeComponent, because the control keeps this form for its
            // status log, and every button handler reaches the control through this static field.
            cZalvinorServerREC.mZalvinorREC = new cZalvinorServerREC(this);
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            int nSipPort;
            // An empty or non-numeric port leaves nSipPort at 0, and Start passes that on; the
            // control's Initialize rejects ports outside 1 to 65535, so the start fails with a log
            // line.
            int.TryParse(EditSipPort.Text, out nSipPort);
            cZalvinorServerREC.mZalvinorREC.Start(EditListenAddr.Text, nSipPort, EditRecordingFolder.Text);
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            cZalvinorServerREC.mZalvinorREC.Stop();
        }

        private void BtnLine_Click(object sender, EventArgs e)
        {
            using (LineForm objForm = new LineForm())
            {
                objForm.OnSetActive();
                objForm.ShowDialog(this);
            }
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            using (LoginForm objForm = new LoginForm())
            {
                objForm.OnSetActive();
                objForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Puts a line on the status list, on the window's own thread, and refreshes the count.
        /// </summary>
        public void AddStatusLog(string sStatusData)
        {
            // Control events and pipe threads call this from other threads; BeginInvoke queues the
            // same call on the UI thread without blocking them.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(AddStatusLog), sStatusData);
                return;
            }
            ListBoxStatus.Items.Add(DateTime.Now.ToString("HH:mm:ss ") + sStatusData);
            ListBoxStatus.TopIndex = ListBoxStatus.Items.Count - 1;
            LabelUserCount.Text = "Registered users: " + cZalvinorUser.GetRegisteredUserCount();
        }

        private void InitializeComponent()
        {
            Label1 = new Label();
            Label2 = new Label();
            Label3 = new Label();
            EditListenAddr = new TextBox();
            EditSipPort = new TextBox();
            EditRecordingFolder = new TextBox();
            BtnStart = new Button();
            BtnStop = new Button();
            BtnLine = new Button();
            BtnLogin = new Button();
            LabelUserCount = new Label();
            ListBoxStatus = new ListBox();
            SuspendLayout();
            //
            // Label1, EditListenAddr
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(12, 15);
            Label1.Text = "Listen Address:";
            EditListenAddr.Location = new Point(150, 12);
            EditListenAddr.Size = new Size(160, 23);
            EditListenAddr.TabIndex = 0;
            //
            // Label2, EditSipPort
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(330, 15);
            Label2.Text = "SIP Port:";
            EditSipPort.Location = new Point(410, 12);
            EditSipPort.Size = new Size(80, 23);
            EditSipPort.TabIndex = 1;
            //
            // Label3, EditRecordingFolder
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(12, 50);
            Label3.Text = "Recording Folder:";
            EditRecordingFolder.Location = new Point(150, 47);
            EditRecordingFolder.Size = new Size(340, 23);
            EditRecordingFolder.TabIndex = 2;
            //
            // BtnStart, BtnStop, BtnLine, BtnLogin
            //
            BtnStart.Location = new Point(510, 10);
            BtnStart.Size = new Size(120, 30);
            BtnStart.TabIndex = 3;
            BtnStart.Text = "Start";
            BtnStart.Click += new EventHandler(BtnStart_Click);
            BtnStop.Location = new Point(640, 10);
            BtnStop.Size = new Size(120, 30);
            BtnStop.TabIndex = 4;
            BtnStop.Text = "Stop";
            BtnStop.Click += new EventHandler(BtnStop_Click);
            BtnLine.Location = new Point(510, 45);
            BtnLine.Size = new Size(120, 30);
            BtnLine.TabIndex = 5;
            BtnLine.Text = "Lines...";
            BtnLine.Click += new EventHandler(BtnLine_Click);
            BtnLogin.Location = new Point(640, 45);
            BtnLogin.Size = new Size(120, 30);
            BtnLogin.TabIndex = 6;
            BtnLogin.Text = "Logins...";
            BtnLogin.Click += new EventHandler(BtnLogin_Click);
            //
            // LabelUserCount
            //
            LabelUserCount.AutoSize = true;
            LabelUserCount.Location = new Point(12, 85);
            LabelUserCount.Text = "Registered users: 0";
            //
            // ListBoxStatus
            //
            ListBoxStatus.FormattingEnabled = true;
            ListBoxStatus.HorizontalScrollbar = true;
            ListBoxStatus.ItemHeight = 16;
            ListBoxStatus.Location = new Point(12, 110);
            ListBoxStatus.Size = new Size(748, 372);
            ListBoxStatus.TabIndex = 7;
            //
            // ServerRECForm
            //
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(772, 495);
            Controls.Add(Label1);
            Controls.Add(EditListenAddr);
            Controls.Add(Label2);
            Controls.Add(EditSipPort);
            Controls.Add(Label3);
            Controls.Add(EditRecordingFolder);
            Controls.Add(BtnStart);
            Controls.Add(BtnStop);
            Controls.Add(BtnLine);
            Controls.Add(BtnLogin);
            Controls.Add(LabelUserCount);
            Controls.Add(ListBoxStatus);
            Font = new Font("Verdana", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "ServerRECForm";
            Text = "ServerREC";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
