namespace Melroro.BusinessCommon.Views.Examing
{
    partial class UCSingleOption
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
            this.rdbOptionNumber = new Melroro.Windows.Forms.DwRadioButton();
            this.rtbOption = new Melroro.Windows.Forms.DwRichTextBox();
            this.SuspendLayout();
            // 
            // rdbOptionNumber
            // 
            this.rdbOptionNumber.AutoCheck = false;
            this.rdbOptionNumber.AutoSize = true;
            this.rdbOptionNumber.CanCheck = true;
            this.rdbOptionNumber.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbOptionNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.rdbOptionNumber.IsDefault = false;
            this.rdbOptionNumber.Location = new System.Drawing.Point(3, 3);
            this.rdbOptionNumber.Name = "rdbOptionNumber";
            this.rdbOptionNumber.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdbOptionNumber.Size = new System.Drawing.Size(35, 20);
            this.rdbOptionNumber.TabIndex = 5;
            this.rdbOptionNumber.TabStop = true;
            this.rdbOptionNumber.Text = "A";
            this.rdbOptionNumber.TipText = null;
            this.rdbOptionNumber.UseVisualStyleBackColor = true;
            this.rdbOptionNumber.Click += new System.EventHandler(this.SingleOptionItem_Click);
            this.rdbOptionNumber.CheckedChanged += new System.EventHandler(this.SingleOptionItem_CheckedChanged);
            // 
            // rtbOption
            // 
            this.rtbOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbOption.AutoHeight = true;
            this.rtbOption.AutoWidth = true;
            this.rtbOption.BackColor = System.Drawing.Color.White;
            this.rtbOption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbOption.Font = new System.Drawing.Font("宋体", 9F);
            this.rtbOption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.rtbOption.Location = new System.Drawing.Point(44, 3);
            this.rtbOption.MinHeight = 0;
            this.rtbOption.Name = "rtbOption";
            this.rtbOption.ReadOnly = true;
            this.rtbOption.Size = new System.Drawing.Size(209, 16);
            this.rtbOption.TabIndex = 4;
            this.rtbOption.Text = "";
            this.rtbOption.TipText = null;
            this.rtbOption.ContentHeightChanged += new System.EventHandler(this.rtbOption_ContentHeightChanged);
            this.rtbOption.ContentWidthChanged += new System.EventHandler(this.rtbOption_ContentWidthChanged);
            // 
            // UCSingleOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rdbOptionNumber);
            this.Controls.Add(this.rtbOption);
            this.Name = "UCSingleOption";
            this.Size = new System.Drawing.Size(256, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melroro.Windows.Forms.DwRichTextBox rtbOption;
        private Melroro.Windows.Forms.DwRadioButton rdbOptionNumber;
    }
}
