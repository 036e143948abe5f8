/*
 * Popup dialog for changing the exam server's IP and port. On load it reads the saved ServerOption
 * and remembers the original values. On save it checks the input, refuses unchanged values, then
 * registers this machine with the server at the new address and stores a returned room id. It then
 * writes the edited option back and closes with OK; a network failure instead leaves the dialog
 * open and the config untouched. The injected services must be set before the form is shown.
 */
namespace Melroro.ExamClient.Views
{
    using Melroro.BusinessCommon.Global;
    using Melroro.BusinessCommon.Models.Files.MachineInfo;
    using Melroro.BusinessCommon.Models.Files.MachineState;
    using Melroro.BusinessCommon.Models.Server;
    using Melroro.BusinessCommon.Services;
    using Melroro.Common;
    using Melroro.Common.Exceptions;
    using Melroro.Common.Util;
    using Melroro.ExamClient.Global;
    using Melroro.ExamClient.Services;
    using Melroro.Framework.Core;
    using Melroro.Framework.Service;
    using Melroro.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Reads the saved server settings on load and, on save, registers the machine at the new
    /// address before writing the settings.
    /// </summary>
    public class SetServerInfoForm : DwPopupForm
    {
        private IContainer components;
        private DwLabel dwLabel1;
        private DwLabel dwLabel2;
        private DwTextBox txtServerPort;
        private DwButton dwButton1;
        private DwButton btnClose;
        private DwIpAddressBox txtServerIp;
        /// <summary>
        /// Settings read at load time and written back on save, so fields not edited here, such as
        /// ChannelType, are kept.
        /// </summary>
        private ServerOption option;
        private IMachineInfoService machineLService;
        private IServerConfigService serverConfigLService;
        private IExamConfigService examConfigLService;
        private IMachineStateService machineStateLService;
        /// <summary>
        /// Originals captured at load, used to detect a save with no changes.
        /// </summary>
        private string oldIp = "";
        private string oldPort = "";

        public SetServerInfoForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks the IP, the port and that something changed, then registers the machine at the
        /// new server and saves the settings.
        /// </summary>
        private void dwButton1_Click(object sender, EventArgs e)
        {
            string ip = this.txtServerIp.Text;
            // "..." is the text of the IP box with no octets filled in, as set in
            // InitializeComponent.
            if (string.IsNullOrEmpty(ip) || "...".Equals(ip))
            {
                MessageBox.Show("服务器IP必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The pattern is unanchored and checks only the shape of four dot-separated digit
                // runs, not the value of each part.
                Regex regex = new Regex(@"\d+\.\d+\.\d+\.\d+");
                if (!regex.IsMatch(ip))
                {
                    MessageBox.Show("服务器IP不符合规范！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string port = this.txtServerPort.Text;
                    // Port checking is left to StringUtil.CheckPort, which runs before any server
                    // contact.
                    StringUtil.CheckPort(port);
                    MSMachine machineState = this.MachineStateLService.GetMachine();
                    // The machine is looked up by the configured room, the machine id from the
                    // machine record and a fixed machine-type label.
                    Machine machine = this.MachineLService.GetMachine(ExamClientFile.ExamConfigFile.RoomId, machineState.MachineID, "考试机");
                    // Both values must equal the ones read at load for the save to be refused.
                    if (string.Equals(this.oldIp, ip) && string.Equals(this.oldPort, port))
                    {
                        MessageBox.Show("服务器IP和服务器端口都未修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        string roomId = null;
                        try
                        {
                            // The config points at the newly entered address and keeps the saved
                            // channel type.
                            ServerConfigObject obj2 = new ServerConfigObject
                            {
                                ChannelType = this.option.ChannelType,
                                HostServerIp = this.txtServerIp.Text,
                                HostServerPort = this.txtServerPort.Text
                            };
                            // Calls RegisterMachine on the remote service at the new address,
                            // passing the machine found above.
                            object obj3 = ServiceManager.Invoke(typeof(IRServerForClientService), "RegisterMachine", obj2, "ServerForClientService", machine);
                            // Only a non-empty result replaces the configured room id.
                            if ((obj3 != null) && !string.IsNullOrEmpty(obj3.ToString()))
                            {
                                roomId = obj3.ToString();
                                this.ExamConfigLService.UpdateRoomId(roomId);
                            }
                        }
                        catch (WebException)
                        {
                            // An unreachable server ends the save here: nothing is written and the
                            // dialog stays open.
                            MessageBox.Show("服务器配置有误或服务器未启动！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        catch (BusinessException)
                        {
                        }
                        // This runs after a successful call or a BusinessException, so the new
                        // address is saved even when registration reported a business error.
                        this.option.HostServerIp = this.txtServerIp.Text;
                        this.option.HostServerPort = this.txtServerPort.Text;
                        this.ServerConfigLService.UpdateServerConfig(this.option);
                        base.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The IP box starts as "...", and both AcceptButton and the
        /// KeyPreview handler are tied to the save button.
        /// </summary>
        private void InitializeComponent()
        {
            this.dwLabel1 = new DwLabel();
            this.dwLabel2 = new DwLabel();
            this.txtServerPort = new DwTextBox();
            this.dwButton1 = new DwButton();
            this.btnClose = new DwButton();
            this.txtServerIp = new DwIpAddressBox();
            base.SuspendLayout();
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.Font = new Font("宋体", 9f);
            this.dwLabel1.Location = new Point(0x17, 0x13);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new Size(0x35, 12);
            this.dwLabel1.TabIndex = 0;
            this.dwLabel1.Text = "服务器IP";
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.Font = new Font("宋体", 9f);
            this.dwLabel2.Location = new Point(12, 0x35);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new Size(0x41, 12);
            this.dwLabel2.TabIndex = 2;
            this.dwLabel2.Text = "服务器端口";
            this.txtServerPort.CanQueryList = false;
            this.txtServerPort.Font = new Font("宋体", 9f);
            this.txtServerPort.Location = new Point(0x59, 0x31);
            this.txtServerPort.Mask = @"^.*$";
            this.txtServerPort.MaxLength = 5;
            this.txtServerPort.MaxListLength = 8;
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.PopupOffset = new Point(0, 0);
            this.txtServerPort.PopupSelectBackColor = SystemColors.Highlight;
            this.txtServerPort.PopupSelectForeColor = SystemColors.HighlightText;
            this.txtServerPort.RegularType = RegularType.None;
            this.txtServerPort.Size = new Size(0xa6, 0x15);
            this.txtServerPort.TabIndex = 3;
            this.txtServerPort.TipText = null;
            this.txtServerPort.Value = "";
            this.txtServerPort.ValueType = Melroro.Windows.Forms.Types.Normal;
            this.dwButton1.Font = new Font("宋体", 9f);
            this.dwButton1.ForeColor = SystemColors.ControlText;
            this.dwButton1.Location = new Point(0x59, 0x58);
            this.dwButton1.Name = "dwButton1";
            this.dwButton1.Size = new Size(0x4b, 0x17);
            this.dwButton1.TabIndex = 4;
            this.dwButton1.Text = "保　存";
            this.dwButton1.TipText = null;
            this.dwButton1.UseVisualStyleBackColor = true;
            this.dwButton1.Click += new EventHandler(this.dwButton1_Click);
            this.btnClose.Font = new Font("宋体", 9f);
            this.btnClose.ForeColor = SystemColors.ControlText;
            this.btnClose.Location = new Point(180, 0x58);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x4b, 0x17);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关　闭";
            this.btnClose.TipText = null;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.txtServerIp.AllowInternalTab = false;
            this.txtServerIp.AutoHeight = true;
            this.txtServerIp.BackColor = SystemColors.Window;
            this.txtServerIp.BorderStyle = BorderStyle.Fixed3D;
            this.txtServerIp.Cursor = Cursors.IBeam;
            this.txtServerIp.Location = new Point(0x59, 15);
            this.txtServerIp.MinimumSize = new Size(0x60, 0x15);
            this.txtServerIp.Name = "txtServerIp";
            this.txtServerIp.ReadOnly = false;
            this.txtServerIp.Size = new Size(0xa6, 0x15);
            this.txtServerIp.TabIndex = 1;
            this.txtServerIp.Text = "...";
            base.AcceptButton = this.dwButton1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xec, 0xf9, 0xff);
            base.ClientSize = new Size(0x110, 0x7e);
            base.Controls.Add(this.txtServerIp);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.dwButton1);
            base.Controls.Add(this.txtServerPort);
            base.Controls.Add(this.dwLabel2);
            base.Controls.Add(this.dwLabel1);
            base.KeyPreview = true;
            base.Name = "SetServerInfoForm";
            this.Text = "设置服务器信息";
            this.KeyDown += new KeyEventHandler(this.SetServerInfoForm_KeyDown);
            this.Load += new EventHandler(this.SetServerInfoForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Enter runs the same save handler as the save button.
        /// </summary>
        private void SetServerInfoForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.dwButton1_Click(this, e);
            }
        }

        /// <summary>
        /// Fills both boxes from the saved settings and puts focus in the IP box.
        /// </summary>
        private void SetServerInfoForm_Load(object sender, EventArgs e)
        {
            this.option = this.ServerConfigLService.GetServerConfig();
            this.oldIp = this.option.HostServerIp;
            this.oldPort = this.option.HostServerPort;
            this.txtServerIp.Text = this.oldIp;
            this.txtServerPort.Text = this.oldPort;
            this.txtServerIp.Select();
        }

        public IMachineInfoService MachineLService
        {
            get
            {
                return this.machineLService;
            }
            set
            {
                this.machineLService = value;
            }
        }

        public IServerConfigService ServerConfigLService
        {
            get
            {
                return this.serverConfigLService;
            }
            set
            {
                this.serverConfigLService = value;
            }
        }

        public IExamConfigService ExamConfigLService
        {
            get
            {
                return this.examConfigLService;
            }
            set
            {
                this.examConfigLService = value;
            }
        }

        public IMachineStateService MachineStateLService
        {
            get
            {
                return this.machineStateLService;
            }
            set
            {
                this.machineStateLService = value;
            }
        }
    }
}
