using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melroro.Common.Util;
using Melroro.Windows.Forms.Popup;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// TextBox：输入受Mask（正则表达式）和RegularType（RegularUtil的表达式）限制；
    /// CanQueryList时，输入的文字通过ListNeed事件取得候选列表，在下方弹出供选择
    /// </summary>
    public class DwTextBox : TextBox
    {
        private string tipText;
        private string mask = "^.*$";
        private RegularType regularType = RegularType.None;
        private Types valueType = Types.None;
        private bool canQueryList;
        private int maxListLength = 8;
        private Point popupOffset = Point.Empty;
        private Color popupSelectBackColor = SystemColors.Highlight;
        private Color popupSelectForeColor = SystemColors.HighlightText;
        private ListBox queryList;
        private PopupControl queryPopup;

        /// <summary>
        /// CanQueryList时，文字改变后取得候选列表
        /// </summary>
        public event EventHandler<ListNeedEventArgs> ListNeed;

        public DwTextBox()
        {
            this.Font = Setting.DefaultFont;
        }

        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        [Description("输入内容须符合的正则表达式")]
        [DefaultValue("^.*$")]
        public string Mask
        {
            get { return mask; }
            // A null or empty value resets the mask to the match-anything pattern, so IsMatch
            // always has a pattern.
            set { mask = string.IsNullOrEmpty(value) ? "^.*$" : value; }
        }

        [Description("输入内容须符合的常用格式")]
        [DefaultValue(typeof(RegularType), "None")]
        public RegularType RegularType
        {
            get { return regularType; }
            set { regularType = value; }
        }

        [Description("Value的类型")]
        [DefaultValue(typeof(Types), "None")]
        public Types ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }

        /// <summary>
        /// 按ValueType取得的值：Normal为去掉首尾空格的文本，其他为文本本身
        /// </summary>
        [Browsable(false)]
        public object Value
        {
            get { return valueType == Types.Normal ? Text.Trim() : Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }

        [Description("是否弹出候选列表")]
        [DefaultValue(false)]
        public bool CanQueryList
        {
            get { return canQueryList; }
            set { canQueryList = value; }
        }

        [Description("候选列表最多显示的行数")]
        [DefaultValue(8)]
        public int MaxListLength
        {
            get { return maxListLength; }
            set { maxListLength = value; }
        }

        [Description("候选列表相对于文本框下沿的偏移")]
        public Point PopupOffset
        {
            get { return popupOffset; }
            set { popupOffset = value; }
        }

        [Description("候选列表选中项的背景色")]
        public Color PopupSelectBackColor
        {
            get { return popupSelectBackColor; }
            set { popupSelectBackColor = value; }
        }

        [Description("候选列表选中项的前景色")]
        public Color PopupSelectForeColor
        {
            get { return popupSelectForeColor; }
            set { popupSelectForeColor = value; }
        }

        /// <summary>
        /// 文本是否符合Mask和RegularType
        /// </summary>
        public bool IsMatch(string text)
        {
            // Both patterns are tested against the whole candidate text, and both must match.
            return Regex.IsMatch(text, mask) && Regex.IsMatch(text, RegularUtil.GetRegularExpress(regularType));
        }

        /// <summary>
        /// 拒绝会使文本不符合Mask或RegularType的输入字符
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !ReadOnly)
            {
                // This is the text as it would be after this keystroke, with the selection
                // replaced by the typed character. Control characters and read-only boxes skip the
                // check.
                string text = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
                if (!IsMatch(text))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (tipText != null)
            {
                DwForm form = this.FindForm() as DwForm;
                if (form != null)
                {
                    form.SetToolTip(tipText, this);
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The list only opens for changes made while focused, so assigning Text while another
            // control has focus does not pop it up.
            if (canQueryList && Focused && ListNeed != null)
            {
                ShowQueryList();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the list is open, Up, Down, Enter and Esc are consumed here and never reach
            // the base TextBox.
            if (queryPopup != null && queryPopup.Visible)
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    int index = queryList.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                    // The index is clamped to the item range. With no selection (-1), Down gives 0
                    // and Up gives -2, which is also clamped to 0.
                    queryList.SelectedIndex = Math.Max(0, Math.Min(queryList.Items.Count - 1, index));
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Enter && queryList.SelectedIndex >= 0)
                {
                    ChooseQueryItem();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Escape)
                {
                    queryPopup.Close();
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        private void ShowQueryList()
        {
            ListNeedEventArgs args = new ListNeedEventArgs(Text);
            // OnTextChanged has already checked that ListNeed has handlers.
            ListNeed(this, args);
            if (!args.HaveItems())
            {
                if (queryPopup != null)
                {
                    queryPopup.Close();
                }
                return;
            }
            // The ListBox and popup are built on first use and reused afterwards.
            if (queryList == null)
            {
                queryList = new ListBox { BorderStyle = BorderStyle.FixedSingle, DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false };
                queryList.DrawItem += QueryList_DrawItem;
                queryList.Click += (s, e) => ChooseQueryItem();
                queryPopup = new PopupControl(queryList) { AutoClose = true };
            }
            queryList.Font = Font;
            queryList.ItemHeight = Font.Height + 2;
            queryList.Items.Clear();
            foreach (object item in args.List)
            {
                queryList.Items.Add(item);
            }
            // Example: a font height of 12 gives ItemHeight 14; with 20 items and MaxListLength 8
            // the height is 14*8+4 = 116. A MaxListLength below 1 counts as 1.
            queryList.Size = new Size(Width, queryList.ItemHeight * Math.Min(Math.Max(1, maxListLength), queryList.Items.Count) + 4);
            queryPopup.Show(this, popupOffset);
            // Focus goes back to the text box so typing continues while the popup is shown.
            Focus();
        }

        private void QueryList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1, for example on an empty list, and then there
            // is nothing to draw.
            if (e.Index < 0)
            {
                return;
            }
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? popupSelectBackColor : queryList.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, queryList.Items[e.Index].ToString(), e.Font, e.Bounds,
                selected ? popupSelectForeColor : queryList.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        private void ChooseQueryItem()
        {
            if (queryList.SelectedItem == null)
            {
                return;
            }
            // CanQueryList is off while Text is set, so OnTextChanged does not reopen the list for
            // the chosen item. The caret then moves to the end.
            bool query = canQueryList;
            canQueryList = false;
            Text = queryList.SelectedItem.ToString();
            SelectionStart = TextLength;
            canQueryList = query;
            queryPopup.Close();
        }
    }
}
