/*
 * Exports the DataTable given to the constructor as an .xls workbook through the MyXls library.
 * SaveExcelToLocal writes one sheet named "sheet1": a bold header row of column names, then one
 * row per data row with the raw cell values. CreateExcelFileColumn takes a separate route,
 * creating a sheet's text columns through the Jet OLE DB provider from the first table of a
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using org.in2bits.MyXls;




namespace TransformDbfToExcel
{
    /// <summary>
    /// ExcelHelper 的摘要说明
    /// </summary>
    public class ExcelHelper
    {
       
        /// <summary>
        /// The table to export, set once in the constructor and read by SaveExcelToLocal.
        /// </summary>
        private DataTable _ds;

        public ExcelHelper(DataTable ds)
        {
            _ds = ds;
        }
       

        /// <summary>
        /// 从指定的DataSet创建excel的列
        /// </summary>
        /// <param name="filename">需要创建的文件名(包括路径)</param>
        /// <param name="ds">内存数据</param>
        private void CreateExcelFileColumn(string filename, DataSet ds)
        {

            // An existing file at that path is deleted before the provider opens the path as a new
            // workbook.
            if (string.IsNullOrEmpty(filename) || ds == null)
                throw new ApplicationException("保存信息不全，可能是没指定文件名或内存信息为空！");
            //创建目录
            if (File.Exists(filename))
                File.Delete(filename);
            //定义数据库链接
            string connText = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source =" + filename + ";Extended Properties=Excel 8.0";
            OleDbConnection conn = new OleDbConnection(connText);
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            conn.Open();
            try
            {
                StringBuilder sb = new StringBuilder("");
                // Declares every column as nvarchar and doubles any "]" so bracketed names stay
                // intact. For example, columns A and B]x give "create table [sheet1] ([A]
                // nvarchar,[B]]x] nvarchar," before the last character is trimmed.
                sb.Append("create table [sheet1] (");
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    sb.Append("[" + dc.ColumnName.Replace("]", "]]") + "] nvarchar,");
                }
                // Drops the comma after the last column. With no columns, the character dropped is
                // the opening parenthesis.
                int i = sb.Length;
                sb.Remove(i - 1, 1);
                sb.Append(")");
                cmd.CommandText = sb.ToString();
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The connection is closed whether or not the statement succeeded.
                conn.Close(); //关闭连接
            }
        }


        /// <summary>
        /// 获取某单元格字符串值，如数据库中该值为 null ,则返回 string.empty
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private string getStringValue(DataRow dr, int index)
        {
            // A database null arrives as DBNull.Value rather than null, and its ToString is also
            // empty, so both cases yield an empty string.
            if(dr[index]!= null)
            {
                return dr[index].ToString();
            }
            return "";
        }

        /// <summary>
        /// filename supplies both the workbook name (its file part) and the target folder (its
        /// directory part). Save overwrites an existing file.
        /// </summary>
        public void SaveExcelToLocal(string filename)
        { 
              XlsDocument xls = new XlsDocument();
            // workbook setup
            xls.FileName = System.IO.Path.GetFileName(filename);
            Worksheet sheet = xls.Workbook.Worksheets.AddNamed("sheet1");
            Cells cells = sheet.Cells;

            // cellXF gets a format whose font is set to 宋体. boldXF uses weight 700 for the header
            // cells.
            Font font = xls.NewXF().Font;
            font.FontName = "宋体";
            XF boldXF = xls.NewXF();
            boldXF.Font.Weight = FontWeightConverter.Convert((ushort)700);
            XF cellXF = xls.NewXF();
            cellXF.Font = font;
            //add data
            int indexRow = 1; //行
            int indexCol = 1; //列

            //创建表头
            object columnValue = null;
            foreach (DataColumn dc in _ds.Columns)
            {
                columnValue = dc.ColumnName;
                cells.AddValueCellXF(indexRow, indexCol, columnValue, boldXF);
                indexCol++;
            }

            //创建数据列
            indexRow++;             //行
            foreach (DataRow dr in _ds.Rows)
            {
                indexCol = 1;       //列
                // A null row is skipped without leaving a gap, because indexRow advances only
                // after a row is written.
                if (dr != null)
                {
                    for (int jj = 0; jj < _ds.Columns.Count; jj++)
                    {
                        // Writes the raw cell object, not the string from getStringValue, so the
                        // library receives typed values.
                        columnValue = dr[jj];
                        cells.AddValueCellXF(indexRow, indexCol, columnValue, cellXF);
                        indexCol++;
                    }
                    indexRow++;
                }
            }
 
            xls.Save(System.IO.Path.GetDirectoryName(filename), true); 
        }
    }  
}
