namespace Melroro.ExamClient.Views
{
    partial class GreenPathForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dwPanel1 = new Melroro.Windows.Forms.DwPanel();
            this.lblHelp = new Melroro.Windows.Forms.DwLabel();
            this.btnUndoSubmit = new Melroro.Windows.Forms.DwButton();
            this.btnAdjustTime = new Melroro.Windows.Forms.DwButton();
            this.btnInit = new Melroro.Windows.Forms.DwButton();
            this.btnRelogin = new Melroro.Windows.Forms.DwButton();
            this.btnReStartup = new Melroro.Windows.Forms.DwButton();
            this.btnExportAnswer = new Melroro.Windows.Forms.DwButton();
            this.btnExportPaper = new Melroro.Windows.Forms.DwButton();
            this.btnExportExaminee = new Melroro.Windows.Forms.DwButton();
            this.btnShutdown = new Melroro.Windows.Forms.DwButton();
            this.btnImportAnswer = new Melroro.Windows.Forms.DwButton();
            this.btnImportPapers = new Melroro.Windows.Forms.DwButton();
            this.btnImportExaminee = new Melroro.Windows.Forms.DwButton();
            this.dwPanel2 = new Melroro.Windows.Forms.DwPanel();
            this.dwLabel7 = new Melroro.Windows.Forms.DwLabel();
            this.lblLocalPort = new Melroro.Windows.Forms.DwLabel();
            this.btnModifyLocal = new Melroro.Windows.Forms.DwButton();
            this.lblLocalIp = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.lblMachineId = new Melroro.Windows.Forms.DwLabel();
            this.dwPanel3 = new Melroro.Windows.Forms.DwPanel();
            this.btnTest = new Melroro.Windows.Forms.DwButton();
            this.dwLabel8 = new Melroro.Windows.Forms.DwLabel();
            this.btnModifyServer = new Melroro.Windows.Forms.DwButton();
            this.dwLabel6 = new Melroro.Windows.Forms.DwLabel();
            this.lblRoom = new Melroro.Windows.Forms.DwLabel();
            this.lblServerPort = new Melroro.Windows.Forms.DwLabel();
            this.lblServerIp = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel4 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel5 = new Melroro.Windows.Forms.DwLabel();
            this.dwPanel1.SuspendLayout();
            this.dwPanel2.SuspendLayout();
            this.dwPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dwPanel1
            // 
            this.dwPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dwPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dwPanel1.BaseColor = System.Drawing.Color.White;
            this.dwPanel1.CanGradient = true;
            this.dwPanel1.Controls.Add(this.lblHelp);
            this.dwPanel1.Controls.Add(this.btnUndoSubmit);
            this.dwPanel1.Controls.Add(this.btnAdjustTime);
            this.dwPanel1.Controls.Add(this.btnInit);
            this.dwPanel1.Controls.Add(this.btnRelogin);
            this.dwPanel1.Controls.Add(this.btnReStartup);
            this.dwPanel1.Controls.Add(this.btnExportAnswer);
            this.dwPanel1.Controls.Add(this.btnExportPaper);
            this.dwPanel1.Controls.Add(this.btnExportExaminee);
            this.dwPanel1.Controls.Add(this.btnShutdown);
            this.dwPanel1.Controls.Add(this.btnImportAnswer);
            this.dwPanel1.Controls.Add(this.btnImportPapers);
            this.dwPanel1.Controls.Add(this.btnImportExaminee);
            this.dwPanel1.Controls.Add(this.dwPanel2);
            this.dwPanel1.Controls.Add(this.dwPanel3);
            this.dwPanel1.CornerRadius = 8;
            this.dwPanel1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(221)))), ((int)(((byte)(249)))));
            this.dwPanel1.ForegroundColor = System.Drawing.Color.White;
            this.dwPanel1.Location = new System.Drawing.Point(24, 23);
            this.dwPanel1.Name = "dwPanel1";
            this.dwPanel1.PanleStyle = Melroro.Windows.Forms.PanelStyle.Common;
            this.dwPanel1.Size = new System.Drawing.Size(685, 363);
            this.dwPanel1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(231)))), ((int)(((byte)(250)))));
            this.dwPanel1.TabIndex = 0;
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.Color.Transparent;
            this.lblHelp.Font = new System.Drawing.Font("宋体", 9F);
            this.lblHelp.Image = global::Melroro.ExamClient.Properties.Resources.help;
            this.lblHelp.Location = new System.Drawing.Point(645, 5);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(37, 30);
            this.lblHelp.TabIndex = 14;
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // btnUndoSubmit
            // 
            this.btnUndoSubmit.BackColor = System.Drawing.Color.Transparent;
            this.btnUndoSubmit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUndoSubmit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUndoSubmit.Location = new System.Drawing.Point(509, 315);
            this.btnUndoSubmit.Name = "btnUndoSubmit";
            this.btnUndoSubmit.Size = new System.Drawing.Size(105, 24);
            this.btnUndoSubmit.TabIndex = 13;
            this.btnUndoSubmit.Text = "撤销交卷";
            this.btnUndoSubmit.TipText = null;
            this.btnUndoSubmit.UseVisualStyleBackColor = false;
            this.btnUndoSubmit.Click += new System.EventHandler(this.btnUndoSubmit_Click);
            // 
            // btnAdjustTime
            // 
            this.btnAdjustTime.BackColor = System.Drawing.Color.Transparent;
            this.btnAdjustTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdjustTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdjustTime.Location = new System.Drawing.Point(370, 315);
            this.btnAdjustTime.Name = "btnAdjustTime";
            this.btnAdjustTime.Size = new System.Drawing.Size(105, 24);
            this.btnAdjustTime.TabIndex = 12;
            this.btnAdjustTime.Text = "调整时间";
            this.btnAdjustTime.TipText = null;
            this.btnAdjustTime.UseVisualStyleBackColor = false;
            this.btnAdjustTime.Click += new System.EventHandler(this.btnAdjustTime_Click);
            // 
            // btnInit
            // 
            this.btnInit.BackColor = System.Drawing.Color.Transparent;
            this.btnInit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnInit.Location = new System.Drawing.Point(220, 315);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(116, 24);
            this.btnInit.TabIndex = 11;
            this.btnInit.Text = "删除考试机全部数据";
            this.btnInit.TipText = null;
            this.btnInit.UseVisualStyleBackColor = false;
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnRelogin
            // 
            this.btnRelogin.BackColor = System.Drawing.Color.Transparent;
            this.btnRelogin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRelogin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRelogin.Location = new System.Drawing.Point(92, 315);
            this.btnRelogin.Name = "btnRelogin";
            this.btnRelogin.Size = new System.Drawing.Size(105, 24);
            this.btnRelogin.TabIndex = 10;
            this.btnRelogin.Text = "重新登录";
            this.btnRelogin.TipText = null;
            this.btnRelogin.UseVisualStyleBackColor = false;
            this.btnRelogin.Click += new System.EventHandler(this.btnRelogin_Click);
            // 
            // btnReStartup
            // 
            this.btnReStartup.BackColor = System.Drawing.Color.Transparent;
            this.btnReStartup.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReStartup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReStartup.Location = new System.Drawing.Point(509, 276);
            this.btnReStartup.Name = "btnReStartup";
            this.btnReStartup.Size = new System.Drawing.Size(105, 24);
            this.btnReStartup.TabIndex = 9;
            this.btnReStartup.Text = "重启程序";
            this.btnReStartup.TipText = null;
            this.btnReStartup.UseVisualStyleBackColor = false;
            this.btnReStartup.Click += new System.EventHandler(this.btnReStartup_Click);
            // 
            // btnExportAnswer
            // 
            this.btnExportAnswer.BackColor = System.Drawing.Color.Transparent;
            this.btnExportAnswer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportAnswer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExportAnswer.Location = new System.Drawing.Point(370, 276);
            this.btnExportAnswer.Name = "btnExportAnswer";
            this.btnExportAnswer.Size = new System.Drawing.Size(105, 24);
            this.btnExportAnswer.TabIndex = 8;
            this.btnExportAnswer.Text = "导出考生答题包";
            this.btnExportAnswer.TipText = null;
            this.btnExportAnswer.UseVisualStyleBackColor = false;
            this.btnExportAnswer.Click += new System.EventHandler(this.btnExportAnswer_Click);
            // 
            // btnExportPaper
            // 
            this.btnExportPaper.BackColor = System.Drawing.Color.Transparent;
            this.btnExportPaper.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportPaper.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExportPaper.Location = new System.Drawing.Point(220, 276);
            this.btnExportPaper.Name = "btnExportPaper";
            this.btnExportPaper.Size = new System.Drawing.Size(116, 24);
            this.btnExportPaper.TabIndex = 7;
            this.btnExportPaper.Text = "导出试卷包";
            this.btnExportPaper.TipText = null;
            this.btnExportPaper.UseVisualStyleBackColor = false;
            this.btnExportPaper.Click += new System.EventHandler(this.btnExportPapers_Click);
            // 
            // btnExportExaminee
            // 
            this.btnExportExaminee.BackColor = System.Drawing.Color.Transparent;
            this.btnExportExaminee.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportExaminee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExportExaminee.Location = new System.Drawing.Point(92, 276);
            this.btnExportExaminee.Name = "btnExportExaminee";
            this.btnExportExaminee.Size = new System.Drawing.Size(105, 24);
            this.btnExportExaminee.TabIndex = 6;
            this.btnExportExaminee.Text = "导出考生包";
            this.btnExportExaminee.TipText = null;
            this.btnExportExaminee.UseVisualStyleBackColor = false;
            this.btnExportExaminee.Click += new System.EventHandler(this.btnExportExaminee_Click);
            // 
            // btnShutdown
            // 
            this.btnShutdown.BackColor = System.Drawing.Color.Transparent;
            this.btnShutdown.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShutdown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnShutdown.Location = new System.Drawing.Point(509, 237);
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.Size = new System.Drawing.Size(105, 24);
            this.btnShutdown.TabIndex = 5;
            this.btnShutdown.Text = "关闭程序";
            this.btnShutdown.TipText = null;
            this.btnShutdown.UseVisualStyleBackColor = false;
            this.btnShutdown.Click += new System.EventHandler(this.btnShutdown_Click);
            // 
            // btnImportAnswer
            // 
            this.btnImportAnswer.BackColor = System.Drawing.Color.Transparent;
            this.btnImportAnswer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnImportAnswer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImportAnswer.Location = new System.Drawing.Point(370, 237);
            this.btnImportAnswer.Name = "btnImportAnswer";
            this.btnImportAnswer.Size = new System.Drawing.Size(105, 24);
            this.btnImportAnswer.TabIndex = 4;
            this.btnImportAnswer.Text = "导入考生答题包";
            this.btnImportAnswer.TipText = null;
            this.btnImportAnswer.UseVisualStyleBackColor = false;
            this.btnImportAnswer.Click += new System.EventHandler(this.btnImportAnswer_Click);
            // 
            // btnImportPapers
            // 
            this.btnImportPapers.BackColor = System.Drawing.Color.Transparent;
            this.btnImportPapers.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnImportPapers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImportPapers.Location = new System.Drawing.Point(220, 237);
            this.btnImportPapers.Name = "btnImportPapers";
            this.btnImportPapers.Size = new System.Drawing.Size(116, 24);
            this.btnImportPapers.TabIndex = 3;
            this.btnImportPapers.Text = "导入试卷包";
            this.btnImportPapers.TipText = null;
            this.btnImportPapers.UseVisualStyleBackColor = false;
            this.btnImportPapers.Click += new System.EventHandler(this.btnImportPapers_Click);
            // 
            // btnImportExaminee
            // 
            this.btnImportExaminee.BackColor = System.Drawing.Color.Transparent;
            this.btnImportExaminee.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnImportExaminee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImportExaminee.Location = new System.Drawing.Point(92, 237);
            this.btnImportExaminee.Name = "btnImportExaminee";
            this.btnImportExaminee.Size = new System.Drawing.Size(105, 24);
            this.btnImportExaminee.TabIndex = 2;
            this.btnImportExaminee.Text = "导入考生包";
            this.btnImportExaminee.TipText = null;
            this.btnImportExaminee.UseVisualStyleBackColor = false;
            this.btnImportExaminee.Click += new System.EventHandler(this.btnImportExaminee_Click);
            // 
            // dwPanel2
            // 
            this.dwPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dwPanel2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.dwPanel2.Controls.Add(this.dwLabel7);
            this.dwPanel2.Controls.Add(this.lblLocalPort);
            this.dwPanel2.Controls.Add(this.btnModifyLocal);
            this.dwPanel2.Controls.Add(this.lblLocalIp);
            this.dwPanel2.Controls.Add(this.dwLabel2);
            this.dwPanel2.Controls.Add(this.dwLabel1);
            this.dwPanel2.Controls.Add(this.dwLabel3);
            this.dwPanel2.Controls.Add(this.lblMachineId);
            this.dwPanel2.CornerRadius = 8;
            this.dwPanel2.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.dwPanel2.Location = new System.Drawing.Point(44, 29);
            this.dwPanel2.Name = "dwPanel2";
            this.dwPanel2.PanleStyle = Melroro.Windows.Forms.PanelStyle.Common;
            this.dwPanel2.Size = new System.Drawing.Size(271, 174);
            this.dwPanel2.TabIndex = 0;
            // 
            // dwLabel7
            // 
            this.dwLabel7.AutoSize = true;
            this.dwLabel7.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel7.ForeColor = System.Drawing.Color.Black;
            this.dwLabel7.Location = new System.Drawing.Point(97, 10);
            this.dwLabel7.Name = "dwLabel7";
            this.dwLabel7.Size = new System.Drawing.Size(53, 12);
            this.dwLabel7.TabIndex = 7;
            this.dwLabel7.Text = "本机配置";
            // 
            // lblLocalPort
            // 
            this.lblLocalPort.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalPort.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLocalPort.ForeColor = System.Drawing.Color.Black;
            this.lblLocalPort.Location = new System.Drawing.Point(92, 106);
            this.lblLocalPort.Name = "lblLocalPort";
            this.lblLocalPort.Size = new System.Drawing.Size(144, 14);
            this.lblLocalPort.TabIndex = 5;
            // 
            // btnModifyLocal
            // 
            this.btnModifyLocal.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyLocal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnModifyLocal.Location = new System.Drawing.Point(67, 135);
            this.btnModifyLocal.Name = "btnModifyLocal";
            this.btnModifyLocal.Size = new System.Drawing.Size(113, 24);
            this.btnModifyLocal.TabIndex = 6;
            this.btnModifyLocal.Text = "修改座位号及端口";
            this.btnModifyLocal.TipText = null;
            this.btnModifyLocal.UseVisualStyleBackColor = true;
            this.btnModifyLocal.Click += new System.EventHandler(this.btnModifyLocal_Click);
            // 
            // lblLocalIp
            // 
            this.lblLocalIp.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalIp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLocalIp.ForeColor = System.Drawing.Color.Black;
            this.lblLocalIp.Location = new System.Drawing.Point(92, 72);
            this.lblLocalIp.Name = "lblLocalIp";
            this.lblLocalIp.Size = new System.Drawing.Size(144, 14);
            this.lblLocalIp.TabIndex = 3;
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel2.ForeColor = System.Drawing.Color.Black;
            this.dwLabel2.Location = new System.Drawing.Point(23, 106);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(59, 12);
            this.dwLabel2.TabIndex = 4;
            this.dwLabel2.Text = "本机端口:";
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel1.ForeColor = System.Drawing.Color.Black;
            this.dwLabel1.Location = new System.Drawing.Point(37, 72);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(47, 12);
            this.dwLabel1.TabIndex = 2;
            this.dwLabel1.Text = "本机IP:";
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel3.ForeColor = System.Drawing.Color.Black;
            this.dwLabel3.Location = new System.Drawing.Point(13, 39);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new System.Drawing.Size(71, 12);
            this.dwLabel3.TabIndex = 0;
            this.dwLabel3.Text = "当前座位号:";
            // 
            // lblMachineId
            // 
            this.lblMachineId.BackColor = System.Drawing.Color.Transparent;
            this.lblMachineId.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMachineId.ForeColor = System.Drawing.Color.Black;
            this.lblMachineId.Location = new System.Drawing.Point(92, 39);
            this.lblMachineId.Name = "lblMachineId";
            this.lblMachineId.Size = new System.Drawing.Size(144, 14);
            this.lblMachineId.TabIndex = 1;
            // 
            // dwPanel3
            // 
            this.dwPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dwPanel3.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.dwPanel3.Controls.Add(this.btnTest);
            this.dwPanel3.Controls.Add(this.dwLabel8);
            this.dwPanel3.Controls.Add(this.btnModifyServer);
            this.dwPanel3.Controls.Add(this.dwLabel6);
            this.dwPanel3.Controls.Add(this.lblRoom);
            this.dwPanel3.Controls.Add(this.lblServerPort);
            this.dwPanel3.Controls.Add(this.lblServerIp);
            this.dwPanel3.Controls.Add(this.dwLabel4);
            this.dwPanel3.Controls.Add(this.dwLabel5);
            this.dwPanel3.CornerRadius = 8;
            this.dwPanel3.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.dwPanel3.Location = new System.Drawing.Point(370, 29);
            this.dwPanel3.Name = "dwPanel3";
            this.dwPanel3.PanleStyle = Melroro.Windows.Forms.PanelStyle.Common;
            this.dwPanel3.Size = new System.Drawing.Size(271, 174);
            this.dwPanel3.TabIndex = 1;
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTest.Location = new System.Drawing.Point(26, 135);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(103, 24);
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "测试服务器连通";
            this.btnTest.TipText = null;
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // dwLabel8
            // 
            this.dwLabel8.AutoSize = true;
            this.dwLabel8.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel8.ForeColor = System.Drawing.Color.Black;
            this.dwLabel8.Location = new System.Drawing.Point(109, 10);
            this.dwLabel8.Name = "dwLabel8";
            this.dwLabel8.Size = new System.Drawing.Size(65, 12);
            this.dwLabel8.TabIndex = 8;
            this.dwLabel8.Text = "服务器配置";
            // 
            // btnModifyServer
            // 
            this.btnModifyServer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnModifyServer.Location = new System.Drawing.Point(153, 135);
            this.btnModifyServer.Name = "btnModifyServer";
            this.btnModifyServer.Size = new System.Drawing.Size(82, 24);
            this.btnModifyServer.TabIndex = 6;
            this.btnModifyServer.Text = "修　改";
            this.btnModifyServer.TipText = null;
            this.btnModifyServer.UseVisualStyleBackColor = true;
            this.btnModifyServer.Click += new System.EventHandler(this.btnModifyServer_Click);
            // 
            // dwLabel6
            // 
            this.dwLabel6.AutoSize = true;
            this.dwLabel6.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel6.ForeColor = System.Drawing.Color.Black;
            this.dwLabel6.Location = new System.Drawing.Point(37, 39);
            this.dwLabel6.Name = "dwLabel6";
            this.dwLabel6.Size = new System.Drawing.Size(59, 12);
            this.dwLabel6.TabIndex = 0;
            this.dwLabel6.Text = "服务器IP:";
            // 
            // lblRoom
            // 
            this.lblRoom.BackColor = System.Drawing.Color.Transparent;
            this.lblRoom.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRoom.ForeColor = System.Drawing.Color.Black;
            this.lblRoom.Location = new System.Drawing.Point(101, 104);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(156, 14);
            this.lblRoom.TabIndex = 5;
            // 
            // lblServerPort
            // 
            this.lblServerPort.BackColor = System.Drawing.Color.Transparent;
            this.lblServerPort.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblServerPort.ForeColor = System.Drawing.Color.Black;
            this.lblServerPort.Location = new System.Drawing.Point(101, 72);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(144, 14);
            this.lblServerPort.TabIndex = 3;
            // 
            // lblServerIp
            // 
            this.lblServerIp.BackColor = System.Drawing.Color.Transparent;
            this.lblServerIp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblServerIp.ForeColor = System.Drawing.Color.Black;
            this.lblServerIp.Location = new System.Drawing.Point(101, 39);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(144, 14);
            this.lblServerIp.TabIndex = 1;
            // 
            // dwLabel4
            // 
            this.dwLabel4.AutoSize = true;
            this.dwLabel4.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel4.ForeColor = System.Drawing.Color.Black;
            this.dwLabel4.Location = new System.Drawing.Point(60, 106);
            this.dwLabel4.Name = "dwLabel4";
            this.dwLabel4.Size = new System.Drawing.Size(35, 12);
            this.dwLabel4.TabIndex = 4;
            this.dwLabel4.Text = "试室:";
            // 
            // dwLabel5
            // 
            this.dwLabel5.AutoSize = true;
            this.dwLabel5.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel5.ForeColor = System.Drawing.Color.Black;
            this.dwLabel5.Location = new System.Drawing.Point(24, 72);
            this.dwLabel5.Name = "dwLabel5";
            this.dwLabel5.Size = new System.Drawing.Size(71, 12);
            this.dwLabel5.TabIndex = 2;
            this.dwLabel5.Text = "服务器端口:";
            // 
            // GreenPathForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(168)))), ((int)(((byte)(229)))));
            this.ClientSize = new System.Drawing.Size(733, 410);
            this.Controls.Add(this.dwPanel1);
            this.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GreenPathForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "快捷通道";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GreenPathForm_FormClosed);
            this.Load += new System.EventHandler(this.GreenPathForm_Load);
            this.dwPanel1.ResumeLayout(false);
            this.dwPanel2.ResumeLayout(false);
            this.dwPanel2.PerformLayout();
            this.dwPanel3.ResumeLayout(false);
            this.dwPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

	    private Melroro.Windows.Forms.DwLabel dwLabel3;
	    private Melroro.Windows.Forms.DwLabel dwLabel1;
	    private Melroro.Windows.Forms.DwLabel dwLabel2;
	    private Melroro.Windows.Forms.DwLabel dwLabel4;
	    private Melroro.Windows.Forms.DwLabel dwLabel5;
	    private Melroro.Windows.Forms.DwLabel dwLabel6;
	    private Melroro.Windows.Forms.DwLabel lblMachineId;
	    private Melroro.Windows.Forms.DwLabel lblLocalIp;
	    private Melroro.Windows.Forms.DwLabel lblLocalPort;
	    private Melroro.Windows.Forms.DwLabel lblRoom;
	    private Melroro.Windows.Forms.DwLabel lblServerPort;
	    private Melroro.Windows.Forms.DwLabel lblServerIp;
	    private Melroro.Windows.Forms.DwPanel dwPanel1;
	    private Melroro.Windows.Forms.DwButton btnImportExaminee;
	    private Melroro.Windows.Forms.DwButton btnUndoSubmit;
	    private Melroro.Windows.Forms.DwButton btnAdjustTime;
	    private Melroro.Windows.Forms.DwButton btnInit;
	    private Melroro.Windows.Forms.DwButton btnRelogin;
	    private Melroro.Windows.Forms.DwButton btnReStartup;
	    private Melroro.Windows.Forms.DwButton btnExportAnswer;
	    private Melroro.Windows.Forms.DwButton btnExportPaper;
	    private Melroro.Windows.Forms.DwButton btnExportExaminee;
	    private Melroro.Windows.Forms.DwButton btnShutdown;
	    private Melroro.Windows.Forms.DwButton btnImportAnswer;
	    private Melroro.Windows.Forms.DwButton btnImportPapers;
	    private Melroro.Windows.Forms.DwButton btnModifyLocal;
	    private Melroro.Windows.Forms.DwButton btnModifyServer;
	    private Melroro.Windows.Forms.DwPanel dwPanel2;
	    private Melroro.Windows.Forms.DwPanel dwPanel3;
	    private Melroro.Windows.Forms.DwLabel dwLabel7;
	    private Melroro.Windows.Forms.DwLabel dwLabel8;
        private Melroro.Windows.Forms.Popup.PopupControl popUp;
	    private Melroro.Windows.Forms.DwLabel lblHelp;
        private Melroro.Windows.Forms.DwButton btnTest;
    }
}
