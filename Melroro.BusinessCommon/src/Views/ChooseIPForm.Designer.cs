namespace Melroro.BusinessCommon.Views
{
    partial class ChooseIPForm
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
            this.btnOk = new Melroro.Windows.Forms.DwButton();
            this.IPCombox = new Melroro.Windows.Forms.DwComboBox();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(225, 66);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确 定";
            this.btnOk.TipText = null;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // IPCombox
            // 
            this.IPCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IPCombox.Font = new System.Drawing.Font("宋体", 9F);
            this.IPCombox.FormattingEnabled = true;
            this.IPCombox.Location = new System.Drawing.Point(130, 24);
            this.IPCombox.Name = "IPCombox";
            this.IPCombox.Size = new System.Drawing.Size(171, 20);
            this.IPCombox.TabIndex = 5;
            this.IPCombox.TipText = null;
            this.IPCombox.Value = null;
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(17, 27);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(107, 12);
            this.dwLabel1.TabIndex = 6;
            this.dwLabel1.Text = "请选择内网IP地址:";
            // 
            // ChooseIPForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 101);
            this.ControlBox = false;
            this.Controls.Add(this.dwLabel1);
            this.Controls.Add(this.IPCombox);
            this.Controls.Add(this.btnOk);
            this.Name = "ChooseIPForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择IP";
            this.Load += new System.EventHandler(this.ChooseIPForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melroro.Windows.Forms.DwButton btnOk;
        private Melroro.Windows.Forms.DwComboBox IPCombox;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
    }
}
