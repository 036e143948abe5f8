/*
 * A DataGridView button column whose cell template is a DwDataGridViewButtonCell with a chosen
 * ButtonStyle, System by default. It exposes a ButtonClick event, raised through OnButtonCellClick
 * with whatever sender and arguments the caller passes in.
 */
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 按钮列：单元格为DwDataGridViewButtonCell，点击时引发ButtonClick
    /// </summary>
    public class DwDataGridViewButtonColumn : DataGridViewButtonColumn
    {
        private string buttonText;

        public event ButtonCellClickHanlder ButtonClick;

        public DwDataGridViewButtonColumn()
            : this(ButtonStyle.System)
        {
        }

        public DwDataGridViewButtonColumn(ButtonStyle buttonStyle)
        {
            this.CellTemplate = new DwDataGridViewButtonCell { ButtonStyle = buttonStyle };
        }

        /// <summary>
        /// 按钮上的文字
        /// </summary>
        public string ButtonText
        {
            get { return buttonText; }
            set
            {
                buttonText = value;
                this.Text = value;
                // Setting ButtonText makes every cell show the column text instead of its own cell
                // value.
                this.UseColumnTextForButtonValue = true;
            }
        }

        internal void OnButtonCellClick(object sender, ButtonCellClickEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(sender, e);
            }
        }

        public override object Clone()
        {
            DwDataGridViewButtonColumn column = (DwDataGridViewButtonColumn)base.Clone();
            // base.Clone does not copy the private text field, so it is copied here to keep
            // ButtonText on the copy.
            column.buttonText = buttonText;
            return column;
        }
    }
}
