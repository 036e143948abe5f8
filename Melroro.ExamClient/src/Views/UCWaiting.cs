/*
 * Shows the examinee's waiting screen before the exam: seat number, personal details, subject and
 * level, room, organization, photo, and an instruction document loaded from an embedded RTF
 * resource. The service properties are assigned from outside and must be set before Init, which
 * reads the machine record, stores the examinee, round and room ids in fields and then fills the
 * labels through SetExamineeInfo. The start button either starts at once when a valid test
 * password is already stored, or fetches and checks one from the server, offering an offline
 * password dialog on a network failure. SetKeys maps the Left, Right and V keys onto the relogin,
 * start and demo handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Models.SubjectInfo;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.ExamClient.Global;
using Melroro.Framework.Core;
using Melroro.ExamClient.Views.Practice;


namespace Melroro.ExamClient.Views
{
    [ToolboxItem(false)]
    public partial class UCWaiting : UserControl
    {
        /// <summary>
        /// The constructor never touches these services, but Init and the button handlers call them
        /// directly, so they must be assigned before either is used.
        /// </summary>
        private IMachineStateService machineStateLService;
        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }
        private IRServerForClientService serverForClientRService;
        public IRServerForClientService ServerForClientRService
        {
            get { return serverForClientRService; }
            set { serverForClientRService = value; }
        }
        private IExamInfoService examInfoLService;
        public IExamInfoService ExamInfoLService
        {
            get { return examInfoLService; }
            set { examInfoLService = value; }
        }
        private IEncryptRoundPwdService encryptRoundPwdLService;
        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get { return encryptRoundPwdLService; }
            set { encryptRoundPwdLService = value; }
        }

        /// <summary>
        /// Holds the demo player only while its modal dialog is open; btnFlash_Click sets it back
        /// to null after the dialog closes.
        /// </summary>
        private MediaPlayerForm mediaForm;   //观看演示的media播放器

        /// <summary>
        /// Filled by Init. roomId comes from the exam config file, while the examinee and round ids
        /// come from the machine record.
        /// </summary>
        string examineeId;  //考生编号
        string roomId;      //试室编号
        string roundId;     //场次编号
        /// <summary>
        /// Written by SetExaminee and read by SetPhoto, so SetExaminee must run first.
        /// </summary>
        string photoName;   //考生照片名称
        //照片存放位置
        string photoPath = PathUtil.GetExecuteDirctory()+ "\\Data\\OriginalData\\Examinee\\photo\\";
        
        public UCWaiting()
        {
            InitializeComponent();

            // Lets the control paint everything itself in WM_PAINT and skip background erasing,
            // which reduces flicker on the gradient panels.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

            // Runs after InitializeComponent because it reads the designed width and left edge of
            // pnlTop.
            AlignCenter();
            
            //初始化标签等的值
            ptbLogo.Image = CustomManager.GetImage("smallLogo.gif");
            lblVersion.Text = CustomManager.GetValue("Version");

            //载入说明文档
            Assembly assembly = Assembly.GetAssembly(typeof(CommonFile));
            // The RTF is embedded in the assembly that defines CommonFile, so the resource name
            // must match that assembly's namespace plus the file name.
            using (Stream stream = assembly.GetManifestResourceStream("Melroro.BusinessCommon.shuoming.rtf"))
            {
                rtbIntroduce.LoadFile(stream, RichTextBoxStreamType.RichText);
            }
        }

        /// <summary>
        /// 用来更改信息使用
        /// </summary>
        public void Init()
        {
            // Can be called again to refresh the screen. Any lookup that fails later leaves the
            // affected labels with their previous text.
            Melroro.BusinessCommon.Models.Files.MachineState.MSMachine machine = MachineStateLService.GetMachine();

            examineeId = machine.ExamineeID;
            roundId = machine.RoundID;
            roomId = ExamClientFile.ExamConfigFile.RoomId;

            SetExamineeInfo();
        }

        /// <summary>
        /// Handles both the start button and the Right key through SetKeys.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // A correct password is already stored, so the exam starts without contacting the
            // server.
            if (MachineStateLService.IsHavingRightTestPwd())
            {
                MachineStateLService.Start();
                return;
            }
            // The server request uses ids from this freshly read machine record.
            MSMachine ms = this.MachineStateLService.GetMachine();

            //获得机构
            Organization org = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId);
            // This exception is thrown outside the try block below, so it propagates to the caller
            // instead of being shown in a message box.
            if (org == null)
            {
                throw new BusinessException("机构为空，无法进行开考");
            }

            string testPwd = null;

            try //从自动服务器获取考生开考密码
            {
                // A network failure here raises WebException and moves to the offline branch. A
                // wrong password shows a message and leaves the machine state unchanged.
                testPwd = this.ServerForClientRService.GetTestPwd(org.OrgID, ms.RoundID, ms.ExamineeID, ms.MachineID);

                //查看开考密码是否正确
                if (this.EncryptRoundPwdLService.IsTestPwdRight(org.OrgID, roundId, testPwd) == false)
                {
                    MessageBox.Show("从服务器端获取的开考密码错误，请联系监考老师！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //正确则写入到考生状态文件，自动开考
                MachineStateLService.UpdateExamPwd(testPwd);
                // Start is called only after the password has been written to the machine state.
                MachineStateLService.Start();
            }
            catch (System.Net.WebException)
            {
                // Offline start needs the user's consent; answering No does nothing.
                if (DialogResult.No == MessageBox.Show("您是否要单机开始考试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    return;
                }
                // The password form comes from the application context. After OK, this method does
                // nothing more; only the online path calls Start here.
                SetExamPwdForm frm = ApplicationContextManager.Get<SetExamPwdForm>("SetExamPwdForm");
                
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            catch (BusinessException be)
            {
                // A BusinessException raised inside the try block, from the services or the server
                // call, is shown to the user rather than rethrown.
                MessageBox.Show(be.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 填充考生信息
        /// </summary>
        private void SetExamineeInfo()
        {
            // Only the photo step is guarded, so a bad photo file shows a message without blocking
            // the other details. Errors in the earlier steps propagate.
            SetMachineId();
            SetExaminee();
            SetSubjectAndLevel();
            SetRoomAndOrganization();

            //初始化照片
            try
            {
                SetPhoto();
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载考生照片出错，详细信息：" + ex.Message);
            }
        }

        /// <summary>
        /// 设置座位号
        /// </summary>
        private void SetMachineId()
        {
            Melroro.BusinessCommon.Models.Files.MachineState.MSMachine machine = this.MachineStateLService.GetMachine();
            if (machine != null && !string.IsNullOrEmpty(machine.MachineID))
            {
                // Parsing strips leading zeros, so "007" is shown as "7". A non-numeric id throws
                // FormatException.
                lblMachineId.Text = int.Parse(machine.MachineID).ToString();
            }
        }

        /// <summary>
        /// 设置考生信息
        /// </summary>
        private void SetExaminee()
        {
            // Each early return below leaves every examinee label unchanged.
            if (string.IsNullOrEmpty(this.examineeId))
            {
                return;
            }

            Melroro.BusinessCommon.Models.Files.ExamineeInfo.ExamineeInfo examineeInfo = CommonFile.ExamineeInfoFile;
            if (examineeInfo == null)
            {
                return;
            }

            Examinee examinee = examineeInfo.GetExamineeByID(this.examineeId);
            if (examinee == null)
            {
                return;
            }

            //设定各个label的值
            lblName.Text = examinee.ExamineeName;
            lblSex.Text = examinee.Sex;
            lblExamineeId.Text = this.examineeId;
            lblCardType.Text = examinee.CardType;
            lblCardId.Text = examinee.CardID;
            lblCorp.Text = examinee.Corp;
            // Resetting to "" makes SetPhoto show the default head instead of the previous
            // examinee's photo.
            if (!string.IsNullOrEmpty(examinee.Photo))
            {
                photoName = examinee.Photo;
            }
            else
            {
                photoName = "";
            }
        }

        /// <summary>
        /// 设置科目和级别信息
        /// </summary>
        private void SetSubjectAndLevel()
        {
            // The arrangement lookup needs all three ids.
            if (string.IsNullOrEmpty(this.examineeId))
            {
                return;
            }

            //获取考生安排
            if (string.IsNullOrEmpty(this.roomId) || string.IsNullOrEmpty(roundId) || string.IsNullOrEmpty(examineeId))
            {
                return;
            }
            // The arrangement for this room, round and examinee supplies the subject id used to
            // look up the specialty and level names.
            Exam examInfo = this.ExamInfoLService.GetExaminee(this.roomId, this.roundId, this.examineeId);
            BusinessCommon.Models.SubjectInfo.SubjectInfo subjectInfo = CommonFile.SubjectInfoFile;
            if (examInfo == null || string.IsNullOrEmpty(examInfo.SubjectID) || subjectInfo == null)
            {
                return;
            }
            BusinessCommon.Models.SubjectInfo.Subject subject = subjectInfo.GetSubjectByID(examInfo.SubjectID);
            if (subject == null)
            {
                return;
            }
            lblSubject.Text = subject.SpecialtyName;
            lblLevel.Text = subject.LevelName;
        }

        /// <summary>
        /// 设置机构和试室信息
        /// </summary>
        private void SetRoomAndOrganization()
        {
            if (string.IsNullOrEmpty(this.roomId))
            {
                return;
            }

            RoomInfo roomInfo = CommonFile.RoomInfoFile;
            OrganizationInfo orgInfo = CommonFile.OrganizationInfoFile;

            if (roomInfo == null || orgInfo == null)
            {
                return;
            }
            Room room = roomInfo.GetRoomById(roomId);
            Organization org = orgInfo.GetOrganizationByRoomId(roomId);

            // All four values must be present; otherwise none of the round, room or organization
            // labels change. lblRound receives the raw round id.
            if (room == null || string.IsNullOrEmpty(room.RoomName) || org == null || string.IsNullOrEmpty(org.OrgName))
            {
                return;
            }

            this.lblRound.Text = this.roundId;
            lblRoom.Text = room.RoomName;
            lblOrganization.Text = org.OrgName;
        }

        /// <summary>
        /// 设置考生照片
        /// </summary>
        private void SetPhoto()
        {
            // There are three fallbacks to the default head: no photo name, a missing file, or an
            // image that fails to load.
            if (string.IsNullOrEmpty(this.photoName))
            {
                ptbPhoto.Image = Melroro.ExamClient.Properties.Resources.defaultHead;
                return;
            }
            string photoFile = photoPath + photoName;

            if (File.Exists(photoFile) == false)
            {
                ptbPhoto.Image = Melroro.ExamClient.Properties.Resources.defaultHead;
                return;
            }

            Image image = ImageUtil.GetImage(photoFile);

            if (image == null)
            {
                ptbPhoto.Image = Melroro.ExamClient.Properties.Resources.defaultHead;
                return;
            }
            // The photo is zoomed only when it is larger than the box in either dimension. For
            // example, 260x360 in a 130x180 box is zoomed, while 100x150 is centered at its
            // natural size.
            if (image.Size.Height > ptbPhoto.Size.Height || image.Size.Width > ptbPhoto.Size.Width)
            {
                ptbPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                ptbPhoto.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            ptbPhoto.Image = image;
        }

        /// <summary>
        /// 重新登录按钮
        /// </summary>
        private void lblRelogin_Click(object sender, EventArgs e)
        {
            string content = "您确定要重新登录吗？";
            if (DialogResult.OK == MessageBox.Show(content, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
            {
                this.MachineStateLService.Relogin();
            }
        }

        /// <summary>
        /// 根据屏幕分辨率定位控件，使windows窗体水平居中
        /// </summary>
        private void AlignCenter()
        {
            int controlWidth = this.pnlTop.Width;
            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            int screenWidth = r.Width;
            // delta is the left edge that centers pnlTop on the primary screen's working area. For
            // a screen width of 1280 and a panel width of 800, delta is 240; with Left at 128,
            // moveX is -112, so every panel shifts right by 112 and keeps its relative layout.
            int delta = (screenWidth - controlWidth) / 2;
            int moveX = this.pnlTop.Left - delta;
            pnlTop.Left -= moveX;
            pnlMachine.Left -= moveX;
            pnlInstruction.Left -= moveX;
            pnlInformation.Left -= moveX;
        }

        /// <summary>
        /// The V test is a separate if, not an else branch. Because keys holds a single value, at
        /// most one action runs.
        /// </summary>
        public void SetKeys(Keys keys)
        {
            if (keys == Keys.Left)
            {
                this.lblRelogin_Click(this, new EventArgs());
            }
            else if (keys == Keys.Right)
            {
                this.btnSubmit_Click(this, new EventArgs());
            }if (keys == Keys.V)
            {
                this.btnFlash_Click(this, new EventArgs());
            }
        }

        private void btnFlash_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the player closes, so the reference is non-null only while
            // it is showing.
            mediaForm = new MediaPlayerForm();
            mediaForm.ShowDialog();
            mediaForm = null;
        }

        private void UCWaiting_Leave(object sender, EventArgs e)
        {
            // Disposes the player only if the control loses focus while the player is still
            // referenced.
            if (mediaForm != null)
            {
                mediaForm.Dispose();
            }
        }
    }
}
