/*
 * Runs end-to-end tests of the serial command path. Each BoardTests test launches Board2K.exe
 * under socat behind a pseudo-terminal link in a temporary folder, opens that link through
 * BenchMarkSerialPortComm, and checks the replies to clock, file-count, card-space, directory,
 * download and A/D commands. Replies reach the test through PredefinedCommandEvent into a blocking
 * queue. The end of a stream is signalled by a Log event that carries "FinishReadingFile" and the
 * command index. LogFileRecorderTests feeds text straight into LogFileRecorder to check how split
 * lines are joined and how buffered rows are reused.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using BenchMarkLogFileAssistant;
using Xunit;

// Each test starts the 2K board stand-in on its own pseudo-terminal, with a fresh copy of its files,
// and drives it through BenchMarkSerialPortComm as the main window does. The test run needs
// stubs/ptyfix.so in LD_PRELOAD (see README).
public class BoardTests : IDisposable
{
    /// <summary>
    /// Base directory with exactly one trailing slash, so the plain concatenations below with "SD"
    /// and "Board2K.exe" form valid paths.
    /// </summary>
    private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly Process socat;
    private readonly BenchMarkSerialPortComm comm = new BenchMarkSerialPortComm();
    /// <summary>
    /// Every reply text from the port lands here; Ask takes one reply, and Stream drains all that
    /// are queued once the stream has ended.
    /// </summary>
    private readonly BlockingCollection<string> replies = new BlockingCollection<string>();
    /// <summary>
    /// Command indexes of finished streams, filled by the Log handler registered in the
    /// constructor.
    /// </summary>
    private readonly BlockingCollection<int> finished = new BlockingCollection<int>();
    /// <summary>
    /// Set only by DownloadToCSV, so that the reply handler also writes each chunk into the CSV
    /// record.
    /// </summary>
    private bool appendToCSV;

    public BoardTests()
    {
        Directory.CreateDirectory(folder + "/SD");
        // Copies the sample log files so that tests which erase or change them never touch the
        // build output.
        foreach (string file in Directory.GetFiles(Output + "SD")) File.Copy(file, folder + "/SD/" + Path.GetFileName(file));
        // socat creates the link folder/port and runs the board program with the copied SD folder
        // as its argument; raw,echo=0 keeps the pty from echoing commands back.
        socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0}/port \"EXEC:mono {1}Board2K.exe {0}/SD\"", folder, Output)) { UseShellExecute = false });
        // Waits up to 100 × 50 ms = 5 s for socat to create the link; if it never appears, the
        // StartSerialPort assertion below fails.
        for (int i = 0; i < 100 && !File.Exists(folder + "/port"); i++) Thread.Sleep(50);
        comm.PredefinedCommandEvent += (index, value, text) =>
        {
            // The CSV append runs in the event handler, before the reply is queued for the test to
            // take.
            if (appendToCSV) comm.AppendStringToExcelCSV(text);
            replies.Add(text);
        };
        comm.Log += (sender, e) => { if (e.Message == "FinishReadingFile") finished.Add(e.CommandIndex); };
        // The parameter string is port, baud rate, parity, data bits and stop bits, separated by
        // commas.
        Assert.True(comm.StartSerialPort(folder + "/port,9600,None,8,1"));
        comm.StartReadingThread();
    }

    public void Dispose()
    {
        // Stops the reading thread before closing the port, then ends socat before the temporary
        // folder is deleted.
        comm.StopReadingThread();
        comm.StopSerialPort();
        socat.Kill();
        socat.WaitForExit();
        Directory.Delete(folder, true);
    }

    private string Ask(PN command)
    {
        // A second argument of -1 sends the command without a parameter, as Tell and Stream do
        // when param is null.
        comm.SendPredefinedCommand((int)command, -1);
        string reply;
        // Waits up to 10 s for the first reply; any later reply stays queued and would be taken by
        // the next Ask.
        Assert.True(replies.TryTake(out reply, 10000), "no reply to " + command);
        return reply;
    }

    // Sends a command that has no reply, then waits until the board has taken it: CommandProcess
    // discards what the port has not sent yet before it writes the next command.
    private void Tell(PN command, string param = null)
    {
        comm.SendPredefinedCommand((int)command, param == null ? -1 : 0, param ?? "");
        // One second is the fixed allowance for the board to read the command before anything else
        // is sent.
        Thread.Sleep(1000);
    }

    // Sends a streaming command and returns all that came back until its stream ended.
    private string Stream(PN command, string param = null)
    {
        comm.SendPredefinedCommand((int)command, param == null ? -1 : 0, param ?? "");
        int index;
        // Allows up to 15 s for the stream to end; the index check makes sure the end belongs to
        // this command.
        Assert.True(finished.TryTake(out index, 15000), "stream of " + command + " did not end");
        Assert.Equal((int)command, index);
        StringBuilder text = new StringBuilder();
        string reply;
        while (replies.TryTake(out reply)) text.Append(reply);
        return text.ToString();
    }

    [Fact]
    public void ClockReadAndSet()
    {
        // 19 characters fits a yyyy/MM/dd HH:mm:ss timestamp like the one set below.
        Assert.Equal(19, Ask(PN.RTC_2K_TIME_READ).Length);
        Tell(PN.RTC_2K_TIME_SET, "2026/12/15 10:20:30");
        // Only the tens digit of the seconds is compared, because the clock may tick between
        // setting and reading.
        Assert.StartsWith("2026/12/15 10:20:3", Ask(PN.RTC_2K_TIME_READ));
    }

    [Fact]
    public void FileCountAndErase()
    {
        // The copied SD folder holds two log files.
        Assert.Equal("2", Ask(PN.LOG_2K_FILE_COUNTS));
        Tell(PN.ERASE_ALL_LOG_FILE);
        Assert.Equal("0", Ask(PN.LOG_2K_FILE_COUNTS));
    }

    [Fact]
    public void ReadingStartsAgainAfterStop()
    {
        // Pausing 1.5 s between stop and start checks that the reading thread can be restarted and
        // still delivers replies.
        comm.StopReadingThread();
        Thread.Sleep(1500);
        comm.StartReadingThread();
        Assert.Equal("2", Ask(PN.LOG_2K_FILE_COUNTS));
    }

    [Fact]
    public void CardSpace()
    {
        string reply = Ask(PN.MICROSD_CARD_SPACE);
        Assert.Equal(15, reply.Length);
        long used = new DirectoryInfo(folder + "/SD").GetFiles().Sum(f => f.Length);
        // Free space is reported as 2 GiB minus the bytes in the copied files, padded to 15
        // characters, which is why it is trimmed before parsing.
        Assert.Equal(2L * 1024 * 1024 * 1024 - used, long.Parse(reply.Trim()));
    }

    [Fact]
    public void DirectoryNamesTheFiles()
    {
        string directory = Stream(PN.LOG_2K_FILE_DIRECTORY);
        // Each directory entry is the file name, a space, its size in bytes, then CRLF.
        Assert.Contains("HD000001.LOG 576\r\n", directory);
        Assert.Contains("HD000002.LOG 70\r\n", directory);
    }

    [Fact]
    public void DownloadToTXT()
    {
        comm.StartRecordFile(folder + "/out.txt", RecordFileType.TXT, 0);
        Stream(PN.LOG_2K_FILE_CONTENTS, "HD000001.LOG");
        // Splits at the first CRLF only, giving the record header line and the body, which must
        // equal the log file exactly.
        string[] saved = File.ReadAllText(folder + "/out.txt").Split(new[] { "\r\n" }, 2, StringSplitOptions.None);
        Assert.StartsWith("Log File From 2K Board Backup : ", saved[0]);
        Assert.Equal(File.ReadAllText(folder + "/SD/HD000001.LOG"), saved[1]);
    }

    [Fact]
    public void DownloadToCSV()
    {
        comm.StartRecordFile(folder + "/out.csv", RecordFileType.CSV, 0);
        appendToCSV = true;
        Stream(PN.LOG_2K_FILE_CONTENTS, "HD000001.LOG");
        string[] lines = File.ReadAllLines(folder + "/out.csv");
        Assert.StartsWith("Log File From 2K Board Backup : ", lines[0]);
        Assert.Equal("HOIST LOG UNIT 07", lines[1]);
        // The CSV recorder turns space-separated tokens into comma-separated fields and joins a
        // value written with a space before its decimal point, so "1500 .0" becomes "1500.0".
        Assert.Equal("08:15:00, M, DN, 1500.0, 2100, 30", lines[2]);
        Assert.Equal("08:18:20, M, UP, 1642.4, 2260, 26, 1206, 1189", lines.Last());
        // One CSV line per log line, plus the header line.
        Assert.Equal(File.ReadAllLines(folder + "/SD/HD000001.LOG").Length + 1, lines.Length);
    }

    [Fact]
    public void ADChannelsRecord()
    {
        // A third argument of 1 selects the A/D record header, while the downloads above pass 0
        // and get the log backup header.
        comm.StartRecordFile(folder + "/ad.txt", RecordFileType.TXT, 1);
        Stream(PN.AD_CHANNEL);
        string[] lines = File.ReadAllLines(folder + "/ad.txt");
        Assert.StartsWith("A/D Channels Record : ", lines[0]);
        Assert.True(lines.Length > 5);
        // Every data line after the header holds eight whitespace-separated values.
        Assert.All(lines.Skip(1), line => Assert.Equal(8, line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length));
    }
}

public class LogFileRecorderTests
{
    [Fact]
    public void LineSplitBetweenChunksIsJoined()
    {
        string file = Path.GetTempFileName();
        LogFileRecorder recorder = new LogFileRecorder();
        Assert.True(recorder.CreateLogFileRecorder(file, RecordFileType.CSV));
        // The second line is cut in the middle of a value; the recorder must hold the tail "8"
        // until the next chunk completes it to "815 .1".
        recorder.AppendStringToLogFile("09:00:00 M UP 820 .5 1980 22\r\n09:00:10 M UP 8");
        recorder.AppendStringToLogFile("15 .1 1975 22 1210 1190\r\n");
        recorder.StopLoggerFileRecord();
        // A seven-token line gives six fields and a nine-token line gives eight, because the whole
        // and decimal tokens merge into one field.
        Assert.Equal("09:00:00, M, UP, 820.5, 1980, 22\r\n09:00:10, M, UP, 815.1, 1975, 22, 1210, 1190\r\n", File.ReadAllText(file));
        File.Delete(file);
    }

    // A seven-token line that reuses the buffer row of a nine-token line once 512 rows have gone
    // out must not keep that line's two pressure values.
    [Fact]
    public void SevenTokenLineClearsPressuresOfReusedExcelRow()
    {
        LogFileRecorder recorder = new LogFileRecorder();
        Assert.True(recorder.CreateExcelFileRecorder(Path.GetTempFileName()));
        // 512 nine-token lines fill the buffer, so the seven-token line that follows is written
        // into row 0 again.
        recorder.AppendStringToLogFile(string.Concat(Enumerable.Repeat("09:00:10 M UP 815 .1 1975 22 1210 1190\r\n", 512)) + "09:00:20 M UP 810 .0 1970 21\r\n");
        // Reads the private row buffer through reflection.
        object[,] rows = (object[,])typeof(LogFileRecorder).GetField("objvalbuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(recorder);
        // Columns 6 and 7 hold the two trailing values of a nine-token line; here they must be
        // empty.
        Assert.Equal("810.0", rows[0, 3]);
        Assert.Equal("", rows[0, 6]);
        Assert.Equal("", rows[0, 7]);
    }
}
