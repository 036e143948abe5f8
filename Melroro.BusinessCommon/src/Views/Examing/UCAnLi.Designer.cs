namespace Melroro.BusinessCommon.Views.Examing
{
    partial class UCAnLi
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
            this.SuspendLayout();
            // UCAnLi
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCAnLi";
            this.Size = new System.Drawing.Size(282, 228);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
