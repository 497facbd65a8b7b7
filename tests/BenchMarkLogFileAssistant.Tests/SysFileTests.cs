/*
 * Tests the settings file handling in SysFile. Each test copies the shipped configuration file
 * into a fresh temporary folder and points Form1.UPPER_PATH there, so reads and writes of port
 * settings, work space and 2K command strings all go to that copy. The tests check that values
 * written are read back unchanged, the defaults used when fields cannot be parsed, that a
 * malformed file is not overwritten, and that StartSerialPort returns false for bad parameter
 * strings or a missing port.
 */
using System;
using System.IO;
using BenchMarkLogFileAssistant;
using Xunit;

public class SysFileTests : IDisposable
{
    /// <summary>
    /// Ends with a slash because Form1.SYS_CONFIG_PATH and CONFIG_FILE are appended to it by plain
    /// concatenation.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";

    // Each test works on a copy of the settings file that the build puts next to the program.
    public SysFileTests()
    {
        Directory.CreateDirectory(folder + Form1.SYS_CONFIG_PATH);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Form1.SYS_CONFIG_PATH, Form1.CONFIG_FILE), folder + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
        // UPPER_PATH is static, so every SysFile call in the test resolves the configuration path
        // under this folder.
        Form1.UPPER_PATH = folder;
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    [Fact]
    public void PortSettingsReadBackWhatWasWritten()
    {
        COM_PARAM written = new COM_PARAM { portname = "/dev/ttyUSB0", baudrate = 6, parity = 2, databites = 7, stopbites = 2, recordduration = 5 };
        SysFile.WriteCOMSetting(written);
        // Passes only if every port field read back matches the value written.
        Assert.Equal(written, SysFile.ReadCOMSetting());
    }

    [Fact]
    public void WorkSpaceReadsBackWhatWasWritten()
    {
        WorkSpace written = new WorkSpace { FileNO = 12, SaveToFile = true, RecordFile = "/tmp/hoist.txt", UnitCrew = "U7", Well = "W-3", Field = "North", Company = "Acme", Operator = "Lee", JobID = "J42", AutoGetDirectory = true };
        SysFile.WorkSpaceWrite(written);
        // All ten fields, including both flags, must come back unchanged after the write and the
        // read.
        Assert.Equal(written, SysFile.WorkSpaceRead());
    }

    // The shipped file holds the built-in command strings without their trailing CR.
    [Fact]
    public void ShippedCommandsAreTheBoardCommands()
    {
        LogFile2KCommand commands = SysFile.Command2KRead();
        ParameterRequestCommand[] builtIn = new BenchMarkSerialPortComm().RequestCommand;
        // RTCTime, FileCounts and CardSpace get a CR appended before comparison, while EraseAll,
        // DownloadFile and ADChannel are compared as stored.
        Assert.Equal(builtIn[(int)PN.RTC_2K_TIME_READ].stringCommand, commands.RTCTime + "\r");
        Assert.Equal(builtIn[(int)PN.ERASE_ALL_LOG_FILE].stringCommand, commands.EraseAll);
        Assert.Equal(builtIn[(int)PN.LOG_2K_FILE_COUNTS].stringCommand, commands.FileCounts + "\r");
        Assert.Equal(builtIn[(int)PN.MICROSD_CARD_SPACE].stringCommand, commands.CardSpace + "\r");
        Assert.Equal(builtIn[(int)PN.LOG_2K_FILE_CONTENTS].stringCommand, commands.DownloadFile);
        Assert.Equal(builtIn[(int)PN.AD_CHANNEL].stringCommand, commands.ADChannel);
    }

    [Fact]
    public void UnparsableValuesFallBack()
    {
        // Every value here is unparsable or empty, and the port name element is absent.
        File.WriteAllText(folder + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE, "<SysConfig><COMPortSetting><BaudRate>fast</BaudRate><Parity>?</Parity>"
            + "<DataBites>x</DataBites><StopBites>one</StopBites><RecordDuration></RecordDuration></COMPortSetting>"
            + "<WorkSpace><SaveToFile>yes</SaveToFile><AutoGetDirectory>1</AutoGetDirectory><FileNO>A1</FileNO></WorkSpace></SysConfig>");
        // Each unreadable field falls back to its own default instead of failing the whole read,
        // and portname keeps its default because the element is missing.
        Assert.Equal(new COM_PARAM { baudrate = 2, parity = 0, databites = 8, stopbites = 2, recordduration = 2 }, SysFile.ReadCOMSetting());
        WorkSpace workSpace = SysFile.WorkSpaceRead();
        Assert.False(workSpace.SaveToFile);
        // Neither "yes" nor "1" counts as true.
        Assert.False(workSpace.AutoGetDirectory);
        // A non-numeric FileNO reads as 0.
        Assert.Equal(0, workSpace.FileNO);
    }

    [Fact]
    public void BrokenSettingsFileIsLeftAsItIs()
    {
        string path = folder + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE;
        // Unclosed XML, which both writers below must leave exactly as it is instead of replacing
        // it.
        File.WriteAllText(path, "<SysConfig><WorkSpace>");
        SysFile.WriteCOMSetting(new COM_PARAM { portname = "COM2" });
        SysFile.WorkSpaceWrite(new WorkSpace { Well = "W-3" });
        Assert.Equal("<SysConfig><WorkSpace>", File.ReadAllText(path));
    }

    [Fact]
    public void StartSerialPortRefusesBadParametersAndMissingPort()
    {
        BenchMarkSerialPortComm comm = new BenchMarkSerialPortComm();
        // A non-numeric baud rate, a string without the other four fields, and a port path that
        // does not exist must each give false.
        Assert.False(comm.StartSerialPort("COM1,fast,None,8,1"));
        Assert.False(comm.StartSerialPort("COM1"));
        Assert.False(comm.StartSerialPort(folder + "noport,9600,None,8,1"));
    }
}
