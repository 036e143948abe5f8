namespace Melroro.ExamClient.Views
{
    partial class SetRoomManagerForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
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
            this.cbbRoomList = new Melroro.Windows.Forms.DwComboBox();
            this.lblSetCrrentRoom = new Melroro.Windows.Forms.DwLabel();
            this.btnOk = new Melroro.Windows.Forms.DwButton();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // 
            // cbbRoomList
            // 
            this.cbbRoomList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRoomList.Font = new System.Drawing.Font("宋体", 9F);
            this.cbbRoomList.FormattingEnabled = true;
            this.cbbRoomList.Location = new System.Drawing.Point(62, 50);
            this.cbbRoomList.Name = "cbbRoomList";
            this.cbbRoomList.Size = new System.Drawing.Size(320, 20);
            this.cbbRoomList.TabIndex = 2;
            this.cbbRoomList.TipText = null;
            this.cbbRoomList.Value = null;
            // 
            // lblSetCrrentRoom
            // 
            this.lblSetCrrentRoom.AutoSize = true;
            this.lblSetCrrentRoom.Font = new System.Drawing.Font("宋体", 9F);
            this.lblSetCrrentRoom.Location = new System.Drawing.Point(13, 53);
            this.lblSetCrrentRoom.Name = "lblSetCrrentRoom";
            this.lblSetCrrentRoom.Size = new System.Drawing.Size(41, 12);
            this.lblSetCrrentRoom.TabIndex = 1;
            this.lblSetCrrentRoom.Text = "试室：";
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(307, 82);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确 定";
            this.btnOk.TipText = null;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.ForeColor = System.Drawing.Color.Red;
            this.dwLabel1.Location = new System.Drawing.Point(13, 19);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(233, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "该考试机还没有设置试室，请先选择试室。";
            // 
            // SetRoomManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(236, 249, 255);
            this.ClientSize = new System.Drawing.Size(394, 117);
            this.Controls.Add(this.dwLabel1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblSetCrrentRoom);
            this.Controls.Add(this.cbbRoomList);
            this.Name = "SetRoomManagerForm";
            this.Text = "设置当前试室";
            this.Load += new System.EventHandler(this.SetRoomManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Melroro.Windows.Forms.DwComboBox cbbRoomList;
        private Melroro.Windows.Forms.DwLabel lblSetCrrentRoom;
        private Melroro.Windows.Forms.DwButton btnOk;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
    }
}
