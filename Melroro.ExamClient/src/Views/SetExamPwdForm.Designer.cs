namespace Melroro.ExamClient.Views
{
    partial class SetExamPwdForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.btnSave = new Melroro.Windows.Forms.DwButton();
            this.txtExamPwd = new Melroro.Windows.Forms.DwMaskedTextBox();
            this.btnClose = new Melroro.Windows.Forms.DwButton();
            this.SuspendLayout();
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(12, 20);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(53, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "开考密码";
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.Location = new System.Drawing.Point(151, 58);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "确　定";
            this.btnSave.TipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtExamPwd
            // 
            this.txtExamPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.txtExamPwd.IsMustValideFull = false;
            this.txtExamPwd.Location = new System.Drawing.Point(87, 17);
            this.txtExamPwd.Name = "txtExamPwd";
            this.txtExamPwd.PasswordChar = '*';
            this.txtExamPwd.ShowPromptOnError = false;
            this.txtExamPwd.Size = new System.Drawing.Size(229, 21);
            this.txtExamPwd.TabIndex = 1;
            this.txtExamPwd.TipText = null;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Location = new System.Drawing.Point(241, 58);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关　闭";
            this.btnClose.TipText = null;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SetExamPwdForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(331, 96);
            this.Controls.Add(this.txtExamPwd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dwLabel1);
            this.KeyPreview = true;
            this.Name = "SetExamPwdForm";
            this.Text = "开考密码输入";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetExamPwdForm_KeyDown);
            this.Load += new System.EventHandler(this.SetExamPwdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwButton btnSave;
        private Melroro.Windows.Forms.DwMaskedTextBox txtExamPwd;
        private Melroro.Windows.Forms.DwButton btnClose;
    }
}
