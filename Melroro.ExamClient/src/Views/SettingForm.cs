/*
 * A settings dialog where the operator enters a seat number, a server IP and a port. On load, it
 * fills the IP and port boxes from the server config service. On save, it validates the inputs,
 * writes the IP and port back through that same service, registers the seat with the remote
 * server, records the local IP and seat number through the machine state service, and restarts the
 * application. The three services are assigned through properties before the form is used, because
 * every handler calls them without null checks. The form has no control box and swallows Alt+F4.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Melroro.Common.Util;
using Melroro.ExamClient.Services;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Models.Server;

namespace Melroro.ExamClient.Views
{
    public class SettingForm : Melroro.Windows.Forms.DwForm
    {
        /// <summary>
        /// Win32 key-down message codes; WM_SYSKEYDOWN is the one delivered while Alt is held,
        /// which is how Alt+F4 arrives.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true), then lets
        /// the base form clean up.
        /// </summary>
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
            this.btnSave = new Melroro.Windows.Forms.DwButton();
            this.txtMachineId = new Melroro.Windows.Forms.DwTextBox();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.txtServerIp = new Melroro.Windows.Forms.DwIpAddressBox();
            this.txtServerPort = new Melroro.Windows.Forms.DwTextBox();
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.Location = new System.Drawing.Point(193, 116);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "确　定";
            this.btnSave.TipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtMachineId
            // 
            this.txtMachineId.CanQueryList = false;
            this.txtMachineId.Font = new System.Drawing.Font("宋体", 9F);
            this.txtMachineId.Location = new System.Drawing.Point(75, 17);
            this.txtMachineId.Mask = "^\\d+$";
            this.txtMachineId.MaxLength = 3;
            this.txtMachineId.MaxListLength = 8;
            this.txtMachineId.Name = "txtMachineId";
            this.txtMachineId.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtMachineId.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtMachineId.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtMachineId.RegularType = Melroro.Common.Util.RegularType.Digit;
            this.txtMachineId.Size = new System.Drawing.Size(180, 21);
            this.txtMachineId.TabIndex = 1;
            this.txtMachineId.TipText = null;
            this.txtMachineId.Value = "";
            this.txtMachineId.ValueType = Melroro.Windows.Forms.Types.String;
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(28, 21);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(41, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "座位号";
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(16, 54);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(53, 12);
            this.dwLabel2.TabIndex = 2;
            this.dwLabel2.Text = "服务器IP";
            // 
            // txtServerIp
            // 
            this.txtServerIp.AllowInternalTab = false;
            this.txtServerIp.AutoHeight = true;
            this.txtServerIp.BackColor = System.Drawing.SystemColors.Window;
            this.txtServerIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtServerIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtServerIp.Location = new System.Drawing.Point(75, 50);
            this.txtServerIp.MinimumSize = new System.Drawing.Size(96, 21);
            this.txtServerIp.Name = "txtServerIp";
            this.txtServerIp.ReadOnly = false;
            this.txtServerIp.Size = new System.Drawing.Size(180, 21);
            this.txtServerIp.TabIndex = 3;
            this.txtServerIp.Text = "...";
            // 
            // txtServerPort
            // 
            this.txtServerPort.CanQueryList = false;
            this.txtServerPort.Font = new System.Drawing.Font("宋体", 9F);
            this.txtServerPort.Location = new System.Drawing.Point(75, 84);
            this.txtServerPort.Mask = "^\\d+$";
            this.txtServerPort.MaxLength = 5;
            this.txtServerPort.MaxListLength = 8;
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtServerPort.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtServerPort.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtServerPort.RegularType = Melroro.Common.Util.RegularType.Digit;
            this.txtServerPort.Size = new System.Drawing.Size(180, 21);
            this.txtServerPort.TabIndex = 1;
            this.txtServerPort.TipText = null;
            this.txtServerPort.Value = "";
            this.txtServerPort.ValueType = Melroro.Windows.Forms.Types.String;
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel3.Location = new System.Drawing.Point(4, 88);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new System.Drawing.Size(65, 12);
            this.dwLabel3.TabIndex = 0;
            this.dwLabel3.Text = "服务器端口";
            // 
            // SettingForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(281, 150);
            this.ControlBox = false;
            this.Controls.Add(this.txtServerIp);
            this.Controls.Add(this.dwLabel2);
            this.Controls.Add(this.dwLabel3);
            this.Controls.Add(this.dwLabel1);
            this.Controls.Add(this.txtServerPort);
            this.Controls.Add(this.txtMachineId);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置座位号和服务器IP";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melroro.Windows.Forms.DwButton btnSave;
        private Melroro.Windows.Forms.DwTextBox txtMachineId;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
        private Melroro.Windows.Forms.DwIpAddressBox txtServerIp;
        private Melroro.Windows.Forms.DwTextBox txtServerPort;
        private Melroro.Windows.Forms.DwLabel dwLabel3;

        //----------------------------------------------------------------------
        // Service

        private IServerConfigService serverConfigLService;
        private IMachineStateService machineStateLService;
        private IClientMachineService clientMachineService;


        public SettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Injected from outside; if left unset, both SettingForm_Load and btnSave_Click throw a
        /// NullReferenceException on first use.
        /// </summary>
        public IServerConfigService ServerConfigLService
        {
            set
            {
                this.serverConfigLService = value;
            }
            get
            {
                return this.serverConfigLService;
            }
        }

        public IMachineStateService MachineStateLService
        {
            set
            {
                this.machineStateLService = value;
            }
            get
            {
                return this.machineStateLService;
            }
        }

        public IClientMachineService ClientMachineService
        {
            set
            {
                this.clientMachineService = value;
            }
            get
            {
                return this.clientMachineService;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 检查座位号是否为空
            if (this.txtMachineId.Text == null || string.IsNullOrEmpty(this.txtMachineId.Text.Trim()))
            {
                // Trim makes a spaces-only entry count as empty, but the later checks and the
                // saved value use the untrimmed text.
                MessageBox.Show("座位号必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // 判断是否为合法的整数
                if (!StringUtil.IsNumber(this.txtMachineId.Text))
                {
                    MessageBox.Show("座位号必须为正整数，注意不要使用全角模式输入，请重新填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // 检查服务器IP是否为空
            if (this.txtServerIp.Text == null || "...".Equals(this.txtServerIp.Text))
            {
                // An IP box with all four parts blank shows the text "..." (its designer value),
                // so that string is treated as no IP entered.
                MessageBox.Show("服务器IP必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else 
            {
                // 是否符合IP格式
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\d+\.\d+\.\d+\.\d+");

                if (!reg.IsMatch(this.txtServerIp.Text))
                {
                    MessageBox.Show("服务器IP不符合规范！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The port is passed on as the raw box text, both to the stored config and to the
            // registration call.
            string serverPort = this.txtServerPort.Text;

            StringUtil.CheckPort(serverPort);

            // 将服务器设置保存到持久化层
            ServerOption serverOption = this.ServerConfigLService.GetServerConfig();
            // The stored config is read first and only IP and port are replaced, so its other
            // settings keep their saved values.
            serverOption.HostServerIp = this.txtServerIp.Text;
            serverOption.HostServerPort = serverPort;
            // Persisting happens before the remote call, so the new IP and port stay saved even if
            // registration fails and the user then answers No.
            this.ServerConfigLService.UpdateServerConfig(serverOption);

            // 调用远程的服务器，更新Machine表
            try
            {
               // Only WebException is caught here; any other exception from registration leaves
               // the click handler.
               this.ClientMachineService.RegisterMachineToServer(this.txtServerIp.Text, serverPort, this.txtMachineId.Text);
            }
            catch (System.Net.WebException)
            {
                // 忽略掉远程服务器连接超时异常
                if (MessageBox.Show("该考试机断网或服务器IP、端口设置有误，您要继续吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    // Answering No keeps the dialog open without updating the local machine record
                    // or restarting; Yes falls through to both.
                    return;
                }
            }

            // 保存本地数据库
            this.MachineStateLService.UpdateMachine(null, null, MachineUtil.GetLocalIP(), this.txtMachineId.Text);

            // 由于修改了IP或Port，需要重启程序
            ApplicationUtil.RestartApplication();
        }

        /// <summary>
        /// Focuses the seat box, which is never prefilled. IP and port are copied in only when
        /// non-empty, so a missing stored IP leaves "..." and save will reject it until one is
        /// typed.
        /// </summary>
        private void SettingForm_Load(object sender, EventArgs e)
        {
            this.txtMachineId.Select();
            string serverIp = this.ServerConfigLService.GetServerConfig().HostServerIp;
            string serverPort = this.ServerConfigLService.GetServerConfig().HostServerPort;
            if (!string.IsNullOrEmpty(serverIp))
            {
                this.txtServerIp.Text = serverIp;
            }
            if (!string.IsNullOrEmpty(serverPort))
            {
                this.txtServerPort.Text = serverPort;
            }
        }

        /// <summary>
        /// 禁用掉Alt+F4快捷键
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks the key as handled, so the Alt+F4 combination never reaches the
            // form's default close handling.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                if ((keyData & Keys.Alt) == Keys.Alt && (keyData & Keys.F4) == Keys.F4)
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
