namespace Melroro.ExamClient.Views
{
    partial class UCGreenPathHelp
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dwPanel1 = new Melroro.Windows.Forms.DwPanel();
            this.dwLabel25 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel24 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel23 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel22 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel21 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel20 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel19 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel18 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel17 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel16 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel15 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel14 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel13 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel12 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel11 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel10 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel9 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel8 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel7 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel6 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel5 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel4 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.dwPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dwPanel1
            // 
            this.dwPanel1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.dwPanel1.Controls.Add(this.dwLabel25);
            this.dwPanel1.Controls.Add(this.dwLabel24);
            this.dwPanel1.Controls.Add(this.dwLabel23);
            this.dwPanel1.Controls.Add(this.dwLabel22);
            this.dwPanel1.Controls.Add(this.dwLabel21);
            this.dwPanel1.Controls.Add(this.dwLabel20);
            this.dwPanel1.Controls.Add(this.dwLabel19);
            this.dwPanel1.Controls.Add(this.dwLabel18);
            this.dwPanel1.Controls.Add(this.dwLabel17);
            this.dwPanel1.Controls.Add(this.dwLabel16);
            this.dwPanel1.Controls.Add(this.dwLabel15);
            this.dwPanel1.Controls.Add(this.dwLabel14);
            this.dwPanel1.Controls.Add(this.dwLabel13);
            this.dwPanel1.Controls.Add(this.dwLabel12);
            this.dwPanel1.Controls.Add(this.dwLabel11);
            this.dwPanel1.Controls.Add(this.dwLabel10);
            this.dwPanel1.Controls.Add(this.dwLabel9);
            this.dwPanel1.Controls.Add(this.dwLabel8);
            this.dwPanel1.Controls.Add(this.dwLabel7);
            this.dwPanel1.Controls.Add(this.dwLabel6);
            this.dwPanel1.Controls.Add(this.dwLabel5);
            this.dwPanel1.Controls.Add(this.dwLabel4);
            this.dwPanel1.Controls.Add(this.dwLabel3);
            this.dwPanel1.Controls.Add(this.dwLabel2);
            this.dwPanel1.Controls.Add(this.dwLabel1);
            this.dwPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwPanel1.ForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(161)))), ((int)(((byte)(225)))));
            this.dwPanel1.Location = new System.Drawing.Point(0, 0);
            this.dwPanel1.Name = "dwPanel1";
            this.dwPanel1.PanleStyle = Melroro.Windows.Forms.PanelStyle.Round;
            this.dwPanel1.Size = new System.Drawing.Size(704, 378);
            this.dwPanel1.TabIndex = 21;
            // 
            // dwLabel25
            // 
            this.dwLabel25.AutoSize = true;
            this.dwLabel25.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel25.Location = new System.Drawing.Point(144, 351);
            this.dwLabel25.Name = "dwLabel25";
            this.dwLabel25.Size = new System.Drawing.Size(389, 12);
            this.dwLabel25.TabIndex = 23;
            this.dwLabel25.Text = "该功能可以使考生重新回到答题状态，该功能只能在考生交卷状态使用。";
            // 
            // dwLabel24
            // 
            this.dwLabel24.AutoSize = true;
            this.dwLabel24.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel24.Location = new System.Drawing.Point(144, 322);
            this.dwLabel24.Name = "dwLabel24";
            this.dwLabel24.Size = new System.Drawing.Size(365, 12);
            this.dwLabel24.TabIndex = 23;
            this.dwLabel24.Text = "该功能是给考生增加或减少时间，该功能只能在考生答题状态使用。";
            // 
            // dwLabel23
            // 
            this.dwLabel23.AutoSize = true;
            this.dwLabel23.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel23.Location = new System.Drawing.Point(144, 293);
            this.dwLabel23.Name = "dwLabel23";
            this.dwLabel23.Size = new System.Drawing.Size(365, 12);
            this.dwLabel23.TabIndex = 22;
            this.dwLabel23.Text = "保留考试机注册信息，删除考生包、试卷包、考生答题等考试信息。";
            // 
            // dwLabel22
            // 
            this.dwLabel22.AutoSize = true;
            this.dwLabel22.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel22.Location = new System.Drawing.Point(144, 264);
            this.dwLabel22.Name = "dwLabel22";
            this.dwLabel22.Size = new System.Drawing.Size(113, 12);
            this.dwLabel22.TabIndex = 21;
            this.dwLabel22.Text = "系统回到登录界面。";
            // 
            // dwLabel21
            // 
            this.dwLabel21.AutoSize = true;
            this.dwLabel21.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel21.Location = new System.Drawing.Point(144, 235);
            this.dwLabel21.Name = "dwLabel21";
            this.dwLabel21.Size = new System.Drawing.Size(329, 12);
            this.dwLabel21.TabIndex = 20;
            this.dwLabel21.Text = "关闭本系统并重新启动。重启程序后系统回到重启前的状态。";
            // 
            // dwLabel20
            // 
            this.dwLabel20.AutoSize = true;
            this.dwLabel20.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel20.Location = new System.Drawing.Point(144, 206);
            this.dwLabel20.Name = "dwLabel20";
            this.dwLabel20.Size = new System.Drawing.Size(77, 12);
            this.dwLabel20.TabIndex = 19;
            this.dwLabel20.Text = "关闭本系统。";
            // 
            // dwLabel19
            // 
            this.dwLabel19.AutoSize = true;
            this.dwLabel19.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel19.Location = new System.Drawing.Point(144, 177);
            this.dwLabel19.Name = "dwLabel19";
            this.dwLabel19.Size = new System.Drawing.Size(185, 12);
            this.dwLabel19.TabIndex = 18;
            this.dwLabel19.Text = "导出指定场次指定考生的答题包。";
            // 
            // dwLabel18
            // 
            this.dwLabel18.AutoSize = true;
            this.dwLabel18.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel18.Location = new System.Drawing.Point(144, 148);
            this.dwLabel18.Name = "dwLabel18";
            this.dwLabel18.Size = new System.Drawing.Size(305, 12);
            this.dwLabel18.TabIndex = 17;
            this.dwLabel18.Text = "导入从本系统导出的该考试机考生或其他考生的答题包。";
            // 
            // dwLabel17
            // 
            this.dwLabel17.AutoSize = true;
            this.dwLabel17.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel17.Location = new System.Drawing.Point(144, 119);
            this.dwLabel17.Name = "dwLabel17";
            this.dwLabel17.Size = new System.Drawing.Size(101, 12);
            this.dwLabel17.TabIndex = 16;
            this.dwLabel17.Text = "手工导出试卷包。";
            // 
            // dwLabel16
            // 
            this.dwLabel16.AutoSize = true;
            this.dwLabel16.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel16.Location = new System.Drawing.Point(144, 90);
            this.dwLabel16.Name = "dwLabel16";
            this.dwLabel16.Size = new System.Drawing.Size(101, 12);
            this.dwLabel16.TabIndex = 15;
            this.dwLabel16.Text = "手工导入试卷包。";
            // 
            // dwLabel15
            // 
            this.dwLabel15.AutoSize = true;
            this.dwLabel15.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel15.Location = new System.Drawing.Point(144, 61);
            this.dwLabel15.Name = "dwLabel15";
            this.dwLabel15.Size = new System.Drawing.Size(101, 12);
            this.dwLabel15.TabIndex = 14;
            this.dwLabel15.Text = "手工导出考生包。";
            // 
            // dwLabel14
            // 
            this.dwLabel14.AutoSize = true;
            this.dwLabel14.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel14.Location = new System.Drawing.Point(144, 32);
            this.dwLabel14.Name = "dwLabel14";
            this.dwLabel14.Size = new System.Drawing.Size(101, 12);
            this.dwLabel14.TabIndex = 13;
            this.dwLabel14.Text = "手工导入考生包。";
            // 
            // dwLabel13
            // 
            this.dwLabel13.AutoSize = true;
            this.dwLabel13.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel13.Location = new System.Drawing.Point(81, 351);
            this.dwLabel13.Name = "dwLabel13";
            this.dwLabel13.Size = new System.Drawing.Size(65, 12);
            this.dwLabel13.TabIndex = 12;
            this.dwLabel13.Text = "撤销交卷：";
            // 
            // dwLabel12
            // 
            this.dwLabel12.AutoSize = true;
            this.dwLabel12.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel12.Location = new System.Drawing.Point(81, 322);
            this.dwLabel12.Name = "dwLabel12";
            this.dwLabel12.Size = new System.Drawing.Size(65, 12);
            this.dwLabel12.TabIndex = 11;
            this.dwLabel12.Text = "调整时间：";
            // 
            // dwLabel11
            // 
            this.dwLabel11.AutoSize = true;
            this.dwLabel11.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel11.Location = new System.Drawing.Point(21, 293);
            this.dwLabel11.Name = "dwLabel11";
            this.dwLabel11.Size = new System.Drawing.Size(125, 12);
            this.dwLabel11.TabIndex = 10;
            this.dwLabel11.Text = "删除考试机全部数据：";
            // 
            // dwLabel10
            // 
            this.dwLabel10.AutoSize = true;
            this.dwLabel10.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel10.Location = new System.Drawing.Point(81, 264);
            this.dwLabel10.Name = "dwLabel10";
            this.dwLabel10.Size = new System.Drawing.Size(65, 12);
            this.dwLabel10.TabIndex = 9;
            this.dwLabel10.Text = "重新登录：";
            // 
            // dwLabel9
            // 
            this.dwLabel9.AutoSize = true;
            this.dwLabel9.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel9.Location = new System.Drawing.Point(81, 235);
            this.dwLabel9.Name = "dwLabel9";
            this.dwLabel9.Size = new System.Drawing.Size(65, 12);
            this.dwLabel9.TabIndex = 8;
            this.dwLabel9.Text = "重启程序：";
            // 
            // dwLabel8
            // 
            this.dwLabel8.AutoSize = true;
            this.dwLabel8.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel8.Location = new System.Drawing.Point(81, 206);
            this.dwLabel8.Name = "dwLabel8";
            this.dwLabel8.Size = new System.Drawing.Size(65, 12);
            this.dwLabel8.TabIndex = 7;
            this.dwLabel8.Text = "关闭程序：";
            // 
            // dwLabel7
            // 
            this.dwLabel7.AutoSize = true;
            this.dwLabel7.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel7.Location = new System.Drawing.Point(45, 177);
            this.dwLabel7.Name = "dwLabel7";
            this.dwLabel7.Size = new System.Drawing.Size(101, 12);
            this.dwLabel7.TabIndex = 6;
            this.dwLabel7.Text = "导出考生答题包：";
            // 
            // dwLabel6
            // 
            this.dwLabel6.AutoSize = true;
            this.dwLabel6.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel6.Location = new System.Drawing.Point(45, 148);
            this.dwLabel6.Name = "dwLabel6";
            this.dwLabel6.Size = new System.Drawing.Size(101, 12);
            this.dwLabel6.TabIndex = 5;
            this.dwLabel6.Text = "导入考生答题包：";
            // 
            // dwLabel5
            // 
            this.dwLabel5.AutoSize = true;
            this.dwLabel5.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel5.Location = new System.Drawing.Point(69, 119);
            this.dwLabel5.Name = "dwLabel5";
            this.dwLabel5.Size = new System.Drawing.Size(77, 12);
            this.dwLabel5.TabIndex = 4;
            this.dwLabel5.Text = "导出试卷包：";
            // 
            // dwLabel4
            // 
            this.dwLabel4.AutoSize = true;
            this.dwLabel4.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel4.Location = new System.Drawing.Point(69, 90);
            this.dwLabel4.Name = "dwLabel4";
            this.dwLabel4.Size = new System.Drawing.Size(77, 12);
            this.dwLabel4.TabIndex = 3;
            this.dwLabel4.Text = "导入试卷包：";
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel3.Location = new System.Drawing.Point(69, 61);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new System.Drawing.Size(77, 12);
            this.dwLabel3.TabIndex = 2;
            this.dwLabel3.Text = "导出考生包：";
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(69, 32);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(77, 12);
            this.dwLabel2.TabIndex = 1;
            this.dwLabel2.Text = "导入考生包：";
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(6, 5);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(101, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "快捷通道功能介绍";
            // 
            // UCGreenPathHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dwPanel1);
            this.Name = "UCGreenPathHelp";
            this.Size = new System.Drawing.Size(704, 378);
            this.dwPanel1.ResumeLayout(false);
            this.dwPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Melroro.Windows.Forms.DwPanel dwPanel1;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
        private Melroro.Windows.Forms.DwLabel dwLabel7;
        private Melroro.Windows.Forms.DwLabel dwLabel6;
        private Melroro.Windows.Forms.DwLabel dwLabel5;
        private Melroro.Windows.Forms.DwLabel dwLabel4;
        private Melroro.Windows.Forms.DwLabel dwLabel3;
        private Melroro.Windows.Forms.DwLabel dwLabel13;
        private Melroro.Windows.Forms.DwLabel dwLabel12;
        private Melroro.Windows.Forms.DwLabel dwLabel11;
        private Melroro.Windows.Forms.DwLabel dwLabel10;
        private Melroro.Windows.Forms.DwLabel dwLabel9;
        private Melroro.Windows.Forms.DwLabel dwLabel8;
        private Melroro.Windows.Forms.DwLabel dwLabel14;
        private Melroro.Windows.Forms.DwLabel dwLabel25;
        private Melroro.Windows.Forms.DwLabel dwLabel24;
        private Melroro.Windows.Forms.DwLabel dwLabel23;
        private Melroro.Windows.Forms.DwLabel dwLabel22;
        private Melroro.Windows.Forms.DwLabel dwLabel21;
        private Melroro.Windows.Forms.DwLabel dwLabel20;
        private Melroro.Windows.Forms.DwLabel dwLabel19;
        private Melroro.Windows.Forms.DwLabel dwLabel18;
        private Melroro.Windows.Forms.DwLabel dwLabel17;
        private Melroro.Windows.Forms.DwLabel dwLabel16;
        private Melroro.Windows.Forms.DwLabel dwLabel15;

    }
}
