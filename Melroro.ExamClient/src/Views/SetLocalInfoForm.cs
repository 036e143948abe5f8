/*
 * Dialog that lets the operator change this exam machine's local port and seat number. On load it
 * shows the current port from local config and the seat from machine state, and remembers both. On
 * save it validates the input, applies only the values that differ from those remembered, and
 * closes with OK. A new port is checked for use before local config is written. A new seat is
 * registered with the server and then written to machine state, but only when the machine-state
 * checks allow it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Windows.Forms;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Services;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;

namespace Melroro.ExamClient.Views
{
    public class SetLocalInfoForm : DwPopupForm
    {
        /// <summary>
        /// The injected services are set through their properties and are called directly by Load
        /// and save, so they must be assigned before the form is shown.
        /// </summary>
        ILocalConfigService localConfigLService;
        public ILocalConfigService LocalConfigLService
        {
            get { return localConfigLService; }
            set { localConfigLService = value; }
        }

        IMachineStateService machineStateLService;
        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }

        IServerConfigService serverConfigLService;
        public IServerConfigService ServerConfigLService
        {
            get { return serverConfigLService; }
            set { serverConfigLService = value; }
        }

        IClientMachineService clientMachineService;

        public IClientMachineService ClientMachineService
        {
            get { return clientMachineService; }
            set { clientMachineService = value; }
        }

        /// <summary>
        /// Values shown at load; save compares against them to skip unchanged settings, and an
        /// empty string means nothing was loaded.
        /// </summary>
        string oldPort = "";
        string oldMachineId = "";

        public SetLocalInfoForm()
        {
            InitializeComponent();
        }

        private void btnSaveLocal_Click(object sender, EventArgs e)
        {
            //检查本机端口
            string port = this.txtLocalPort.Text;
            StringUtil.CheckPort(port);

            //检查座位号
            string machineId = this.txtMachineId.Text;
            // A non-numeric seat number stops the save before anything is written, leaving the
            // dialog open.
            if (!StringUtil.IsNumber(machineId))
            {
                MessageBox.Show("座位号必须为正整数，注意不要使用全角模式输入，请重新填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // When both match the loaded values, for example port 8080 and seat 12 re-submitted as
            // loaded, nothing is saved and the dialog stays open.
            if (String.Equals(port, oldPort) && machineId.Equals(oldMachineId))
            {
                MessageBox.Show("本机座号和端口均未修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The port is written before the seat is handled, so a later seat failure or early
            // return still leaves the new port saved.
            if (port != oldPort)
            {
                //检查端口是否已经被占用
                ApplicationUtil.CheckPortBusy(port);
                //修改本机端口配置
                LocalConfigLService.UpdateLocalFile(ChannelEnum.ExamClient, port);
            }

            if (machineId != oldMachineId)
            {
                //检查状态
                if (MachineStateLService.IsRightState(StateCodeEnum.Any) || MachineStateLService.IsBeforeLoad())
                {
                    try
                    {
                        //前置机注册
                        Melroro.BusinessCommon.Models.Server.ServerOption serverOption = ServerConfigLService.GetServerConfig();
                        //IP检查
                        if (serverOption == null || !StringUtil.IsIPString(serverOption.HostServerIp))
                        {
                            MessageBox.Show("请先设置服务器IP信息，之后再进行座位号修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        ClientMachineService.RegisterMachineToServer(serverOption.HostServerIp, serverOption.HostServerPort, machineId);
                    }
                    catch (System.Net.WebException)
                    {
                        DialogResult res = MessageBox.Show("该考试机断网或服务器IP、端口设置有误，您要继续吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (res == DialogResult.No)
                        {
                            return;
                        }
                    }

                    //修改考试机状态信息座位号
                    MachineStateLService.UpdateMachineId(machineId);
                }
                else
                {
                    MessageBox.Show("本功能只能在初始界面下使用，请重新登录后再进行座位号的修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Reached only after every changed value was applied; setting DialogResult closes the
            // modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SetLocalInfoForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled in InitializeComponent, so the form sees Enter before the
            // focused textbox does.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.btnSaveLocal_Click(this, e);
            }
        }

        private void SetLocalInfoForm_Load(object sender, EventArgs e)
        {
            //获取本地端口
            Melroro.BusinessCommon.Models.Files.Local.LocalChannel localChannel = LocalConfigLService.GetLocalConfig();
            // An empty configured port leaves oldPort empty, so any port typed later counts as a
            // change.
            if (!string.IsNullOrEmpty(localChannel.Port))
            {
                oldPort = localChannel.Port;
            }
            this.txtLocalPort.Text = oldPort;

            //获取座位号
            MSMachine machineStatus = MachineStateLService.GetMachine();
            // Without machine state or a seat number, the textbox stays blank and oldMachineId
            // stays empty.
            if (machineStatus != null && !string.IsNullOrEmpty(machineStatus.MachineID))
            {
                oldMachineId = machineStatus.MachineID;
                this.txtMachineId.Text = machineStatus.MachineID;
            }

            this.txtMachineId.Focus();
        }

        /// 
        /// 清理所有正在使用的资源。
        /// 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// 
        private void InitializeComponent()
        {
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.txtLocalPort = new Melroro.Windows.Forms.DwTextBox();
            this.btnSaveLocal = new Melroro.Windows.Forms.DwButton();
            this.btnClose = new Melroro.Windows.Forms.DwButton();
            this.dwLabel2 = new Melroro.Windows.Forms.DwLabel();
            this.txtMachineId = new Melroro.Windows.Forms.DwTextBox();
            this.SuspendLayout();
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(20, 54);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new System.Drawing.Size(59, 12);
            this.dwLabel1.TabIndex = 3;
            this.dwLabel1.Text = "本机端口:";
            // 
            // txtLocalPort
            // 
            this.txtLocalPort.CanQueryList = false;
            this.txtLocalPort.Font = new System.Drawing.Font("宋体", 9F);
            this.txtLocalPort.Location = new System.Drawing.Point(87, 51);
            this.txtLocalPort.Mask = "^.*$";
            this.txtLocalPort.MaxLength = 5;
            this.txtLocalPort.MaxListLength = 8;
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtLocalPort.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtLocalPort.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtLocalPort.RegularType = Melroro.Common.Util.RegularType.NoLimit;
            this.txtLocalPort.Size = new System.Drawing.Size(164, 21);
            this.txtLocalPort.TabIndex = 1;
            this.txtLocalPort.TipText = null;
            this.txtLocalPort.Value = "";
            this.txtLocalPort.ValueType = Melroro.Windows.Forms.Types.String;
            // 
            // btnSaveLocal
            // 
            this.btnSaveLocal.Font = new System.Drawing.Font("宋体", 9F);
            this.btnSaveLocal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveLocal.Location = new System.Drawing.Point(87, 89);
            this.btnSaveLocal.Name = "btnSaveLocal";
            this.btnSaveLocal.Size = new System.Drawing.Size(75, 23);
            this.btnSaveLocal.TabIndex = 2;
            this.btnSaveLocal.Text = "确　定";
            this.btnSaveLocal.TipText = null;
            this.btnSaveLocal.UseVisualStyleBackColor = true;
            this.btnSaveLocal.Click += new System.EventHandler(this.btnSaveLocal_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Location = new System.Drawing.Point(176, 89);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关　闭";
            this.btnClose.TipText = null;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel2.Location = new System.Drawing.Point(20, 21);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new System.Drawing.Size(59, 12);
            this.dwLabel2.TabIndex = 4;
            this.dwLabel2.Text = "本机座号:";
            // 
            // txtMachineId
            // 
            this.txtMachineId.CanQueryList = false;
            this.txtMachineId.Font = new System.Drawing.Font("宋体", 9F);
            this.txtMachineId.Location = new System.Drawing.Point(87, 18);
            this.txtMachineId.Mask = "^.*$";
            this.txtMachineId.MaxLength = 3;
            this.txtMachineId.MaxListLength = 8;
            this.txtMachineId.Name = "txtMachineId";
            this.txtMachineId.PopupOffset = new System.Drawing.Point(0, 0);
            this.txtMachineId.PopupSelectBackColor = System.Drawing.SystemColors.Highlight;
            this.txtMachineId.PopupSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtMachineId.RegularType = Melroro.Common.Util.RegularType.NoLimit;
            this.txtMachineId.Size = new System.Drawing.Size(164, 21);
            this.txtMachineId.TabIndex = 0;
            this.txtMachineId.TipText = null;
            this.txtMachineId.Value = "";
            this.txtMachineId.ValueType = Melroro.Windows.Forms.Types.String;
            // 
            // SetLocalInfoForm
            // 
            this.AcceptButton = this.btnSaveLocal;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(286, 124);
            this.Controls.Add(this.txtMachineId);
            this.Controls.Add(this.dwLabel2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSaveLocal);
            this.Controls.Add(this.txtLocalPort);
            this.Controls.Add(this.dwLabel1);
            this.KeyPreview = true;
            this.Name = "SetLocalInfoForm";
            this.Text = "设置本机器信息";
            this.Load += new System.EventHandler(this.SetLocalInfoForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetLocalInfoForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Melroro.Windows.Forms.DwLabel dwLabel1;
        /// <summary>
        /// Limited to five characters, enough for the highest port number 65535.
        /// </summary>
        private Melroro.Windows.Forms.DwTextBox txtLocalPort;
        private Melroro.Windows.Forms.DwButton btnSaveLocal;
        private Melroro.Windows.Forms.DwButton btnClose;
        private Melroro.Windows.Forms.DwLabel dwLabel2;
        /// <summary>
        /// Limited to three characters, so seat numbers go up to 999.
        /// </summary>
        private Melroro.Windows.Forms.DwTextBox txtMachineId;

    }
}
