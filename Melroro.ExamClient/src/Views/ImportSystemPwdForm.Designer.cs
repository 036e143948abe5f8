namespace Melroro.ExamClient.Views
{
    partial class ImportSystemPwdForm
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
            this.btnOK = new Melroro.Windows.Forms.DwButton();
            this.lblImportSystemPwd = new Melroro.Windows.Forms.DwLabel();
            this.txtImportSystemPwd = new Melroro.Windows.Forms.DwTextBox();
            this.btnCancel = new Melroro.Windows.Forms.DwButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Location = new System.Drawing.Point(143, 59);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确 定";
            this.btnOK.TipText = null;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblImportSystemPwd
            // 
            this.lblImportSystemPwd.AutoSize = true;
            this.lblImportSystemPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.lblImportSystemPwd.Location = new System.Drawing.Point(12, 23);
            this.lblImportSystemPwd.Name = "lblImportSystemPwd";
            this.lblImportSystemPwd.Size = new System.Drawing.Size(101, 12);
            this.lblImportSystemPwd.TabIndex = 0;
            this.lblImportSystemPwd.Text = "系统管理员密码：";
            // 
            // txtImportSystemPwd
            // 
            this.txtImportSystemPwd.CanQueryList = false;
            this.txtImportSystemPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.txtImportSystemPwd.Location = new System.Drawing.Point(108, 18);
            this.txtImportSystemPwd.Mask = "^.*$";
            this.txtImportSystemPwd.MaxListLength = 8;
            this.txtImportSystemPwd.Name = "txtImportSystemPwd";
            this.txtImportSystemPwd.PasswordChar = '*';
            this.txtImportSystemPwd.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtImportSystemPwd.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtImportSystemPwd.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtImportSystemPwd.RegularType = default(Melroro.Common.Util.RegularType);
            this.txtImportSystemPwd.Size = new System.Drawing.Size(189, 21);
            this.txtImportSystemPwd.TabIndex = 1;
            this.txtImportSystemPwd.TipText = null;
            this.txtImportSystemPwd.Value = "";
            this.txtImportSystemPwd.ValueType = default(Melroro.Windows.Forms.Types);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(233, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ImportSystemPwdForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(324, 94);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtImportSystemPwd);
            this.Controls.Add(this.lblImportSystemPwd);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportSystemPwdForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "密码输入框";
            this.Load += new System.EventHandler(this.ImportSystemPwdForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImportSystemPwdForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melroro.Windows.Forms.DwButton btnOK;
        private Melroro.Windows.Forms.DwLabel lblImportSystemPwd;
        private Melroro.Windows.Forms.DwTextBox txtImportSystemPwd;
        private Melroro.Windows.Forms.DwButton btnCancel;
    }
}
