/*
 * Shows a shared-stem question. The prompt and the numbered theme with its picture come first,
 * followed by the current sub-question with its own number, picture and single-choice options. A
 * key press checks the option whose letter matches, and any check change marks only the current
 * sub-question answered. Which sub-question is shown depends on CurrentSubQuestion at the moment
 * LoadTypeQuestion runs.
 */
using	System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Windows.Forms;
using Melroro.BusinessCommon.Services;

namespace Melroro.BusinessCommon.Views.Examing
{
	[System.ComponentModel.ToolboxItem(false)]
	public class UCGongYongTiGan : UCBaseQuestion
	{
		#region 属性
		/// <summary>
		/// Holds the question whose stem and current sub-question are shown. It must be set before
		/// LoadTypeQuestion, or nothing is drawn.
		/// </summary>
		private GongYongTiGanQuestion gongYongTiGanQuestion;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 共用题干题
        /// </summary>
        public GongYongTiGanQuestion GongYongTiGanQuestion
        {
            get
            {
                return this.gongYongTiGanQuestion;
            }
            set
            {
                this.gongYongTiGanQuestion = value;
            }
        }
		#endregion
		#region 组件设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UCGongYongTiGan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UCGongYongTiGan";
			this.Size = new System.Drawing.Size(306, 196);
			this.ResumeLayout(false);
		}
		#endregion

		public UCGongYongTiGan()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		#region 公共方法
        public override void LoadTypeQuestion()
        {
            if (this.GongYongTiGanQuestion == null)
            {
                return;
            }

            // The prompt is loaded before the numbered theme, so it sits at the top of the
            // control.
            this.LoadTitle("提 示", this.GongYongTiGanQuestion.Prompt, false);

            //添加主题
            this.LoadTitle("第" + this.BaseNumber + "题", this.GongYongTiGanQuestion.Theme, true);
            this.AddPictureButton(this.GongYongTiGanQuestion);//共用题干
            SubQuestion tempSubQuestion = this.GongYongTiGanQuestion.CurrentSubQuestion;
            // Without a current sub-question only the stem is shown, with no options.
            if (tempSubQuestion == null)
            {
                return;
            }

            // SubNumber labels the sub-question, while BaseNumber labels the shared stem above it.
            this.LoadTitle("第" + this.SubNumber + "问", tempSubQuestion.Question, true);
            this.AddPictureButton(tempSubQuestion);//提干

            this.LoadSingleOption(tempSubQuestion.Answer);
            this.AddEmptyOption();
        }

        public override void SetKeys(Keys keys)
        {
            // A key matches an option when its name equals OptionNumber; for example, Keys.B gives
            // "B". Base key handling runs after the options are checked.
            foreach (System.Windows.Forms.Control c in this.Controls)
            {
                if (c is UCSingleOption)
                {
                    UCSingleOption UCoption = c as UCSingleOption;
                    if (UCoption.OptionNumber == keys.ToString())
                    {
                        UCoption.SetChecked();
                    }
                }
            }
            base.SetKeys(keys);
        }

        protected override void OnOptionCheckChanged()
        {
            // The answered flag goes on the current sub-question, not on the shared question. A
            // missing sub-question is ignored.
            if (this.GongYongTiGanQuestion.CurrentSubQuestion == null)
            {
                return;
            }
            this.GongYongTiGanQuestion.CurrentSubQuestion.IsAnswed = true;

        }

		#endregion

	}
}
