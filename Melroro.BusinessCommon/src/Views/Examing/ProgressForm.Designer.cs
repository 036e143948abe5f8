namespace Melroro.BusinessCommon.Views.Examing
{
    partial class ProgressForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dwPanel1 = new Melroro.Windows.Forms.DwPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.dwPanel1.SuspendLayout();
            this.SuspendLayout();
            // lblMessage
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(6, 54);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(284, 43);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // pictureBox1
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(42, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(221, 22);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // dwPanel1
            this.dwPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dwPanel1.CanGradient = true;
            this.dwPanel1.Controls.Add(this.lblMessage);
            this.dwPanel1.Controls.Add(this.pictureBox1);
            this.dwPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwPanel1.EndColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.dwPanel1.Location = new System.Drawing.Point(0, 0);
            this.dwPanel1.Name = "dwPanel1";
            this.dwPanel1.Size = new System.Drawing.Size(298, 103);
            this.dwPanel1.StartColor = System.Drawing.Color.FromArgb(207, 235, 246);
            this.dwPanel1.TabIndex = 4;
            // ProgressForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(207, 235, 246);
            this.ClientSize = new System.Drawing.Size(298, 103);
            this.ControlBox = false;
            this.Controls.Add(this.dwPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.Opacity = 0.85;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进度窗体";
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.dwPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Melroro.Windows.Forms.DwPanel dwPanel1;
    }
}
