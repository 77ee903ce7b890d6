// Stands in for the Excel interop members the program calls (ELVAROHelper.GridViewToExcel):
// Application / _Application (Workbooks, Visible, Quit), Workbooks.Add, _Workbook (Sheets[name],
// ActiveSheet, SaveAs), _Worksheet (Name, Cells[row, col] set) and XlSaveAsAccessMode.xlExclusive.
// Cells are kept in memory; SaveAs writes them to a real .xlsx through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public interface _Application
    {
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
        void Quit();
    }

    public interface _Workbook
    {
        Sheets Sheets { get; }
        _Worksheet ActiveSheet { get; }
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
            object Local);
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
    }

    public class Application : _Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks { get { return workbooks; } }
        /// <summary>
        /// Setting Visible shows nothing here, while in Excel it shows the application window.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Quit does nothing in this stub; in Excel it closes the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        // The template argument is ignored: a new workbook has one sheet, "Sheet1".
        public _Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> sheets)
        {
            this.sheets = sheets;
        }

        public _Worksheet this[object index]
        {
            get
            {
                string name = Convert.ToString(index);
                Worksheet sheet = sheets.FirstOrDefault(s => s.Name == name);
                if (sheet == null)
                    throw new ArgumentException("No sheet named " + name + ".");
                return sheet;
            }
        }
    }

    public class Range
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, string>> Rows =
            new SortedDictionary<int, SortedDictionary<int, string>>();

        public object this[int row, int col]
        {
            // Reading Cells[row, col] gives the stored text or null, whereas Excel returns a Range
            // object whose Value holds the cell's content.
            get
            {
                SortedDictionary<int, string> cells;
                string text;
                if (Rows.TryGetValue(row, out cells) && cells.TryGetValue(col, out text))
                    return text;
                return null;
            }
            set
            {
                if (row < 1 || col < 1)
                    throw new ArgumentOutOfRangeException(row < 1 ? "row" : "col");
                SortedDictionary<int, string> cells;
                if (!Rows.TryGetValue(row, out cells))
                {
                    cells = new SortedDictionary<int, string>();
                    Rows[row] = cells;
                }
                // Every value is kept as text and saved as an inline string, so numbers and dates
                // reach the file as text, where Excel would keep their type.
                cells[col] = value == null ? null : value.ToString();
            }
        }
    }

    public class Worksheet : _Worksheet
    {
        private readonly Range cells = new Range();

        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public Range Cells { get { return cells; } }
    }

    public class Workbook : _Workbook
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet("Sheet1") };

        public Sheets Sheets { get { return new Sheets(sheets); } }
        public _Worksheet ActiveSheet { get { return sheets[0]; } }

        // Only Filename is used; the file is always written as .xlsx.
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
            object Local)
        {
            string path = Convert.ToString(Filename);
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = doc.AddWorkbookPart();
                workbookPart.Workbook = new X.Workbook();
                X.Sheets xSheets = workbookPart.Workbook.AppendChild(new X.Sheets());

                uint sheetId = 1;
                foreach (Worksheet sheet in sheets)
                {
                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new X.Worksheet(SheetData(sheet.Cells));
                    xSheets.Append(new X.Sheet
                    {
                        Id = workbookPart.GetIdOfPart(worksheetPart),
                        SheetId = sheetId++,
                        Name = sheet.Name
                    });
                }
                workbookPart.Workbook.Save();
            }
        }

        private static X.SheetData SheetData(Range range)
        {
            X.SheetData data = new X.SheetData();
            foreach (KeyValuePair<int, SortedDictionary<int, string>> row in range.Rows)
            {
                X.Row xRow = new X.Row { RowIndex = (uint)row.Key };
                foreach (KeyValuePair<int, string> cell in row.Value)
                {
                    if (cell.Value == null)
                        continue;
                    xRow.Append(new X.Cell
                    {
                        CellReference = ColumnName(cell.Key) + row.Key,
                        DataType = X.CellValues.InlineString,
                        InlineString = new X.InlineString(new X.Text(cell.Value) { Space = SpaceProcessingModeValues.Preserve })
                    });
                }
                data.Append(xRow);
            }
            return data;
        }

        private static string ColumnName(int col)
        {
            string name = "";
            while (col > 0)
            {
                int rem = (col - 1) % 26;
                name = (char)('A' + rem) + name;
                col = (col - 1) / 26;
            }
            return name;
        }
    }
}
