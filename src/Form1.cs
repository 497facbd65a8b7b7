/*
 * Loads the saved serial and work-space settings, overrides the port object's built-in command
 * strings with those from the settings file, subscribes to its two events and starts its reading
 * thread. Button handlers send predefined commands. Replies arrive on the reading task and are
 * passed to the UI thread with BeginInvoke: ShowReply fills the text boxes or gathers directory
 * text, and ShowLog acts when a "FinishReadingFile" message ends a stream. DirectoryText is
 * cleared by the Directory click, grows with each reply chunk and is parsed into lbFiles at the
 * stream's end. AppendToExcelCSV is set by the download click before sending and is read on the
 * reading task.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace BenchMarkLogFileAssistant
{
    /// <summary>
    /// Main window: serial port settings, the work space, the 2K board's commands and the log.
    /// </summary>
    public partial class Form1 : Form
    {
        public static string UPPER_PATH = AppDomain.CurrentDomain.BaseDirectory;   //program folder, where Config/ lies
        public const string SYS_CONFIG_PATH = "Config/";
        public const string CONFIG_FILE = "SysConfig.xml";

        /// <summary>
        /// One instance for the form's lifetime: its reading thread runs from Load to closing,
        /// while the port itself can be opened and closed many times.
        /// </summary>
        BenchMarkSerialPortComm PortComm = new BenchMarkSerialPortComm();
        /// <summary>
        /// Baud rate and parity are kept as combo indexes, not values, so an index outside the item
        /// list makes SelectedIndex throw in Load.
        /// </summary>
        COM_PARAM ComParam;
        StringBuilder DirectoryText = new StringBuilder();    //directory stream collected until it ends
        /// <summary>
        /// Volatile because the UI thread writes it and the reading task reads it.
        /// </summary>
        volatile bool AppendToExcelCSV = false;               //the running download goes to a CSV or XLS file
        // Colours of the log lines, indexed by WARNING_LEVEL.
        Color[] LevelColors = new Color[] { Color.Green, Color.Goldenrod, Color.Red, Color.Navy, Color.OrangeRed };

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            ComParam = SysFile.ReadCOMSetting();
            cbPortName.Items.AddRange(SerialPort.GetPortNames());
            cbPortName.Text = ComParam.portname;
            // The stored index selects the item, e.g. baudrate 2 selects "9600".
            cbBaudRate.SelectedIndex = ComParam.baudrate;
            cbParity.SelectedIndex = ComParam.parity;
            // NumericUpDown throws on values outside its range, so stored data bits must lie in
            // 5..8 and stop bits in 1..2.
            nudDataBits.Value = ComParam.databites;
            nudStopBits.Value = ComParam.stopbites;

            WorkSpace WS = SysFile.WorkSpaceRead();
            tbHoistDataFile.Text = WS.RecordFile;
            chkSaveToFile.Checked = WS.SaveToFile;
            chkAutoGetDirectory.Checked = WS.AutoGetDirectory;
            tbCompany.Text = WS.Company;
            tbField.Text = WS.Field;
            tbUnitCrew.Text = WS.UnitCrew;
            tbWell.Text = WS.Well;
            tbFileNO.Text = WS.FileNO.ToString();
            tbOperator.Text = WS.Operator;
            tbJobID.Text = WS.JobID;

            // The command strings of the settings file replace the built-in ones.
            LogFile2KCommand cmd = SysFile.Command2KRead();
            // The read, count, space and directory commands get a carriage return; the set-clock,
            // contents, erase and A/D strings get none. RTCTime and DownloadFile each feed two
            // entries.
            SetCommandString(cmd.RTCTime, "\r", PN.RTC_2K_TIME_READ);
            SetCommandString(cmd.RTCTime, "", PN.RTC_2K_TIME_SET);
            SetCommandString(cmd.FileCounts, "\r", PN.LOG_2K_FILE_COUNTS);
            SetCommandString(cmd.CardSpace, "\r", PN.MICROSD_CARD_SPACE);
            SetCommandString(cmd.DownloadFile, "\r", PN.LOG_2K_FILE_DIRECTORY);
            SetCommandString(cmd.DownloadFile, "", PN.LOG_2K_FILE_CONTENTS);
            SetCommandString(cmd.EraseAll, "", PN.ERASE_ALL_LOG_FILE);
            SetCommandString(cmd.ADChannel, "", PN.AD_CHANNEL);

            // The handlers are attached before the thread starts, so even its first messages reach
            // them.
            PortComm.Log += PortComm_Log;
            PortComm.PredefinedCommandEvent += PortComm_PredefinedCommandEvent;
            PortComm.StartReadingThread();
        }

        /// <summary>
        /// A null or empty setting leaves the built-in string in place; an RTCTime of T becomes T
        /// plus a carriage return for reading, and T alone for setting.
        /// </summary>
        private void SetCommandString(string command, string ending, PN index)
        {
            if (!string.IsNullOrEmpty(command)) PortComm.RequestCommand[(int)index].stringCommand = command + ending;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The reading thread stops first, then the port is released.
            PortComm.StopReadingThread();
            PortComm.StopSerialPort();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The display texts are joined with commas, e.g. "COM3,9600,None,8,1".
            string param = string.Format("{0},{1},{2},{3},{4}", cbPortName.Text, cbBaudRate.Text, cbParity.Text, nudDataBits.Value, nudStopBits.Value);
            // On failure nothing is saved and the board group stays disabled.
            if (!PortComm.StartSerialPort(param))
            {
                AddLog(string.Format("{0}: Failed to open serial port /{1}/.", DateTime.Now, param), WARNING_LEVEL.RED);
                return;
            }
            AddLog(string.Format("{0}: Serial port /{1}/ is open.", DateTime.Now, param), WARNING_LEVEL.GREEN);
            // Settings are written only after the port has opened.
            ComParam.portname = cbPortName.Text;
            ComParam.baudrate = cbBaudRate.SelectedIndex;
            ComParam.parity = cbParity.SelectedIndex;
            ComParam.databites = (int)nudDataBits.Value;
            ComParam.stopbites = (int)nudStopBits.Value;
            SysFile.WriteCOMSetting(ComParam);
            SetPortOpen(true);
            // Reuses the Directory handler, so DirectoryText is cleared before the request.
            if (chkAutoGetDirectory.Checked) btnDirectory_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            PortComm.StopSerialPort();
            SetPortOpen(false);
            AddLog(string.Format("{0}: Serial port is closed.", DateTime.Now), WARNING_LEVEL.NAVY);
        }

        /// <summary>
        /// gbBoard starts disabled, so board commands are only reachable while a port is open.
        /// </summary>
        private void SetPortOpen(bool open)
        {
            gbBoard.Enabled = open;
            btnClose.Enabled = open;
        }

        private void btnSaveWorkSpace_Click(object sender, EventArgs e)
        {
            WorkSpace WS = new WorkSpace();
            WS.RecordFile = tbHoistDataFile.Text;
            WS.SaveToFile = chkSaveToFile.Checked;
            WS.AutoGetDirectory = chkAutoGetDirectory.Checked;
            WS.Company = tbCompany.Text;
            WS.Field = tbField.Text;
            WS.UnitCrew = tbUnitCrew.Text;
            WS.Well = tbWell.Text;
            // If the text is not a number, TryParse leaves FileNO at 0.
            int.TryParse(tbFileNO.Text, out WS.FileNO);
            WS.Operator = tbOperator.Text;
            WS.JobID = tbJobID.Text;
            SysFile.WorkSpaceWrite(WS);
            AddLog(string.Format("{0}: Work space saved.", DateTime.Now), WARNING_LEVEL.GREEN);
        }

        private void btnReadClock_Click(object sender, EventArgs e)
        {
            PortComm.SendPredefinedCommand((int)PN.RTC_2K_TIME_READ, -1);
        }

        private void btnSetClock_Click(object sender, EventArgs e)
        {
            // The invariant culture keeps '/' and ':' as separators whatever the local settings
            // are.
            PortComm.SendPredefinedCommand((int)PN.RTC_2K_TIME_SET, 0, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        private void btnFileCount_Click(object sender, EventArgs e)
        {
            PortComm.SendPredefinedCommand((int)PN.LOG_2K_FILE_COUNTS, -1);
        }

        private void btnCardSpace_Click(object sender, EventArgs e)
        {
            PortComm.SendPredefinedCommand((int)PN.MICROSD_CARD_SPACE, -1);
        }

        private void btnEraseAll_Click(object sender, EventArgs e)
        {
            PortComm.SendPredefinedCommand((int)PN.ERASE_ALL_LOG_FILE, -1);
        }

        private void btnDirectory_Click(object sender, EventArgs e)
        {
            // Cleared before sending so chunks of an earlier listing are not mixed in.
            DirectoryText.Clear();
            PortComm.SendPredefinedCommand((int)PN.LOG_2K_FILE_DIRECTORY, -1);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (lbFiles.SelectedItem == null)
            {
                MessageBox.Show("Select a log file of the directory first.");
                return;
            }
            string name = lbFiles.SelectedItem.ToString();
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = name;
            dlg.Filter = "Text (*.txt)|*.txt|CSV (*.csv)|*.csv|Excel (*.xls)|*.xls";
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // FilterIndex is 1-based, so Text, CSV and Excel map to 0, 1 and 2; this relies on
            // RecordFileType listing TXT, CSV and XLS in that order.
            RecordFileType type = (RecordFileType)(dlg.FilterIndex - 1);
            if (type == RecordFileType.XLS)
            {
                // When the Excel file cannot be created, no command is sent.
                if (!PortComm.StartRecordExcelFile(dlg.FileName))
                {
                    AddLog(string.Format("{0}: Failed to create Excel file /{1}/.", DateTime.Now, dlg.FileName), WARNING_LEVEL.RED);
                    return;
                }
            }
            else
                PortComm.StartRecordFile(dlg.FileName, type, 0);
            // Set before the command goes out so the reading task sees it for the first chunk.
            AppendToExcelCSV = type != RecordFileType.TXT;
            tbReceived.Clear();
            // The selected name goes as the command's argument.
            PortComm.SendPredefinedCommand((int)PN.LOG_2K_FILE_CONTENTS, 0, name);
        }

        private void btnADChannel_Click(object sender, EventArgs e)
        {
            // The A/D output is recorded to the hoist data file only when Save To File is checked;
            // tbReceived shows it in either case.
            if (chkSaveToFile.Checked) PortComm.StartRecordFile(tbHoistDataFile.Text, RecordFileType.TXT, 1);
            tbReceived.Clear();
            PortComm.SendPredefinedCommand((int)PN.AD_CHANNEL, -1);
        }

        //runs on the reading task: the CSV or Excel record is fed here, before the stream's end closes it
        private void PortComm_PredefinedCommandEvent(int paramIndex, float paramvalue, string paramstrvalue)
        {
            // Only file-contents replies are appended to the CSV or Excel record.
            if (paramIndex == (int)PN.LOG_2K_FILE_CONTENTS && AppendToExcelCSV) PortComm.AppendStringToExcelCSV(paramstrvalue);
            // Once the form is disposed, the UI update is skipped.
            if (!IsDisposed) BeginInvoke(new PredefinedCommandReceive(ShowReply), paramIndex, paramvalue, paramstrvalue);
        }

        private void ShowReply(int paramIndex, float paramvalue, string paramstrvalue)
        {
            // Replies without their own box, such as file contents and A/D values, go to
            // tbReceived.
            switch ((PN)paramIndex)
            {
                case PN.RTC_2K_TIME_READ:
                    tbClock.Text = paramstrvalue;
                    break;
                case PN.LOG_2K_FILE_COUNTS:
                    tbFileCount.Text = paramstrvalue;
                    break;
                case PN.MICROSD_CARD_SPACE:
                    tbCardSpace.Text = paramstrvalue.Trim();
                    break;
                case PN.LOG_2K_FILE_DIRECTORY:
                    DirectoryText.Append(paramstrvalue);
                    break;
                default:
                    tbReceived.AppendText(paramstrvalue);
                    break;
            }
        }

        //runs on the reading task: the event args are reused by the sender, so their values are copied first
        private void PortComm_Log(object sender, LoggerEventArgs e)
        {
            if (!IsDisposed) BeginInvoke(new LoggerMessageDelegate(ShowLog), e.Message, e.WarningLevel, e.CommandIndex);
        }

        private void ShowLog(string message, WARNING_LEVEL level, int index)
        {
            AddLog(message, level);
            // Only the "FinishReadingFile" message triggers the end-of-stream work; the command
            // index tells which stream ended.
            if (message != "FinishReadingFile") return;
            if (index == (int)PN.LOG_2K_FILE_DIRECTORY)
            {
                lbFiles.Items.Clear();
                // The first word of each non-empty line is the file name, e.g. "LOG001.TXT 1234"
                // lists "LOG001.TXT"; splitting on both CR and LF with empty entries removed drops
                // blank lines.
                foreach (string line in DirectoryText.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length > 0) lbFiles.Items.Add(words[0]);
                }
            }
            else if (index == (int)PN.LOG_2K_FILE_CONTENTS)
                AddLog(string.Format("{0}: Log file download finished.", DateTime.Now), WARNING_LEVEL.NAVY);
            else if (index == (int)PN.AD_CHANNEL)
                AddLog(string.Format("{0}: A/D channels record finished.", DateTime.Now), WARNING_LEVEL.NAVY);
        }

        private void AddLog(string message, WARNING_LEVEL level)
        {
            // The caret moves to the end first so the colour applies only to the appended text.
            rtbLog.SelectionStart = rtbLog.TextLength;
            // The level's numeric value indexes the colour table, so it must stay within 0..4.
            rtbLog.SelectionColor = LevelColors[(int)level];
            rtbLog.AppendText(message + "\n");
            rtbLog.ScrollToCaret();
        }
    }
}
