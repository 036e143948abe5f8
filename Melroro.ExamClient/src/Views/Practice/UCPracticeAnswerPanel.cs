/*
 * Answer panel for practice mode. It builds on the exam-client answer panel, whose LoadPaper
 * decrypts the exam password before the paper is loaded. On load it reads the machine state, loads
 * the paper, and saves a freshly generated answer file for the machine's examinee. It then shows
 * the prompt dialog, the current question and the progress. Navigation, saving and selection are
 * left to the base panel. Submitting asks for confirmation twice before handing over to the
 * machine state service.
 */
using System;
using System.Windows.Forms;
using Melroro.ExamClient.Global;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using System.ComponentModel;
using Melroro.Framework.Core;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Views.Examing;

namespace Melroro.ExamClient.Views.Practice
{
    [ToolboxItem(false)]
    [DesignerCategory("Generic")]
    public class UCPracticeAnswerPanel : UCAnswerPanel
    {
        public UCPracticeAnswerPanel()
        {
            InitializeComponent();
        }

        protected override void UCAnswerPanel_Load(Object sender, EventArgs e)
        {
            base.UCAnswerPanel_Load(sender, e);
        }

        public override void LoadQuestion()
        {
            // The same machine object feeds both LoadPaper, which reads its ExamPwd, and the
            // answer file, which is keyed by its ExamineeID.
            MSMachine machine = MachineStateLService.GetMachine();
            this.LoadPaper(machine);

            //显示考试界面提示信息
            this.PaperLService.ConstructAnswer(null);
            AnswerFile answer = this.PaperLService.GenerateAnswerFile(machine.ExamineeID);
            this.AnswerLService.SaveAnswerFile(answer);

            this.messageForm.StartShowDialog();
            this.ShowQuestion();
            this.LoadProgress();
        }

        #region Protected Methods

        /// <summary>
        /// These overrides only call the base implementation, so practice mode moves between, saves
        /// and selects questions exactly as the base panel does.
        /// </summary>
        protected override void lblNext_Click(Object sender, EventArgs e)
        {
            base.lblNext_Click(sender, e);
        }

        protected override void lblPro_Click(Object sender, EventArgs e)
        {
            base.lblPro_Click(sender, e);
        }

        protected override void ucChoosePanel1_ItemClick(Int32 baseNumber, Int32 subNumber)
        {
            base.ucChoosePanel1_ItemClick(baseNumber, subNumber);
        }

        protected override Boolean SaveQuestionAnswer(BaseQuestion baseQuestion)
        {
            return base.SaveQuestionAnswer(baseQuestion);
        }

        protected override void SetCurrentQuestion(Int32 baseNumber, Int32 subNumber)
        {
            base.SetCurrentQuestion(baseNumber, subNumber);
        }

        #endregion 内部方法

        #region Override 事件

        protected override void lblSubmit_Click(Object sender, EventArgs e)
        {
            // A null or empty list means nothing is reported as unanswered, and only the short
            // warning is shown; otherwise the list is embedded in the first prompt.
            String noAnswedStr = this.PaperLService.GetNoAnswedList();
            String tip = "";
            if (!String.IsNullOrEmpty(noAnswedStr))
            {
                tip = "    您还存在未答完的试题：\n    " + noAnswedStr + "\n\n\n    交卷以后不能再继续答题，您确定要交卷吗？";
            }
            else
            {
                tip = "    交卷以后不能再继续答题，您确定要交卷吗？";
            }

            // Both prompts make the second button the default, and any result other than OK
            // aborts, so submission takes two explicit confirmations.
            if (ShowMessage("提示", tip, HorizontalAlignment.Left, MessageButtonStyle.OKAndCancelButton, DefaultMessageButton.SecondButton) != DialogResult.OK)
            {
                return;
            }

            if (ShowMessage("提示", "    您确定要交卷吗？", HorizontalAlignment.Left, MessageButtonStyle.OKAndCancelButton, DefaultMessageButton.SecondButton) != DialogResult.OK)
            {
                return;
            }
            // Reached only after both prompts returned OK.
            this.MachineStateLService.Submit();//交卷处理
        }

        #endregion

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base.Dispose still runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
