/*
 * Shows one multiple-choice option row: a checkbox with the option letter beside a read-only rich
 * text box with the option content. The control's height follows the text, and its width grows to
 * fit wider text. Each check change is copied into the bound Answer and then raised as
 * CheckChangedHander.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
	[System.ComponentModel.ToolboxItem(false)]
	public class UCMultOption : UserControl
	{
		private System.ComponentModel.IContainer components;
        private Melroro.Windows.Forms.DwCheckBox ckbOptionNumber;
        private Melroro.Windows.Forms.DwRichTextBox rtbOption;
        /// <summary>
        /// Gap kept below the text box when the height follows the content.
        /// </summary>
        private const int bottomMargin = 3; //底部空白高度

		#region 公共事件
		/// <summary>
		/// 选项被选中事件
		/// </summary>
		public event EventHandler CheckChangedHander;
		#endregion

		#region 公共变量
        private string answerID;
        private Answer currentAnswer;
		#endregion

		#region 属性
		/// <summary>
		/// 选项编号
		/// </summary>
		public string OptionNumber
		{
			get
			{
				return this.ckbOptionNumber.Text;
			}
			set
			{
				this.ckbOptionNumber.Text = value;
			}
		}
		
		/// <summary>
		/// 选项内容
		/// </summary>
		public string OptionContent
		{
			get
			{
				return this.rtbOption.Rtf;
			}
			set
			{
				// ReadjustSize runs after the new Rtf is set, so the box is fitted to the new
				// content.
				this.rtbOption.Rtf = value;
				this.rtbOption.ReadjustSize();
			}
		}
		
		/// <summary>
		/// 选项是否选中
		/// </summary>
		public bool Check
		{
			get
			{
				return this.ckbOptionNumber.Checked;
			}
			set
			{
				this.ckbOptionNumber.Checked = value;
			}
		}

        /// <summary>
        /// 选项ID
        /// </summary>
        public string AnswerID
        {
            get
            {
                return answerID;
            }
            set
            {
                answerID = value;
            }
        }

        /// <summary>
        /// This is the Answer that check changes are written into. While it is null, check changes
        /// are not recorded and CheckChangedHander is not raised.
        /// </summary>
        public Melroro.BusinessCommon.Models.Files.Paper.Answer CurrentAnswer
        {
            get
            {
                return currentAnswer;
            }
            set
            {
                currentAnswer = value;
            }
        }
		#endregion

		public UCMultOption()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.rtbOption = new Melroro.Windows.Forms.DwRichTextBox();
            this.ckbOptionNumber = new Melroro.Windows.Forms.DwCheckBox();
            this.SuspendLayout();
            // 
            // rtbOption
            // 
            this.rtbOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbOption.AutoHeight = true;
            this.rtbOption.AutoWidth = true;
            this.rtbOption.BackColor = System.Drawing.Color.White;
            this.rtbOption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbOption.Font = new System.Drawing.Font("宋体", 9F);
            this.rtbOption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.rtbOption.Location = new System.Drawing.Point(42, 3);
            this.rtbOption.MinHeight = 0;
            this.rtbOption.Name = "rtbOption";
            this.rtbOption.ReadOnly = true;
            this.rtbOption.Size = new System.Drawing.Size(211, 16);
            this.rtbOption.TabIndex = 2;
            this.rtbOption.Text = "";
            this.rtbOption.TipText = null;
            this.rtbOption.ContentHeightChanged += new System.EventHandler(this.rtbOption_ContentHeightChanged);
            this.rtbOption.ContentWidthChanged += new System.EventHandler(this.rtbOption_ContentWidthChanged);
            // 
            // ckbOptionNumber
            // 
            this.ckbOptionNumber.AutoSize = true;
            this.ckbOptionNumber.CanCheck = true;
            this.ckbOptionNumber.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.ckbOptionNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.ckbOptionNumber.IsDefault = false;
            this.ckbOptionNumber.Location = new System.Drawing.Point(0, 3);
            this.ckbOptionNumber.Name = "ckbOptionNumber";
            this.ckbOptionNumber.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckbOptionNumber.Size = new System.Drawing.Size(36, 20);
            this.ckbOptionNumber.TabIndex = 1;
            this.ckbOptionNumber.Text = "A";
            this.ckbOptionNumber.TipText = null;
            this.ckbOptionNumber.UseVisualStyleBackColor = true;
            this.ckbOptionNumber.CheckedChanged += new System.EventHandler(this.MultOptionItem_CheckedChanged);
            // 
            // UCMultOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rtbOption);
            this.Controls.Add(this.ckbOptionNumber);
            this.Name = "UCMultOption";
            this.Size = new System.Drawing.Size(256, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		#region 公共方法
		/// <summary>
		/// 勾选选项
		/// </summary>
		public void SetChecked()
		{
			// Toggles the check, so two calls restore the state. Each change passes through
			// MultOptionItem_CheckedChanged.
			if (this.Check)
			{
				this.Check = false;
			}
			else
			{
				this.Check = true;
			}
		}
		
		#endregion
		
		#region 事件处理 event handler
		private void rtbOption_ContentHeightChanged(object sender, EventArgs e)
		{
			// Example: text box top 3 and height 16 give bottom 19, so with the 3-pixel margin the
			// control becomes 22 high.
			this.Height = this.rtbOption.Bottom + UCMultOption.bottomMargin;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Keeps the text box filling the space from its left edge to the control's right edge.
			// Example: width 256 with Left 42 gives a box width of 214.
			this.rtbOption.Width = this.Width - this.rtbOption.Left;
		}

        private void MultOptionItem_CheckedChanged(object sender, EventArgs e)
        {
            // The check state is copied into the Answer before the event is raised, so handlers
            // already see the updated IsChecked.
            if (currentAnswer != null)
            {
                currentAnswer.IsChecked = Check;
                if (this.CheckChangedHander != null)
                {
                    CheckChangedHander(this,new EventArgs());
                }
            }
        }


        private void rtbOption_ContentWidthChanged(object sender, EventArgs e)
        {
            // The width only grows to fit wider content; this handler never shrinks it.
            if ((rtbOption.Right) > this.Width)
            {
                this.Width = rtbOption.Right;
            }
        }
		#endregion
	}
}
