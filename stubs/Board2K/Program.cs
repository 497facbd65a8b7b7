// Stand-in for the "2K" acquisition board of the hoist logging unit, a device this machine lacks.
// It answers BenchMarkSerialPortComm's commands: it reads them from its standard input byte by
// byte, writes its replies to its standard output, and keeps its log files in the folder given as
// its argument. socat links it to a pseudo-terminal that the program opens as the serial port.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Board2K
{
    class Program
    {
        const long CARD_SIZE = 2L * 1024 * 1024 * 1024;     //nominal size of the microSD card
        const string CLOCK_FORMAT = "yyyy/MM/dd HH:mm:ss";
        static string Folder;
        static Stream Output;
        static DateTime ClockSet = new DateTime(2000, 1, 1);
        static Stopwatch ClockRun = Stopwatch.StartNew();

        static DateTime Clock
        {
            get { return ClockSet + ClockRun.Elapsed; }
        }

        static void Main(string[] args)
        {
            Folder = args[0];
            Stream input = Console.OpenStandardInput();
            Output = Console.OpenStandardOutput();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                switch ((char)b)
                {
                    case 'E':
                        foreach (string file in Directory.GetFiles(Folder)) File.Delete(file);
                        break;
                    case 'a':
                        ADChannels();
                        break;
                    case 'A':
                    case 'C':
                    case 'F':
                        Command((char)b, ReadToCR(input));
                        break;
                }
            }
        }

        static string ReadToCR(Stream input)
        {
            StringBuilder text = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0 && b != '\r') text.Append((char)b);
            return text.ToString();
        }

        static void Command(char first, string rest)
        {
            FileInfo[] files = new DirectoryInfo(Folder).GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal).ToArray();
            DateTime time;
            if (first == 'A' && rest == "")
                Reply(Encoding.ASCII.GetBytes(Clock.ToString(CLOCK_FORMAT, CultureInfo.InvariantCulture)));
            else if (first == 'A' && DateTime.TryParseExact(rest, CLOCK_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                ClockSet = time;
                ClockRun.Restart();
            }
            else if (first == 'C' && rest == "o")
                Reply(Encoding.ASCII.GetBytes(files.Length.ToString().PadLeft(4) + "\r"));
            else if (first == 'C' && rest == "p")
                Reply(Encoding.ASCII.GetBytes((CARD_SIZE - files.Sum(f => f.Length)).ToString().PadLeft(14) + "\r"));
            else if (first == 'F' && rest == "")
                Reply(Encoding.ASCII.GetBytes(string.Concat(files.Select(f => f.Name + " " + f.Length + "\r\n"))));
            else if (first == 'F' && files.Any(f => f.Name == rest))
                Reply(File.ReadAllBytes(Path.Combine(Folder, rest)));
        }

        // A sample of the 8 channels every 200 ms for 2 s, each a 12-bit value that follows the clock.
        static void ADChannels()
        {
            for (int sample = 0; sample < 10; sample++)
            {
                double seconds = (Clock - ClockSet.Date).TotalSeconds;
                Reply(Encoding.ASCII.GetBytes(string.Join(" ", Enumerable.Range(1, 8)
                    .Select(channel => ((int)(2048 + 2047 * Math.Sin(seconds * channel))).ToString().PadLeft(4))) + "\r\n"));
                Thread.Sleep(200);
            }
        }

        static void Reply(byte[] bytes)
        {
            Output.Write(bytes, 0, bytes.Length);
            Output.Flush();
        }
    }
}
