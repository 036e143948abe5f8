/*
 * Runs one examinee's answering session inside a split layout: question area on the left, question
 * picker on the right. The five services are injected through properties before Init, which fills
 * the header hooks and then calls LoadQuestion. LoadQuestion picks or creates an answer file,
 * starts the countdown and the 30-second save timer, and shows the first question. Every
 * navigation path (buttons, SetKeys, picker clicks) takes synchroObject, must pass
 * SaveQuestionAnswer, then moves via SetCurrentQuestion. The service's Submitting event stops the
 * timers, clears the UI and stores the last answer; worker-thread code reaches the UI through
 * sc.Send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Melroro.Framework;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Windows.Forms;
using System.Drawing;
using Melroro.BusinessCommon.Models.Files.RoundInfo;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using System.Threading;
using System.Timers;
using Melroro.BusinessCommon.Models.SubjectInfo;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.Framework.Core;
using System.Collections.Generic;
using AsynchronousCodeBlocks;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Common.Logging;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public partial class UCAnswerPanel : UserControl, IDisposable
    {

        #region 变量
        protected const string ImageTypeName = "img";

        /// <summary>
        /// examineeId and roundId are filled by SetMachineId. SetExaminee and SetSubject fall back
        /// to blank placeholders while an id they need is empty.
        /// </summary>
        protected string examineeId;
        protected string roomId;
        protected string roundId;
        /// <summary>
        /// Ensures the low-time warning is shown at most once. It is set only in the handler below
        /// and never cleared, not even by Clear.
        /// </summary>
        private bool hasShowTimeNotEnough;
        /// <summary>
        /// Position of the displayed question. ShowQuestion() and SetCurrentQuestion write these
        /// values before hosting a question control. ucChoosePanel1_ItemClick compares against them
        /// to treat a click on the current item as a no-op.
        /// </summary>
        protected int currentBaseNumber;
        protected int currentSubNumber;
        /// <summary>
        /// Unadjusted exam length taken from the round. It is kept so TimeChange can reapply a
        /// fresh adjustment to the base length instead of stacking it on an earlier one.
        /// </summary>
        private TimeSpan totalTime;

        /// <summary>
        /// Service backing fields. Most methods dereference them without a null check, so they must
        /// be assigned before Init or any button is used.
        /// </summary>
        private IExamInfoService examInfoLService;
        private IPaperService paperLService;
        private IAnswerService answerLService;
        private IMachineStateService machineStateLService;
        private IEncryptRoundPwdService encryptRoundPwdLService;
        /// <summary>
        /// synchroObject serialises the navigation handlers. loadQuestionObject stops two
        /// LoadQuestion bodies from interleaving.
        /// </summary>
        protected object synchroObject = new object();
        protected object loadQuestionObject = new object();
        /// <summary>
        /// Shared dialog instances from the application container. Every ShowMessage call
        /// overwrites their Title and Description, so only one message can be in use at a time.
        /// </summary>
        protected MessageForm messageForm;
        protected PictureForm pictureForm;
        /// <summary>
        /// ucBaseQuestion is the question control currently hosted in pnlQuestionContent, and
        /// SetKeys forwards unhandled keys to it. currentBaseQuestion is the model saved on
        /// navigation. It stays null until the first question is hosted and is reset after
        /// Submitting.
        /// </summary>
        protected UCBaseQuestion ucBaseQuestion;
        protected BaseQuestion currentBaseQuestion;
        /// <summary>
        /// Captured on the thread that constructs the control. Send runs the delegate there
        /// synchronously and blocks the caller until it finishes.
        /// </summary>
        protected SynchronizationContext sc = SynchronizationContext.Current;
        /// <summary>
        /// A System.Timers.Timer, so Elapsed arrives on a thread-pool thread rather than the UI
        /// thread.
        /// </summary>
        protected System.Timers.Timer timer1;

        protected static readonly ILog Log = LogManager.GetLogger(typeof(UCAnswerPanel));
        #endregion



        #region 属性
        /// <summary>
        /// Plain get/set wrappers. UCAnswerPanel_Load subscribes to events only on services already
        /// assigned at that point.
        /// </summary>
        public IExamInfoService ExamInfoLService
        {
            get { return examInfoLService; }
            set { examInfoLService = value; }
        }


        public IPaperService PaperLService
        {
            get { return paperLService; }
            set { paperLService = value; }
        }


        public IAnswerService AnswerLService
        {
            get { return answerLService; }
            set { answerLService = value; }
        }


        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }


        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get { return encryptRoundPwdLService; }
            set { encryptRoundPwdLService = value; }
        }
        #endregion
        #region 构造
        public UCAnswerPanel()
        {
            InitializeComponent();
            timer1 = new System.Timers.Timer();
            // Interval is in milliseconds: 30000 makes timer1_Tick persist the elapsed time every
            // 30 seconds. The timer is started only at the end of LoadProgress.
            timer1.Interval = 30000;
            timer1.Elapsed += new ElapsedEventHandler(timer1_Tick);
            // Stopping and disposing the timer on Disposed keeps ticks from reading ucTimeProcess1
            // after the control is gone. This covers callers that dispose through the class rather
            // than through IDisposable.
            this.Disposed += (s, e) =>
            {
                timer1.Stop();
                timer1.Dispose();
            };
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

            // Both dialogs are resolved by name from the container once and reused for the
            // control's lifetime.
            messageForm = ApplicationContextManager.Get<MessageForm>("MessageForm");
            pictureForm = ApplicationContextManager.Get<PictureForm>("PictureForm");
        }

        #endregion

        #region 方法

        /// <summary>
        /// 加载全部试题
        /// </summary>
        public virtual void LoadQuestion()
        {
            // The body is handed to waitableasync. UI work inside it goes through sc.Send, or
            // through the InvokeRequired checks in LoadProgress and ShowQuestion.
            new waitableasync(() =>
             {
                 lock (loadQuestionObject)
                 {
             try
             {
                         // pnlControl is disabled so no navigation button can fire while the paper
                         // is loading. The finally block re-enables it and closes the progress
                         // form even when a step throws.
                         ProgressForm.ShowProgress("正在加载试卷，请稍候...");
                        sc.Send((e) => { pnlControl.Enabled = false; }, null);
                        AnswerChooseForm answerChoseform =
                             ApplicationContextManager.Get<AnswerChooseForm>("AnswerChooseForm");
                         // The chooser is cleared first so entries from an earlier load do not
                         // show up in the list.
                         answerChoseform.Clear();
                         MSMachine machine = machineStateLService.GetMachine();
                         Dictionary<Models.Files.AnswerFile.AnswerFile, string> answerFileDic =
                       answerLService.GetAllAnswerFile();

                         Models.Files.AnswerFile.AnswerFile answerFile = null;

                        
                         // Choosing the answer file: with more than one, the user picks, and
                         // cancelling leaves answerFile null. With exactly one, it is taken as is.
                         // With none, answerFile stays null. For example, two files and a
                         // cancelled dialog lead to a fresh file from GenerateAnswerFile below.
                         if (answerFileDic.Count > 1)
                         {
                             answerChoseform.AddAnswerList(answerFileDic);
                             answerChoseform.TopMost = true;
                             if (answerChoseform.ShowDialog() == DialogResult.OK)
                             {
                                 answerFile = answerChoseform.SelectedAnswerFile;
                             }
                         }
                         if (answerFileDic.Count == 1)
                         {
                             // Takes the first key through a plain enumerator. With Count == 1
                             // this is the only entry.
                             System.Collections.ICollection ic = answerFileDic.Keys;
                             if (ic != null)
                             {
                                 System.Collections.IEnumerator en = ic.GetEnumerator();
                                 en.MoveNext();
                                 answerFile = en.Current as Models.Files.AnswerFile.AnswerFile;
                             }
                         }

                         // A missing or unsubmitted file needs the paper loaded and the answers
                         // rebuilt from that file before one is generated. A submitted file skips
                         // paper loading entirely.
                         if (answerFile == null ||
                            !string.Equals(answerFile.Submit, ((int)SubmitType.Yes).ToString()))
                         {
                             LoadPaper(machine);
                             paperLService.ConstructAnswer(answerFile);
                             if (answerFile == null)
                             {
                                 answerFile = paperLService.GenerateAnswerFile(machine.ExamineeID);
                             }
                         }
                         // Every path, submitted or not, saves the chosen file and updates the
                         // local copy before progress is loaded.
                         answerLService.SaveAnswerFile(answerFile);
                         answerLService.UpdateLocalFile(answerFile);

                         // Runs before the submitted check, so the countdown and timer1 start even
                         // for an already submitted file, just before Submit is called.
                         LoadProgress();

                         if (string.Equals(answerFile.Submit, ((int)SubmitType.Yes).ToString()))
                         {
                             machineStateLService.Submit();
                         }
                         else
                         {
                             messageForm.StartShowDialog();
                             ShowQuestion();
                         }
             }
            finally
            {
                ProgressForm.CloseProgress();
                                sc.Send((e) => { pnlControl.Enabled = true; }, null);
            }
                 }
            });
        }

        /// <summary>
        /// Empty here. An override can load the paper for the machine, and LoadQuestion calls it
        /// before ConstructAnswer.
        /// </summary>
        protected virtual void LoadPaper(MSMachine machine)
        {

        }

        protected virtual void ShowQuestion()
        {

            // Re-enters itself on the sc thread when called from the LoadQuestion worker.
            if (this.InvokeRequired)
            {
                sc.Send((e) => { ShowQuestion(); }, null);
                return;
            }

            // The paper description dialog comes first, then the picker is filled with the paper's
            // question types.
            messageForm.Title = "试卷描述";
            messageForm.Description = paperLService.GetPaperDescription();
            messageForm.SetTextStyle();
            messageForm.ShowDialog(MessageButtonStyle.OK);

            ucChoosePanel1.CurrentPaper = paperLService.GetCurrentPaper();
            ucChoosePanel1.LoadTypeList();

            BaseQuestion baseQuestion = paperLService.GetCurrentQuestion();
            QuestionNumber questionNumber = paperLService.CurrentNumber();

            if (baseQuestion == null)
            {
                throw new BusinessException("当前答题对象为空");
            }

            // The type introduction is shown only for the very first question. Resuming at base 3,
            // sub 2 skips it, because SetCurrentQuestion shows introductions on later type
            // changes.
            if (questionNumber.BaseNumber == 1 && questionNumber.SubNumber <= 1)
            {
                QuestionType type = paperLService.GetCurrentQuestionType();
                messageForm.Title = type.QTName;
                messageForm.Description = type.Description;
                messageForm.ShowDialog(MessageButtonStyle.OK);
            }
            baseQuestion.OnSeeing();
            currentBaseNumber = questionNumber.BaseNumber;
            currentSubNumber = questionNumber.SubNumber;

            // Persisting the position lets a reload resume at this question.
            answerLService.UpdateCurrentIndex(currentBaseNumber, currentSubNumber);

            ShowQuestion(baseQuestion);
        }

        /// <summary>
        /// A null question returns without touching the displayed control. Callers must update
        /// currentBaseNumber and currentSubNumber first, because they are copied onto the new
        /// control.
        /// </summary>
        protected void ShowQuestion(BaseQuestion baseQuestion)
        {

            if (baseQuestion == null)
            {
                return;
            }
            // Each type test is separate, not else-if. A question that matches more than one test
            // ends up with the control of the last match.
            if (baseQuestion is DanXuanQuestion)
            {
                UCDanXuan dx = new UCDanXuan();
                dx.DanXuanQuestion = (baseQuestion as DanXuanQuestion);
                ucBaseQuestion = dx;
            }
            if (baseQuestion is DuoXuanQuestion)
            {
                UCDuoXuan dx = new UCDuoXuan();
                dx.DuoXuanQuestion = (baseQuestion as DuoXuanQuestion);
                ucBaseQuestion = dx;
            }
            if (baseQuestion is AnLiQuestion)
            {
                UCAnLi dx = new UCAnLi();
                dx.AnLiQuestion = (baseQuestion as AnLiQuestion);
                ucBaseQuestion = dx;
            }
            if (baseQuestion is GongYongTiGanQuestion)
            {
                UCGongYongTiGan dx = new UCGongYongTiGan();
                dx.GongYongTiGanQuestion = (baseQuestion as GongYongTiGanQuestion);
                ucBaseQuestion = dx;
            }

            if (baseQuestion is DanXuanPeiWuQuestion)
            {
                UCDanXuanPeiWu dx = new UCDanXuanPeiWu();
                dx.DanXuanPeiWuQuestion = (baseQuestion as DanXuanPeiWuQuestion);
                ucBaseQuestion = dx;
            }

            if (baseQuestion is DuoXuanPeiWuQuestion)
            {
                UCDuoXuanPeiWu dx = new UCDuoXuanPeiWu();
                dx.DuoXuanPeiWuQuestion = (baseQuestion as DuoXuanPeiWuQuestion);
                ucBaseQuestion = dx;
            }
            if (ucBaseQuestion != null)
            {
                // The children are copied to an array and removed before disposal, so the loop
                // never walks the live collection while it changes.
                Control[] controlArr = new Control[pnlQuestionContent.Controls.Count];
                pnlQuestionContent.Controls.CopyTo(controlArr, 0);
                pnlQuestionContent.Controls.Clear();
                foreach (Control control in controlArr)
                {
                    control.Dispose();
                }
                ucBaseQuestion.Dock = DockStyle.Fill;
                pnlQuestionContent.Controls.Add(ucBaseQuestion);
                ucBaseQuestion.PictureForm = pictureForm; ;

                ucBaseQuestion.BaseNumber = currentBaseNumber;
                ucBaseQuestion.SubNumber = currentSubNumber;
                ucBaseQuestion.LoadTypeQuestion();
                currentBaseQuestion = baseQuestion;
                // Focus goes back to the panel because the previously focused control has just
                // been disposed.
                Focus();
            }
        }

        /// <summary>
        /// Re-enters itself on the sc thread when called from the LoadQuestion worker.
        /// </summary>
        protected virtual void LoadProgress()
        {
            if (this.InvokeRequired)
            {
                sc.Send((e) => { LoadProgress(); }, null);
                return;
            }

            RoundInfo roundInfoFile = CommonFile.RoundInfoFile;
            // The session cannot run without a round file and a machine that carries a RoundID.
            if (roundInfoFile == null || machineStateLService.GetMachine() == null ||
                string.IsNullOrEmpty(machineStateLService.GetMachine().RoundID))
            {
                throw new BusinessException("考生数据不存在！");
            }
            Round round = roundInfoFile.GetRoundById(machineStateLService.GetMachine().RoundID);

            // ExamTime is a whole number of minutes, and int.Parse throws on anything else. For
            // example, "120" with an adjustment of "00:10:00" gives a valid total of 02:10:00.
            int totalMinute = int.Parse(round.ExamTime);

            totalTime = TimeSpan.FromMinutes(totalMinute);

            string adjustTimeStr = answerLService.GetAdjustTime();
            TimeSpan adjustTime = default(TimeSpan);
            // An empty adjustment means zero. A non-empty string that fails to parse aborts the
            // load with a BusinessException.
            if (!string.IsNullOrEmpty(adjustTimeStr))
            {
                if (!TimeSpan.TryParse(adjustTimeStr, out adjustTime))
                {
                    throw new BusinessException("答卷调整时间的格式校验失败！");
                }
            }

            TimeSpan totalTimeValid = totalTime.Add(adjustTime);

            string timeUsedStr = answerLService.GetTimeUsed();

            TimeSpan timeUsed = default(TimeSpan);
            // There is no empty check here, and TryParse fails on null or empty strings, so the
            // time used must always be present in a parseable form.
            if (!TimeSpan.TryParse(timeUsedStr, out timeUsed))
            {
                throw new BusinessException("答题已用时的格式校验失败！");
            }

            // The countdown starts from the adjusted total with the stored time used. Totals of
            // 02:10:00 and 00:45:00 used leave 01:25:00 remaining.
            ucTimeProcess1.Start(totalTimeValid, timeUsed);
            
            UploadQuestionProcess();

            // The save timer starts last, so the first tick finds ucTimeProcess1 already running.
            timer1.Start();
            
        }

        /// <summary>
        /// Subscriptions are made on Load, so events raised earlier are missed, and a service
        /// assigned after Load is never subscribed.
        /// </summary>
        protected virtual void UCAnswerPanel_Load(object sender, EventArgs e)
        {
            if (answerLService != null)
            {
                answerLService.TimeChange += new EventHandler(TimeChange);
            }
            if (machineStateLService != null)
            {
                machineStateLService.Submitting += new EventHandler(Submitting);
            }
        }

        /// <summary>
        /// The header hooks run before LoadQuestion so the examinee and room details are in place
        /// while the paper loads.
        /// </summary>
        public virtual void Init()
        {
            Log.Debug("SetRoomRoundInfo begin");
            SetRoomRoundInfo();
            Log.Debug("SetRoomRoundInfo end");
            Log.Debug("SetExamineeInfo begin");
            SetExamineeInfo();
            Log.Debug("SetExamineeInfo end");
            Log.Debug("LoadQuestion begin");
            LoadQuestion();
            Log.Debug("LoadQuestion end");
        }

        /// <summary>
        /// Left and Right act like the previous and next buttons, and D2, D3 and D4 match the
        /// "(2)", "(3)" and "(4)" button captions. Each mapped key returns at once. Any other key
        /// is forwarded to the hosted question control, if there is one.
        /// </summary>
        public void SetKeys(Keys keys)
        {
            if (keys == Keys.Left)
            {
                lblPro_Click(this, new EventArgs());
                return;
            }
            if (keys == Keys.Right)
            {
                lblNext_Click(this, new EventArgs());
                return;
            }
            if (keys == Keys.D2)
            {
                lblCaculator_Click(this, new EventArgs());
                return;
            }
            if (keys == Keys.D3)
            {
                lblHelp_Click(this, new EventArgs());
                return;
            }
            if (keys == Keys.D4)
            {
                lblSubmit_Click(this, new EventArgs());
                return;
            }
            if (ucBaseQuestion != null)
            {
                ucBaseQuestion.SetKeys(keys);
            }
        }
        /// <summary>
        /// Empty hook; Init calls it before SetRoomRoundInfo returns and before LoadQuestion.
        /// </summary>
        protected virtual void SetExamineeInfo()
        {
            
        }

        /// <summary>
        /// Empty hook, called first in Init.
        /// </summary>
        protected virtual void SetRoomRoundInfo()
        {
            
        }

        protected virtual void SetMachineId()
        {
            MSMachine machine = machineStateLService.GetMachine();
            if (machine != null && !string.IsNullOrEmpty(machine.MachineID))
            {
                // The round trip through int.Parse drops leading zeros: "007" is shown as "7". A
                // non-numeric MachineID throws a FormatException.
                lblMachineId.Text = int.Parse(machine.MachineID).ToString();
                examineeId = machine.ExamineeID;
                roundId = machine.RoundID;
                
            }
        }

        /// <summary>
        /// Builds the examinee line and returns it without assigning it to a label. Missing data at
        /// any step gives the placeholder "姓名:   性别:   准考证号:  ", with a blank name and sex and an
        /// empty id.
        /// </summary>
        protected string SetExaminee()
        {
            string name = " ";
            string sex = " ";
            string id = "";
            if (string.IsNullOrEmpty(examineeId))
            {
                return ConExamineeStr(name, sex, id);
            }
            ExamineeInfo examineeInfo = CommonFile.ExamineeInfoFile;
            if (examineeInfo == null)
            {
                return ConExamineeStr(name, sex, id);
            }
            Examinee examinee = examineeInfo.GetExamineeByID(examineeId);
            if (examinee == null)
            {
                return ConExamineeStr(name, sex, id);
            }
            return ConExamineeStr(examinee.ExamineeName, examinee.Sex, examineeId);

        }



        private string ConExamineeStr(string name , string sex,string id)
        {
            string text = "";
            text += "姓名:" + name + "  ";
            text +=  "性别:" + sex + "  ";
            text +=  "准考证号:" + id + "  ";
            return text;
        }

        private string ConSubjectStr(string name)
        {
            return "报考专业:" + name + "  "; ;
        }

        /// <summary>
        /// Builds the subject line. It falls back to a blank name when an id is empty, the exam or
        /// its SubjectID is missing, the subject file is missing, or the subject is not found.
        /// </summary>
        protected string SetSubject()
        {
            string subjectName = " ";
            if (string.IsNullOrEmpty(examineeId))
            {
                return ConSubjectStr(subjectName);
            }

            if (string.IsNullOrEmpty(roomId)||string.IsNullOrEmpty(roundId)
                || string.IsNullOrEmpty(examineeId))
            {
                return ConSubjectStr(subjectName);
            }


            Exam exam = examInfoLService.GetExaminee(roomId, roundId, examineeId);
            SubjectInfo subjectInfoFile = CommonFile.SubjectInfoFile;

            if (exam == null || string.IsNullOrEmpty(exam.SubjectID) ||
                subjectInfoFile == null)
            {
                return ConSubjectStr(subjectName);
            }

            Subject subject = subjectInfoFile.GetSubjectByID(exam.SubjectID);

            if (subject == null)
            {
                return ConSubjectStr(subjectName);
            }

            return ConSubjectStr(subject.SpecialtyName);
        }


        /// <summary>
        /// Resolves the requested numbers into a question and its type, runs any type-change
        /// dialogs, and only then moves the current position. Cancelling either dialog returns
        /// before anything is changed.
        /// </summary>
        protected virtual void SetCurrentQuestion(int baseNumber, int subNumber)
        {
            try
            {
                QuestionType type = null;
                BaseQuestion baseQuestion = null;

                baseQuestion = paperLService.GetQuestionByNumber(baseNumber, subNumber, out type);
                // When the type changes, its introduction is shown. Cancelling keeps the user on
                // the current question.
                if (paperLService.IsQuestionTypeChange(type))
                {
                    messageForm.Title = type.QTName;
                    messageForm.Description = type.Description;
                    if (messageForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // A type whose IsSelectAll is not "1" lets the user pick a subset. With 5
                    // questions and SelectCount "3", the chooser opens. With exactly 3, it is
                    // skipped.
                    if (type.IsSelectAll != "1")
                    {
                        int count = 0;
                        if (!int.TryParse(type.SelectCount, out count))
                        {
                            System.Windows.Forms.MessageBox.Show("选做题的选做个数格式有误");
                            return;
                        }
                        if (type.AnswerQuestionList != null && type.AnswerQuestionList.Count > count)
                        {
                            QuestionChooseForm questionChooseForm = ApplicationContextManager.Get<QuestionChooseForm>("QuestionChooseForm");
                            questionChooseForm.CurrentQuestionType = type;

                            if (questionChooseForm.ShowDialog() != DialogResult.OK)
                            {
                                this.Focus();
                                return;
                            }
                            this.Focus();
                            ucChoosePanel1.LoadTypeList();

                            // After a choice is made, the jump goes to the first base question of
                            // the type and the requested numbers are replaced.
                            QuestionNumber num = paperLService.GetQuestionTypeFirstBaseQuestion(type, out baseQuestion);
                            baseNumber = num.BaseNumber;
                            subNumber = num.SubNumber;

                        }
                    }
                }

                currentBaseNumber = baseNumber;
                currentSubNumber = subNumber;

                // The previous current question is cleared before the new one is set on the paper
                // service.
                paperLService.ClearCurrent();

                paperLService.SetCurrentQuestion(type, baseQuestion, subNumber);

                answerLService.UpdateCurrentIndex(currentBaseNumber, currentSubNumber);

                ShowQuestion(baseQuestion);

                
                
            }
            catch (BusinessException ex)
            {
                ShowMessage("提示", "    " + ex.Message);
            }
            
        }

        /// <summary>
        /// Validations run in order: content fully scrolled, a question present, a current type
        /// present, CheckForSave on the active sub-question, and all images viewed. The answer is
        /// stored only when every check passes, and false makes the caller stay on the question. A
        /// null question always returns false, so navigation does nothing until a question is
        /// shown.
        /// </summary>
        protected virtual bool SaveQuestionAnswer(BaseQuestion baseQuestion)
        {

            if (ucBaseQuestion != null && !ucBaseQuestion.IsAllContentViewed)
            {
                ShowMessage("提示", "    当前试题还未看完，请下拉滚动条浏览完所有的内容！");
                return false;
            }

            if (baseQuestion == null)
            {
                return false;
            }
            QuestionType type = paperLService.GetCurrentQuestionType();

            if (type == null)
            {
                throw new BusinessException("当前题型为空");
            }

            BaseQuestion currentQuestion = GetCurrentQuestion(baseQuestion);

            try
            {
                // The type is attached to the question before CheckForSave runs. Its
                // BusinessException becomes a message rather than an error.
                currentQuestion.ParentType = type;
                currentQuestion.CheckForSave();
            }
            catch (BusinessException ex)
            {
                ShowMessage("提示", "    " + ex.Message);
                return false;
            }

            // Images must be viewed on both the active sub-question and its parent question.
            if (!currentQuestion.IsAllImageViewed() || !baseQuestion.IsAllImageViewed())
            {
                ShowMessage("提示", "    请先查看本题图片!");
                return false;
            }

            // The time is stored without uploading here. The upload variant is used by timer1_Tick
            // and Submitting.
            TimeSpan used = ucTimeProcess1.TimeUsed;
            answerLService.UpdateUsedTimeWithNoUpload(used);

            answerLService.SaveQuestionAnswer(baseQuestion);

            baseQuestion.OnAnswedChanged();

            UploadQuestionProcess();

            return true;
        }

        /// <summary>
        /// Fixed to left-aligned text and a single OK button. The overloads below let the caller
        /// choose alignment, buttons and the default button.
        /// </summary>
        protected DialogResult ShowMessage(string title, string description)
        {
            messageForm.Title = title;
            messageForm.Description = description;
            messageForm.SetTextStyle(HorizontalAlignment.Left);
            return messageForm.ShowDialog(MessageButtonStyle.OK);
        }
        protected DialogResult ShowMessage(string title, string description, HorizontalAlignment textAlignment,MessageButtonStyle messageButtonStyle)
        {
            messageForm.Title = title;
            messageForm.Description = description;
            messageForm.SetTextStyle(textAlignment);
            return messageForm.ShowDialog(messageButtonStyle);
        }
        protected DialogResult ShowMessage(string title, string description, HorizontalAlignment textAlignment, MessageButtonStyle messageButtonStyle, DefaultMessageButton defaultMessagButton)
        {
            messageForm.Title = title;
            messageForm.Description = description;
            messageForm.SetTextStyle(textAlignment);
            return messageForm.ShowDialog(messageButtonStyle, defaultMessagButton);
        }

        /// <summary>
        /// Refreshes the progress bar from four answer-service counts: total and answered, for both
        /// all questions and base questions. It is called after loading and after each successful
        /// save.
        /// </summary>
        protected virtual void UploadQuestionProcess()
        {
            int paperCount = answerLService.GetTotalCount();
            int answerCount = answerLService.GetAnswerCount();

            int paperBaseCount = answerLService.GetBaseTotalCount();
            int answerBaseCount = answerLService.GetBaseAnswerCount();

            ucQuestionProcess1.UpdateCurrentQuestion(paperBaseCount, paperCount, answerBaseCount, answerCount);
        }

        /// <summary>
        /// Two confirmations, both defaulting to Cancel, stand before Submit. The first one lists
        /// unanswered questions when the paper service reports any.
        /// </summary>
        protected virtual void lblSubmit_Click(object sender, EventArgs e)
        {

            string noAnswedBaseQuestion = paperLService.GetNoAnswedList();
            string description = "";
            if (!string.IsNullOrEmpty(noAnswedBaseQuestion))
            {
                description = "    您还存在未答完的试题：\n    " + noAnswedBaseQuestion + "\n\n\n    交卷以后不能再继续答题，您确定要交卷吗？";
            }
            else
            {
                description = "    交卷以后不能再继续答题，您确定要交卷吗？";
            }
            if (ShowMessage("提示", description, HorizontalAlignment.Left, MessageButtonStyle.Cancel, DefaultMessageButton.Cancel) != DialogResult.OK)
            {
                return;
            }
            if (ShowMessage("提示", "    您确定要交卷吗？", HorizontalAlignment.Left, MessageButtonStyle.Cancel, DefaultMessageButton.Cancel) == DialogResult.OK)
            {
                machineStateLService.Submit();
            } 
        }

        /// <summary>
        /// The adjustment is re-read and applied to the unadjusted totalTime, so repeated changes
        /// replace each other rather than add up.
        /// </summary>
        private void TimeChange(object sender,EventArgs e)
        {
            string adjustTimeStr = answerLService.GetAdjustTime();
            ucTimeProcess1.UpdateTime(totalTime, adjustTimeStr);

        }

        /// <summary>
        /// Saving must succeed before moving. OnSeeing then runs on whatever question is current:
        /// the new one, or the same one if the move was cancelled or Next returned null. A null
        /// from Next means the end of the paper.
        /// </summary>
        protected virtual void lblNext_Click(object sender, EventArgs e)
        {

            lock (synchroObject)
            {
                
                if (!SaveQuestionAnswer(currentBaseQuestion))
                {
                    return;
                }
                
                QuestionNumber questionNumber = paperLService.Next();               

                if (questionNumber != null)
                {
                    SetCurrentQuestion(questionNumber.BaseNumber, questionNumber.SubNumber);
                }

                if (currentBaseQuestion != null)
                {
                    currentBaseQuestion.OnSeeing();
                }

                if (questionNumber == null)
                {
                    OnLastQuestion();
                }
            }
        }

        /// <summary>
        /// Same steps as lblNext_Click. When Previous returns null, the current question stays and
        /// no end message is shown.
        /// </summary>
        protected virtual void lblPro_Click(object sender, EventArgs e)
        {

            lock (synchroObject)
            {
                if (!SaveQuestionAnswer(currentBaseQuestion))
                {
                    return;
                }
                QuestionNumber questionNumber = paperLService.Previous();
                if (questionNumber != null)
                {
                    SetCurrentQuestion(questionNumber.BaseNumber, questionNumber.SubNumber);
                }
                if (currentBaseQuestion != null)
                {
                    currentBaseQuestion.OnSeeing();
                }
            }
        }

        /// <summary>
        /// Ignored when nothing is shown yet. Clicking the current item only re-marks it as seen,
        /// with no save check. Any other item needs a successful save first.
        /// </summary>
        protected virtual void ucChoosePanel1_ItemClick(int baseNumber, int subNumber)
        {

            lock (synchroObject)
            {
                if (currentBaseQuestion == null)
                {
                    return;
                }
                if (baseNumber == currentBaseNumber && subNumber == currentSubNumber)
                {
                    if (currentBaseQuestion != null)
                    {
                        currentBaseQuestion.OnSeeing();
                    }
                    return;
                }
                if (!SaveQuestionAnswer(currentBaseQuestion))
                {
                    return;
                }

                SetCurrentQuestion(baseNumber, subNumber);
                if (currentBaseQuestion != null)
                {
                    currentBaseQuestion.OnSeeing();
                }
            }
        }

        /// <summary>
        /// Virtual so a derived panel can replace the end-of-paper message.
        /// </summary>
        protected virtual void OnLastQuestion()
        {
            ShowMessage("提示", "本题已经是试卷的最后一题，如果您已经答完，请点击“交卷”。");
        }

        private void lblCaculator_Click(object sender, EventArgs e)
        {

            CalculatorForm calculator = ApplicationContextManager.Get<CalculatorForm>("CalculatorForm");
            if (calculator != null)
            {
                calculator.ShowDialog();
            }
        }

        /// <summary>
        /// The help text is an embedded RTF resource, and the stream is closed once loaded. The
        /// current question type's description is appended when there is a type.
        /// </summary>
        protected virtual void lblHelp_Click(object sender, EventArgs e)
        {
            if (messageForm == null)
            {
                return;
            }
            messageForm.Title = "帮助";
            using (Stream stream = Assembly.GetAssembly(typeof(CommonFile)).GetManifestResourceStream("Melroro.BusinessCommon.shuoming.rtf"))
            {
                messageForm.LoadRtfDescription(stream);
            }
            QuestionType type = paperLService.GetCurrentQuestionType();
            if (type != null)
            {
                messageForm.AppendQuestionTypeDescription(type.Description);
            }
            messageForm.ShowDialog(MessageButtonStyle.OK);
        }

        /// <summary>
        /// Runs on a thread-pool thread every 30 seconds and persists the elapsed time through the
        /// uploading variant.
        /// </summary>
        private void timer1_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            TimeSpan timeUsed = ucTimeProcess1.TimeUsed;
            answerLService.UpdateUsedTime(timeUsed);
        }

        /// <summary>
        /// When the countdown reaches zero, the paper is submitted with no confirmation.
        /// </summary>
        protected virtual void ucTimeProcess1_TimeOutHander(object sender, EventArgs e)
        {
            machineStateLService.Submit();
        }

        private void ucTimeProcess1_TimeNotEnoughHandler(object sender, EventArgs e)
        {
            if(!hasShowTimeNotEnough)
            {
                hasShowTimeNotEnough = true;
                System.Windows.Forms.MessageBox.Show("剩余时间不足5分钟！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// For a question with sub-questions, this returns the active sub-question if one is set,
        /// otherwise the parent. A plain question is returned unchanged.
        /// </summary>
        protected BaseQuestion GetCurrentQuestion(BaseQuestion baseQuestion)
        {
            BaseQuestion question = baseQuestion;

            if (baseQuestion is BaseWithSubQuestion)
            {
                BaseWithSubQuestion b = baseQuestion as BaseWithSubQuestion;
                if (b.CurrentSubQuestion != null)
                {
                    question = b.CurrentSubQuestion;
                }
            }
            return question;
        }

        /// <summary>
        /// Resets only the visible state and closes open dialogs. It neither stops the timers nor
        /// resets the current numbers, so Submitting stops the timers before calling it.
        /// </summary>
        public virtual void Clear()
        {
            ucChoosePanel1.Clear();
            pnlQuestionContent.Controls.Clear();
            ucQuestionProcess1.Clear();
            ucTimeProcess1.Clear();
            lblRoom.Text = "";
            lblExaminee.Text = "";
            messageForm.CloseDialog();
            pictureForm.CloseDialog();
            if(ucBaseQuestion!=null)
            {
                ucBaseQuestion.CloseDialog();
            }

        }

        /// <summary>
        /// Re-enters on the sc thread when raised elsewhere. The timers stop first so no further
        /// tick overwrites the final used time.
        /// </summary>
        public void Submitting(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                sc.Send((i) => { Submitting(sender,e); }, null);
                return;
            }


            timer1.Stop();
            ucTimeProcess1.Stop();
            TimeSpan timeUsed = ucTimeProcess1.TimeUsed;
            answerLService.UpdateUsedTime(timeUsed);
            Clear();
            // The last answer is stored directly, without SaveQuestionAnswer's checks. A null type
            // skips the save, and currentBaseQuestion is cleared only when the save completes.
            // Exceptions are caught here and not rethrown.
            if (currentBaseQuestion != null)
            {
                try
                {
                    QuestionType type = paperLService.GetCurrentQuestionType();

                    if (type == null)
                    {
                        return;
                    }
                    BaseQuestion currentQuestion = GetCurrentQuestion(currentBaseQuestion);

                    answerLService.SaveQuestionAnswer(currentBaseQuestion);

                    currentBaseQuestion.OnAnswedChanged();

                    UploadQuestionProcess();
                    currentBaseQuestion = null; 
                }
                catch
                { 
                }
            }
        }

        /// <summary>
        /// Below 750 px, the buttons are spread evenly. With the designer widths
        /// 114+110+106+106+106 = 542 and a 700 px panel, pw = 158 / 10 = 15, so btnPro sits at x =
        /// 15 and each later button starts 30 px after the previous one's right edge. At 750 px or
        /// more, the designer positions are kept.
        /// </summary>
        private void pnlControl_SizeChanged(object sender, EventArgs e)
        {
            int buttonWidth = btnPro.Width + btnNext.Width + btnCaculator.Width + btnHelp.Width + btnSubmit.Width;
            int panelWidth = pnlControl.Width;
            if (panelWidth < 750)
            {
                int pw = (panelWidth - buttonWidth) / 10;
                btnPro.Location = new Point(pw,
                    btnPro.Location.Y);
                btnNext.Location = new Point(btnPro.Right + 2 * pw,
                    btnNext.Location.Y);
                btnCaculator.Location = new Point(btnNext.Right + 2 * pw,
                    btnCaculator.Location.Y);
                btnHelp.Location = new Point(btnCaculator.Right + 2 * pw,
                    btnHelp.Location.Y);
                btnSubmit.Location = new Point(btnHelp.Right + 2 * pw,
                    btnSubmit.Location.Y);

                

            }
            // When the progress panel is narrower than both bars together (345 + 345 = 690), each
            // bar takes half. A 600 px panel gives two 300 px bars, the second at x = 300.
            int progressButtonWidth = ucTimeProcess1.Width + ucQuestionProcess1.Width;
            int progressPanelWidth = pnlProgress.Width;
            if (progressPanelWidth < progressButtonWidth)
            {
                ucTimeProcess1.Location = new Point(0, ucTimeProcess1.Top);
                ucTimeProcess1.Width = progressPanelWidth / 2;
                ucQuestionProcess1.Location = new Point(progressPanelWidth / 2,
                    ucTimeProcess1.Top);
                ucQuestionProcess1.Width = progressPanelWidth / 2;
            }
            
        }

        /// <summary>
        /// An explicit reimplementation, reached only through an IDisposable reference. It stops
        /// the timer before the normal component disposal runs.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (timer1 != null)
            {
                timer1.Stop();
                timer1.Dispose();
            }
            this.Dispose();
        }

        /// <summary>
        /// Caps the room label 30 px short of the seat caption. Long room text is then cut with an
        /// ellipsis instead of overlapping it: with lblMachine at x = 735, the maximum width is
        /// 705.
        /// </summary>
        private void pnlTop_SizeChanged(object sender, EventArgs e)
        {
            
            lblRoom.MaximumSize = new Size(lblMachine.Left - 30, lblMachine.Height);
            lblRoom.AutoEllipsis = true;
            
        }

        #endregion
    }
}
