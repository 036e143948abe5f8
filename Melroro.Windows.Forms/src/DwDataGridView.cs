/*
 * A DataGridView extended with button columns, stepwise text search, column reordering by name,
 * collection of checked rows and binding to a sortable list. The two-argument Find keeps the last
 * column, keywords and hit row in fields, so repeated calls with the same arguments step to the
 * next matching row. The three-argument Find does the scan, and MatchRow and MatchString decide
 * whether a row is a hit and select it. Clicks on button-column cells are raised through
 * ButtonCellClick, and the ReOrderColumns overloads set display order and visibility before
 * redrawing through the overridden Refresh.
 */
namespace Melroro.Windows.Forms
{
    using Melroro.Common.Exceptions;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class DwDataGridView : DataGridView
    {
        private IContainer components;
        /// <summary>
        /// Search state for the two-argument Find: the column and keywords of the last search, and
        /// the row it last matched, or -1 when the next search should start from the top.
        /// </summary>
        private string lastColumnName;
        private string lastFindKeyWords;
        private int lastFindIndex;
        private ButtonCellClickHanlder buttonCellClick;
        private string tipText;
        /// <summary>
        /// Chooses how MatchString anchors the keywords against a cell's text.
        /// </summary>
        private MatchTextAlign findTextAlign;

        public event ButtonCellClickHanlder ButtonCellClick
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.buttonCellClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.buttonCellClick -= value;
            }
        }

        public DwDataGridView()
        {
            this.lastColumnName = "";
            this.lastFindKeyWords = "";
            this.lastFindIndex = -1;
            this.InitializeComponent();
            // Double buffering with all painting done in WM_PAINT reduces flicker while the grid
            // redraws.
            this.SetStyle(ControlStyles.UserPaint | (ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer), true);
        }

        public DwDataGridViewButtonColumn AddButtonColumn(string columName, string headerText, string buttonText)
        {
            DwDataGridViewButtonColumn column = new DwDataGridViewButtonColumn();
            column.Name = columName;
            column.HeaderText = headerText;
            column.ButtonText = buttonText;
            base.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Creates the column with the given ButtonStyle and subscribes the handler to the column's
        /// own ButtonClick, not to the grid's ButtonCellClick event.
        /// </summary>
        public DwDataGridViewButtonColumn AddButtonColumn(string columName, string headerText, string buttonText, ButtonStyle buttonStyle, ButtonCellClickHanlder buttonCellClickHandler)
        {
            DwDataGridViewButtonColumn column = new DwDataGridViewButtonColumn(buttonStyle);
            column.Name = columName;
            column.HeaderText = headerText;
            column.ButtonText = buttonText;
            column.ButtonClick += buttonCellClickHandler;
            base.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Builds the column through the three-argument overload, then attaches the handler; unlike
        /// the other overloads it returns nothing.
        /// </summary>
        public void AddButtonColumn(string columName, string headerText, string buttonText, ButtonCellClickHanlder buttonCellClickHandler)
        {
            this.AddButtonColumn(columName, headerText, buttonText).ButtonClick += buttonCellClickHandler;
        }

        /// <summary>
        /// Binds the wrapper built by SortableBindingList&lt;T&gt;.GetSortableBindingListFromList
        /// as DataSource; SetBindingSortableSourceSortColumnType expects the same T.
        /// </summary>
        public virtual void BindingSortableSource<T>(List<T> listSource)
        {
            SortableBindingList<T> sortableBindingListFromList = SortableBindingList<T>.GetSortableBindingListFromList(listSource);
            this.DataSource = sortableBindingListFromList;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void Export(string fileName)
        {
        }

        /// <summary>
        /// With the same column and keywords as last time, the scan resumes after the selected row
        /// (full-row selection), the current row, or the last hit; new arguments restart from the
        /// top. Example: rows 2 and 5 match. The first call selects 2, the second selects 5, the
        /// third finds nothing past 5, gets 5 back and resets to -1, and the fourth selects 2
        /// again.
        /// </summary>
        public virtual void Find(string columnName, string findKeyWords)
        {
            int rowIndex = -1;
            int num2 = -1;
            // The selection or current row counts only while a search is in progress, so the user
            // can move the cursor to pick where the next step begins.
            if (this.lastFindIndex != -1)
            {
                rowIndex = this.lastFindIndex;
                if ((base.SelectedRows.Count > 0) && (base.SelectionMode == DataGridViewSelectionMode.FullRowSelect))
                {
                    rowIndex = base.SelectedRows[0].Index;
                }
                else if (base.CurrentRow != null)
                {
                    rowIndex = base.CurrentRow.Index;
                }
            }
            if ((columnName != this.lastColumnName) || (findKeyWords != this.lastFindKeyWords))
            {
                rowIndex = -1;
                this.lastFindIndex = -1;
                this.lastColumnName = columnName;
                this.lastFindKeyWords = findKeyWords;
            }
            num2 = this.Find(columnName, findKeyWords, rowIndex);
            // Getting the start index back means there was no further match, so the next call
            // wraps to the top.
            if (num2 == rowIndex)
            {
                this.lastFindIndex = -1;
            }
            else
            {
                this.lastFindIndex = num2;
            }
        }

        /// <summary>
        /// Scans the rows after startRowIndex and returns the first match, which MatchRow has
        /// already selected; pass -1 to start at row 0. Every failure, including empty keywords or
        /// a missing or non-text column, returns startRowIndex unchanged, and the selection is
        /// cleared in every case.
        /// </summary>
        public virtual int Find(string columnName, string findKeyWords, int startRowIndex)
        {
            this.ClearSelection();
            if (string.IsNullOrEmpty(findKeyWords))
            {
                return startRowIndex;
            }
            if (!base.Columns.Contains(columnName))
            {
                return startRowIndex;
            }
            if (!(base.Columns[columnName] is DataGridViewTextBoxColumn))
            {
                return startRowIndex;
            }
            for (int i = startRowIndex + 1; i < base.Rows.Count; i++)
            {
                if (this.MatchRow(base.Rows[i], columnName, findKeyWords))
                {
                    return i;
                }
            }
            return startRowIndex;
        }

        public List<DataGridViewRow> GetCheckedRows(string checkColumnName)
        {
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            // The column must be a checkbox column; otherwise a BusinessException naming it is
            // thrown.
            DataGridViewCheckBoxColumn column = base.Columns[checkColumnName] as DataGridViewCheckBoxColumn;
            if (column == null)
            {
                throw new BusinessException("未找到列名为" + checkColumnName + "的DataGridViewCheckBoxColumn列");
            }
            foreach (DataGridViewRow row in base.Rows)
            {
                // The new-row placeholder at the bottom is skipped.
                if (!row.IsNewRow)
                {
                    DataGridViewCheckBoxCell cell = row.Cells[checkColumnName] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue is read instead of Value, so a box ticked in a cell
                    // still being edited counts; its string form is compared with "True".
                    if ((cell.EditedFormattedValue != null) && (cell.EditedFormattedValue.ToString() == "True"))
                    {
                        list.Add(row);
                    }
                }
            }
            return list;
        }

        public void Import(string fileName)
        {
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// Case-insensitive, because both sides are lowered; the keywords are regex-escaped so
        /// characters such as '.' or '*' match literally. Left anchors at the start, Right at the
        /// end, Full matches anywhere, and any other value falls back to Left. Example: for cell
        /// "Order-42" and keywords "or", Left and Full match but Right does not.
        /// </summary>
        protected virtual bool MatchString(string destinationValue, string matchValue)
        {
            string pattern = "";
            string escapedValue = Regex.Escape(matchValue.ToLower());
            switch (this.findTextAlign)
            {
                case MatchTextAlign.Left:
                    pattern = "^" + escapedValue + ".*";
                    break;

                case MatchTextAlign.Right:
                    pattern = ".*" + escapedValue + "$";
                    break;

                case MatchTextAlign.Full:
                    pattern = ".*" + escapedValue + ".*";
                    break;

                default:
                    pattern = "^" + escapedValue + ".*";
                    break;
            }
            Match match = Regex.Match(destinationValue.ToLower(), pattern);
            return match.Success;
        }

        /// <summary>
        /// A null cell value never matches; otherwise the cell's ToString text goes to MatchString.
        /// On a hit, the current cell moves to the row's first visible cell, which scrolls the row
        /// into view, and the row is selected.
        /// </summary>
        private bool MatchRow(DataGridViewRow row, string columnName, string findKeyWords)
        {
            bool flag = false;
            object obj2 = row.Cells[columnName].Value;
            if (obj2 == null)
            {
                flag = false;
            }
            else
            {
                string destinationValue = obj2.ToString();
                if (this.MatchString(destinationValue, findKeyWords))
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            if (flag)
            {
                int num;
                for (num = 0; num < row.Cells.Count; num++)
                {
                    if (row.Cells[num].Visible)
                    {
                        break;
                    }
                }
                base.CurrentCell = row.Cells[num];
                row.Selected = true;
            }
            return flag;
        }

        /// <summary>
        /// Raises ButtonCellClick only for data cells of a DataGridViewButtonColumn; header clicks
        /// carry row index -1 and are ignored. The arguments carry the clicked row and the column's
        /// header text.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if ((e.ColumnIndex > -1) && (e.RowIndex >= 0))
            {
                DataGridViewButtonColumn column = base.Columns[e.ColumnIndex] as DataGridViewButtonColumn;
                if ((column != null) && (this.buttonCellClick != null))
                {
                    ButtonCellClickEventArgs args = new ButtonCellClickEventArgs();
                    args.ColumnHeader = base.Columns[e.ColumnIndex].HeaderText;
                    args.Row = base.Rows[e.RowIndex];
                    args.ColumnHeader = column.HeaderText;
                    this.buttonCellClick(this, args);
                }
            }
        }

        /// <summary>
        /// The tip is registered only when the owning form is a DwForm, and only at creation, so
        /// TipText must be set before the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (this.tipText != null)
            {
                DwForm ownerForm = this.FindForm() as DwForm;
                if (ownerForm != null)
                {
                    ownerForm.SetToolTip(this.tipText, this);
                }
            }
        }

        /// <summary>
        /// Turns the headers off and on to make the grid lay out again. The first displayed row is
        /// saved beforehand and restored afterwards while that index is still within Rows.
        /// </summary>
        public virtual void Refresh()
        {
            int firstDisplayedScrollingRowIndex = base.FirstDisplayedScrollingRowIndex;
            base.ColumnHeadersVisible = false;
            base.ColumnHeadersVisible = true;
            if ((firstDisplayedScrollingRowIndex >= 0) && (firstDisplayedScrollingRowIndex <= (base.Rows.Count - 1)))
            {
                base.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
            }
            base.Refresh();
        }

        /// <summary>
        /// Gives the named columns display indexes 0, 1, 2 and so on in the order passed, skips
        /// names the grid lacks, then shows only the named columns and hides all others. Example:
        /// with columns A, B and C, passing ("C", "X", "A") puts C first and A second and hides B.
        /// </summary>
        public virtual void ReOrderColumns(params string[] columnOrders)
        {
            if (base.Columns.Count > 0)
            {
                ArrayList list = new ArrayList(columnOrders);
                int num = 0;
                foreach (string str in columnOrders)
                {
                    if (base.Columns.Contains(str))
                    {
                        base.Columns[str].DisplayIndex = num;
                        num++;
                    }
                }
                foreach (DataGridViewColumn column in base.Columns)
                {
                    if (list.Contains(column.Name))
                    {
                        column.Visible = true;
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Display order follows the order in which the dictionary enumerates its keys. Each value
        /// is a fixed width, and 0 leaves the column's width and auto-size mode as they are.
        /// </summary>
        public virtual void ReOrderColumns(Dictionary<string, int> columnOrders)
        {
            if (base.Columns.Count > 0)
            {
                int num = 0;
                foreach (string str in columnOrders.Keys)
                {
                    if (base.Columns.Contains(str))
                    {
                        base.Columns[str].DisplayIndex = num;
                        if (columnOrders[str] != 0)
                        {
                            // Auto-sizing is switched off first so the width set next is kept.
                            base.Columns[str].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            base.Columns[str].Width = columnOrders[str];
                        }
                        num++;
                    }
                }
                foreach (DataGridViewColumn column in base.Columns)
                {
                    if (columnOrders.ContainsKey(column.Name))
                    {
                        column.Visible = true;
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Throws a BusinessException when nothing is bound; T must match the type used in
        /// BindingSortableSource for the cast to reach the wrapper.
        /// </summary>
        public virtual void SetBindingSortableSourceSortColumnType<T>(string columnName, Type sortType)
        {
            if (this.DataSource == null)
            {
                throw new BusinessException("还未绑定数据源，不能进行此操作！");
            }
            SortableBindingList<T> sortableSource = this.DataSource as SortableBindingList<T>;
            sortableSource.SetSortTypeForColumn(columnName, sortType);
        }

        /// <summary>
        /// Hidden from the property grid; set it in code to change how Find compares text.
        /// </summary>
        [Browsable(false)]
        public MatchTextAlign FindTextAlign
        {
            get
            {
                return this.findTextAlign;
            }
            set
            {
                this.findTextAlign = value;
            }
        }

        [Description("提示信息文本")]
        public string TipText
        {
            get
            {
                return this.tipText;
            }
            set
            {
                this.tipText = value;
            }
        }
    }
}
