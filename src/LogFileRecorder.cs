/*
 * Records incoming text log data to a plain text file, a comma-separated file, or an Excel
 * workbook through COM interop. First call CreateLogFileRecorder for TXT or CSV, or
 * CreateExcelFileRecorder for XLS. AppendStringToLogFile takes arbitrary chunks and rebuilds
 * CRLF-terminated lines, keeping any incomplete tail in LastTimeResidueString. It then sends each
 * complete line to AppendLineToCSV or AppendLineToExcel, chosen by FileExtension. Excel rows are
 * held in a 512-row buffer and written in blocks. StopLoggerFileRecord either closes the stream or
 * flushes and saves the workbook.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace BenchMarkLogFileAssistant
{
    public class LogFileRecorder
    {
        /// <summary>
        /// Trailing text from earlier chunks that has no CRLF yet. AppendStringToLogFile puts it in
        /// front of the next chunk, and both Create methods clear it.
        /// </summary>
        public string LastTimeResidueString = "";
        
        public string RecordFileName;
        /// <summary>
        /// Chooses the output path used by AppendStringToLogFile, AppendBytesToLogFile and
        /// StopLoggerFileRecord.
        /// </summary>
        public RecordFileType FileExtension;
        public FileStream FileLoggerStream { get; set; }
        
        private Excel.Application excel;
        private Excel.Workbook workbookdata;
        private Excel.Worksheet worksheetdata;
        private Excel.Range xlrang;
        /// <summary>
        /// Sheet row where the next buffer block will be written. Row 1 holds the headers, so setup
        /// sets this to 2.
        /// </summary>
        private int excelrowindex = 1;
        private static int BUFFER_SIZE = 512;
        private int bufferindex = 0;
        /// <summary>
        /// Pending rows of eight cells, matching columns A to H. bufferindex counts the filled
        /// rows. A whole block goes to the sheet in one Range.Value2 assignment instead of one COM
        /// call per cell.
        /// </summary>
        private object[,] objvalbuffer = new object[BUFFER_SIZE, 8];
        /// <summary>
        /// Starts a hidden Excel instance and builds a workbook with one named sheet and a header
        /// row. It returns false only when Excel cannot be started. In that case excel stays null,
        /// so later XLS appends and the save return early.
        /// </summary>
        public bool CreateExcelFileRecorder(string filename, RecordFileType filetype = RecordFileType.XLS)
        {

            try
            {
                excel = new Excel.Application();
            }
            catch (Exception)
            {
                excel = null;
                return false;
            }
            LastTimeResidueString = "";
            FileExtension = filetype;
            RecordFileName = filename;
            // Missing.Value fills in the optional COM arguments that are left out.
            object missing = System.Reflection.Missing.Value;
            excel.Visible = false;
            CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
            // The culture is switched to en-us while the workbook is set up, then restored.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
            workbookdata = excel.Workbooks.Add(missing);
            worksheetdata = (Excel.Worksheet)workbookdata.Worksheets.Add(missing, missing, missing, missing);
            worksheetdata.Name = "Hoist Data";
            worksheetdata.Cells[1, 1] = "Time";
            worksheetdata.Cells[1, 2] = "Unit";
            worksheetdata.Cells[1, 3] = "Direction";
            worksheetdata.Cells[1, 4] = "Depth";
            worksheetdata.Cells[1, 5] = "Tension";
            worksheetdata.Cells[1, 6] = "Speed";
            worksheetdata.Cells[1, 7] = "Pressure 1";
            worksheetdata.Cells[1, 8] = "pressure 2";
            Thread.CurrentThread.CurrentCulture = oldCI;
            // Resetting bufferindex keeps a new recording from picking up rows left pending by an
            // earlier one.
            excelrowindex = 2;
            bufferindex = 0;
            return true;
        }
        /// <summary>
        /// Seven tokens fill columns A to F and blank G and H, nine fill A to H; any other count puts
        /// the whole line in column A and blanks the rest, so stale values from a reused buffer row
        /// do not leak into the sheet.
        /// </summary>
        public void AppendLineToExcel(string dataline)
        {
            // Runs of spaces act as one separator. For example, "a  b c" gives three tokens.
            string[] splitRes = dataline.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (splitRes == null) return;
            if (bufferindex < BUFFER_SIZE)
            {
                if (splitRes.Length == 7)
                {
                    objvalbuffer[bufferindex, 0] = splitRes[0];

                    objvalbuffer[bufferindex, 1] = splitRes[1];

                    objvalbuffer[bufferindex, 2] = splitRes[2];

                    // Tokens 4 and 5 are joined with no space into one cell. For example, "12" and
                    // "34" become "1234".
                    objvalbuffer[bufferindex, 3] = splitRes[3] + splitRes[4];

                    objvalbuffer[bufferindex, 4] = splitRes[5];

                    objvalbuffer[bufferindex, 5] = splitRes[6];

                    objvalbuffer[bufferindex, 6] = "";

                    objvalbuffer[bufferindex, 7] = "";
                }
                else if (splitRes.Length == 9)
                {
                    objvalbuffer[bufferindex, 0] = splitRes[0];

                    objvalbuffer[bufferindex, 1] = splitRes[1];

                    objvalbuffer[bufferindex, 2] = splitRes[2];

                    objvalbuffer[bufferindex, 3] = splitRes[3] + splitRes[4];

                    objvalbuffer[bufferindex, 4] = splitRes[5];

                    objvalbuffer[bufferindex, 5] = splitRes[6];

                    objvalbuffer[bufferindex, 6] = splitRes[7];

                    objvalbuffer[bufferindex, 7] = splitRes[8];
                }
                else
                {
                    for (int i = 1; i < 8; i++) objvalbuffer[bufferindex, i] = "";
                    objvalbuffer[bufferindex, 0] = dataline;
                }
            }
            else
            {
                // When the buffer is full, all 512 rows are written first. The first block fills
                // rows 2 to 513. The current line then becomes row 0 of the reused buffer.
                xlrang = worksheetdata.get_Range("A" + excelrowindex.ToString(), "H" + (excelrowindex + BUFFER_SIZE - 1).ToString());
                xlrang.Value2 = objvalbuffer;
                excelrowindex += BUFFER_SIZE;
                bufferindex = 0;
                if (splitRes.Length == 7)
                {
                    objvalbuffer[bufferindex, 0] = splitRes[0];

                    objvalbuffer[bufferindex, 1] = splitRes[1];

                    objvalbuffer[bufferindex, 2] = splitRes[2];

                    objvalbuffer[bufferindex, 3] = splitRes[3] + splitRes[4];

                    objvalbuffer[bufferindex, 4] = splitRes[5];

                    objvalbuffer[bufferindex, 5] = splitRes[6];

                    objvalbuffer[bufferindex, 6] = "";

                    objvalbuffer[bufferindex, 7] = "";
                }
                else if (splitRes.Length == 9)
                {
                    objvalbuffer[bufferindex, 0] = splitRes[0];

                    objvalbuffer[bufferindex, 1] = splitRes[1];

                    objvalbuffer[bufferindex, 2] = splitRes[2];

                    objvalbuffer[bufferindex, 3] = splitRes[3] + splitRes[4];

                    objvalbuffer[bufferindex, 4] = splitRes[5];

                    objvalbuffer[bufferindex, 5] = splitRes[6];

                    objvalbuffer[bufferindex, 6] = splitRes[7];

                    objvalbuffer[bufferindex, 7] = splitRes[8];
                }
                else
                {
                    for (int i = 1; i < 8; i++) objvalbuffer[bufferindex, i] = "";
                    objvalbuffer[bufferindex, 0] = dataline;
                }
            }
            // Counts the row just filled in either branch. Right after a block write this makes it
            // 1.
            bufferindex++;
        }
        /// <summary>
        /// The range covers only the bufferindex rows filled since the last block, and Excel fills
        /// a smaller range from the top-left of the larger array, so unused buffer rows are not
        /// written. With no rows pending nothing is written.
        /// </summary>
        public void FlushExcelBuffer()
        {
            if (bufferindex == 0) return;
            // Example: with excelrowindex 514 and 3 pending rows, the range is A514:H516.
            xlrang = worksheetdata.get_Range("A" + excelrowindex.ToString(), "H" + (excelrowindex + bufferindex - 1).ToString());
            xlrang.Value2 = objvalbuffer;
        }
        /// <summary>
        /// Writes pending rows and deletes the default sheets so only "Hoist Data" is left. It
        /// saves under RecordFileName in the xlExcel8 format, then closes Excel and releases it.
        /// excel is set to null at the end, so a second call, or a call when Excel never started,
        /// returns at once.
        /// </summary>
        public void SaveExcelFile()
        {
            if (excel == null) return;
            FlushExcelBuffer();

            if (xlrang != null) Marshal.ReleaseComObject(xlrang);
            xlrang = null;
            // Turning alerts off keeps Excel from showing prompts for the sheet deletions or for
            // overwriting an existing file.
            excel.DisplayAlerts = false;
            excel.AlertBeforeOverwriting = false;
            ((Excel.Worksheet)workbookdata.Worksheets["Sheet1"]).Delete();
            ((Excel.Worksheet)workbookdata.Worksheets["Sheet2"]).Delete();
            ((Excel.Worksheet)workbookdata.Worksheets["Sheet3"]).Delete();


            workbookdata.SaveAs(RecordFileName, Excel.XlFileFormat.xlExcel8, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            workbookdata.Close(false, Type.Missing, Type.Missing);

            excel.Workbooks.Close();
            excel.Quit();
            // Each COM reference is released explicitly and a collection is forced, so the interop
            // wrappers do not keep holding the Excel instance.
            Marshal.ReleaseComObject(workbookdata);
            Marshal.ReleaseComObject(excel.Workbooks);
            Marshal.ReleaseComObject(excel);
            excel = null;
            GC.Collect();
        }



        /// <summary>
        /// Opens the target for TXT or CSV output and creates its directory if needed.
        /// FileMode.Create truncates an existing file, and FileShare.Read lets other readers open
        /// it during recording. If the name is invalid or the file cannot be opened, it shows a
        /// message box, leaves the stream null and returns false.
        /// </summary>
        public bool CreateLogFileRecorder(string filename, RecordFileType filetype)
        {
            LastTimeResidueString = "";
            FileExtension = filetype;
            FileInfo loggerfileobj;
            try
            {
                loggerfileobj = new FileInfo(filename);
            }
            catch
            {
                MessageBox.Show("File Name Error!");
                FileLoggerStream = null;
                return false;
            }
            if (!Directory.Exists(loggerfileobj.DirectoryName)) Directory.CreateDirectory(loggerfileobj.DirectoryName);
            try
            {
                FileLoggerStream = loggerfileobj.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            }
            catch
            {
                MessageBox.Show("File create error");
                FileLoggerStream = null;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Empties the stream, then writes one ASCII line: a label chosen by headtype, then a
        /// yyyy.MM.dd HH:mm:ss local timestamp and CRLF. A headtype other than 0 or 1 writes only
        /// the timestamp line. FileLoggerStream must not be null.
        /// </summary>
        public void WriteLoggerFileHead(int headtype)
        {
            FileLoggerStream.SetLength(0);
            string logopenstr = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "\r\n";

            switch (headtype)
            {
                case 0:
                    logopenstr = "Log File From 2K Board Backup : " + logopenstr;
                    break;
                case 1:
                    logopenstr = "A/D Channels Record : " + logopenstr;
                    break;
            }
            byte[] logopenstrbuffer = Encoding.ASCII.GetBytes(logopenstr);
            FileLoggerStream.Write(logopenstrbuffer, 0, logopenstrbuffer.Length);
            FileLoggerStream.Flush();
        }



        /// <summary>
        /// Closes according to FileExtension. CSV and TXT close the stream, and XLS saves the
        /// workbook. Both paths check for null, so repeated calls do nothing more.
        /// </summary>
        public void StopLoggerFileRecord()
        {
            switch (FileExtension)
            {
                case RecordFileType.CSV:
                case RecordFileType.TXT:
                    if (FileLoggerStream != null)
                    {
                        FileLoggerStream.Close();
                        FileLoggerStream = null;
                    }
                    break;
                case RecordFileType.XLS:
                    SaveExcelFile();
                    break;
            }


        }
        /// <summary>
        /// Raw bytes are written only in TXT mode. The first bytecounts bytes go out and are
        /// flushed at once, so the file stays current during recording.
        /// </summary>
        public void AppendBytesToLogFile(ref byte[] bytearray, int bytecounts)
        {
            if (FileExtension != RecordFileType.TXT) return;
            if (FileLoggerStream == null || (!FileLoggerStream.CanWrite)) return;
            FileLoggerStream.Write(bytearray, 0, bytecounts);
            FileLoggerStream.Flush();
        }

        /// <summary>
        /// Turns a space-separated line into comma-separated fields. Seven tokens give six fields
        /// and nine give eight, with tokens 4 and 5 joined as in the Excel path. Any other token
        /// count writes the line unchanged. The caller must make sure the stream can be written.
        /// </summary>
        private void AppendLineToCSV(string line)
        {
            string[] splitRes = line.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            String strW;
            if (splitRes == null) return;
            if (splitRes.Length == 7)
            {
                strW = String.Format("{0}, {1}, {2}, {3}{4}, {5}, {6}\r\n", splitRes[0], splitRes[1], splitRes[2], splitRes[3], splitRes[4], splitRes[5], splitRes[6]);
                // Using the string length as the byte count works because ASCII encoding gives one
                // byte per character.
                FileLoggerStream.Write(Encoding.ASCII.GetBytes(strW), 0, strW.Length);
            }
            else if (splitRes.Length == 9)
            {
                strW = String.Format("{0}, {1}, {2}, {3}{4}, {5}, {6}, {7}, {8}\r\n", splitRes[0], splitRes[1], splitRes[2], splitRes[3], splitRes[4], splitRes[5], splitRes[6], splitRes[7], splitRes[8]);
                FileLoggerStream.Write(Encoding.ASCII.GetBytes(strW), 0, strW.Length);

            }
            else
            {

                line += "\r\n";
                FileLoggerStream.Write(Encoding.ASCII.GetBytes(line), 0, line.Length);

            }
        }
        /// <summary>
        /// Writes only complete CRLF-terminated lines and keeps a partial tail for the next call.
        /// Example: "A\r\nB" writes A and keeps "B". A later "C\r\n" becomes "BC\r\n", and BC is
        /// written.
        /// </summary>
        public void AppendStringToLogFile(string strcontents)//string type context
        {
            strcontents = LastTimeResidueString + strcontents;
            // Text with no CRLF at all is kept whole until a later chunk completes it.
            if (!strcontents.Contains("\r\n"))
            {
                LastTimeResidueString = strcontents;
                return;
            }
            // RemoveEmptyEntries drops blank lines. A chunk of only "\r\n\r\n" gives no pieces and
            // writes nothing.
            string[] lines = strcontents.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines == null) return;
            if (lines.Length == 1)
            {
                // A single piece that lacks a closing LF is not yet a complete line, so it is held
                // back.
                if (strcontents.Last() != '\n')
                {
                    LastTimeResidueString = strcontents;
                    return;
                }
                if (FileExtension == RecordFileType.CSV)
                {
                    if (FileLoggerStream == null || (!FileLoggerStream.CanWrite)) return;
                    AppendLineToCSV(lines[0]);
                    FileLoggerStream.Flush();
                }
                else if (FileExtension == RecordFileType.XLS)
                {
                    if (excel == null) return;

                    AppendLineToExcel(lines[0]);
                }
                LastTimeResidueString = "";

                return;
            }
            // With several pieces, every piece is complete unless the text ends without LF. In
            // that case the last piece becomes the residue and is left out of the count. Example:
            // "A\r\nB\r\nC" writes A and B and keeps C.
            int datacountperopration = lines.Length;
            if (strcontents.Last() == '\n')
            {
                LastTimeResidueString = "";
            }
            else
            {
                LastTimeResidueString = lines.Last();
                datacountperopration--;
            }
            if (FileExtension == RecordFileType.CSV)
            {
                if (FileLoggerStream == null || (!FileLoggerStream.CanWrite)) return;
                for (int i = 0; i < datacountperopration; i++)
                {
                    AppendLineToCSV(lines[i]);
                }
                // The stream is flushed once per chunk, not once per line.
                FileLoggerStream.Flush();
            }
            else if (FileExtension == RecordFileType.XLS)
            {
                // XLS rows stay in the buffer until it fills or SaveExcelFile flushes it.
                if (excel == null) return;
                for (int i = 0; i < datacountperopration; i++)
                {
                    AppendLineToExcel(lines[i]);
                }
            }
        }


    }
}
