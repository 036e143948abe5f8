namespace Melroro.ExamClient.Views
{
    partial class SetRoundForm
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
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.btnSubmit = new Melroro.Windows.Forms.DwButton();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.cbbRoomList = new Melroro.Windows.Forms.DwComboBox();
            this.cbbRoundList = new Melroro.Windows.Forms.DwComboBox();
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.txtExamPwd = new Melroro.Windows.Forms.DwMaskedTextBox();
            this.dwButton1 = new Melroro.Windows.Forms.DwButton();
            this.SuspendLayout();
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(37, 59);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(35, 12);
            this.dwLabel2.TabIndex = 2;
            this.dwLabel2.Text = "场次:";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSubmit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSubmit.Location = new System.Drawing.Point(238, 125);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "确 定";
            this.btnSubmit.TipText = null;
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(38, 22);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(35, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "试室:";
            // 
            // cbbRoomList
            // 
            this.cbbRoomList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRoomList.Font = new System.Drawing.Font("宋体", 9F);
            this.cbbRoomList.FormattingEnabled = true;
            this.cbbRoomList.Location = new System.Drawing.Point(89, 19);
            this.cbbRoomList.Name = "cbbRoomList";
            this.cbbRoomList.Size = new System.Drawing.Size(320, 20);
            this.cbbRoomList.TabIndex = 1;
            this.cbbRoomList.TipText = null;
            this.cbbRoomList.Value = null;
            // 
            // cbbRoundList
            // 
            this.cbbRoundList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRoundList.Font = new System.Drawing.Font("宋体", 9F);
            this.cbbRoundList.FormattingEnabled = true;
            this.cbbRoundList.Location = new System.Drawing.Point(88, 56);
            this.cbbRoundList.Name = "cbbRoundList";
            this.cbbRoundList.Size = new System.Drawing.Size(320, 20);
            this.cbbRoundList.TabIndex = 3;
            this.cbbRoundList.TipText = null;
            this.cbbRoundList.Value = null;
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel3.Location = new System.Drawing.Point(14, 95);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new System.Drawing.Size(59, 12);
            this.dwLabel3.TabIndex = 4;
            this.dwLabel3.Text = "开考密码:";
            // 
            // txtExamPwd
            // 
            this.txtExamPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.txtExamPwd.IsMustValideFull = false;
            this.txtExamPwd.Location = new System.Drawing.Point(89, 92);
            this.txtExamPwd.Name = "txtExamPwd";
            this.txtExamPwd.ShowPromptOnError = false;
            this.txtExamPwd.Size = new System.Drawing.Size(320, 21);
            this.txtExamPwd.TabIndex = 5;
            this.txtExamPwd.TipText = null;
            // 
            // dwButton1
            // 
            this.dwButton1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dwButton1.Location = new System.Drawing.Point(333, 125);
            this.dwButton1.Name = "dwButton1";
            this.dwButton1.Size = new System.Drawing.Size(75, 23);
            this.dwButton1.TabIndex = 7;
            this.dwButton1.Text = "关 闭";
            this.dwButton1.TipText = null;
            this.dwButton1.UseVisualStyleBackColor = true;
            this.dwButton1.Click += new System.EventHandler(this.dwButton1_Click);
            // 
            // SetRoundForm
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(430, 160);
            this.Controls.Add(this.dwButton1);
            this.Controls.Add(this.txtExamPwd);
            this.Controls.Add(this.dwLabel3);
            this.Controls.Add(this.cbbRoundList);
            this.Controls.Add(this.cbbRoomList);
            this.Controls.Add(this.dwLabel1);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.dwLabel2);
            this.KeyPreview = true;
            this.Name = "SetRoundForm";
            this.Text = "设置试室、场次和开考密码";
            this.Load += new System.EventHandler(this.SetRoundForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetRoundForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melroro.Windows.Forms.DwLabel dwLabel2;
        private Melroro.Windows.Forms.DwButton btnSubmit;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwComboBox cbbRoomList;
        private Melroro.Windows.Forms.DwComboBox cbbRoundList;
        private Melroro.Windows.Forms.DwLabel dwLabel3;
        private Melroro.Windows.Forms.DwMaskedTextBox txtExamPwd;
        private Melroro.Windows.Forms.DwButton dwButton1;
    }
}
