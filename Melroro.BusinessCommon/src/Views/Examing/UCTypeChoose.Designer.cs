namespace Melroro.BusinessCommon.Views.Examing
{
    partial class UCTypeChoose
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rtbTypeTitle = new Melroro.Windows.Forms.DwRichTextBox();
            this.pnlContent = new Melroro.Windows.Forms.DwPanel();
            this.collapseButton1 = new Melroro.Windows.Forms.DwCollapseButton();
            this.SuspendLayout();
            // 
            // rtbTypeTitle
            // 
            this.rtbTypeTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbTypeTitle.AutoHeight = false;
            this.rtbTypeTitle.BackColor = System.Drawing.Color.FromArgb(0, 147, 224);
            this.rtbTypeTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTypeTitle.Font = new System.Drawing.Font("宋体", 9F);
            this.rtbTypeTitle.ForeColor = System.Drawing.Color.White;
            this.rtbTypeTitle.Location = new System.Drawing.Point(15, 2);
            this.rtbTypeTitle.MinHeight = 0;
            this.rtbTypeTitle.Name = "rtbTypeTitle";
            this.rtbTypeTitle.ReadOnly = true;
            this.rtbTypeTitle.Size = new System.Drawing.Size(164, 19);
            this.rtbTypeTitle.TabIndex = 2;
            this.rtbTypeTitle.Text = "";
            this.rtbTypeTitle.TipText = null;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(189, 225, 243);
            this.pnlContent.Location = new System.Drawing.Point(1, 23);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(247, 204);
            this.pnlContent.TabIndex = 5;
            // 
            // collapseButton1
            // 
            this.collapseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.collapseButton1.BackColor = System.Drawing.Color.Transparent;
            this.collapseButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.collapseButton1.ImageIndex = 2;
            this.collapseButton1.IsCollapse = false;
            this.collapseButton1.IsMouseOver = false;
            this.collapseButton1.Location = new System.Drawing.Point(223, 4);
            this.collapseButton1.Name = "collapseButton1";
            this.collapseButton1.Size = new System.Drawing.Size(16, 16);
            this.collapseButton1.TabIndex = 4;
            this.collapseButton1.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // UCTypeChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 147, 224);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.collapseButton1);
            this.Controls.Add(this.rtbTypeTitle);
            this.Name = "UCTypeChoose";
            this.Size = new System.Drawing.Size(249, 228);
            this.ResumeLayout(false);

        }

        #endregion

        private Melroro.Windows.Forms.DwRichTextBox rtbTypeTitle;
        private Melroro.Windows.Forms.DwCollapseButton collapseButton1;
        private Melroro.Windows.Forms.DwPanel pnlContent;
    }
}
