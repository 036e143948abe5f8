using System;
using System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Services;

namespace Melroro.ExamClient.Views 
{
    public partial class InputRoundExamineeForm : Melroro.Windows.Forms.DwPopupForm
    {
        private System.ComponentModel.IContainer components = null;

        private Melroro.Windows.Forms.DwLabel dwLabel3;
        private Melroro.Windows.Forms.DwComboBox cbbRoundList;
        private Melroro.Windows.Forms.DwButton btnSubmit;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
        private Melroro.Windows.Forms.DwTextBox txtExamineeId;
        private Melroro.Windows.Forms.DwButton dwButton1;
        private IExamInfoService examInfoLService;

        private IMachineStateService machineStateLService;

        private string examineeId;

        private string roundId;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.cbbRoundList = new Melroro.Windows.Forms.DwComboBox();
            this.btnSubmit = new Melroro.Windows.Forms.DwButton();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.txtExamineeId = new Melroro.Windows.Forms.DwTextBox();
            this.dwButton1 = new Melroro.Windows.Forms.DwButton();
            this.SuspendLayout();
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel3.Location = new System.Drawing.Point(14, 52);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new System.Drawing.Size(53, 12);
            this.dwLabel3.TabIndex = 2;
            this.dwLabel3.Text = "准考证号";
            // 
            // cbbRoundList
            // 
            this.cbbRoundList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRoundList.Font = new System.Drawing.Font("宋体", 9F);
            this.cbbRoundList.FormattingEnabled = true;
            this.cbbRoundList.Location = new System.Drawing.Point(72, 17);
            this.cbbRoundList.Name = "cbbRoundList";
            this.cbbRoundList.Size = new System.Drawing.Size(240, 20);
            this.cbbRoundList.TabIndex = 1;

            this.cbbRoundList.TipText =null;
            this.cbbRoundList.Value =null;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSubmit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSubmit.Location = new System.Drawing.Point(143, 86);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "确 定";
            this.btnSubmit.TipText =null;
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(37, 20);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(29, 12);
            this.dwLabel2.TabIndex = 0;
            this.dwLabel2.Text = "场次";
            // 
            // txtExamineeId
            // 
            this.txtExamineeId.CanQueryList = false;
            this.txtExamineeId.Font = new System.Drawing.Font("宋体", 9F);
            this.txtExamineeId.Location = new System.Drawing.Point(72, 48);
            this.txtExamineeId.Mask = "^.*$";
            this.txtExamineeId.MaxLength = 20;
            this.txtExamineeId.MaxListLength = 8;
            this.txtExamineeId.Name = "txtExamineeId";
            this.txtExamineeId.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtExamineeId.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtExamineeId.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtExamineeId.RegularType = Melroro.Common.Util.RegularType.None;
            this.txtExamineeId.Size = new System.Drawing.Size(240, 21);
            this.txtExamineeId.TabIndex = 3;

            this.txtExamineeId.TipText =null;
            this.txtExamineeId.Value ="";
            this.txtExamineeId.ValueType =Melroro.Windows.Forms.Types.String;
            // 
            // dwButton1
            // 
            this.dwButton1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dwButton1.Location = new System.Drawing.Point(237, 86);
            this.dwButton1.Name = "dwButton1";
            this.dwButton1.Size = new System.Drawing.Size(75, 23);
            this.dwButton1.TabIndex = 5;
            this.dwButton1.Text = "取 消";
            this.dwButton1.TipText =null;
            this.dwButton1.UseVisualStyleBackColor = true;
            this.dwButton1.Click += new System.EventHandler(this.dwButton1_Click);
            // 
            // InputRoundExamineeForm
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(324, 121);
            this.Controls.Add(this.dwButton1);
            this.Controls.Add(this.txtExamineeId);
            this.Controls.Add(this.dwLabel3);
            this.Controls.Add(this.cbbRoundList);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.dwLabel2);
            this.Name = "InputRoundExamineeForm";
            this.Text = "输入场次和准考证号";
            this.Load += new System.EventHandler(this.InputRoundExamineeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
