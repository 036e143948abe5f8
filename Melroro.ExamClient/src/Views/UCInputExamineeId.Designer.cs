namespace Melroro.ExamClient.Views
{
    partial class UCInputExamineeId
    {
        private System.ComponentModel.IContainer components = null;

        private Melroro.Windows.Forms.DwButton btn0;
        private Melroro.Windows.Forms.DwButton btn9;
        private Melroro.Windows.Forms.DwButton btn5;
        private Melroro.Windows.Forms.DwButton btn4;
        private Melroro.Windows.Forms.DwButton btn8;
        private Melroro.Windows.Forms.DwButton btn1;
        private Melroro.Windows.Forms.DwButton btn3;
        private Melroro.Windows.Forms.DwButton btn7;
        private Melroro.Windows.Forms.DwButton btn6;
        private Melroro.Windows.Forms.DwButton btn2;
        private Melroro.Windows.Forms.DwPanel dwPanel1;
        private Melroro.Windows.Forms.DwButton btnClear;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn0 = new Melroro.Windows.Forms.DwButton();
            this.btn9 = new Melroro.Windows.Forms.DwButton();
            this.btn5 = new Melroro.Windows.Forms.DwButton();
            this.btn4 = new Melroro.Windows.Forms.DwButton();
            this.btn8 = new Melroro.Windows.Forms.DwButton();
            this.btn1 = new Melroro.Windows.Forms.DwButton();
            this.btn3 = new Melroro.Windows.Forms.DwButton();
            this.btn7 = new Melroro.Windows.Forms.DwButton();
            this.btn6 = new Melroro.Windows.Forms.DwButton();
            this.btn2 = new Melroro.Windows.Forms.DwButton();
            this.dwPanel1 = new Melroro.Windows.Forms.DwPanel();
            this.btnClear = new Melroro.Windows.Forms.DwButton();
            this.dwPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.SystemColors.Control;
            this.btn0.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn0.Location = new System.Drawing.Point(8, 9);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(63, 33);
            this.btn0.TabIndex = 20;
            this.btn0.Text = "0";
            this.btn0.TipText = null;
            this.btn0.UseVisualStyleBackColor = false;
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // btn9
            // 
            this.btn9.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn9.Location = new System.Drawing.Point(284, 46);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(63, 33);
            this.btn9.TabIndex = 17;
            this.btn9.Text = "9";
            this.btn9.TipText = null;
            this.btn9.UseVisualStyleBackColor = true;
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn5
            // 
            this.btn5.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn5.Location = new System.Drawing.Point(8, 46);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(63, 33);
            this.btn5.TabIndex = 19;
            this.btn5.Text = "5";
            this.btn5.TipText = null;
            this.btn5.UseVisualStyleBackColor = true;
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn4
            // 
            this.btn4.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn4.Location = new System.Drawing.Point(284, 9);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(63, 33);
            this.btn4.TabIndex = 13;
            this.btn4.Text = "4";
            this.btn4.TipText = null;
            this.btn4.UseVisualStyleBackColor = true;
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // btn8
            // 
            this.btn8.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn8.Location = new System.Drawing.Point(215, 46);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(63, 33);
            this.btn8.TabIndex = 16;
            this.btn8.Text = "8";
            this.btn8.TipText = null;
            this.btn8.UseVisualStyleBackColor = true;
            this.btn8.Click += new System.EventHandler(this.btn8_Click);
            // 
            // btn1
            // 
            this.btn1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn1.Location = new System.Drawing.Point(77, 9);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(63, 33);
            this.btn1.TabIndex = 14;
            this.btn1.Text = "1";
            this.btn1.TipText = null;
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn3
            // 
            this.btn3.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn3.Location = new System.Drawing.Point(215, 9);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(63, 33);
            this.btn3.TabIndex = 11;
            this.btn3.Text = "3";
            this.btn3.TipText = null;
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn7
            // 
            this.btn7.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn7.Location = new System.Drawing.Point(146, 46);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(63, 33);
            this.btn7.TabIndex = 12;
            this.btn7.Text = "7";
            this.btn7.TipText = null;
            this.btn7.UseVisualStyleBackColor = true;
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // btn6
            // 
            this.btn6.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn6.Location = new System.Drawing.Point(77, 46);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(63, 33);
            this.btn6.TabIndex = 18;
            this.btn6.Text = "6";
            this.btn6.TipText = null;
            this.btn6.UseVisualStyleBackColor = true;
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // btn2
            // 
            this.btn2.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn2.Location = new System.Drawing.Point(146, 9);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(63, 33);
            this.btn2.TabIndex = 15;
            this.btn2.Text = "2";
            this.btn2.TipText = null;
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // dwPanel1
            // 
            this.dwPanel1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.dwPanel1.Controls.Add(this.btnClear);
            this.dwPanel1.Controls.Add(this.btn0);
            this.dwPanel1.Controls.Add(this.btn6);
            this.dwPanel1.Controls.Add(this.btn9);
            this.dwPanel1.Controls.Add(this.btn2);
            this.dwPanel1.Controls.Add(this.btn5);
            this.dwPanel1.Controls.Add(this.btn7);
            this.dwPanel1.Controls.Add(this.btn4);
            this.dwPanel1.Controls.Add(this.btn3);
            this.dwPanel1.Controls.Add(this.btn8);
            this.dwPanel1.Controls.Add(this.btn1);
            this.dwPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwPanel1.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(161)))), ((int)(((byte)(225)))));
            this.dwPanel1.Location = new System.Drawing.Point(0, 0);
            this.dwPanel1.Name = "dwPanel1";
            this.dwPanel1.PanleStyle = Melroro.Windows.Forms.PanelStyle.Rounded;
            this.dwPanel1.Size = new System.Drawing.Size(412, 87);
            this.dwPanel1.TabIndex = 21;
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClear.Location = new System.Drawing.Point(353, 9);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(50, 70);
            this.btnClear.TabIndex = 21;
            this.btnClear.Text = "清空";
            this.btnClear.TipText = null;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // UCInputExamineeId
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dwPanel1);
            this.Name = "UCInputExamineeId";
            this.Size = new System.Drawing.Size(412, 87);
            this.dwPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
