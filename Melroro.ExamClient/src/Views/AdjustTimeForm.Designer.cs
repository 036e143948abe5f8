namespace Melroro.ExamClient.Views
{
    partial class AdjustTimeForm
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
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.btnSubmit = new Melroro.Windows.Forms.DwButton();
            this.btnClose = new Melroro.Windows.Forms.DwButton();
            this.rbtAdd = new Melroro.Windows.Forms.DwRadioButton();
            this.rbtSub = new Melroro.Windows.Forms.DwRadioButton();
            this.txtAdjustTime = new Melroro.Windows.Forms.DwTextBox();
            this.SuspendLayout();
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(11, 20);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(113, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "设置要调整的时间：";
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(357, 20);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(77, 12);
            this.dwLabel2.TabIndex = 4;
            this.dwLabel2.Text = "(单位：分钟)";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSubmit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSubmit.Location = new System.Drawing.Point(264, 57);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "设\u3000置";
            this.btnSubmit.TipText = null;
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Location = new System.Drawing.Point(357, 57);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关\u3000闭";
            this.btnClose.TipText = null;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // rbtAdd
            // 
            this.rbtAdd.AutoSize = true;
            this.rbtAdd.CanCheck = true;
            this.rbtAdd.Checked = true;
            this.rbtAdd.Font = new System.Drawing.Font("宋体", 9F);
            this.rbtAdd.IsDefault = true;
            this.rbtAdd.Location = new System.Drawing.Point(130, 18);
            this.rbtAdd.Name = "rbtAdd";
            this.rbtAdd.Size = new System.Drawing.Size(47, 16);
            this.rbtAdd.TabIndex = 1;
            this.rbtAdd.TabStop = true;
            this.rbtAdd.Text = "增加";
            this.rbtAdd.TipText = null;
            this.rbtAdd.UseVisualStyleBackColor = true;
            // 
            // rbtSub
            // 
            this.rbtSub.AutoSize = true;
            this.rbtSub.CanCheck = true;
            this.rbtSub.Font = new System.Drawing.Font("宋体", 9F);
            this.rbtSub.IsDefault = false;
            this.rbtSub.Location = new System.Drawing.Point(183, 18);
            this.rbtSub.Name = "rbtSub";
            this.rbtSub.Size = new System.Drawing.Size(47, 16);
            this.rbtSub.TabIndex = 2;
            this.rbtSub.Text = "减少";
            this.rbtSub.TipText = null;
            this.rbtSub.UseVisualStyleBackColor = true;
            // 
            // txtAdjustTime
            // 
            this.txtAdjustTime.CanQueryList = false;
            this.txtAdjustTime.Font = new System.Drawing.Font("宋体", 9F);
            this.txtAdjustTime.Location = new System.Drawing.Point(236, 17);
            this.txtAdjustTime.Mask = "^.*$";
            this.txtAdjustTime.MaxLength = 3;
            this.txtAdjustTime.MaxListLength = 8;
            this.txtAdjustTime.Name = "txtAdjustTime";
            this.txtAdjustTime.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtAdjustTime.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtAdjustTime.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtAdjustTime.RegularType = default(Melroro.Common.Util.RegularType);
            this.txtAdjustTime.Size = new System.Drawing.Size(115, 21);
            this.txtAdjustTime.TabIndex = 3;
            this.txtAdjustTime.Text = "0";
            this.txtAdjustTime.TipText = null;
            this.txtAdjustTime.Value = "0";
            this.txtAdjustTime.ValueType = default(Melroro.Windows.Forms.Types);
            // 
            // AdjustTimeForm
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(236, 249, 255);
            this.ClientSize = new System.Drawing.Size(444, 93);
            this.Controls.Add(this.rbtSub);
            this.Controls.Add(this.rbtAdd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.dwLabel2);
            this.Controls.Add(this.txtAdjustTime);
            this.Controls.Add(this.dwLabel1);
            this.KeyPreview = true;
            this.Name = "AdjustTimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调整时间";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AdjustTimeForm_KeyDown);
            this.Load += new System.EventHandler(this.AdjustTimeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
        private Melroro.Windows.Forms.DwButton btnSubmit;
        private Melroro.Windows.Forms.DwButton btnClose;
        private Melroro.Windows.Forms.DwRadioButton rbtAdd;
        private Melroro.Windows.Forms.DwRadioButton rbtSub;
        private Melroro.Windows.Forms.DwTextBox txtAdjustTime;
    }
}
