namespace Melroro.BusinessCommon.Views.Examing
{
    partial class UCTimeProcess
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lblRemainTime = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel5 = new Melroro.Windows.Forms.DwLabel();
            this.lblTotalTime = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // lblRemainTime
            this.lblRemainTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblRemainTime.AutoSize = true;
            this.lblRemainTime.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblRemainTime.ForeColor = System.Drawing.Color.FromArgb(245, 253, 0);
            this.lblRemainTime.Location = new System.Drawing.Point(351, 18);
            this.lblRemainTime.Name = "lblRemainTime";
            this.lblRemainTime.Size = new System.Drawing.Size(47, 13);
            this.lblRemainTime.TabIndex = 8;
            this.lblRemainTime.Text = "0 分钟";
            // dwLabel5
            this.dwLabel5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.dwLabel5.AutoSize = true;
            this.dwLabel5.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dwLabel5.Location = new System.Drawing.Point(281, 18);
            this.dwLabel5.Name = "dwLabel5";
            this.dwLabel5.Size = new System.Drawing.Size(66, 13);
            this.dwLabel5.TabIndex = 7;
            this.dwLabel5.Text = "剩余时间:";
            // lblTotalTime
            this.lblTotalTime.AutoSize = true;
            this.lblTotalTime.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblTotalTime.ForeColor = System.Drawing.Color.FromArgb(245, 253, 0);
            this.lblTotalTime.Location = new System.Drawing.Point(87, 18);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(47, 13);
            this.lblTotalTime.TabIndex = 5;
            this.lblTotalTime.Text = "0 分钟";
            // dwLabel1
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dwLabel1.Location = new System.Drawing.Point(4, 18);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(79, 13);
            this.dwLabel1.TabIndex = 6;
            this.dwLabel1.Text = "考试总时间:";
            // UCTimeProcess
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 87, 146);
            this.Controls.Add(this.lblRemainTime);
            this.Controls.Add(this.dwLabel5);
            this.Controls.Add(this.lblTotalTime);
            this.Controls.Add(this.dwLabel1);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "UCTimeProcess";
            this.Size = new System.Drawing.Size(411, 52);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Melroro.Windows.Forms.DwLabel lblRemainTime;
        private Melroro.Windows.Forms.DwLabel dwLabel5;
        private Melroro.Windows.Forms.DwLabel lblTotalTime;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
    }
}
