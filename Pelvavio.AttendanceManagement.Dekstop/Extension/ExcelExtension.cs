using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Extension
{
    public static class ExcelExtension
    {
        /// <summary>
        /// Writes the list to an .xlsx file, one row per item under a header row of the property
        /// names. Without a path the user picks the file; cancelling writes nothing.
        /// </summary>
        public static void ExportToExcel<T>(this List<T> list, string path)
        {
            if (path == null)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = "Excel Files(*.xlsx)|*.xlsx";
                    dialog.FileName = typeof(T).Name + ".xlsx";
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    path = dialog.FileName;
                }
            }
            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");
                sheet.Cells["A1"].LoadFromCollection(list, true);
                package.SaveAs(new FileInfo(path));
            }
        }

        /// <summary>
        /// Fills the table from the first sheet of the file: the header row gives the column
        /// names, each later row one data row with the cell values as text (empty cells stay
        /// DBNull).
        /// </summary>
        public static DataTable GenerateFromExcel(this DataTable table, string path)
        {
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.First();
                if (sheet.Dimension == null)
                {
                    return table;
                }
                int lastColumn = sheet.Dimension.End.Column;
                for (int col = 1; col <= lastColumn; col++)
                {
                    table.Columns.Add(sheet.Cells[1, col].Text);
                }
                for (int row = 2; row <= sheet.Dimension.End.Row; row++)
                {
                    DataRow dataRow = table.NewRow();
                    for (int col = 1; col <= lastColumn; col++)
                    {
                        object value = sheet.Cells[row, col].Value;
                        if (value != null)
                        {
                            dataRow[col - 1] = Convert.ToString(value);
                        }
                    }
                    table.Rows.Add(dataRow);
                }
            }
            return table;
        }

        /// <summary>
        /// One T per row; each column fills the property of the same name, converted to its type.
        /// Empty cells leave the property at its default.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (DataColumn column in table.Columns)
                {
                    var property = typeof(T).GetProperty(column.ColumnName);
                    if (property != null && row[column] != DBNull.Value)
                    {
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(item, Convert.ChangeType(row[column], type));
                    }
                }
                list.Add(item);
            }
            return list;
        }
    }
}
