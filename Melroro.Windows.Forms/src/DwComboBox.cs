/*
 * A combo box using the shared default font that selects items by value and can be filled from
 * parallel text and value lists. Value compares items by the string form of each value, reading
 * the item's ValueMember property when one is set. BindSource wraps each text-value pair in a
 * DictionaryEntry and binds the list, showing Key and using Value as the value. When created on a
 * DwForm with TipText set, it registers that text as its tooltip.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// ComboBox：Value按值选中项；BindSource以显示文字和值两个列表绑定
    /// </summary>
    public class DwComboBox : ComboBox
    {
        private string tipText;

        public DwComboBox()
        {
            this.Font = Setting.DefaultFont;
        }

        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        /// <summary>
        /// 选中项的值；赋值时选中值相等的项，没有则不选
        /// </summary>
        [Browsable(false)]
        public object Value
        {
            // With nothing selected the result is null; without a ValueMember the whole item is
            // the value.
            get { return SelectedIndex < 0 ? null : (string.IsNullOrEmpty(ValueMember) ? SelectedItem : FilterItemOnProperty(SelectedItem, ValueMember)); }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    object itemValue = string.IsNullOrEmpty(ValueMember) ? Items[i] : FilterItemOnProperty(Items[i], ValueMember);
                    // Values match by string form, so the int 1 selects an item whose value is
                    // "1"; the first match wins, and a null value matches nothing.
                    if (value != null && itemValue != null && itemValue.ToString() == value.ToString())
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                // With no match, the selection is cleared.
                SelectedIndex = -1;
                SelectedItem = null;
            }
        }

        /// <summary>
        /// 以显示文字列表和对应的值列表绑定
        /// </summary>
        public void BindSource(ArrayList texts, ArrayList values)
        {
            ArrayList items = new ArrayList();
            for (int i = 0; i < texts.Count; i++)
            {
                // Values beyond the end of the values list become null, and extra values are
                // ignored; texts A, B, C with values 1, 2 give C a null value.
                items.Add(new DictionaryEntry(texts[i], i < values.Count ? values[i] : null));
            }
            // DataSource is cleared before the member names change and assigned last, so the new
            // list is bound with Key and Value.
            DataSource = null;
            DisplayMember = "Key";
            ValueMember = "Value";
            DataSource = items;
        }

        /// <summary>
        /// 下拉列表的宽度调整为最长一项的宽度
        /// </summary>
        public void AdjustComboBoxDropDownListWidth()
        {
            int width = Width;
            // Room for a scrollbar is added only when there are more items than MaxDropDownItems
            // shows at once.
            int scroll = Items.Count > MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;
            foreach (object item in Items)
            {
                // The drop-down never becomes narrower than the control itself.
                width = System.Math.Max(width, TextRenderer.MeasureText(GetItemText(item), Font).Width + scroll);
            }
            DropDownWidth = width;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // A null TipText means no tooltip; the tooltip is set only when the control is
            // created, so a later change to TipText does not update it.
            if (tipText != null)
            {
                DwForm form = this.FindForm() as DwForm;
                if (form != null)
                {
                    form.SetToolTip(tipText, this);
                }
            }
        }
    }
}
