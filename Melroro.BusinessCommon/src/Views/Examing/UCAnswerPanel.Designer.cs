namespace Melroro.BusinessCommon.Views.Examing
{
    partial class UCAnswerPanel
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAnswerPanel));
            this.spcMain = new Melroro.Windows.Forms.DwSplitContainer();
            this.pnlQuestionMain = new Melroro.Windows.Forms.DwPanel();
            this.pnlQuestionPanel = new Melroro.Windows.Forms.DwPanel();
            this.pnlQuestionContent = new Melroro.Windows.Forms.DwPanel();
            this.pnlControl = new Melroro.Windows.Forms.DwPanel();
            this.btnSubmit = new Melroro.Windows.Forms.DwButton();
            this.btnHelp = new Melroro.Windows.Forms.DwButton();
            this.btnCaculator = new Melroro.Windows.Forms.DwButton();
            this.btnNext = new Melroro.Windows.Forms.DwButton();
            this.btnPro = new Melroro.Windows.Forms.DwButton();
            this.pnlTop = new Melroro.Windows.Forms.DwPanel();
            this.lblRoom = new Melroro.Windows.Forms.DwLabel();
            this.lblMachineId = new Melroro.Windows.Forms.DwLabel();
            this.lblMachine = new Melroro.Windows.Forms.DwLabel();
            this.lblExaminee = new Melroro.Windows.Forms.DwLabel();
            this.pnlBottom = new Melroro.Windows.Forms.DwPanel();
            this.pnlProgress = new Melroro.Windows.Forms.DwPanel();
            this.ucTimeProcess1 = new UCTimeProcess();
            this.ucQuestionProcess1 = new UCQuestionProcess();
            this.pnlRight = new Melroro.Windows.Forms.DwPanel();
            this.ucChoosePanel1 = new UCChoosePanel();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.pnlQuestionMain.SuspendLayout();
            this.pnlQuestionPanel.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.BackColor = System.Drawing.Color.FromArgb(189, 225, 243);
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcMain.IsSplitterFixed = true;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Panel1.Controls.Add(this.pnlQuestionMain);
            this.spcMain.Panel1.Controls.Add(this.pnlBottom);
            this.spcMain.Panel2.Controls.Add(this.pnlRight);
            this.spcMain.Size = new System.Drawing.Size(1109, 682);
            this.spcMain.SplitterDistance = 880;
            this.spcMain.TabIndex = 0;
            // 
            // pnlQuestionMain
            // 
            this.pnlQuestionMain.Controls.Add(this.pnlQuestionPanel);
            this.pnlQuestionMain.Controls.Add(this.pnlTop);
            this.pnlQuestionMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestionMain.EndColor = System.Drawing.Color.Green;
            this.pnlQuestionMain.Location = new System.Drawing.Point(0, 0);
            this.pnlQuestionMain.Name = "pnlQuestionMain";
            this.pnlQuestionMain.Size = new System.Drawing.Size(880, 613);
            this.pnlQuestionMain.TabIndex = 2;
            // 
            // pnlQuestionPanel
            // 
            this.pnlQuestionPanel.BackColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.pnlQuestionPanel.Controls.Add(this.pnlQuestionContent);
            this.pnlQuestionPanel.Controls.Add(this.pnlControl);
            this.pnlQuestionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestionPanel.EndColor = System.Drawing.Color.Silver;
            this.pnlQuestionPanel.Location = new System.Drawing.Point(0, 59);
            this.pnlQuestionPanel.Name = "pnlQuestionPanel";
            this.pnlQuestionPanel.Size = new System.Drawing.Size(880, 554);
            this.pnlQuestionPanel.TabIndex = 12;
            // 
            // pnlQuestionContent
            // 
            this.pnlQuestionContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlQuestionContent.AutoScroll = true;
            this.pnlQuestionContent.CanGradient = true;
            this.pnlQuestionContent.EndColor = System.Drawing.Color.FromArgb(207, 235, 246);
            this.pnlQuestionContent.Location = new System.Drawing.Point(10, 0);
            this.pnlQuestionContent.Name = "pnlQuestionContent";
            this.pnlQuestionContent.Size = new System.Drawing.Size(858, 497);
            this.pnlQuestionContent.TabIndex = 12;
            // 
            // pnlControl
            // 
            this.pnlControl.BackColor = System.Drawing.Color.Transparent;
            this.pnlControl.Controls.Add(this.btnSubmit);
            this.pnlControl.Controls.Add(this.btnHelp);
            this.pnlControl.Controls.Add(this.btnCaculator);
            this.pnlControl.Controls.Add(this.btnNext);
            this.pnlControl.Controls.Add(this.btnPro);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.EndColor = System.Drawing.Color.Green;
            this.pnlControl.Location = new System.Drawing.Point(0, 497);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(880, 57);
            this.pnlControl.TabIndex = 9;
            this.pnlControl.SizeChanged += new System.EventHandler(this.pnlControl_SizeChanged);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BaseColor = System.Drawing.Color.Transparent;
            this.btnSubmit.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.GlowColor = System.Drawing.Color.White;
            this.btnSubmit.Image = global::Melroro.BusinessCommon.Properties.Resource.submit;
            this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSubmit.Location = new System.Drawing.Point(595, 6);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(106, 45);
            this.btnSubmit.Style = (Melroro.Windows.Forms.ButtonStyle)1;
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "交  卷(4)";
            this.btnSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.lblSubmit_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BaseColor = System.Drawing.Color.Transparent;
            this.btnHelp.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.GlowColor = System.Drawing.Color.White;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(455, 6);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(106, 45);
            this.btnHelp.Style = (Melroro.Windows.Forms.ButtonStyle)1;
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "帮  助(3)";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // btnCaculator
            // 
            this.btnCaculator.BaseColor = System.Drawing.Color.Transparent;
            this.btnCaculator.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnCaculator.ForeColor = System.Drawing.Color.White;
            this.btnCaculator.GlowColor = System.Drawing.Color.White;
            this.btnCaculator.Image = global::Melroro.BusinessCommon.Properties.Resource.calculator;
            this.btnCaculator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCaculator.Location = new System.Drawing.Point(315, 6);
            this.btnCaculator.Name = "btnCaculator";
            this.btnCaculator.Size = new System.Drawing.Size(106, 45);
            this.btnCaculator.Style = (Melroro.Windows.Forms.ButtonStyle)1;
            this.btnCaculator.TabIndex = 0;
            this.btnCaculator.Text = "计算器(2)";
            this.btnCaculator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCaculator.UseVisualStyleBackColor = true;
            this.btnCaculator.Click += new System.EventHandler(this.lblCaculator_Click);
            // 
            // btnNext
            // 
            this.btnNext.BaseColor = System.Drawing.Color.Transparent;
            this.btnNext.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.GlowColor = System.Drawing.Color.White;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(171, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(110, 45);
            this.btnNext.Style = (Melroro.Windows.Forms.ButtonStyle)1;
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一题(→)";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.lblNext_Click);
            // 
            // btnPro
            // 
            this.btnPro.BaseColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.btnPro.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPro.ForeColor = System.Drawing.Color.White;
            this.btnPro.GlowColor = System.Drawing.Color.White;
            this.btnPro.Image = ((System.Drawing.Image)(resources.GetObject("btnPro.Image")));
            this.btnPro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPro.Location = new System.Drawing.Point(23, 6);
            this.btnPro.Name = "btnPro";
            this.btnPro.Size = new System.Drawing.Size(114, 45);
            this.btnPro.Style = (Melroro.Windows.Forms.ButtonStyle)1;
            this.btnPro.TabIndex = 0;
            this.btnPro.Text = "上一题(←)";
            this.btnPro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPro.UseVisualStyleBackColor = true;
            this.btnPro.Click += new System.EventHandler(this.lblPro_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.pnlTop.Controls.Add(this.lblRoom);
            this.pnlTop.Controls.Add(this.lblMachineId);
            this.pnlTop.Controls.Add(this.lblMachine);
            this.pnlTop.Controls.Add(this.lblExaminee);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.EndColor = System.Drawing.Color.Green;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(880, 59);
            this.pnlTop.TabIndex = 11;
            this.pnlTop.SizeChanged += new System.EventHandler(this.pnlTop_SizeChanged);
            // 
            // lblRoom
            // 
            this.lblRoom.AutoSize = true;
            this.lblRoom.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblRoom.ForeColor = System.Drawing.Color.White;
            this.lblRoom.Location = new System.Drawing.Point(21, 11);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(0, 14);
            this.lblRoom.TabIndex = 18;
            // 
            // lblMachineId
            // 
            this.lblMachineId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblMachineId.BackColor = System.Drawing.Color.Transparent;
            this.lblMachineId.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMachineId.ForeColor = System.Drawing.Color.FromArgb(238, 255, 0);
            this.lblMachineId.Location = new System.Drawing.Point(808, 4);
            this.lblMachineId.Name = "lblMachineId";
            this.lblMachineId.Size = new System.Drawing.Size(57, 23);
            this.lblMachineId.TabIndex = 17;
            this.lblMachineId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblMachine
            // 
            this.lblMachine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblMachine.AutoSize = true;
            this.lblMachine.BackColor = System.Drawing.Color.Transparent;
            this.lblMachine.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblMachine.ForeColor = System.Drawing.Color.White;
            this.lblMachine.Location = new System.Drawing.Point(735, 11);
            this.lblMachine.Name = "lblMachine";
            this.lblMachine.Size = new System.Drawing.Size(67, 14);
            this.lblMachine.TabIndex = 16;
            this.lblMachine.Text = "座位号：";
            // 
            // lblExaminee
            // 
            this.lblExaminee.AutoSize = true;
            this.lblExaminee.BackColor = System.Drawing.Color.Transparent;
            this.lblExaminee.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblExaminee.ForeColor = System.Drawing.Color.White;
            this.lblExaminee.Location = new System.Drawing.Point(20, 35);
            this.lblExaminee.Name = "lblExaminee";
            this.lblExaminee.Size = new System.Drawing.Size(0, 14);
            this.lblExaminee.TabIndex = 8;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.pnlBottom.Controls.Add(this.pnlProgress);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.EndColor = System.Drawing.Color.Green;
            this.pnlBottom.Location = new System.Drawing.Point(0, 613);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(880, 69);
            this.pnlBottom.TabIndex = 1;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlProgress.BackColor = System.Drawing.Color.FromArgb(0, 87, 146);
            this.pnlProgress.Controls.Add(this.ucTimeProcess1);
            this.pnlProgress.Controls.Add(this.ucQuestionProcess1);
            this.pnlProgress.EndColor = System.Drawing.Color.Green;
            this.pnlProgress.Location = new System.Drawing.Point(9, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(859, 69);
            this.pnlProgress.TabIndex = 4;
            // 
            // ucTimeProcess1
            // 
            this.ucTimeProcess1.BackColor = System.Drawing.Color.FromArgb(0, 87, 146);
            this.ucTimeProcess1.ForeColor = System.Drawing.Color.White;
            this.ucTimeProcess1.Location = new System.Drawing.Point(9, 7);
            this.ucTimeProcess1.Name = "ucTimeProcess1";
            this.ucTimeProcess1.Size = new System.Drawing.Size(345, 52);
            this.ucTimeProcess1.TabIndex = 2;
            this.ucTimeProcess1.TimeOutHander += new System.EventHandler(this.ucTimeProcess1_TimeOutHander);
            this.ucTimeProcess1.TimeNotEnoughHandler += new System.EventHandler(this.ucTimeProcess1_TimeNotEnoughHandler);
            // 
            // ucQuestionProcess1
            // 
            this.ucQuestionProcess1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ucQuestionProcess1.AnswedCount = 0;
            this.ucQuestionProcess1.BackColor = System.Drawing.Color.FromArgb(0, 87, 146);
            this.ucQuestionProcess1.ForeColor = System.Drawing.Color.White;
            this.ucQuestionProcess1.Location = new System.Drawing.Point(489, 7);
            this.ucQuestionProcess1.Name = "ucQuestionProcess1";
            this.ucQuestionProcess1.Size = new System.Drawing.Size(345, 52);
            this.ucQuestionProcess1.TabIndex = 3;
            this.ucQuestionProcess1.TotalQuestion = 0;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(189, 225, 243);
            this.pnlRight.Controls.Add(this.ucChoosePanel1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.EndColor = System.Drawing.Color.Green;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(225, 682);
            this.pnlRight.TabIndex = 2;
            // 
            // ucChoosePanel1
            // 
            this.ucChoosePanel1.AutoScroll = true;
            this.ucChoosePanel1.BackColor = System.Drawing.Color.FromArgb(192, 228, 245);
            this.ucChoosePanel1.CurrentPaper = null;
            this.ucChoosePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucChoosePanel1.Location = new System.Drawing.Point(0, 0);
            this.ucChoosePanel1.Name = "ucChoosePanel1";
            this.ucChoosePanel1.Size = new System.Drawing.Size(225, 682);
            this.ucChoosePanel1.TabIndex = 0;
            this.ucChoosePanel1.ItemClick += new ItemClickHander(this.ucChoosePanel1_ItemClick);
            // 
            // UCAnswerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spcMain);
            this.Name = "UCAnswerPanel";
            this.Size = new System.Drawing.Size(1109, 682);
            this.Load += new System.EventHandler(this.UCAnswerPanel_Load);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.pnlQuestionMain.ResumeLayout(false);
            this.pnlQuestionPanel.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCQuestionProcess ucQuestionProcess1;
        private UCTimeProcess ucTimeProcess1;
        private Melroro.Windows.Forms.DwPanel pnlQuestionMain;
        private Melroro.Windows.Forms.DwPanel pnlQuestionPanel;
        protected Melroro.Windows.Forms.DwLabel lblExaminee;
        private Melroro.Windows.Forms.DwPanel pnlRight;
        protected UCChoosePanel ucChoosePanel1;
        private Melroro.Windows.Forms.DwPanel pnlQuestionContent;
        protected Melroro.Windows.Forms.DwLabel lblRoom;
        protected Melroro.Windows.Forms.DwPanel pnlControl;
        protected Melroro.Windows.Forms.DwPanel pnlTop;
        protected Melroro.Windows.Forms.DwButton btnSubmit;
        protected Melroro.Windows.Forms.DwButton btnPro;
        protected Melroro.Windows.Forms.DwButton btnHelp;
        protected Melroro.Windows.Forms.DwButton btnCaculator;
        protected Melroro.Windows.Forms.DwButton btnNext;
        protected Melroro.Windows.Forms.DwPanel pnlProgress;
        protected Melroro.Windows.Forms.DwPanel pnlBottom;
        protected Melroro.Windows.Forms.DwLabel lblMachineId;
        protected Melroro.Windows.Forms.DwLabel lblMachine;
        protected Melroro.Windows.Forms.DwSplitContainer spcMain;
    }
}
