/*
 * Shows one single-choice question. It lays out the numbered theme, the question text, a picture
 * button and the answer options plus an empty option. A key press checks the option with the
 * matching letter, and any check change marks the question answered.
 */
using	System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
	/// <summary>
	/// UCDanXuan 的摘要说明。
	/// 功能：显示单选题
	/// </summary>
    [System.ComponentModel.ToolboxItem(false)]
	public class UCDanXuan : UCBaseQuestion
	{
        private DanXuanQuestion danXuanQuestion;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public DanXuanQuestion DanXuanQuestion
        {
            get
            {
                return this.danXuanQuestion;
            }
            set
            {
                this.danXuanQuestion = value;
            }
        }

        public UCDanXuan()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

        public override void LoadTypeQuestion()
        {
            // Nothing is drawn until DanXuanQuestion is set. The order of the calls below is the
            // top-to-bottom layout.
            if (this.DanXuanQuestion == null)
            {
                return;
            }
            this.LoadTitle("第" + this.BaseNumber + "题", this.DanXuanQuestion.Theme, true);//单选题主题
            this.LoadTitle("", this.DanXuanQuestion.Question, false);//单选题问题
            this.AddPictureButton(this.DanXuanQuestion);//单选题问题
            this.LoadSingleOption(this.DanXuanQuestion.Answer);
            this.AddEmptyOption();

		}

        public override void SetKeys(Keys keys)
        {
            // A key matches an option when its name equals OptionNumber; for example, Keys.A gives
            // "A". Base key handling runs after the options are checked.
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
            // Any check change sets IsAnswed to true, and nothing in this control sets it back to
            // false.
            this.DanXuanQuestion.IsAnswed = true;
        }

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
            // UCDanXuan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCDanXuan";
            this.Size = new System.Drawing.Size(360, 255);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
