/*
 * Reads one sheet of an Excel file into a DataTable of strings using NPOI. The workbook type is
 * picked by file extension. Columns come from the first row, either as headers or by position, and
 * each later non-null row becomes a DataRow. A failure inside the try returns null.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace SelreLin.Device
{
    public class ExcelFileHelper 
    {
        /// <summary>
        /// Convert Excel Data To DataTable
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="sheetName"></param>
        /// <param name="isFirstRowColumn"></param>
        /// <returns></returns>
        public static DataTable ExcelToDataTable(string fileName, string sheetName, bool isFirstRowColumn)
        {
            ISheet sheet = null;
            // This factory workbook is created outside the try, so a failure to open the file
            // throws to the caller instead of returning null; it stays in use only for extensions
            // other than .xlsx and .xls.
            DataTable data = new DataTable();IWorkbook wk = WorkbookFactory.Create(fileName);
            int startRow = 0;
            try
            {
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // .xlsx is tested first because ".xls" also matches inside ".xlsx"; a match at
                // index 0 is not counted.
                if (fileName.IndexOf(".xlsx") > 0)
                {
                    wk = new XSSFWorkbook(fs);
                }
                   
                else if (fileName.IndexOf(".xls") > 0)
                {
                    wk = new HSSFWorkbook(fs);
                }
                   
                // An empty name selects the first sheet; a name no sheet has leaves sheet null,
                // and an empty table is returned.
                if (sheetName != "")
                {
                    sheet = wk.GetSheet(sheetName);
                }
                else
                {
                    sheet = wk.GetSheetAt(0);
                }
                if (sheet != null)
                {
                    IRow firstRow = sheet.GetRow(0);
                    // LastCellNum is one past the last cell index, so a first row with cells 0 to
                    // 2 gives 3 and yields three columns; cells of later rows at or beyond this
                    // count are dropped.
                    int cellCount = firstRow.LastCellNum;
                    if (isFirstRowColumn)
                    {
                        for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
                        {
                            DataColumn column = new DataColumn(firstRow.GetCell(i).StringCellValue);
                            data.Columns.Add(column);
                        }
                        startRow = sheet.FirstRowNum + 1;

                    }
                    else
                    {
                        for (int i = 0; i < cellCount; ++i)
                        {
                            data.Columns.Add();
                        }
                        startRow = sheet.FirstRowNum;
                    }

                    int rowCount = sheet.LastRowNum;
                    for (int i = startRow; i <= rowCount; ++i)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null)
                        {
                            continue;
                        }

                        DataRow dataRow = data.NewRow();
                        for (int j = row.FirstCellNum; j < cellCount; ++j)
                        {
                            // Without a header row the columns are created by position from
                            // the first row's cell count.
                            if (row.GetCell(j) != null)
                                dataRow[j] = row.GetCell(j).ToString();
                        }
                        data.Rows.Add(dataRow);
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                // Callers get null for any read error inside the try, including a sheet whose row
                // 0 is missing.
                Console.WriteLine("Exception  " + ex.Message);
                return null;
            }
        }
    }
}
