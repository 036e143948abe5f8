namespace Melroro.ExamClient.Views
{
    partial class UCWaiting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Melroro.Windows.Forms.DwPanel();
            this.pnlTop = new Melroro.Windows.Forms.DwPanel();
            this.ptbLogo = new Melroro.Windows.Forms.DwPictureBox();
            this.lblVersion = new Melroro.Windows.Forms.DwLabel();
            this.pnlMachine = new Melroro.Windows.Forms.DwPanel();
            this.dwLabel19 = new Melroro.Windows.Forms.DwLabel();
            this.lblMachineId = new Melroro.Windows.Forms.DwAutoFontLabel(this.components);
            this.pnlInstruction = new Melroro.Windows.Forms.DwPanel();
            this.rtbIntroduce = new Melroro.Windows.Forms.DwRichTextBox();
            this.pnlInformation = new Melroro.Windows.Forms.DwPanel();
            this.btnFlash = new Melroro.Windows.Forms.DwButton();
            this.lblRound = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel21 = new Melroro.Windows.Forms.DwLabel();
            this.lblCorp = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel9 = new Melroro.Windows.Forms.DwLabel();
            this.ptbPhoto = new Melroro.Windows.Forms.DwPictureBox();
            this.dwLabel10 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel11 = new Melroro.Windows.Forms.DwLabel();
            this.lblRoom = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel12 = new Melroro.Windows.Forms.DwLabel();
            this.lblOrganization = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel13 = new Melroro.Windows.Forms.DwLabel();
            this.lblCardId = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel14 = new Melroro.Windows.Forms.DwLabel();
            this.lblCardType = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel15 = new Melroro.Windows.Forms.DwLabel();
            this.lblLevel = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel16 = new Melroro.Windows.Forms.DwLabel();
            this.lblSubject = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel17 = new Melroro.Windows.Forms.DwLabel();
            this.lblExamineeId = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel18 = new Melroro.Windows.Forms.DwLabel();
            this.lblSex = new Melroro.Windows.Forms.DwLabel();
            this.lblName = new Melroro.Windows.Forms.DwLabel();
            this.btnRelogin = new Melroro.Windows.Forms.DwButton();
            this.btnStart = new Melroro.Windows.Forms.DwButton();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbLogo)).BeginInit();
            this.pnlMachine.SuspendLayout();
            this.pnlInstruction.SuspendLayout();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanGradient = true;
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlMachine);
            this.pnlMain.Controls.Add(this.pnlInstruction);
            this.pnlMain.Controls.Add(this.pnlInformation);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(131)))), ((int)(((byte)(186)))));
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1041, 773);
            this.pnlMain.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(168)))), ((int)(((byte)(229)))));
            this.pnlMain.TabIndex = 38;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ptbLogo);
            this.pnlTop.Controls.Add(this.lblVersion);
            this.pnlTop.Location = new System.Drawing.Point(128, 18);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(800, 73);
            this.pnlTop.TabIndex = 3;
            // 
            // ptbLogo
            // 
            this.ptbLogo.ErrorImage = null;
            this.ptbLogo.Location = new System.Drawing.Point(0, 3);
            this.ptbLogo.Name = "ptbLogo";
            this.ptbLogo.Size = new System.Drawing.Size(400, 66);
            this.ptbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ptbLogo.TabIndex = 1;
            this.ptbLogo.TabStop = false;
            this.ptbLogo.TipText = null;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(488, 46);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(309, 23);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlMachine
            // 
            this.pnlMachine.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(126)))), ((int)(((byte)(178)))));
            this.pnlMachine.Controls.Add(this.dwLabel19);
            this.pnlMachine.Controls.Add(this.lblMachineId);
            this.pnlMachine.CornerRadius = 8;
            this.pnlMachine.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(153)))), ((int)(((byte)(199)))));
            this.pnlMachine.Location = new System.Drawing.Point(128, 97);
            this.pnlMachine.Name = "pnlMachine";
            this.pnlMachine.PanleStyle = Melroro.Windows.Forms.PanelStyle.Round;
            this.pnlMachine.Size = new System.Drawing.Size(314, 206);
            this.pnlMachine.TabIndex = 1;
            // 
            // dwLabel19
            // 
            this.dwLabel19.AutoSize = true;
            this.dwLabel19.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel19.ForeColor = System.Drawing.Color.White;
            this.dwLabel19.Location = new System.Drawing.Point(15, 18);
            this.dwLabel19.Name = "dwLabel19";
            this.dwLabel19.Size = new System.Drawing.Size(44, 12);
            this.dwLabel19.TabIndex = 8;
            this.dwLabel19.Text = "座位号";
            // 
            // lblMachineId
            // 
            this.lblMachineId.Font = new System.Drawing.Font("宋体", 179F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblMachineId.ForeColor = System.Drawing.Color.White;
            this.lblMachineId.Location = new System.Drawing.Point(62, 18);
            this.lblMachineId.Name = "lblMachineId";
            this.lblMachineId.Size = new System.Drawing.Size(246, 179);
            this.lblMachineId.TabIndex = 7;
            this.lblMachineId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlInstruction
            // 
            this.pnlInstruction.AutoScroll = true;
            this.pnlInstruction.BaseColor = System.Drawing.Color.White;
            this.pnlInstruction.Controls.Add(this.rtbIntroduce);
            this.pnlInstruction.CornerRadius = 8;
            this.pnlInstruction.ForegroundColor = System.Drawing.Color.White;
            this.pnlInstruction.Location = new System.Drawing.Point(128, 309);
            this.pnlInstruction.Name = "pnlInstruction";
            this.pnlInstruction.PanleStyle = Melroro.Windows.Forms.PanelStyle.Round;
            this.pnlInstruction.Size = new System.Drawing.Size(314, 278);
            this.pnlInstruction.TabIndex = 1;
            // 
            // rtbIntroduce
            // 
            this.rtbIntroduce.AutoHeight = false;
            this.rtbIntroduce.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbIntroduce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbIntroduce.Font = new System.Drawing.Font("宋体", 9F);
            this.rtbIntroduce.Location = new System.Drawing.Point(0, 0);
            this.rtbIntroduce.MinHeight = 0;
            this.rtbIntroduce.Name = "rtbIntroduce";
            this.rtbIntroduce.Size = new System.Drawing.Size(314, 278);
            this.rtbIntroduce.TabIndex = 0;
            this.rtbIntroduce.Text = "";
            this.rtbIntroduce.TipText = null;
            // 
            // pnlInformation
            // 
            this.pnlInformation.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(224)))), ((int)(((byte)(241)))));
            this.pnlInformation.Controls.Add(this.btnFlash);
            this.pnlInformation.Controls.Add(this.lblRound);
            this.pnlInformation.Controls.Add(this.dwLabel21);
            this.pnlInformation.Controls.Add(this.lblCorp);
            this.pnlInformation.Controls.Add(this.dwLabel9);
            this.pnlInformation.Controls.Add(this.ptbPhoto);
            this.pnlInformation.Controls.Add(this.dwLabel10);
            this.pnlInformation.Controls.Add(this.dwLabel11);
            this.pnlInformation.Controls.Add(this.lblRoom);
            this.pnlInformation.Controls.Add(this.dwLabel12);
            this.pnlInformation.Controls.Add(this.lblOrganization);
            this.pnlInformation.Controls.Add(this.dwLabel13);
            this.pnlInformation.Controls.Add(this.lblCardId);
            this.pnlInformation.Controls.Add(this.dwLabel14);
            this.pnlInformation.Controls.Add(this.lblCardType);
            this.pnlInformation.Controls.Add(this.dwLabel15);
            this.pnlInformation.Controls.Add(this.lblLevel);
            this.pnlInformation.Controls.Add(this.dwLabel16);
            this.pnlInformation.Controls.Add(this.lblSubject);
            this.pnlInformation.Controls.Add(this.dwLabel17);
            this.pnlInformation.Controls.Add(this.lblExamineeId);
            this.pnlInformation.Controls.Add(this.dwLabel18);
            this.pnlInformation.Controls.Add(this.lblSex);
            this.pnlInformation.Controls.Add(this.lblName);
            this.pnlInformation.Controls.Add(this.btnRelogin);
            this.pnlInformation.Controls.Add(this.btnStart);
            this.pnlInformation.CornerRadius = 8;
            this.pnlInformation.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(224)))), ((int)(((byte)(241)))));
            this.pnlInformation.Location = new System.Drawing.Point(448, 97);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.PanleStyle = Melroro.Windows.Forms.PanelStyle.Round;
            this.pnlInformation.Size = new System.Drawing.Size(480, 490);
            this.pnlInformation.TabIndex = 0;
            // 
            // btnFlash
            // 
            this.btnFlash.Font = new System.Drawing.Font("黑体", 12.25F, System.Drawing.FontStyle.Bold);
            this.btnFlash.ForeColor = System.Drawing.Color.White;
            this.btnFlash.Image = Melroro.ExamClient.Properties.Resources.relogin;
            this.btnFlash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFlash.Location = new System.Drawing.Point(19, 412);
            this.btnFlash.Name = "btnFlash";
            this.btnFlash.Size = new System.Drawing.Size(138, 55);
            this.btnFlash.Style = Melroro.Windows.Forms.ButtonStyle.Custom;
            this.btnFlash.TabIndex = 62;
            this.btnFlash.Text = "观看演示(V)     ";
            this.btnFlash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFlash.UseVisualStyleBackColor = true;
            this.btnFlash.Click += new System.EventHandler(this.btnFlash_Click);
            // 
            // lblRound
            // 
            this.lblRound.BackColor = System.Drawing.Color.Transparent;
            this.lblRound.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblRound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblRound.Location = new System.Drawing.Point(101, 291);
            this.lblRound.Name = "lblRound";
            this.lblRound.Size = new System.Drawing.Size(359, 25);
            this.lblRound.TabIndex = 61;
            this.lblRound.Text = "场次未知";
            // 
            // dwLabel21
            // 
            this.dwLabel21.AutoSize = true;
            this.dwLabel21.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel21.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel21.Location = new System.Drawing.Point(21, 290);
            this.dwLabel21.Name = "dwLabel21";
            this.dwLabel21.Size = new System.Drawing.Size(82, 14);
            this.dwLabel21.TabIndex = 60;
            this.dwLabel21.Text = "当前场次：";
            this.dwLabel21.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCorp
            // 
            this.lblCorp.AutoEllipsis = true;
            this.lblCorp.BackColor = System.Drawing.Color.Transparent;
            this.lblCorp.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCorp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblCorp.Location = new System.Drawing.Point(100, 355);
            this.lblCorp.Name = "lblCorp";
            this.lblCorp.Size = new System.Drawing.Size(359, 54);
            this.lblCorp.TabIndex = 58;
            // 
            // dwLabel9
            // 
            this.dwLabel9.AutoSize = true;
            this.dwLabel9.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel9.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel9.Location = new System.Drawing.Point(22, 15);
            this.dwLabel9.Name = "dwLabel9";
            this.dwLabel9.Size = new System.Drawing.Size(76, 14);
            this.dwLabel9.TabIndex = 39;
            this.dwLabel9.Text = "姓   名：";
            this.dwLabel9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ptbPhoto
            // 
            this.ptbPhoto.ErrorImage = null;
            this.ptbPhoto.Location = new System.Drawing.Point(329, 15);
            this.ptbPhoto.Name = "ptbPhoto";
            this.ptbPhoto.Size = new System.Drawing.Size(130, 180);
            this.ptbPhoto.TabIndex = 59;
            this.ptbPhoto.TabStop = false;
            this.ptbPhoto.TipText = null;
            // 
            // dwLabel10
            // 
            this.dwLabel10.AutoSize = true;
            this.dwLabel10.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel10.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel10.Location = new System.Drawing.Point(22, 50);
            this.dwLabel10.Name = "dwLabel10";
            this.dwLabel10.Size = new System.Drawing.Size(76, 14);
            this.dwLabel10.TabIndex = 40;
            this.dwLabel10.Text = "性   别：";
            this.dwLabel10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dwLabel11
            // 
            this.dwLabel11.AutoSize = true;
            this.dwLabel11.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel11.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel11.Location = new System.Drawing.Point(22, 85);
            this.dwLabel11.Name = "dwLabel11";
            this.dwLabel11.Size = new System.Drawing.Size(82, 14);
            this.dwLabel11.TabIndex = 41;
            this.dwLabel11.Text = "准考证号：";
            this.dwLabel11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRoom
            // 
            this.lblRoom.BackColor = System.Drawing.Color.Transparent;
            this.lblRoom.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblRoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblRoom.Location = new System.Drawing.Point(100, 321);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(359, 25);
            this.lblRoom.TabIndex = 57;
            this.lblRoom.Text = "试室未知";
            // 
            // dwLabel12
            // 
            this.dwLabel12.AutoSize = true;
            this.dwLabel12.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel12.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel12.Location = new System.Drawing.Point(22, 120);
            this.dwLabel12.Name = "dwLabel12";
            this.dwLabel12.Size = new System.Drawing.Size(82, 14);
            this.dwLabel12.TabIndex = 42;
            this.dwLabel12.Text = "报考专业：";
            this.dwLabel12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOrganization
            // 
            this.lblOrganization.BackColor = System.Drawing.Color.Transparent;
            this.lblOrganization.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblOrganization.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblOrganization.Location = new System.Drawing.Point(100, 260);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(359, 25);
            this.lblOrganization.TabIndex = 56;
            // 
            // dwLabel13
            // 
            this.dwLabel13.AutoSize = true;
            this.dwLabel13.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel13.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel13.Location = new System.Drawing.Point(22, 155);
            this.dwLabel13.Name = "dwLabel13";
            this.dwLabel13.Size = new System.Drawing.Size(82, 14);
            this.dwLabel13.TabIndex = 43;
            this.dwLabel13.Text = "报考级别：";
            this.dwLabel13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCardId
            // 
            this.lblCardId.BackColor = System.Drawing.Color.Transparent;
            this.lblCardId.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCardId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblCardId.Location = new System.Drawing.Point(100, 225);
            this.lblCardId.Name = "lblCardId";
            this.lblCardId.Size = new System.Drawing.Size(359, 25);
            this.lblCardId.TabIndex = 55;
            // 
            // dwLabel14
            // 
            this.dwLabel14.AutoSize = true;
            this.dwLabel14.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel14.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel14.Location = new System.Drawing.Point(22, 190);
            this.dwLabel14.Name = "dwLabel14";
            this.dwLabel14.Size = new System.Drawing.Size(82, 14);
            this.dwLabel14.TabIndex = 44;
            this.dwLabel14.Text = "证件类型：";
            this.dwLabel14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCardType
            // 
            this.lblCardType.BackColor = System.Drawing.Color.Transparent;
            this.lblCardType.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCardType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblCardType.Location = new System.Drawing.Point(100, 190);
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.Size = new System.Drawing.Size(202, 25);
            this.lblCardType.TabIndex = 54;
            // 
            // dwLabel15
            // 
            this.dwLabel15.AutoSize = true;
            this.dwLabel15.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel15.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel15.Location = new System.Drawing.Point(22, 225);
            this.dwLabel15.Name = "dwLabel15";
            this.dwLabel15.Size = new System.Drawing.Size(82, 14);
            this.dwLabel15.TabIndex = 45;
            this.dwLabel15.Text = "证件编号：";
            this.dwLabel15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLevel
            // 
            this.lblLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblLevel.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblLevel.Location = new System.Drawing.Point(100, 155);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(202, 25);
            this.lblLevel.TabIndex = 53;
            // 
            // dwLabel16
            // 
            this.dwLabel16.AutoSize = true;
            this.dwLabel16.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel16.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel16.Location = new System.Drawing.Point(22, 260);
            this.dwLabel16.Name = "dwLabel16";
            this.dwLabel16.Size = new System.Drawing.Size(82, 14);
            this.dwLabel16.TabIndex = 46;
            this.dwLabel16.Text = "所在考场：";
            this.dwLabel16.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.Color.Transparent;
            this.lblSubject.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblSubject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblSubject.Location = new System.Drawing.Point(100, 120);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(202, 25);
            this.lblSubject.TabIndex = 52;
            // 
            // dwLabel17
            // 
            this.dwLabel17.AutoSize = true;
            this.dwLabel17.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel17.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel17.Location = new System.Drawing.Point(22, 320);
            this.dwLabel17.Name = "dwLabel17";
            this.dwLabel17.Size = new System.Drawing.Size(82, 14);
            this.dwLabel17.TabIndex = 47;
            this.dwLabel17.Text = "所在试室：";
            this.dwLabel17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblExamineeId
            // 
            this.lblExamineeId.BackColor = System.Drawing.Color.Transparent;
            this.lblExamineeId.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblExamineeId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblExamineeId.Location = new System.Drawing.Point(100, 85);
            this.lblExamineeId.Name = "lblExamineeId";
            this.lblExamineeId.Size = new System.Drawing.Size(202, 25);
            this.lblExamineeId.TabIndex = 51;
            // 
            // dwLabel18
            // 
            this.dwLabel18.AutoSize = true;
            this.dwLabel18.BackColor = System.Drawing.Color.Transparent;
            this.dwLabel18.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dwLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.dwLabel18.Location = new System.Drawing.Point(22, 355);
            this.dwLabel18.Name = "dwLabel18";
            this.dwLabel18.Size = new System.Drawing.Size(82, 14);
            this.dwLabel18.TabIndex = 48;
            this.dwLabel18.Text = "所在单位：";
            this.dwLabel18.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSex
            // 
            this.lblSex.BackColor = System.Drawing.Color.Transparent;
            this.lblSex.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblSex.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblSex.Location = new System.Drawing.Point(100, 50);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(158, 25);
            this.lblSex.TabIndex = 50;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.lblName.Location = new System.Drawing.Point(100, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(202, 25);
            this.lblName.TabIndex = 49;
            // 
            // btnRelogin
            // 
            this.btnRelogin.Font = new System.Drawing.Font("黑体", 12.25F, System.Drawing.FontStyle.Bold);
            this.btnRelogin.ForeColor = System.Drawing.Color.White;
            this.btnRelogin.Image = Melroro.ExamClient.Properties.Resources.relogin;
            this.btnRelogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelogin.Location = new System.Drawing.Point(170, 412);
            this.btnRelogin.Name = "btnRelogin";
            this.btnRelogin.Size = new System.Drawing.Size(138, 55);
            this.btnRelogin.Style = Melroro.Windows.Forms.ButtonStyle.Custom;
            this.btnRelogin.TabIndex = 1;
            this.btnRelogin.Text = "重新登录(←)";
            this.btnRelogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelogin.UseVisualStyleBackColor = true;
            this.btnRelogin.Click += new System.EventHandler(this.lblRelogin_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("黑体", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Image = Melroro.ExamClient.Properties.Resources.start;
            this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStart.Location = new System.Drawing.Point(321, 412);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(138, 55);
            this.btnStart.Style = Melroro.Windows.Forms.ButtonStyle.Custom;
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "开始考试(→)   ";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // UCWaiting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(150)));
            this.Name = "UCWaiting";
            this.Size = new System.Drawing.Size(1041, 773);
            this.Leave += new System.EventHandler(this.UCWaiting_Leave);
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptbLogo)).EndInit();
            this.pnlMachine.ResumeLayout(false);
            this.pnlMachine.PerformLayout();
            this.pnlInstruction.ResumeLayout(false);
            this.pnlInformation.ResumeLayout(false);
            this.pnlInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbPhoto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Melroro.Windows.Forms.DwAutoFontLabel lblMachineId;
        private Melroro.Windows.Forms.DwPanel pnlMain;
        private Melroro.Windows.Forms.DwPanel pnlMachine;
        private Melroro.Windows.Forms.DwLabel dwLabel19;
        private Melroro.Windows.Forms.DwPanel pnlInstruction;
        private Melroro.Windows.Forms.DwPanel pnlInformation;
        private Melroro.Windows.Forms.DwButton btnStart;
        private Melroro.Windows.Forms.DwButton btnRelogin;
        private Melroro.Windows.Forms.DwPanel pnlTop;
        private Melroro.Windows.Forms.DwLabel lblVersion;
        private Melroro.Windows.Forms.DwPictureBox ptbLogo;
        private Melroro.Windows.Forms.DwLabel lblCorp;
        private Melroro.Windows.Forms.DwLabel dwLabel9;
        private Melroro.Windows.Forms.DwPictureBox ptbPhoto;
        private Melroro.Windows.Forms.DwLabel dwLabel10;
        private Melroro.Windows.Forms.DwLabel dwLabel11;
        private Melroro.Windows.Forms.DwLabel lblRoom;
        private Melroro.Windows.Forms.DwLabel dwLabel12;
        private Melroro.Windows.Forms.DwLabel lblOrganization;
        private Melroro.Windows.Forms.DwLabel dwLabel13;
        private Melroro.Windows.Forms.DwLabel lblCardId;
        private Melroro.Windows.Forms.DwLabel dwLabel14;
        private Melroro.Windows.Forms.DwLabel lblCardType;
        private Melroro.Windows.Forms.DwLabel dwLabel15;
        private Melroro.Windows.Forms.DwLabel lblLevel;
        private Melroro.Windows.Forms.DwLabel dwLabel16;
        private Melroro.Windows.Forms.DwLabel lblSubject;
        private Melroro.Windows.Forms.DwLabel dwLabel17;
        private Melroro.Windows.Forms.DwLabel lblExamineeId;
        private Melroro.Windows.Forms.DwLabel dwLabel18;
        private Melroro.Windows.Forms.DwLabel lblSex;
        private Melroro.Windows.Forms.DwLabel lblName;
        private Melroro.Windows.Forms.DwLabel lblRound;
        private Melroro.Windows.Forms.DwLabel dwLabel21;
        private Melroro.Windows.Forms.DwRichTextBox rtbIntroduce;
        private Melroro.Windows.Forms.DwButton btnFlash;
    }
}
