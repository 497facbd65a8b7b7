namespace BenchMarkLogFileAssistant
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbPort = new System.Windows.Forms.GroupBox();
            this.lblPortName = new System.Windows.Forms.Label();
            this.cbPortName = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.nudDataBits = new System.Windows.Forms.NumericUpDown();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.nudStopBits = new System.Windows.Forms.NumericUpDown();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbWorkSpace = new System.Windows.Forms.GroupBox();
            this.lblHoistDataFile = new System.Windows.Forms.Label();
            this.tbHoistDataFile = new System.Windows.Forms.TextBox();
            this.chkSaveToFile = new System.Windows.Forms.CheckBox();
            this.chkAutoGetDirectory = new System.Windows.Forms.CheckBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.tbCompany = new System.Windows.Forms.TextBox();
            this.lblField = new System.Windows.Forms.Label();
            this.tbField = new System.Windows.Forms.TextBox();
            this.lblUnitCrew = new System.Windows.Forms.Label();
            this.tbUnitCrew = new System.Windows.Forms.TextBox();
            this.lblWell = new System.Windows.Forms.Label();
            this.tbWell = new System.Windows.Forms.TextBox();
            this.lblFileNO = new System.Windows.Forms.Label();
            this.tbFileNO = new System.Windows.Forms.TextBox();
            this.lblOperator = new System.Windows.Forms.Label();
            this.tbOperator = new System.Windows.Forms.TextBox();
            this.lblJobID = new System.Windows.Forms.Label();
            this.tbJobID = new System.Windows.Forms.TextBox();
            this.btnSaveWorkSpace = new System.Windows.Forms.Button();
            this.gbBoard = new System.Windows.Forms.GroupBox();
            this.btnReadClock = new System.Windows.Forms.Button();
            this.tbClock = new System.Windows.Forms.TextBox();
            this.btnSetClock = new System.Windows.Forms.Button();
            this.btnFileCount = new System.Windows.Forms.Button();
            this.tbFileCount = new System.Windows.Forms.TextBox();
            this.btnCardSpace = new System.Windows.Forms.Button();
            this.tbCardSpace = new System.Windows.Forms.TextBox();
            this.btnEraseAll = new System.Windows.Forms.Button();
            this.btnDirectory = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnADChannel = new System.Windows.Forms.Button();
            this.lbFiles = new System.Windows.Forms.ListBox();
            this.tbReceived = new System.Windows.Forms.TextBox();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.gbPort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopBits)).BeginInit();
            this.gbWorkSpace.SuspendLayout();
            this.gbBoard.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPort
            // 
            this.gbPort.Controls.Add(this.lblPortName);
            this.gbPort.Controls.Add(this.cbPortName);
            this.gbPort.Controls.Add(this.lblBaudRate);
            this.gbPort.Controls.Add(this.cbBaudRate);
            this.gbPort.Controls.Add(this.lblParity);
            this.gbPort.Controls.Add(this.cbParity);
            this.gbPort.Controls.Add(this.lblDataBits);
            this.gbPort.Controls.Add(this.nudDataBits);
            this.gbPort.Controls.Add(this.lblStopBits);
            this.gbPort.Controls.Add(this.nudStopBits);
            this.gbPort.Controls.Add(this.btnOpen);
            this.gbPort.Controls.Add(this.btnClose);
            this.gbPort.Location = new System.Drawing.Point(12, 12);
            this.gbPort.Name = "gbPort";
            this.gbPort.Size = new System.Drawing.Size(260, 190);
            this.gbPort.Text = "Serial Port";
            // 
            // lblPortName
            // 
            this.lblPortName.Location = new System.Drawing.Point(10, 25);
            this.lblPortName.Name = "lblPortName";
            this.lblPortName.Size = new System.Drawing.Size(85, 20);
            this.lblPortName.Text = "Port Name";
            // 
            // cbPortName
            // 
            this.cbPortName.Location = new System.Drawing.Point(100, 22);
            this.cbPortName.Name = "cbPortName";
            this.cbPortName.Size = new System.Drawing.Size(145, 21);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Location = new System.Drawing.Point(10, 53);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(85, 20);
            this.lblBaudRate.Text = "Baud Rate";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbBaudRate.Location = new System.Drawing.Point(100, 50);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(145, 21);
            // 
            // lblParity
            // 
            this.lblParity.Location = new System.Drawing.Point(10, 81);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(85, 20);
            this.lblParity.Text = "Parity";
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.Items.AddRange(new object[] {
            "None",
            "Even",
            "Odd",
            "Mark",
            "Space"});
            this.cbParity.Location = new System.Drawing.Point(100, 78);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(145, 21);
            // 
            // lblDataBits
            // 
            this.lblDataBits.Location = new System.Drawing.Point(10, 109);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(85, 20);
            this.lblDataBits.Text = "Data Bits";
            // 
            // nudDataBits
            // 
            this.nudDataBits.Location = new System.Drawing.Point(100, 106);
            this.nudDataBits.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudDataBits.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudDataBits.Name = "nudDataBits";
            this.nudDataBits.Size = new System.Drawing.Size(145, 20);
            this.nudDataBits.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // lblStopBits
            // 
            this.lblStopBits.Location = new System.Drawing.Point(10, 137);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(85, 20);
            this.lblStopBits.Text = "Stop Bits";
            // 
            // nudStopBits
            // 
            this.nudStopBits.Location = new System.Drawing.Point(100, 134);
            this.nudStopBits.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudStopBits.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStopBits.Name = "nudStopBits";
            this.nudStopBits.Size = new System.Drawing.Size(145, 20);
            this.nudStopBits.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(100, 160);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(70, 25);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Location = new System.Drawing.Point(175, 160);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbWorkSpace
            // 
            this.gbWorkSpace.Controls.Add(this.lblHoistDataFile);
            this.gbWorkSpace.Controls.Add(this.tbHoistDataFile);
            this.gbWorkSpace.Controls.Add(this.chkSaveToFile);
            this.gbWorkSpace.Controls.Add(this.chkAutoGetDirectory);
            this.gbWorkSpace.Controls.Add(this.lblCompany);
            this.gbWorkSpace.Controls.Add(this.tbCompany);
            this.gbWorkSpace.Controls.Add(this.lblField);
            this.gbWorkSpace.Controls.Add(this.tbField);
            this.gbWorkSpace.Controls.Add(this.lblUnitCrew);
            this.gbWorkSpace.Controls.Add(this.tbUnitCrew);
            this.gbWorkSpace.Controls.Add(this.lblWell);
            this.gbWorkSpace.Controls.Add(this.tbWell);
            this.gbWorkSpace.Controls.Add(this.lblFileNO);
            this.gbWorkSpace.Controls.Add(this.tbFileNO);
            this.gbWorkSpace.Controls.Add(this.lblOperator);
            this.gbWorkSpace.Controls.Add(this.tbOperator);
            this.gbWorkSpace.Controls.Add(this.lblJobID);
            this.gbWorkSpace.Controls.Add(this.tbJobID);
            this.gbWorkSpace.Controls.Add(this.btnSaveWorkSpace);
            this.gbWorkSpace.Location = new System.Drawing.Point(12, 208);
            this.gbWorkSpace.Name = "gbWorkSpace";
            this.gbWorkSpace.Size = new System.Drawing.Size(260, 372);
            this.gbWorkSpace.Text = "Work Space";
            // 
            // lblHoistDataFile
            // 
            this.lblHoistDataFile.Location = new System.Drawing.Point(10, 25);
            this.lblHoistDataFile.Name = "lblHoistDataFile";
            this.lblHoistDataFile.Size = new System.Drawing.Size(85, 20);
            this.lblHoistDataFile.Text = "Hoist Data File";
            // 
            // tbHoistDataFile
            // 
            this.tbHoistDataFile.Location = new System.Drawing.Point(100, 22);
            this.tbHoistDataFile.Name = "tbHoistDataFile";
            this.tbHoistDataFile.Size = new System.Drawing.Size(145, 20);
            // 
            // chkSaveToFile
            // 
            this.chkSaveToFile.Location = new System.Drawing.Point(100, 50);
            this.chkSaveToFile.Name = "chkSaveToFile";
            this.chkSaveToFile.Size = new System.Drawing.Size(145, 20);
            this.chkSaveToFile.Text = "Save To File";
            // 
            // chkAutoGetDirectory
            // 
            this.chkAutoGetDirectory.Location = new System.Drawing.Point(100, 76);
            this.chkAutoGetDirectory.Name = "chkAutoGetDirectory";
            this.chkAutoGetDirectory.Size = new System.Drawing.Size(145, 20);
            this.chkAutoGetDirectory.Text = "Auto Get Directory";
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(10, 105);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(85, 20);
            this.lblCompany.Text = "Company";
            // 
            // tbCompany
            // 
            this.tbCompany.Location = new System.Drawing.Point(100, 102);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(145, 20);
            // 
            // lblField
            // 
            this.lblField.Location = new System.Drawing.Point(10, 133);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(85, 20);
            this.lblField.Text = "Field";
            // 
            // tbField
            // 
            this.tbField.Location = new System.Drawing.Point(100, 130);
            this.tbField.Name = "tbField";
            this.tbField.Size = new System.Drawing.Size(145, 20);
            // 
            // lblUnitCrew
            // 
            this.lblUnitCrew.Location = new System.Drawing.Point(10, 161);
            this.lblUnitCrew.Name = "lblUnitCrew";
            this.lblUnitCrew.Size = new System.Drawing.Size(85, 20);
            this.lblUnitCrew.Text = "Unit/Crew";
            // 
            // tbUnitCrew
            // 
            this.tbUnitCrew.Location = new System.Drawing.Point(100, 158);
            this.tbUnitCrew.Name = "tbUnitCrew";
            this.tbUnitCrew.Size = new System.Drawing.Size(145, 20);
            // 
            // lblWell
            // 
            this.lblWell.Location = new System.Drawing.Point(10, 189);
            this.lblWell.Name = "lblWell";
            this.lblWell.Size = new System.Drawing.Size(85, 20);
            this.lblWell.Text = "Well";
            // 
            // tbWell
            // 
            this.tbWell.Location = new System.Drawing.Point(100, 186);
            this.tbWell.Name = "tbWell";
            this.tbWell.Size = new System.Drawing.Size(145, 20);
            // 
            // lblFileNO
            // 
            this.lblFileNO.Location = new System.Drawing.Point(10, 217);
            this.lblFileNO.Name = "lblFileNO";
            this.lblFileNO.Size = new System.Drawing.Size(85, 20);
            this.lblFileNO.Text = "File No.";
            // 
            // tbFileNO
            // 
            this.tbFileNO.Location = new System.Drawing.Point(100, 214);
            this.tbFileNO.Name = "tbFileNO";
            this.tbFileNO.Size = new System.Drawing.Size(145, 20);
            // 
            // lblOperator
            // 
            this.lblOperator.Location = new System.Drawing.Point(10, 245);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(85, 20);
            this.lblOperator.Text = "Operator";
            // 
            // tbOperator
            // 
            this.tbOperator.Location = new System.Drawing.Point(100, 242);
            this.tbOperator.Name = "tbOperator";
            this.tbOperator.Size = new System.Drawing.Size(145, 20);
            // 
            // lblJobID
            // 
            this.lblJobID.Location = new System.Drawing.Point(10, 273);
            this.lblJobID.Name = "lblJobID";
            this.lblJobID.Size = new System.Drawing.Size(85, 20);
            this.lblJobID.Text = "Job ID";
            // 
            // tbJobID
            // 
            this.tbJobID.Location = new System.Drawing.Point(100, 270);
            this.tbJobID.Name = "tbJobID";
            this.tbJobID.Size = new System.Drawing.Size(145, 20);
            // 
            // btnSaveWorkSpace
            // 
            this.btnSaveWorkSpace.Location = new System.Drawing.Point(175, 302);
            this.btnSaveWorkSpace.Name = "btnSaveWorkSpace";
            this.btnSaveWorkSpace.Size = new System.Drawing.Size(70, 25);
            this.btnSaveWorkSpace.Text = "Save";
            this.btnSaveWorkSpace.Click += new System.EventHandler(this.btnSaveWorkSpace_Click);
            // 
            // gbBoard
            // 
            this.gbBoard.Controls.Add(this.btnReadClock);
            this.gbBoard.Controls.Add(this.tbClock);
            this.gbBoard.Controls.Add(this.btnSetClock);
            this.gbBoard.Controls.Add(this.btnFileCount);
            this.gbBoard.Controls.Add(this.tbFileCount);
            this.gbBoard.Controls.Add(this.btnCardSpace);
            this.gbBoard.Controls.Add(this.tbCardSpace);
            this.gbBoard.Controls.Add(this.btnEraseAll);
            this.gbBoard.Controls.Add(this.btnDirectory);
            this.gbBoard.Controls.Add(this.btnDownload);
            this.gbBoard.Controls.Add(this.btnADChannel);
            this.gbBoard.Controls.Add(this.lbFiles);
            this.gbBoard.Controls.Add(this.tbReceived);
            this.gbBoard.Enabled = false;
            this.gbBoard.Location = new System.Drawing.Point(284, 12);
            this.gbBoard.Name = "gbBoard";
            this.gbBoard.Size = new System.Drawing.Size(588, 330);
            this.gbBoard.Text = "2K Board";
            // 
            // btnReadClock
            // 
            this.btnReadClock.Location = new System.Drawing.Point(10, 20);
            this.btnReadClock.Name = "btnReadClock";
            this.btnReadClock.Size = new System.Drawing.Size(100, 25);
            this.btnReadClock.Text = "Read Clock";
            this.btnReadClock.Click += new System.EventHandler(this.btnReadClock_Click);
            // 
            // tbClock
            // 
            this.tbClock.Location = new System.Drawing.Point(115, 22);
            this.tbClock.Name = "tbClock";
            this.tbClock.ReadOnly = true;
            this.tbClock.Size = new System.Drawing.Size(150, 20);
            // 
            // btnSetClock
            // 
            this.btnSetClock.Location = new System.Drawing.Point(270, 20);
            this.btnSetClock.Name = "btnSetClock";
            this.btnSetClock.Size = new System.Drawing.Size(100, 25);
            this.btnSetClock.Text = "Set Clock";
            this.btnSetClock.Click += new System.EventHandler(this.btnSetClock_Click);
            // 
            // btnFileCount
            // 
            this.btnFileCount.Location = new System.Drawing.Point(10, 50);
            this.btnFileCount.Name = "btnFileCount";
            this.btnFileCount.Size = new System.Drawing.Size(100, 25);
            this.btnFileCount.Text = "File Count";
            this.btnFileCount.Click += new System.EventHandler(this.btnFileCount_Click);
            // 
            // tbFileCount
            // 
            this.tbFileCount.Location = new System.Drawing.Point(115, 52);
            this.tbFileCount.Name = "tbFileCount";
            this.tbFileCount.ReadOnly = true;
            this.tbFileCount.Size = new System.Drawing.Size(150, 20);
            // 
            // btnCardSpace
            // 
            this.btnCardSpace.Location = new System.Drawing.Point(10, 80);
            this.btnCardSpace.Name = "btnCardSpace";
            this.btnCardSpace.Size = new System.Drawing.Size(100, 25);
            this.btnCardSpace.Text = "Card Space";
            this.btnCardSpace.Click += new System.EventHandler(this.btnCardSpace_Click);
            // 
            // tbCardSpace
            // 
            this.tbCardSpace.Location = new System.Drawing.Point(115, 82);
            this.tbCardSpace.Name = "tbCardSpace";
            this.tbCardSpace.ReadOnly = true;
            this.tbCardSpace.Size = new System.Drawing.Size(150, 20);
            // 
            // btnEraseAll
            // 
            this.btnEraseAll.Location = new System.Drawing.Point(270, 80);
            this.btnEraseAll.Name = "btnEraseAll";
            this.btnEraseAll.Size = new System.Drawing.Size(100, 25);
            this.btnEraseAll.Text = "Erase All";
            this.btnEraseAll.Click += new System.EventHandler(this.btnEraseAll_Click);
            // 
            // btnDirectory
            // 
            this.btnDirectory.Location = new System.Drawing.Point(10, 110);
            this.btnDirectory.Name = "btnDirectory";
            this.btnDirectory.Size = new System.Drawing.Size(100, 25);
            this.btnDirectory.Text = "Directory";
            this.btnDirectory.Click += new System.EventHandler(this.btnDirectory_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(115, 110);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(150, 25);
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnADChannel
            // 
            this.btnADChannel.Location = new System.Drawing.Point(270, 110);
            this.btnADChannel.Name = "btnADChannel";
            this.btnADChannel.Size = new System.Drawing.Size(100, 25);
            this.btnADChannel.Text = "A/D Channels";
            this.btnADChannel.Click += new System.EventHandler(this.btnADChannel_Click);
            // 
            // lbFiles
            // 
            this.lbFiles.Location = new System.Drawing.Point(10, 142);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(360, 173);
            // 
            // tbReceived
            // 
            this.tbReceived.Location = new System.Drawing.Point(380, 20);
            this.tbReceived.Multiline = true;
            this.tbReceived.Name = "tbReceived";
            this.tbReceived.ReadOnly = true;
            this.tbReceived.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbReceived.Size = new System.Drawing.Size(198, 300);
            this.tbReceived.WordWrap = false;
            // 
            // rtbLog
            // 
            this.rtbLog.Location = new System.Drawing.Point(284, 350);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.ReadOnly = true;
            this.rtbLog.Size = new System.Drawing.Size(588, 230);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(884, 592);
            this.Controls.Add(this.gbPort);
            this.Controls.Add(this.gbWorkSpace);
            this.Controls.Add(this.gbBoard);
            this.Controls.Add(this.rtbLog);
            this.Name = "Form1";
            this.Text = "BenchMark Log File Assistant";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.gbPort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopBits)).EndInit();
            this.gbWorkSpace.ResumeLayout(false);
            this.gbWorkSpace.PerformLayout();
            this.gbBoard.ResumeLayout(false);
            this.gbBoard.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPort;
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.ComboBox cbPortName;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cbParity;
        private System.Windows.Forms.Label lblDataBits;
        private System.Windows.Forms.NumericUpDown nudDataBits;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.NumericUpDown nudStopBits;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbWorkSpace;
        private System.Windows.Forms.Label lblHoistDataFile;
        private System.Windows.Forms.TextBox tbHoistDataFile;
        private System.Windows.Forms.CheckBox chkSaveToFile;
        private System.Windows.Forms.CheckBox chkAutoGetDirectory;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox tbCompany;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.TextBox tbField;
        private System.Windows.Forms.Label lblUnitCrew;
        private System.Windows.Forms.TextBox tbUnitCrew;
        private System.Windows.Forms.Label lblWell;
        private System.Windows.Forms.TextBox tbWell;
        private System.Windows.Forms.Label lblFileNO;
        private System.Windows.Forms.TextBox tbFileNO;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.TextBox tbOperator;
        private System.Windows.Forms.Label lblJobID;
        private System.Windows.Forms.TextBox tbJobID;
        private System.Windows.Forms.Button btnSaveWorkSpace;
        private System.Windows.Forms.GroupBox gbBoard;
        private System.Windows.Forms.Button btnReadClock;
        private System.Windows.Forms.TextBox tbClock;
        private System.Windows.Forms.Button btnSetClock;
        private System.Windows.Forms.Button btnFileCount;
        private System.Windows.Forms.TextBox tbFileCount;
        private System.Windows.Forms.Button btnCardSpace;
        private System.Windows.Forms.TextBox tbCardSpace;
        private System.Windows.Forms.Button btnEraseAll;
        private System.Windows.Forms.Button btnDirectory;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnADChannel;
        private System.Windows.Forms.ListBox lbFiles;
        private System.Windows.Forms.TextBox tbReceived;
        private System.Windows.Forms.RichTextBox rtbLog;
    }
}
