/*
 * A grid button cell that keeps one mouse state together with the row it belongs to. It paints
 * either with the standard button drawing or with a Vista or XP renderer, and forwards clicks to
 * its owning DwDataGridViewButtonColumn. The mouse handlers write the state and the row into
 * shared fields, and Paint applies that state only to the matching row.
 */
using System.Windows.Forms;

using System.Drawing;

namespace Melroro.Windows.Forms
{
    //公共可重用控件 DataGridViewButtonCell
    public class DwDataGridViewButtonCell:DataGridViewButtonCell
    {        
        private string text;
       
        public string Text
        {
            get
            {
                // Reading Text replaces the cell's own value with the column's ButtonText whenever
                // the two differ. A value set directly therefore lasts only while the owning
                // column is not a DwDataGridViewButtonColumn.
                if (CurrentColumns != null && CurrentColumns.ButtonText != text)
                {
                    text = CurrentColumns.ButtonText;
                }
                return text;
            }
            set
            {
                text = value;
            }
        }

        //当前的DwDataGridViewButtonColumn
        public DwDataGridViewButtonColumn CurrentColumns
        {
            get
            {
                // This is null when the owning column is not a DwDataGridViewButtonColumn, so
                // callers check for null first.
                return this.DataGridView.Columns[this.ColumnIndex] as DwDataGridViewButtonColumn;
            }
        }

        //当前按钮样式
        public ButtonStyle ButtonStyle
        {
            get
            {
                return buttonStyle;
            }
            set
            {
                buttonStyle = value;
            }
        }

        //构造函数
        public DwDataGridViewButtonCell()
            : base()
        {
            
        }
        
        //当前单元格的状态
        private ButtonStatu statu = ButtonStatu.Normal;
        /// <summary>
        /// The value -1 means no row has been recorded yet, so every row paints as Normal until a
        /// mouse event stores a row index.
        /// </summary>
        private int statuRow = -1;
        private ButtonStyle buttonStyle = ButtonStyle.System;

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {            
            base.OnMouseDown(e);
            statu = ButtonStatu.Pressed;
            statuRow = e.RowIndex;
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseUp(e);
            statu = ButtonStatu.Selected;
            statuRow = e.RowIndex;
        }

        protected override void OnMouseEnter(int rowIndex)
        {
            base.OnMouseEnter(rowIndex);
            statu = ButtonStatu.Selected;
            statuRow = rowIndex;
        }
        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            // statuRow is left as it is, because Normal on the tracked row paints the same as an
            // untracked row.
            statu = ButtonStatu.Normal;
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);

            DwDataGridViewButtonColumn thisCol= this.CurrentColumns;
            // Only a DwDataGridViewButtonColumn receives the click notification; other columns get
            // just the base behaviour.
            if (thisCol != null)
            {
                ButtonCellClickEventArgs events = new ButtonCellClickEventArgs();
                
                //获取单元格，列的索引
                events.ColumnIndex = e.ColumnIndex;
                //获取行的索引
                events.RowIndex = e.RowIndex;
                //获取列的名称
                events.ColumnHeader = thisCol.HeaderText;
                //获取行
                events.Row = this.DataGridView.Rows[e.RowIndex];

                thisCol.OnButtonCellClick(this, events);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The Vista and XP branches never call base.Paint, so the renderer has to draw the
            // whole cell.
            if (buttonStyle == ButtonStyle.System)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            else if (buttonStyle == ButtonStyle.Vista)
            {
                // For example, after a mouse-down on row 3, statuRow is 3 and statu is Pressed, so
                // row 3 paints Pressed while row 5 paints Normal.
                DwDataGridViewButtonRenderer.PaintVs(this, graphics, rowIndex == statuRow ? statu : ButtonStatu.Normal, cellBounds);
            }
            else if (buttonStyle == ButtonStyle.XP)
            {
                DwDataGridViewButtonRenderer.PaintXP(this, graphics, rowIndex == statuRow ? statu : ButtonStatu.Normal, cellBounds);
            }
        }

        public override object Clone()
        {
            // The base clone knows nothing of the added fields, so style and text are copied here.
            // Mouse state is not copied, and the clone starts at Normal with no tracked row.
            DwDataGridViewButtonCell thisClone = base.Clone() as DwDataGridViewButtonCell;
            thisClone.ButtonStyle = this.buttonStyle;
            thisClone.text = this.text;
            return thisClone;
        }


    }
}
