/*
 * A small popup that asks for the system administrator password and keeps it in the public
 * systemPwd field. The OK button refuses an empty entry; otherwise it stores the text, sets
 * DialogResult to OK and closes. The close button only closes, so systemPwd is meaningful after an
 * OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Common.Util;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views 
{
    public class ImportSystemPwdForm:DwPopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private DwButton btnOK;
        private DwLabel lblImportSystemPwd;
        private DwTextBox txtImportSystemPwd;
        private DwButton btnCancel;

        //保存用户输入的系统管理员密码
        public String systemPwd="";
        public ImportSystemPwdForm()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //检查是否已经输入，未输入提示
            systemPwd = txtImportSystemPwd.Text;
            // The text is copied before the check, so an empty entry still overwrites systemPwd
            // with an empty string.
            if (String.IsNullOrEmpty(systemPwd))
            {
                MessageBox.Show("系统管理员密码必须输入！", "提示", MessageBoxButtons.OK,MessageBoxIcon.Information);
                this.txtImportSystemPwd.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ImportSystemPwdForm_Load(object sender, EventArgs e)
        {
            // Clearing and selecting on every load makes the box start empty with the caret in it.
            this.txtImportSystemPwd.Text = "";
            this.txtImportSystemPwd.Select();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is the OK button, so pressing Enter runs the same empty check, and the text
        /// box masks input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new DwButton();
            this.lblImportSystemPwd = new DwLabel();
            this.txtImportSystemPwd = new DwTextBox();
            this.btnCancel = new DwButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Font = new Font("宋体", 9F);
            this.btnOK.ForeColor = SystemColors.ControlText;
            this.btnOK.Location = new Point(66, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确 定";
            this.btnOK.TipText = null;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblImportSystemPwd
            // 
            this.lblImportSystemPwd.AutoSize = true;
            this.lblImportSystemPwd.Font = new Font("宋体", 9F);
            this.lblImportSystemPwd.Location = new Point(11, 21);
            this.lblImportSystemPwd.Name = "lblImportSystemPwd";
            this.lblImportSystemPwd.Size = new Size(137, 12);
            this.lblImportSystemPwd.TabIndex = 0;
            this.lblImportSystemPwd.Text = "请输入系统管理员密码：";
            // 
            // txtImportSystemPwd
            // 
            this.txtImportSystemPwd.CanQueryList = false;
            this.txtImportSystemPwd.Font = new Font("宋体", 9F);
            this.txtImportSystemPwd.Location = new Point(145, 18);
            this.txtImportSystemPwd.Mask = "^.*$";
            this.txtImportSystemPwd.MaxListLength = 8;
            this.txtImportSystemPwd.Name = "txtImportSystemPwd";
            this.txtImportSystemPwd.PasswordChar = '*';
            this.txtImportSystemPwd.PopupOffset = new Point(0, 0);
            this.txtImportSystemPwd.PopupSelectBackColor = SystemColors.Highlight;
            this.txtImportSystemPwd.PopupSelectForeColor = SystemColors.HighlightText;
            this.txtImportSystemPwd.RegularType = default(RegularType);
            this.txtImportSystemPwd.Size = new Size(142, 21);
            this.txtImportSystemPwd.TabIndex = 1;
            this.txtImportSystemPwd.TipText = null;
            this.txtImportSystemPwd.Value = "";
            this.txtImportSystemPwd.ValueType = default(Types);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("宋体", 9F);
            this.btnCancel.ForeColor = SystemColors.ControlText;
            this.btnCancel.Location = new Point(163, 56);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "关 闭";
            this.btnCancel.TipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ImportSystemPwdForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(236, 249, 255);
            this.ClientSize = new Size(304, 96);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtImportSystemPwd);
            this.Controls.Add(this.lblImportSystemPwd);
            this.Controls.Add(this.btnOK);
            this.Name = "ImportSystemPwdForm";
            this.Text = "密码输入框";
            this.Load += new EventHandler(this.ImportSystemPwdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
