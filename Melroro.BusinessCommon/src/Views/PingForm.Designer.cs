namespace Melroro.BusinessCommon.Views
{
    partial class PingForm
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
            this.btnTest = new Melroro.Windows.Forms.DwButton();
            this.btnClose = new Melroro.Windows.Forms.DwButton();
            this.lblState = new Melroro.Windows.Forms.DwLabel();
            this.txtIp = new Melroro.Windows.Forms.DwIpAddressBox();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("宋体", 9F);
            this.btnTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTest.Location = new System.Drawing.Point(41, 95);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Location = new System.Drawing.Point(133, 95);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Font = new System.Drawing.Font("宋体", 9F);
            this.lblState.ForeColor = System.Drawing.Color.Red;
            this.lblState.Location = new System.Drawing.Point(92, 53);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(29, 12);
            this.lblState.TabIndex = 3;
            this.lblState.Text = "未知";
            // 
            // txtIp
            // 
            this.txtIp.AllowInternalTab = false;
            this.txtIp.AutoHeight = true;
            this.txtIp.BackColor = System.Drawing.SystemColors.Window;
            this.txtIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtIp.Location = new System.Drawing.Point(94, 13);
            this.txtIp.MinimumSize = new System.Drawing.Size(96, 21);
            this.txtIp.Name = "txtIp";
            this.txtIp.ReadOnly = false;
            this.txtIp.Size = new System.Drawing.Size(96, 21);
            this.txtIp.TabIndex = 4;
            this.txtIp.Text = "...";
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(28, 16);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(53, 12);
            this.dwLabel1.TabIndex = 5;
            this.dwLabel1.Text = "目标ip：";
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(28, 53);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(65, 12);
            this.dwLabel2.TabIndex = 6;
            this.dwLabel2.Text = "网络状态：";
            // 
            // PingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 130);
            this.Controls.Add(this.dwLabel2);
            this.Controls.Add(this.dwLabel1);
            this.Controls.Add(this.txtIp);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTest);
            this.Name = "PingForm";
            this.Text = "测试网络";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melroro.Windows.Forms.DwButton btnTest;
        private Melroro.Windows.Forms.DwButton btnClose;
        private Melroro.Windows.Forms.DwLabel lblState;
        private Melroro.Windows.Forms.DwIpAddressBox txtIp;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
    }
}
