// Stand-in for Microsoft Excel's interop assembly, which is not available here: Excel is a host
// program that cannot run on this machine. It holds only the members LogFileRecorder calls, keeps
// the cells in memory and SaveAs writes every sheet's cells as tab-separated text (not a real .xls).
// Its objects are not COM objects, so Marshal.ReleaseComObject throws on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Application owns a Workbooks list, each Workbook owns its Sheets list, and every Range write
    /// goes through Worksheet.SetCell into row and column dictionaries kept sorted, which SaveAs
    /// later reads row by row.
    /// </summary>
    public enum XlFileFormat
    {
        xlExcel8 = 56
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool AlertBeforeOverwriting { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.Close();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        // A new workbook holds Sheet1 to Sheet3, as a default Excel workbook does.
        public Workbook Add(object template)
        {
            Workbook book = new Workbook(this);
            for (int i = 1; i <= 3; i++) book.Worksheets.Add(null, null, null, null).Name = "Sheet" + i;
            books.Add(book);
            return book;
        }

        public void Close()
        {
            books.Clear();
        }

        internal void Remove(Workbook book)
        {
            books.Remove(book);
        }
    }

    public class Workbook
    {
        private readonly Workbooks owner;

        internal Workbook(Workbooks workbooks)
        {
            owner = workbooks;
            Worksheets = new Sheets();
        }

        public Sheets Worksheets { get; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Every argument but Filename is ignored and an existing file is overwritten without a
            // prompt, whereas Excel honours FileFormat.
            StringBuilder text = new StringBuilder();
            foreach (Worksheet sheet in Worksheets.List)
            {
                text.Append(sheet.Name).Append("\r\n");
                sheet.AppendCells(text);
            }
            File.WriteAllText(Filename.ToString(), text.ToString());
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Nothing is saved whatever SaveChanges holds, unlike Excel, which saves the workbook
            // when it is true.
            owner.Remove(this);
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();

        // The new sheet goes first, as Excel puts it before the active sheet.
        public Worksheet Add(object Before, object After, object Count, object Type)
        {
            // Before, After, Count and Type are ignored, unlike Excel, which places the sheet by
            // Before or After and adds Count sheets.
            Worksheet sheet = new Worksheet(this) { Name = "Sheet" + (List.Count + 1) };
            List.Insert(0, sheet);
            return sheet;
        }

        public object this[object Index]
        {
            // Only a sheet name matches, unlike Excel, which also takes a 1-based position; here a
            // number looks for a sheet of that name and throws when none exists.
            get { return List.First(sheet => sheet.Name == Index.ToString()); }
        }
    }

    public class Worksheet
    {
        private readonly Sheets owner;
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        internal Worksheet(Sheets sheets)
        {
            owner = sheets;
        }

        public string Name { get; set; }

        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        // Takes two corner addresses such as "A2" and "H513", in either order.
        public Range get_Range(object Cell1, object Cell2)
        {
            int row1, column1, row2, column2;
            ParseAddress(Cell1.ToString(), out row1, out column1);
            ParseAddress(Cell2.ToString(), out row2, out column2);
            return new Range(this, Math.Min(row1, row2), Math.Min(column1, column2), Math.Max(row1, row2), Math.Max(column1, column2));
        }

        public void Delete()
        {
            // Any sheet is removed, even the last one, which Excel refuses to delete.
            owner.List.Remove(this);
        }

        internal void SetCell(int row, int column, object value)
        {
            SortedDictionary<int, object> cells;
            if (!Rows.TryGetValue(row, out cells)) Rows[row] = cells = new SortedDictionary<int, object>();
            cells[column] = value;
        }

        internal void AppendCells(StringBuilder text)
        {
            foreach (SortedDictionary<int, object> cells in Rows.Values)
            {
                object[] line = new object[cells.Keys.Max()];
                foreach (KeyValuePair<int, object> cell in cells) line[cell.Key - 1] = cell.Value;
                text.Append(string.Join("\t", line)).Append("\r\n");
            }
        }

        private static void ParseAddress(string address, out int row, out int column)
        {
            int letters = address.TakeWhile(char.IsLetter).Count();
            column = address.Substring(0, letters).ToUpperInvariant().Aggregate(0, (sum, letter) => sum * 26 + letter - 'A' + 1);
            row = int.Parse(address.Substring(letters));
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int top, left, bottom, right;

        internal Range(Worksheet worksheet, int row1, int column1, int row2, int column2)
        {
            sheet = worksheet;
            top = row1;
            left = column1;
            bottom = row2;
            right = column2;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            set { sheet.SetCell(top + Convert.ToInt32(RowIndex) - 1, left + Convert.ToInt32(ColumnIndex) - 1, value); }
        }

        // An array fills the range from its top-left corner, as far as both reach; a single value
        // fills every cell of the range.
        public object Value2
        {
            set
            {
                object[,] values = value as object[,];
                // Range cells beyond the array stay unset, whereas Excel fills them with #N/A.
                int rows = values == null ? bottom - top + 1 : Math.Min(bottom - top + 1, values.GetLength(0));
                int columns = values == null ? right - left + 1 : Math.Min(right - left + 1, values.GetLength(1));
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        sheet.SetCell(top + r, left + c, values == null ? value : values[r, c]);
            }
        }
    }
}
