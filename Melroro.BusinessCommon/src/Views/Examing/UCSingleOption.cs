/*
 * One answer option of a single-choice question: a radio button shows the option label and a
 * read-only rich text box shows the option content. The radio button has AutoCheck off, so
 * checking happens in the click handler. That handler checks this option and clears every sibling
 * UCSingleOption in the same parent, which gives radio-group behaviour across separate controls.
 * Each radio state change is copied into the bound Answer and raised as CheckChangedHander, but
 * only once CurrentAnswer is set. The control's height follows the rich text content, and its
 * width grows to fit wide content.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public partial class UCSingleOption : UserControl
    {
        private string answerID;
        public string AnswerID
        {
            get { return answerID; }
            set { answerID = value; }
        }

        private const int bottomMargin = 3;
        /// <summary>
        /// Raised after the bound Answer has been updated, with this control as sender.
        /// </summary>
        public event EventHandler CheckChangedHander;
        private Answer currentAnswer;

        public UCSingleOption()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 获取或设置选项的编号
        /// </summary>
        public string OptionNumber
        {
            get
            {
                return rdbOptionNumber.Text;
            }
            set
            {
                rdbOptionNumber.Text = value;
            }
        }

        /// <summary>
        /// 获取或设置选项的内容
        /// </summary>
        public string OptionContent
        {
            get
            {
                return rtbOption.Rtf;
            }
            set
            {
                // ReadjustSize is called after new RTF is set, so the text box sizes itself to the
                // new content.
                rtbOption.Rtf = value;
                rtbOption.ReadjustSize();
            }
        }

        /// <summary>
        /// 获取或设置该选项是否被选中
        /// </summary>
        public bool Check
        {
            get
            {
                return rdbOptionNumber.Checked;
            }
            set
            {
                rdbOptionNumber.Checked = value;
            }
        }
        
        public Answer CurrentAnswer
        {
            get { return currentAnswer; }
            set { currentAnswer = value; }
        }
        /// <summary>
        /// 设置该选项为选中状态
        /// </summary>
        public void SetChecked()
        {
            // Goes through the click logic rather than setting Check, so sibling options are
            // cleared as well.
            SingleOptionItem_Click(this, new EventArgs());
        }

        private void rtbOption_ContentHeightChanged(object sender, EventArgs e)
        {
            // Leaves a 3-pixel margin below the text. For example, a text box at Top 3 with height
            // 40 has Bottom 43, giving a control height of 46.
            this.Height = rtbOption.Bottom + bottomMargin;
        }

        /// <summary>
        /// Keeps the text box filling the width to the right of the radio button. For example, a
        /// control width of 256 and a text Left of 44 give a text width of 212.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            //修改文字宽度
            rtbOption.Width = this.Width - rtbOption.Left;
        }

        private void SingleOptionItem_Click(object sender, EventArgs e)
        {
            Control parent = this.Parent;
            if (parent == null)
            {
                return;
            }
            // Clearing a sibling that was checked changes its radio state, which runs that
            // sibling's CheckedChanged handler, so its Answer is updated too.
            foreach (Control c in parent.Controls)
            {
                if (c is UCSingleOption)
                {
                    UCSingleOption item = (UCSingleOption)c;
                    if (item != this)
                    {
                        item.Check = false;
                    }
                    else
                    {
                        item.Check = true;
                    }
                }
            }
        }

        private void SingleOptionItem_CheckedChanged(object sender, EventArgs e)
        {
            // Without a bound Answer the change is neither recorded nor raised, so CurrentAnswer
            // must be set before the option is used.
            if(currentAnswer !=null)
            {
                currentAnswer.IsChecked = Check;
                if (CheckChangedHander != null)
                {
                    CheckChangedHander(this, new EventArgs());
                }
            }
        }

        private void rtbOption_ContentWidthChanged(object sender, EventArgs e)
        {
            // Width only grows here, never shrinks, so a long line of content widens the control.
            if (rtbOption.Right > this.Width)
            {
                this.Width = rtbOption.Right;
            }
        }
    }
}
