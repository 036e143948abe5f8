/*
 * Lays out the uninstall-password dialog: a red three-line notice, a masked password box limited
 * to four characters, and OK and close buttons. OK is the AcceptButton, so pressing Enter submits.
 */
namespace Melroro.BusinessCommon.Views
{
    partial class UninstallPwdForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, while the base
            // class is called in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Melroro.Windows.Forms.DwButton();
            this.txtDelDataPwd = new Melroro.Windows.Forms.DwTextBox();
            this.lblImportSystemPwd = new Melroro.Windows.Forms.DwLabel();
            this.btnOK = new Melroro.Windows.Forms.DwButton();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(149, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "关 闭";
            this.btnCancel.TipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtDelDataPwd
            // 
            this.txtDelDataPwd.CanQueryList = false;
            this.txtDelDataPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.txtDelDataPwd.Location = new System.Drawing.Point(149, 75);
            this.txtDelDataPwd.Mask = "^.*$";
            this.txtDelDataPwd.MaxLength = 4;
            this.txtDelDataPwd.MaxListLength = 8;
            this.txtDelDataPwd.Name = "txtDelDataPwd";
            this.txtDelDataPwd.PasswordChar = '*';
            this.txtDelDataPwd.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtDelDataPwd.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtDelDataPwd.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtDelDataPwd.RegularType = Melroro.Common.Util.RegularType.None;
            this.txtDelDataPwd.Size = new System.Drawing.Size(96, 21);
            this.txtDelDataPwd.TabIndex = 5;
            this.txtDelDataPwd.TipText = null;
            this.txtDelDataPwd.Value = "";
            this.txtDelDataPwd.ValueType = Melroro.Windows.Forms.Types.None;
            // 
            // lblImportSystemPwd
            // 
            this.lblImportSystemPwd.AutoSize = true;
            this.lblImportSystemPwd.Font = new System.Drawing.Font("宋体", 9F);
            this.lblImportSystemPwd.Location = new System.Drawing.Point(17, 78);
            this.lblImportSystemPwd.Name = "lblImportSystemPwd";
            this.lblImportSystemPwd.Size = new System.Drawing.Size(101, 12);
            this.lblImportSystemPwd.TabIndex = 4;
            this.lblImportSystemPwd.Text = "请输入卸载密码：";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Location = new System.Drawing.Point(54, 106);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确 定";
            this.btnOK.TipText = null;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dwLabel1
            // 
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.ForeColor = System.Drawing.Color.Red;
            this.dwLabel1.Location = new System.Drawing.Point(17, 9);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(277, 19);
            this.dwLabel1.TabIndex = 8;
            this.dwLabel1.Text = "请联系考点管理人员通过监控系统【统计查询-卸载";
            // 
            // dwLabel2
            // 
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.ForeColor = System.Drawing.Color.Red;
            this.dwLabel2.Location = new System.Drawing.Point(17, 30);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(277, 18);
            this.dwLabel2.TabIndex = 9;
            this.dwLabel2.Text = "系统密码查询】功能查询密码，如未查询到则说明";
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel3.ForeColor = System.Drawing.Color.Red;
            this.dwLabel3.Location = new System.Drawing.Point(17, 50);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new System.Drawing.Size(173, 12);
            this.dwLabel3.TabIndex = 10;
            this.dwLabel3.Text = "数据正在核查中，尚不能卸载。";
            // 
            // UninstallPwdForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 143);
            this.Controls.Add(this.dwLabel3);
            this.Controls.Add(this.dwLabel2);
            this.Controls.Add(this.dwLabel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtDelDataPwd);
            this.Controls.Add(this.lblImportSystemPwd);
            this.Controls.Add(this.btnOK);
            this.Name = "UninstallPwdForm";
            this.Text = "卸载系统密码";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melroro.Windows.Forms.DwButton btnCancel;
        /// <summary>
        /// The dialog's only input; btnOK_Click reads its Text.
        /// </summary>
        private Melroro.Windows.Forms.DwTextBox txtDelDataPwd;
        private Melroro.Windows.Forms.DwLabel lblImportSystemPwd;
        private Melroro.Windows.Forms.DwButton btnOK;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
        private Melroro.Windows.Forms.DwLabel dwLabel3;
    }
}
