/*
 * Carries a click on a button cell: its row, column header text, column index, and a row index
 * that follows the row once one is set.
 */
using System;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    public class ButtonCellClickEventArgs:EventArgs
    {
        private DataGridViewRow row;
        private string columnHeader;
        private int rowIndex = -1;
        private int columnIndex;

        public DataGridViewRow Row
        {
            get { return row; }
            set { row = value; }
        }

        public string ColumnHeader
        {
            get { return columnHeader; }
            set { columnHeader = value; }
        }

        /// <summary>
        /// With Row set, the getter returns Row.Index and ignores the stored value; with Row null
        /// it returns what was set, or -1 if nothing was.
        /// </summary>
        public int RowIndex
        {
            get 
            {
                if (row != null)
                    return row.Index;
                else
                    return rowIndex;
            }
            set { rowIndex = value; }
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }
    }
}
