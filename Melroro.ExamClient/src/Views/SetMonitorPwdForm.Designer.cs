namespace Melroro.ExamClient.Views
{
    partial class SetMonitorPwdForm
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

        private void InitializeComponent()
        {
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.btnSave = new Melroro.Windows.Forms.DwButton();
            this.txtMonitorPwd = new Melroro.Windows.Forms.DwMaskedTextBox();
            this.btnClose = new Melroro.Windows.Forms.DwButton();
            this.SuspendLayout();
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(12, 20);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Text = "监考密码";
            this.btnSave.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSave.Location = new System.Drawing.Point(151, 58);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "确　定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.txtMonitorPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.txtMonitorPwd.Location = new System.Drawing.Point(87, 17);
            this.txtMonitorPwd.Name = "txtMonitorPwd";
            this.txtMonitorPwd.PasswordChar = '*';
            this.txtMonitorPwd.Size = new System.Drawing.Size(229, 21);
            this.txtMonitorPwd.TabIndex = 1;
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.Location = new System.Drawing.Point(241, 58);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关　闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(236, 249, 255);
            this.ClientSize = new System.Drawing.Size(331, 96);
            this.Controls.Add(this.txtMonitorPwd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dwLabel1);
            this.Name = "SetMonitorPwdForm";
            this.Text = "监考密码输入";
            this.Load += new System.EventHandler(this.SetMonitorPwdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwButton btnSave;
        private Melroro.Windows.Forms.DwMaskedTextBox txtMonitorPwd;
        private Melroro.Windows.Forms.DwButton btnClose;
    }
}
