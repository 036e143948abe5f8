/*
 * Lists a set of answers as a vertical stack of UCOption rows inside pnlContent, under a title in
 * the left label, and resizes itself to fit them. Setting AnswerList runs LoadOption, which places
 * each row through AddControl. The locationY field carries the next row's top from one call to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public partial class UCPeiwuTheme : UserControl
    {
        const int optionSpace = 10;
        const int initHeight = 40;
        int locationY;
    
        public List<Answer> AnswerList
        {
            set { this.LoadOption(value); }
        }

        public String Title
        {
            set
            {
                this.lblTitleType.Text = value;
            }
        }

        public UCPeiwuTheme()
        {
            InitializeComponent();
        }

        protected void LoadOption(List<Answer> answerList)
        {
            locationY = 0;

            // With no answers, the control shrinks to initHeight and adds no rows.
            if (ArrayUtil.IsNullOrEmpty(answerList))
            {
                this.Height = initHeight;
                return;
            }
            locationY += 5;
            int num = 0;
            foreach (var item in answerList)
            {
                UCOption ctrl = new UCOption();
                ctrl.OptionNumber = StringUtil.GetNumberChar(num);
                ctrl.OptionContent = item.Value;
                ctrl.AnswerID = item.AID;
                AddControl(0, ctrl);
                // Rows sit optionSpace apart: with rows 20 high, the first spans 5 to 25, the next
                // starts at 35, and Height ends at 65.
                locationY += optionSpace;
                num++;
            }
            this.Height = locationY;
        }

        protected void AddControl(int leftMargin, Control control)
        {
            control.Location = new System.Drawing.Point(leftMargin, locationY);
            // A row that fits is stretched to the panel's width; a wider one instead widens the
            // control by the overflow, so a 500-wide row beside a 439-wide panel adds 61.
            if (control.Width + 2 * leftMargin <= this.pnlContent.Width)
            {
                control.Width = this.pnlContent.Width;
            }
            else
            {
                this.Width = this.Width + 2 * leftMargin + control.Width - this.pnlContent.Width;
            }

            control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            control.BackColor = Color.Transparent;
            this.pnlContent.Controls.Add(control);
            locationY = control.Bottom;
        }
    }
}
