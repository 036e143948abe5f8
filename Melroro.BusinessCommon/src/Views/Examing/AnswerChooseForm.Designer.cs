namespace Melroro.BusinessCommon.Views.Examing
{
    partial class AnswerChooseForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new Melroro.Windows.Forms.DwPanel();
            this.dgvAnswerList = new Melroro.Windows.Forms.DwDataGridView();
            this.btnOk = new Melroro.Windows.Forms.DwButton();
            this.FileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeUsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AnswerCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dgvAnswerList);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.EndColor = System.Drawing.Color.Silver;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(516, 232);
            this.pnlMain.TabIndex = 0;
            // 
            // dgvAnswerList
            // 
            this.dgvAnswerList.AllowUserToAddRows = false;
            this.dgvAnswerList.AllowUserToDeleteRows = false;
            this.dgvAnswerList.BackgroundColor = System.Drawing.Color.White;
            this.dgvAnswerList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAnswerList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAnswerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswerList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileType,
            this.FileName,
            this.TimeUsed,
            this.AnswerCount});
            this.dgvAnswerList.FindTextAlign = Melroro.Windows.Forms.MatchTextAlign.Left;
            this.dgvAnswerList.Location = new System.Drawing.Point(16, 14);
            this.dgvAnswerList.MultiSelect = false;
            this.dgvAnswerList.Name = "dgvAnswerList";
            this.dgvAnswerList.ReadOnly = true;
            this.dgvAnswerList.RowHeadersVisible = false;
            this.dgvAnswerList.RowTemplate.Height = 23;
            this.dgvAnswerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAnswerList.Size = new System.Drawing.Size(483, 167);
            this.dgvAnswerList.TabIndex = 0;
            this.dgvAnswerList.TipText = null;
            this.dgvAnswerList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAnswerList_KeyDown);
            this.dgvAnswerList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswerList_CellDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Image = Melroro.BusinessCommon.Properties.Resource.ok;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(428, 197);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(71, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.TipText = null;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FileType
            // 
            this.FileType.DataPropertyName = "FileType";
            this.FileType.HeaderText = "类型";
            this.FileType.Name = "FileType";
            this.FileType.ReadOnly = true;
            this.FileType.Width = 80;
            // 
            // FileName
            // 
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "文件名";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 255;
            // 
            // TimeUsed
            // 
            this.TimeUsed.DataPropertyName = "TimeUsed";
            this.TimeUsed.HeaderText = "已用时";
            this.TimeUsed.Name = "TimeUsed";
            this.TimeUsed.ReadOnly = true;
            this.TimeUsed.Width = 70;
            // 
            // AnswerCount
            // 
            this.AnswerCount.DataPropertyName = "AnswerCount";
            this.AnswerCount.HeaderText = "答题数";
            this.AnswerCount.Name = "AnswerCount";
            this.AnswerCount.ReadOnly = true;
            this.AnswerCount.Width = 70;
            // 
            // AnswerChooseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 232);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AnswerChooseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择答卷";
            this.Load += new System.EventHandler(this.AnswerChooseForm_Load);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerList)).EndInit();
            this.ResumeLayout(false);
        }

        private Melroro.Windows.Forms.DwButton btnOk;
        private Melroro.Windows.Forms.DwPanel pnlMain;
        private Melroro.Windows.Forms.DwDataGridView dgvAnswerList;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeUsed;
        private System.Windows.Forms.DataGridViewTextBoxColumn AnswerCount;
    }
}
