namespace Melroro.BusinessCommon.Views.Examing
{
    partial class UCPeiwuTheme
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
            this.lblTitleType = new Melroro.Windows.Forms.DwLabel();
            this.pnlContent = new Melroro.Windows.Forms.DwPanel();
            this.SuspendLayout();
            // lblTitleType
            this.lblTitleType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitleType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitleType.ForeColor = System.Drawing.Color.FromArgb(0, 87, 146);
            this.lblTitleType.Location = new System.Drawing.Point(0, 0);
            this.lblTitleType.Name = "lblTitleType";
            this.lblTitleType.Size = new System.Drawing.Size(80, 84);
            this.lblTitleType.TabIndex = 2;
            this.lblTitleType.Text = "提 示:";
            this.lblTitleType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // pnlContent
            this.pnlContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlContent.Location = new System.Drawing.Point(92, 3);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(439, 78);
            this.pnlContent.TabIndex = 3;
            // UCPeiwuTheme
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(231, 244, 250);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.lblTitleType);
            this.Name = "UCPeiwuTheme";
            this.Size = new System.Drawing.Size(534, 84);
            this.ResumeLayout(false);
        }

        #endregion

        private Melroro.Windows.Forms.DwLabel lblTitleType;
        private Melroro.Windows.Forms.DwPanel pnlContent;
    }
}
