/*
 * Pop-up form that lists the questions of an optional-choice question type as numbered check boxes
 * beside read-only rich text, and lets the examinee keep exactly the required number of them. The
 * caller sets CurrentQuestionType and AnswerLService before showing the form, and Load then builds
 * the list through LoadQuestionList and LoadQuestion. Scroll and size events of the content panel
 * maintain isAllContentViewed. OK or Enter confirm only when the tick count matches and the
 * content has been scrolled to the end. Confirmation removes the unticked questions from the
 * question type and passes the change to the answer service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Services;
using Melroro.Framework.Core;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 选题界面
    /// </summary>
    public class QuestionChooseForm : DwPopupForm
    {
        /// <summary>
        /// 当前选择的题型
        /// </summary>
        private QuestionType currentQuestionType = null;

        /// <summary>
        /// 设置当前题型
        /// </summary>
        public QuestionType CurrentQuestionType
        {
            set { currentQuestionType = value; }
            get { return currentQuestionType; }
        }

        /// <summary>
        /// 选题个数
        /// </summary>
        private int selectCount = 0;

        /// <summary>
        /// 用于保存答题内容，自动同步
        /// </summary>
        private IAnswerService answerLService;

        /// <summary>
        /// Must be set before the selection is confirmed, because btnOK_Click writes the reduced
        /// question type through it.
        /// </summary>
        public IAnswerService AnswerLService
        {
            get { return answerLService; }
            set { answerLService = value; }
        }

        /// <summary>
        /// 滚动条误差位数
        /// </summary>
        private const int ScrollErrorRange = 20;

        /// <summary>
        /// 左边距
        /// </summary>
        private const int left = 10;

        /// <summary>
        /// 选中的个数
        /// </summary>
        private int checkedCount = 0;

        /// <summary>
        /// 判断页面是否加载
        /// </summary>
        private bool formShowed = false;

        /// <summary>
        /// 判断页面的内容是否已经看完
        /// </summary>
        private bool isAllContentViewed = false;

        /// <summary>
        /// Y position for the next question row inside pnlContent. LoadQuestionList resets it to 5,
        /// and LoadQuestion moves it past each row.
        /// </summary>
        private int locationY = 5;

        private System.ComponentModel.IContainer components = null;
        private DwPanel pnlContent;
        private DwPanel pnlBottom;
        private DwButton btnOK;
        private DwPanel pnlTop;
        private DwLabel lblInstruction;
        private DwLabel lblSelectCountInfo;
        private DwLabel lblInstruction1;

        /// <summary>
        /// 构造方法
        /// </summary>
        public QuestionChooseForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill panel is added to Controls before the Top and Bottom panels, so it takes the
        /// space left after those dock. The content panel's Scroll and SizeChanged events feed the
        /// scrolled-to-end check.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContent = new Melroro.Windows.Forms.DwPanel();
            this.pnlBottom = new Melroro.Windows.Forms.DwPanel();
            this.lblSelectCountInfo = new Melroro.Windows.Forms.DwLabel();
            this.btnOK = new Melroro.Windows.Forms.DwButton();
            this.pnlTop = new Melroro.Windows.Forms.DwPanel();
            this.lblInstruction1 = new Melroro.Windows.Forms.DwLabel();
            this.lblInstruction = new Melroro.Windows.Forms.DwLabel();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(207, 235, 246);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.EndColor = System.Drawing.Color.FromArgb(207, 235, 246);
            this.pnlContent.Location = new System.Drawing.Point(0, 64);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(751, 462);
            this.pnlContent.TabIndex = 0;
            this.pnlContent.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlContent_Scroll);
            this.pnlContent.SizeChanged += new System.EventHandler(this.pnlContent_SizeChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(207, 235, 246);
            this.pnlBottom.Controls.Add(this.lblSelectCountInfo);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 526);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(751, 49);
            this.pnlBottom.TabIndex = 1;
            // 
            // lblSelectCountInfo
            // 
            this.lblSelectCountInfo.AutoSize = true;
            this.lblSelectCountInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectCountInfo.Location = new System.Drawing.Point(13, 18);
            this.lblSelectCountInfo.Name = "lblSelectCountInfo";
            this.lblSelectCountInfo.Size = new System.Drawing.Size(0, 12);
            this.lblSelectCountInfo.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.BaseColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Location = new System.Drawing.Point(339, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 31);
            this.btnOK.Style = Melroro.Windows.Forms.ButtonStyle.Custom;
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确  定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(50, 167, 228);
            this.pnlTop.Controls.Add(this.lblInstruction1);
            this.pnlTop.Controls.Add(this.lblInstruction);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(751, 64);
            this.pnlTop.TabIndex = 2;
            // 
            // lblInstruction1
            // 
            this.lblInstruction1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblInstruction1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInstruction1.ForeColor = System.Drawing.Color.White;
            this.lblInstruction1.Location = new System.Drawing.Point(12, 32);
            this.lblInstruction1.Name = "lblInstruction1";
            this.lblInstruction1.Size = new System.Drawing.Size(727, 28);
            this.lblInstruction1.TabIndex = 0;
            this.lblInstruction1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInstruction
            // 
            this.lblInstruction.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblInstruction.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInstruction.ForeColor = System.Drawing.Color.White;
            this.lblInstruction.Location = new System.Drawing.Point(12, 4);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(727, 28);
            this.lblInstruction.TabIndex = 0;
            this.lblInstruction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QuestionChooseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 575);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "QuestionChooseForm";
            this.Text = "QuestionChooseForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuestionChooseForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuestionChooseForm_KeyDown);
            this.Load += new System.EventHandler(this.QuestionChooseForm_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 判断是否已经看完所有试题
        /// </summary>
        public bool IsAllContentViewed
        {
            get
            {
                return isAllContentViewed;
            }
            set
            {
                isAllContentViewed = value;
            }
        }


        /// <summary>
        /// 加载题目列表
        /// </summary>
        /// <param name="questionType"></param>
        public void LoadQuestionList(QuestionType questionType)
        {
            // These resets happen before validation, so a rejected question type leaves an empty
            // panel and a blank count label.
            pnlContent.Controls.Clear();
            locationY = 5;
            checkedCount = 0;
            lblSelectCountInfo.Text = "";
            if (questionType == null)
            {
                throw new BusinessException("题型对象为空");
            }
            // A type whose IsSelectAll is "1" offers no choice to make, so it is rejected here.
            if (questionType.IsSelectAll == "1")
            {
                throw new BusinessException("该题型不是选做题型，不能进行此操作");
            }
            // Parses into the selectCount field that btnOK_Click later compares against. With five
            // questions, a SelectCount of "3" passes the check below and "6" fails it.
            if (!int.TryParse(questionType.SelectCount, out selectCount))
            {
                throw new BusinessException("选做题的选做个数格式有误");
            }
            if (questionType.AnswerQuestionList == null)
            {
                throw new BusinessException("当前选做题型的答题列表为空");
            }
            if (questionType.AnswerQuestionList.Count < selectCount)
            {
                throw new BusinessException("当前选做题型的答题个数有误！");
            }
            currentQuestionType = questionType;
            int number = 0;
            foreach (BaseQuestion question in currentQuestionType.AnswerQuestionList)
            {
                LoadQuestion(question, number);
                number++;
            }
            // Layout is forced and the size handler is called directly because adding rows does
            // not resize the panel, yet the handler must still see whether a scrollbar appeared.
            pnlContent.PerformLayout();
            pnlContent_SizeChanged(pnlContent, EventArgs.Empty);
            pnlContent.Focus();
            this.SetQuestionInstruction();
        }

        private void SetQuestionInstruction()
        {
            if (this.currentQuestionType == null)
            {
                return;
            }
            int questionCount = 0;
            if (this.currentQuestionType.AnswerQuestionList != null)
            {
                questionCount = this.currentQuestionType.AnswerQuestionList.Count;
            }
            string selectCount = "0";
            // Falls back to "0" when SelectCount is empty. The text shows the raw string, not the
            // parsed number.
            if (!string.IsNullOrEmpty(this.currentQuestionType.SelectCount))
            {
                selectCount = this.currentQuestionType.SelectCount;
            }
            lblInstruction.Text = "本部分为" + this.currentQuestionType.QTName + "题型";
            lblInstruction1.Text = "总共有" + questionCount + "道题，必须从其中选择" + selectCount + "道题做答！";
        }

        /// <summary>
        /// 加载一道题目
        /// </summary>
        /// <param name="baseQuestion"></param>
        /// <param name="number"></param>
        private void LoadQuestion(BaseQuestion baseQuestion, int number)
        {
            DwCheckBox ckb = new DwCheckBox();
            ckb.AutoSize = true;
            ckb.BackColor = Color.Transparent;
            // SetKeys toggles a box when a key's name equals this text, so the label doubles as
            // its keyboard shortcut.
            ckb.Text = StringUtil.GetNumberChar(number);
            ckb.Location = new Point(left, locationY + 5);
            ckb.Font = new Font("宋体", 12, FontStyle.Bold);
            ckb.Tag = baseQuestion;
            ckb.Anchor = this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            ckb.CheckedChanged += OnCheckedChanged;
            DwRichTextBox rtbx = new DwRichTextBox();
            rtbx.Location = new Point(55, locationY);
            // Width comes from the primary screen because the form is maximized. On a 1920-pixel
            // working area the box is 1920 − 55 − 10 = 1855 pixels wide.
            int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            int availableW = screenWidth - rtbx.Location.X - left;
            rtbx.Width = availableW;
            rtbx.AutoHeight = true;
            rtbx.AutoWidth = true;
            rtbx.ReadOnly = true;
            rtbx.BackColor = Color.White;
            rtbx.BorderStyle = BorderStyle.None;
            rtbx.Rtf = baseQuestion.Theme;
            rtbx.ReadjustSize();
            // ReadjustSize may shrink the box to fit its content, so a narrower result is widened
            // back to the full row.
            if (rtbx.Width < availableW)
            {
                rtbx.Width = availableW;
                rtbx.Width = availableW;
            }
            pnlContent.Controls.Add(ckb);
            pnlContent.Controls.Add(rtbx);
            // Each row moves the cursor down by the box height plus 5. A first box of 40 pixels
            // becomes 43, so the next row starts at 5 + 43 + 5 = 53.
            rtbx.Height = rtbx.Height + 3;
            locationY += rtbx.Height + 5;
        }

        private void SetSelectCountInfo()
        {
            string msg = "当前选择了" + checkedCount + "道题";
            lblSelectCountInfo.Text = msg;
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            DwCheckBox ckb = sender as DwCheckBox;
            // The count only drives the label, since btnOK_Click recounts the boxes itself. The
            // count never drops below zero.
            if (ckb.Checked)
            {
                checkedCount++;
            }
            else
            {
                if (checkedCount > 0)
                {
                    checkedCount--;
                }
            }
            SetSelectCountInfo();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 and 0x104 are the Windows key-down and system-key-down messages. The key still
            // goes on to base processing afterwards.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                SetKeys(keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetKeys(Keys keys)
        {
            if (keys == Keys.Enter)
            {
                this.btnOK_Click(null, null);
                return;
            }
            foreach (Control control in pnlContent.Controls)
            {
                if (control is DwCheckBox)
                {
                    DwCheckBox ckb = control as DwCheckBox;
                    if (ckb.Text == keys.ToString())
                    {
                        ckb.Checked = !ckb.Checked;
                    }
                }
            }
        }

        private void AlignCenter()
        {
            int buttonWidth = this.btnOK.Width;
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            // Centers the button on the screen's working width, not the form's. On a 1920-pixel
            // area this gives (1920 − 73) / 2 = 923.
            int x = (rect.Width - buttonWidth) / 2;
            this.btnOK.Left = x;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int chosenCount = 0;
            List<BaseQuestion> questionList = new List<BaseQuestion>();
            // Ticks are recounted from each box's Checked state, and the question of every
            // unticked box is gathered for removal.
            foreach (Control control in pnlContent.Controls)
            {
                if (control is DwCheckBox)
                {
                    DwCheckBox ckb = control as DwCheckBox;
                    if (ckb.Checked)
                    {
                        chosenCount++;
                    }
                    else
                    {
                        BaseQuestion question = ckb.Tag as BaseQuestion;
                        if (question != null)
                        {
                            questionList.Add(question);
                        }
                    }
                }
            }
            // Checks run in this order: exact count, then scrolled to the end, then the
            // confirmation dialog. Failing any one leaves the form open with nothing changed.
            if (chosenCount != selectCount)
            {
                MessageBox.Show("当前题型必须选择" + selectCount + "道题,目前选择了" + chosenCount + "道题");
                return;
            }
            if (!isAllContentViewed)
            {
                MessageBox.Show("  当前选题试题还未看完，请下拉滚动条浏览完所有的内容！");
                return;
            }
            MessageForm messageForm = ApplicationContextManager.Get<MessageForm>("MessageForm");
            messageForm.Title = "选择信息";
            messageForm.Description = "当前选择了" + chosenCount + "道题，选择后不可修改，您确定要继续？";
            messageForm.SetTextStyle();
            if (messageForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // With five questions and three ticked, the two unticked ones are removed before the
            // service updates the type and its total count. Setting DialogResult then closes the
            // modal form.
            currentQuestionType.RemoveQuestions(questionList);
            this.AnswerLService.UpdateQuestionType(currentQuestionType);
            this.AnswerLService.UpdateTotalCount();
            DialogResult = DialogResult.OK;
        }

        private void QuestionChooseForm_Load(object sender, EventArgs e)
        {
            formShowed = true;
            AlignCenter();
            // LoadQuestionList throws when CurrentQuestionType is null, so the property has to be
            // assigned before the form is shown.
            LoadQuestionList(currentQuestionType);
        }

        private void QuestionChooseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(sender, e);
            }
        }

        private void QuestionChooseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            formShowed = false;
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        public void CloseDialog()
        {
            // Only a form that is currently shown gets a result, so the call has no effect after
            // closing. Ignore lets the caller tell a forced close from a confirmed choice.
            if (formShowed)
            {
                DialogResult = DialogResult.Ignore;
            }
        }

        private void pnlContent_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                return;

            }
            else
            {
                // The bottom counts as reached when the scroll position plus the visible height is
                // within 20 pixels of the content height. For example, 530 + 462 against 1000
                // differs by 8. Scrolling back up does not clear the flag.
                if (Math.Abs(e.NewValue + pnlContent.Height - pnlContent.DisplayRectangle.Height) <= ScrollErrorRange)
                {
                    this.isAllContentViewed = true;
                }
            }
        }

        private void pnlContent_SizeChanged(object sender, EventArgs e)
        {
            // Without a vertical scrollbar everything is visible, so the content counts as viewed.
            // When a scrollbar appears, the flag is cleared even if it was set earlier.
            if (pnlContent.VerticalScroll.Visible)
            {
                this.isAllContentViewed = false;
            }
            else
            {
                this.isAllContentViewed = true;
            }
        }
    }
}
