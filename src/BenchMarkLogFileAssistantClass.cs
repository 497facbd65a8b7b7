#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
#endregion

using System.Threading.Tasks;

namespace BenchMarkLogFileAssistant
{
    public class BenchMarkSerialPortComm
    {
        //Extend the event of serial port reacving, which has three parameters:event index, float value and string value. 
        public event PredefinedCommandReceive PredefinedCommandEvent;

        private List<PredefinedCommand> PredefinedCommandList = new List<PredefinedCommand>();   //predefined command queue

        CancellationTokenSource ctsRead = new CancellationTokenSource();    //declare the cancellation token for cancel the task of reading uart port automaticlly
        private SerialPort serialPort;  //serial port handle
        public event EventHandler<LoggerEventArgs> Log;     //extend the event of logging, to estimate the status of input and output
        LoggerEventArgs logargs = new LoggerEventArgs(""); //start initialize the event args, which param wiill pass by outside event hander

        /// <summary>
        /// One byte larger than a read chunk, so that the extra byte read after a trailing CR still
        /// fits when a chunk fills all 512 bytes.
        /// </summary>
        private byte[] ParamFrameBuffer = new byte[SD_BUFFER_SIZE + 1];   //serial port reacving buffer, just for one frame
        private byte[] TempBuffer = new byte[SD_BUFFER_SIZE];   //serial port reacving tempo buffer, then copy it to frame buffer
        /// <summary>
        /// This is static, so it is set before the instance buffers and the command table below
        /// read it, even though it is declared after them.
        /// </summary>
        static int SD_BUFFER_SIZE = 512;            //SD sector size, UART I/O buffer size, which maps as an array to store each byte IO
        PredefinedCommand pcRequest = new PredefinedCommand();

        /// <summary>
        /// The fields are the command string, the reply size in bytes, the title, and further
        /// values. Entries are indexed by PN, for example clock read expects a 19-byte reply and
        /// the file count a 5-byte reply.
        /// </summary>
        public ParameterRequestCommand[] RequestCommand = new ParameterRequestCommand[]  {
            new ParameterRequestCommand("A\r",19,"2K Board Clock Read",-1,-1,0,0),
            new ParameterRequestCommand("A",0,"2K Board Clock Set",-1,-1,0,0),
            new ParameterRequestCommand("E",0,"Erase All Log File",-1,-1,0,0),
            new ParameterRequestCommand("Co\r",5,"Log File Counts",-1,-1,0,0),
            new ParameterRequestCommand("Cp\r",15,"MicroSD Card Space",-1,-1,0,0),
            new ParameterRequestCommand("F\r",SD_BUFFER_SIZE,"Log File Directory",-1,-1,0,0),
            new ParameterRequestCommand("F",SD_BUFFER_SIZE,"Log File Contents",-1,-1,0,0),
            new ParameterRequestCommand("a",SD_BUFFER_SIZE,"A/D Channels",-1,-1,0,0)};
        public BenchMarkSerialPortComm()
        {

        }


        LogFileRecorder FileRecorder = new LogFileRecorder();
        //Method for starting excel recorder
        public bool StartRecordExcelFile(string filename)
        {
            // Returns whether the Excel file was created.
            return FileRecorder.CreateExcelFileRecorder(filename, RecordFileType.XLS);
        }
        //method for appening string to excel file in csv format
        public void AppendStringToExcelCSV(string data)
        {
            FileRecorder.AppendStringToLogFile(data);
        }
        //Method for recording text file, writing file head fucntion has been call in these function
        public void StartRecordFile(string filename, RecordFileType filetype, int headtype)
        {
            // The file header is written only if the file was created.
            if (FileRecorder.CreateLogFileRecorder(filename, filetype)) FileRecorder.WriteLoggerFileHead(headtype);
        }
        //Method for stopping recording text file
        public void StopRecordFile()
        {
            FileRecorder.StopLoggerFileRecord();

        }
        //Method for cutting off the serial port
        public void StopSerialPort()
        {
            if ((serialPort != null) && serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }
        /*Method for openning the serial port, opening mechanism is to change original status nessarily
        *before open the prot. eg. cut the port off, create new one and so on.
        *As the serialPort handle is associated with this class, out other process can use it's param anytime
        *So this processing for this composition port is different with the tranditional
        */
        public bool StartSerialPort(string PortParam)
        {
            // Expects "name,baud,parity,dataBits,stopBits", for example "COM3,9600,None,8,1". If
            // any number fails to parse, the method returns false before the port is touched.
            string[] strValCOM = PortParam.Split(',');
            int baudrate, stopbits, databits;
            try
            {
                baudrate = Int32.Parse(strValCOM[1]);
                databits = Int32.Parse(strValCOM[3]);
                stopbits = Int32.Parse(strValCOM[4]);
            }
            catch (Exception)
            {
                return false;
            }

            if (serialPort == null)
            {
                serialPort = new SerialPort();
            }
            else if (serialPort.IsOpen)
            {
                // The existing port object is reused, so it must be closed before its settings are
                // changed.
                serialPort.Close();
            }
            serialPort.ReadTimeout = 500;
            serialPort.PortName = strValCOM[0];
            serialPort.BaudRate = baudrate;
            // A parity name not listed here leaves the port's existing parity unchanged.
            switch (strValCOM[2])
            {
                case "None":
                    serialPort.Parity = Parity.None;
                    break;
                case "Even":
                    serialPort.Parity = Parity.Even;
                    break;
                case "Odd":
                    serialPort.Parity = Parity.Odd;
                    break;
                case "Mark":
                    serialPort.Parity = Parity.Mark;
                    break;
                case "Space":
                    serialPort.Parity = Parity.Space;
                    break;
            }
            serialPort.DataBits = databits;
            // Only 1 or 2 are mapped. Any other value keeps the port's existing stop bits.
            switch (stopbits)
            {
                case 1:
                    serialPort.StopBits = StopBits.One;
                    break;
                case 2:
                    serialPort.StopBits = StopBits.Two;
                    break;
            }

            try
            {
                serialPort.Open();
            }
            catch (Exception)
            {
                // Closes the port if the failure happened after it was already opened, then
                // reports failure.
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                return false;
            }


            // DTR and RTS are raised only after a successful open. The buffers are then cleared so
            // that no stale bytes are seen as a reply.
            serialPort.DtrEnable = true;
            serialPort.RtsEnable = true;

            serialPort.DiscardInBuffer();
            serialPort.DiscardOutBuffer();

            return true;
        }
        /*Method for staring the reading task, this task will be running whilst close the serial port
        */
        private Task HoistDataPortReadTask;
        public void StartReadingThread()
        {
            // Only one read task is created. Further calls do nothing while the field is set.
            if (HoistDataPortReadTask == null)
            {
                ctsRead = new CancellationTokenSource();    //a cancelled token stays cancelled, so each new task takes a new one
                HoistDataPortReadTask = new Task((ob) => { Read(ctsRead.Token, this); }, this);
                HoistDataPortReadTask.Start();
            }
        }
        /*Method for killing the reading task, this task will be automaticlly killed
        *by invoke ctsRead.Cancel() method
        */
        public void StopReadingThread()
        {
            // The read loop checks this token once per pass, so it stops after the current command
            // finishes.
            ctsRead.Cancel();      //cancel the task of reading uart port by invoke the cts's method, so process ends.
        }
        /*response processing fucntion: this fucntion is related with the function displayed, with real-time response after 
        *send a predefined command, display related values in different format etc.hex decimal, text, bytes and so on. some important
        *parameters are processed as floating pointer, and other values read as bytes or Ascll chars(strings in C#, generally)
        */
        void PredefinedCommandReceiveProcess(int frameBytes, ref byte[] frameBuffer, int commandIndex)
        {
            // The count rises on every reply processed for the head command. The count, clock and
            // space branches drop the command after 3 failed tries.
            PredefinedCommandList[0].trailTimes++;          //计算请求发送次数，使用N次请求相应之后如果还没有真正获取到应答内容，则关闭。
            float DisplayValue = -1.0f;
            string DisplayContent = null;
            switch (commandIndex)
            {
                case (int)PN.LOG_2K_FILE_COUNTS:
                    if (frameBytes > 0)
                    {
                        try
                        {
                            DisplayContent = Encoding.ASCII.GetString(frameBuffer, 0, frameBytes).Trim();
                            // Trim removes the padding and line ending first. For example, " 12\r"
                            // gives 12.
                            DisplayValue = float.Parse(DisplayContent);
                        }
                        catch
                        {
                            DisplayValue = -2;
                        }
                    }
                    else
                        DisplayValue = -3;
                    // -1, -2 and -3 are the failure markers: -2 means the decode or parse failed,
                    // -3 means no bytes came back. A parsed count equal to one of these is also
                    // treated as a failure.
                    if (DisplayValue != -1 && DisplayValue != -2 && DisplayValue != -3)
                    {
                        if (PredefinedCommandEvent != null)
                            PredefinedCommandEvent(commandIndex, DisplayValue, DisplayContent);
                        lock (this)
                        {
                            PredefinedCommandList.RemoveAt(0);
                        }
                    }
                    else
                    {
                        if (PredefinedCommandList[0].trailTimes >= 3)
                            lock (this)
                            {
                                PredefinedCommandList.RemoveAt(0);
                            }
                    }
                    break;
                case (int)PN.RTC_2K_TIME_READ:
                case (int)PN.MICROSD_CARD_SPACE:

                    if (frameBytes > 0)
                    {
                        try
                        {
                            DisplayContent = Encoding.ASCII.GetString(frameBuffer, 0, frameBytes);
                            DisplayValue = 0;
                        }
                        catch (Exception)
                        {
                            DisplayValue = -2;
                        }
                    }
                    else
                        DisplayValue = -3;
                    if (DisplayValue != -1 && DisplayValue != -2 && DisplayValue != -3)
                    {
                        if (PredefinedCommandEvent != null)
                            PredefinedCommandEvent(commandIndex, DisplayValue, DisplayContent);
                        lock (this)
                        {
                            PredefinedCommandList.RemoveAt(0);
                        }
                    }
                    else
                    {
                        if (PredefinedCommandList[0].trailTimes >= 3)
                            lock (this)
                            {
                                PredefinedCommandList.RemoveAt(0);
                            }
                    }
                    break;
                case (int)PN.LOG_2K_FILE_DIRECTORY:
                case (int)PN.LOG_2K_FILE_CONTENTS:
                case (int)PN.AD_CHANNEL:
                    if (frameBytes > 0)
                    {
                        try
                        {
                            DisplayContent = Encoding.ASCII.GetString(frameBuffer, 0, frameBytes);
                            DisplayValue = 0;
                        }
                        catch (Exception)
                        {
                            DisplayValue = -2;
                        }
                    }
                    else
                        DisplayValue = -3;
                    // The streaming commands are never removed here. CommandProcess removes them
                    // when the read times out at the end of the data.
                    if (DisplayValue != -1 && DisplayValue != -2 && DisplayValue != -3)
                    {
                        FileRecorder.AppendBytesToLogFile(ref frameBuffer, frameBytes);
                        if (PredefinedCommandEvent != null)
                            PredefinedCommandEvent(commandIndex, frameBytes, DisplayContent);
                    }
                    break;
                default:
                        break;
            }
        }
        //Method for sending a predefined command, on param to say if it is parameterized command
        public void SendPredefinedCommand(int arrayindex, int subarrayindex, string param = "")
        {
            PredefinedCommand pc;

            // When the queue is empty, the shared pcRequest object is filled and queued. Otherwise
            // a new object is created, so commands already queued are not overwritten.
            if (PredefinedCommandList.Count == 0)
            {
                if (subarrayindex == -1)
                {
                    pcRequest.strCommand = RequestCommand[arrayindex].stringCommand;
                }
                else
                {
                    // A parameterized command is the base string, then the parameter, then CR. For
                    // example, "F" + name gives "F" + name + "\r".
                    pcRequest.strCommand = RequestCommand[arrayindex].stringCommand + param + "\r";
                }

                pcRequest.index = arrayindex;
                pcRequest.bytesToRead = RequestCommand[arrayindex].bytesToRead;
                pcRequest.trailTimes = 0;
                // The queue is also read and trimmed by the read task.
                lock (this)
                {
                    PredefinedCommandList.Add(pcRequest);
                }

                if (Log != null)
                {
                    logargs.Message = string.Format("{0}: Send {1} Command /{2}/ to Acquisition Board.",
                        System.DateTime.Now.ToString(), RequestCommand[arrayindex].Title, pcRequest.strCommand);
                    logargs.WarningLevel = WARNING_LEVEL.GREEN;
                    Log(this, logargs);
                }
            }
            else
            {
                pc = new PredefinedCommand();
                if (subarrayindex == -1)
                {
                    pc.strCommand = RequestCommand[arrayindex].stringCommand;
                }
                else
                {
                    pc.strCommand = RequestCommand[arrayindex].stringCommand + param + "\r";
                }

                pc.index = arrayindex;
                pc.bytesToRead = RequestCommand[arrayindex].bytesToRead;
                pc.trailTimes = 0;
                lock (this)
                {
                    PredefinedCommandList.Add(pc);
                }

                if (Log != null)
                {
                    logargs.Message = string.Format("{0}: Send {1} Command /{2}/ to Acquisition Board.",
                        System.DateTime.Now.ToString(), RequestCommand[arrayindex].Title, pc.strCommand);
                    logargs.WarningLevel = WARNING_LEVEL.GREEN;
                    Log(this, logargs);
                }
            }
        }

        /*command processing fucntion: this fucntion read a comand from the queue, written a bunch of bytes, get a response,
        *call the response processing function(with frame bytes read as the comdition to call the function), and then prepare to next
        *command request
        */
        bool CommandProcess()
        {
            // An empty command string is dropped without anything being written to the port.
            if (PredefinedCommandList[0].strCommand == @"")
            {
                lock (this)
                {
                    PredefinedCommandList.RemoveAt(0);
                }
                return true;
            }
            //发送命令
            if (Log != null)
            {
                logargs.Message = "BeginSendCommand";
                Log(null, logargs);
            }
            try
            {
                // Clears both buffers before writing, so that bytes left over from an earlier
                // reply are not counted as this command's response.
                serialPort.DiscardInBuffer();                                           //discard incoming buffer, in case of buffer overflow
                serialPort.DiscardOutBuffer();                                          //discard outgoing buffer, in case of useless outout
                serialPort.Write(PredefinedCommandList[0].strCommand);      //write predefined command to serial port
            }
            catch (Exception)
            {
                if (Log != null)
                {
                    logargs.Message = "PortFailure";
                    logargs.WarningLevel = WARNING_LEVEL.RED;
                    Log(null,logargs);
                }
                // Pauses after a write failure. The command stays at the head of the queue, so the
                // read loop tries it again.
                Thread.Sleep(100);
                return false;
            }

            //开始读取命令回应
            if (PredefinedCommandList[0].bytesToRead > 0)//如果读取字节数>0,都会执行下面代码
            {
                int rdbytes = 0;                                            //record bytes reading from serial port each time
                int trdbytes = 0;                                           //record bytes coping to frame buffer each time
                
                switch (PredefinedCommandList[0].index)
                {
                    default:
                        serialPort.ReadTimeout = 500;
                        try
                        {
                            // Reads until bytesToRead bytes have arrived or the 500 ms timeout
                            // fires. A partial or empty frame is still passed on, so the retry
                            // count applies.
                            while ((rdbytes = serialPort.Read(TempBuffer, 0, PredefinedCommandList[0].bytesToRead)) > 0)
                            {
                                Buffer.BlockCopy(TempBuffer, 0, ParamFrameBuffer, trdbytes, rdbytes);   //copy data read to fream buffer
                                trdbytes += rdbytes;                                                   //calc total bytes read
                                if (trdbytes >= PredefinedCommandList[0].bytesToRead) break;            //exit the loop with the condition of reaching byte-to-read value
                            }
                        }
                        catch (System.TimeoutException)
                        {
                        }
                        catch (Exception)
                        {
                        }

                        // Returns without removing the command, because
                        // PredefinedCommandReceiveProcess decides whether it is done or retried.
                        PredefinedCommandReceiveProcess(trdbytes, ref ParamFrameBuffer, PredefinedCommandList[0].index);
                        return true;
                    case (int)PN.AD_CHANNEL :
                    case (int)PN.LOG_2K_FILE_DIRECTORY :
                    case (int)PN.LOG_2K_FILE_CONTENTS :
                        // A longer timeout is used here because a timeout is what marks the end of
                        // a directory, file or A/D stream.
                        serialPort.ReadTimeout = 2000;
                        try
                        {
                            while ((rdbytes = serialPort.Read(ParamFrameBuffer, 0, PredefinedCommandList[0].bytesToRead)) > 0)
                            {
                                // If a chunk ends in CR, one more byte is read so the following LF
                                // stays with this chunk and is not split into the next one.
                                if (ParamFrameBuffer[rdbytes - 1] == 0x0d)      
                                {
                                    // Goes into index rdbytes, which can be 512, so this relies on
                                    // the frame buffer's extra byte.
                                    try
                                    {
                                        serialPort.Read(ParamFrameBuffer, rdbytes, 1);
                                        rdbytes++;
                                    }
                                    catch (System.TimeoutException)
                                    {
                                        // The stream ended on the CR: the chunk is still passed on,
                                        // and the next read's timeout ends the stream.
                                    }
                                }
                                PredefinedCommandReceiveProcess(rdbytes, ref ParamFrameBuffer, PredefinedCommandList[0].index);
                            }
                        }
                        catch (System.TimeoutException)
                        {
                            // A timeout means the stream has ended: the record file is closed, the
                            // listener is told, and the command leaves the queue.
                            StopRecordFile();
                            if (Log != null)
                            {
                                logargs.Message = "FinishReadingFile";//表示读到文件尾,显示完一个文件了
                                logargs.CommandIndex = PredefinedCommandList[0].index;
                                Log(null, logargs);
                            }
                            lock (this)
                            {
                                PredefinedCommandList.RemoveAt(0);                  //M finish read one file, remove the command and change the next one as CALLADD done
                            }
                        }
                        catch (Exception)
                        {

                        }
                        return true;
                }
            }

            // Only commands that expect no reply (bytesToRead 0, such as clock set and erase)
            // reach this point. They are removed right after being written.
            lock (this)
            {
                PredefinedCommandList.RemoveAt(0);
            }
            if (Log != null)
            {
                logargs.Message = "FinishReadCommand";
                Log(null, logargs);
            }
            return true;
        }
        //Method for reading each bytes once the  task starts;critical for code reading efficiency!
        private static void Read(CancellationToken token, object ob)
        {
            BenchMarkSerialPortComm PC = (BenchMarkSerialPortComm)ob;
            while (true)
            {
                if (token.IsCancellationRequested) 
                {
                    // The field is cleared when the task exits on cancellation.
                    PC.HoistDataPortReadTask = null; 
                    break; 
                }
                // Processes one queued command per pass, and sleeps 500 ms when the queue is
                // empty.
                if (PC.PredefinedCommandList.Count > 0)
                    PC.CommandProcess();
                else
                    Thread.Sleep(500);
            }
        }
    }

    #region Public Enum

    /// <summary>
    /// These values must match the order of RequestCommand, because they are used as indexes into
    /// it.
    /// </summary>
    public enum PN
    {
        RTC_2K_TIME_READ = 0,
        RTC_2K_TIME_SET = 1,
        ERASE_ALL_LOG_FILE = 2,
        LOG_2K_FILE_COUNTS = 3,
        MICROSD_CARD_SPACE = 4,
        LOG_2K_FILE_DIRECTORY = 5,
        LOG_2K_FILE_CONTENTS = 6,
        AD_CHANNEL = 7,
        PARAM_COUNTS=8
    }


    #endregion

    //Global Pramameter Definition here
    public struct SysSettingParam
    {
        public int WellType;            //Well type: Neg/Pos
        public Single DepthScale;       //Depth Scale: Set by Rig code
        public int TTenScale;           //Tension Scale: Normally set by default
        public int DTenScale;           //WOH Scale: Comes from Set Equipment Setting Dialog's Advanced Options
        public Single SpeedoScale;      //Speedometer Scale: Set by Rig code
        public int DTenMode;            //DTenScaleMode: Use which kind of WOH to display, Gross/Net
        public int NegTTenScale;        //Neg Tension Scale: Comes from Set Equipment Setting Dialog's Advanced Options
        public int NegDTenScale;        //Neg WOH Scale: Comes from Set Equipment Setting Dialog's Advanced Options
        public int TTenAlarmType;       //Tension Alarm Type: Comes from Set Equipment Setting Dialog's Advanced Options
        public bool CHTAvaliable;       //Another kind of depth sensor Yes/No
        public Int32 ReadFrequency;     //SIgnals acquiring time
    }
    //capsule the comxx para
    public struct COM_PARAM
    {
        public string portname;
        public int baudrate;
        public int parity;
        public int databites;
        public int stopbites;
        public int recordduration;
    }
    public delegate void OperEventProcess(int bytescount, byte[] bytesdata);
    public delegate void FrameReadHandler();
    public delegate void LoggerMessageDelegate(string message, WARNING_LEVEL level, int index);
    public delegate void PredefinedCommandReceive(int paramIndex, float paramvalue, string paramstrvalue);
    public enum WARNING_LEVEL
    {
        GREEN,
        YELLOW,
        RED,
        NAVY,
        ORANGERED
    }
    //handle the event for reading port
    public delegate void SendCommandToPort(string strCommand);
    public delegate void SendPredefinedCommandToPort(int commandindex, int commandsubindex = -1, string str = "");
    public delegate void DisplayRefresh();
    //enum file type
    public enum RecordFileType
    {
        TXT,
        CSV,
        XLS
    }
    //file header processing
    public struct WorkSpace
    {
        public int FileNO;
        public bool SaveToFile;
        public string RecordFile;
        public string UnitCrew;
        public string Well;
        public string Field;
        public string Company;
        public string Operator;
        public string JobID;
        public bool AutoGetDirectory;
    }
    public struct LogFile2KCommand
    {
        public string EraseAll;
        public string DownloadFile;
        public string RTCTime;
        public string ADChannel;
        public string FileCounts;
        public string CardSpace;
    }
}
