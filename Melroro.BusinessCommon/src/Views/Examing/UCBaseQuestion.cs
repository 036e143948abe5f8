/*
 * Builds an exam question view as a scrollable white panel by stacking child controls from top to
 * bottom. The protected cursor locationY is advanced by AddControl, AddPictureButton and the
 * option loaders, so a subclass's LoadTypeQuestion must call them in display order. Setting
 * RefList filters the picture references into ImageList, and the picture button opens the shared
 * PictureForm as a modal dialog for the question stored in its Tag. The scroll and resize handlers
 * keep IsAllContentViewed in line with whether the bottom of the content has been seen.
 * UCDanXuanPeiWu fills the panel from a DanXuanPeiWuQuestion, maps key presses to its options and
 * marks the current sub-question answered when an option's check changes.
 */
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Properties;
using Melroro.Common.Util;
using Melroro.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public class UCBaseQuestion : UserControl
    {
        /// <summary>
        /// "题干"
        /// </summary>
        private const String ThemeName = "题干";
        /// <summary>
        /// "提示"
        /// </summary>
        private const String PromptName = "提示";
        /// <summary>
        /// "题问"
        /// </summary>
        private const String QuestionName = "题问";
        /// <summary>
        /// Vertical gap in pixels added after each option, after the empty option and after the
        /// picture button.
        /// </summary>
        private const int optionSpace = 10;
        /// <summary>
        /// Left indent for options and the picture button; titles start at titleLeft instead.
        /// </summary>
        private const int optionLeft = 40;
        private const int titleLeft = 0;
        /// <summary>
        /// Tolerance in pixels when UCBaseQuestion_Scroll decides the view has reached the bottom.
        /// </summary>
        private const int ScrollErrorRange = 20;
        private IContainer components;
        /// <summary>
        /// Y position where the next child control goes. It starts at 0 and is not reset in this
        /// class, so loading twice stacks the new controls below the old ones.
        /// </summary>
        protected int locationY;
        private int baseNumber;
        private int subNumber;
        protected DwButton pictureButton;
        private List<Ref> refList;
        private List<Ref> imageList;
        private PictureForm pictureForm;
        private bool isAllContentViewed = false;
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCBaseQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UCBaseQuestion";
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.UCBaseQuestion_Scroll);
            this.SizeChanged += new System.EventHandler(this.UCBaseQuestion_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        public int BaseNumber
        {
            get { return baseNumber; }
            set { baseNumber = value; }
        }

        public int SubNumber
        {
            get { return subNumber; }
            set { subNumber = value; }
        }
        /// <summary>
        /// 获取或设置图片列表
        /// </summary>
        public List<Ref> RefList
        {
            get { return refList; }
            set
            {
                // Rebuilding here keeps ImageList in step with RefList; assigning null leaves the
                // previous ImageList unchanged, because CreateImageList returns early.
                refList = value;
                CreateImageList();
            }
        }
        /// <summary>
        /// 获取或设置图片列表
        /// </summary>
        public List<Ref> ImageList
        {
            get { return imageList; }
            // Assigning directly skips the "img" filtering done by CreateImageList.
            set { imageList = value; }
        }
        /// <summary>
        /// 获取或设置图片Form
        /// </summary>
        public PictureForm PictureForm
        {
            get { return pictureForm; }
            set { pictureForm = value; }
        }

        /// <summary>
        /// 获取或设置一当前对话框内容是否已经全部看过(作答)
        /// </summary>
        public bool IsAllContentViewed
        {
            get { return isAllContentViewed; }
            set { isAllContentViewed = value; }
        }

        private Color titleColor = Color.FromArgb(231, 244, 250);

        public UCBaseQuestion()
            : base()
        {
            InitializeComponent();
        }

        public bool HavePictures
        {
            get
            {
                // Reflects only whether AddPictureButton has created a button, not the contents of
                // ImageList.
                if (pictureButton == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 创建图片列表
        /// </summary>
        protected virtual void CreateImageList()
        {
            // Replaces imageList with the refs whose Type equals "img" exactly; the comparison is
            // case-sensitive.
            if (refList == null)
            {
                return;
            }
            imageList = new List<Ref>();
            foreach (Ref re in refList)
            {
                if (re.Type == "img")
                {
                    imageList.Add(re);
                }
            }
        }
        /// <summary>
        /// 创建图片Button
        /// </summary>
        protected virtual void CreatePictureButton()
        {
            // Each call makes a new button and points the field at it. The Location set here is
            // overwritten by AddPictureButton, and the later Width and Height replace Size, giving
            // 107 by 30.
            pictureButton = new DwButton();
            pictureButton.Font = new Font("宋体", 9f);
            pictureButton.Location = new System.Drawing.Point(153, 98);
            pictureButton.Name = "dwButton1";
            pictureButton.Size = new System.Drawing.Size(75, 23);
            pictureButton.Style = ButtonStyle.ImageAndText;
            pictureButton.TabIndex = 0;
            pictureButton.Text = " 看 图";
            pictureButton.Image = Resource.seeImage;
            pictureButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pictureButton.Width = 107;
            pictureButton.Height = 30;
            pictureButton.TipText = null;
            pictureButton.UseVisualStyleBackColor = true;
            pictureButton.Click += new System.EventHandler(PictureButton_Click);
        }
        protected virtual void AddPictureButton(BaseQuestion baseQuestion)
        {
            // No button is added when the question has no Ref entries, so HavePictures stays false
            // for it.
            if (baseQuestion == null || ArrayUtil.IsNullOrEmpty(baseQuestion.Ref))
            {
                return;
            }
            CreatePictureButton();

            // The click handler reads the question back from Tag and passes it to the picture
            // form.
            pictureButton.Tag = baseQuestion;
            // Example: with locationY at 100 the button sits at y 105, and the cursor then moves
            // to 100 + 30 + 10 = 140.
            pictureButton.Location = new Point(optionLeft, locationY + 5);

            this.Controls.Add(pictureButton);
            locationY = locationY + pictureButton.Height + optionSpace;
        }
        protected virtual void PictureButton_Click(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            var btn = sender as Button;
            // Opens only when a form has been assigned and is not already showing; ShowDialog
            // blocks until the user closes it.
            if (pictureForm != null && !pictureForm.Visible)
            {
                pictureForm.CurrentBaseQuestion = btn.Tag as BaseQuestion;
                pictureForm.Init();
                pictureForm.WindowState = FormWindowState.Normal;
                pictureForm.ShowDialog();
            }
        }

        public virtual void LoadTypeQuestion()
        {

        }
        protected virtual void LoadTitle(string title, string content, bool isNullable)
        {
            // Empty content skips the title unless isNullable is true, in which case the title is
            // shown with empty content.
            if (string.IsNullOrEmpty(content) && !isNullable)
            {
                return;
            }
            var ucTitle = new UCQuestionTitle();
            ucTitle.TitleContent = content;
            ucTitle.Title = title;
            AddControl(titleLeft, ucTitle);
            // Set after AddControl because AddControl makes every added control transparent.
            ucTitle.BackColor = titleColor;
        }
        protected virtual void LoadPeiWuTheme(string title, List<Answer> answerList)
        {
            if (answerList == null)
            {
                return;
            }
            var ucTitle = new UCPeiwuTheme();
            ucTitle.AnswerList = answerList;
            ucTitle.Title = title;
            AddControl(titleLeft, ucTitle);
            ucTitle.BackColor = titleColor;
        }
        protected virtual void LoadOption(List<Answer> answerList)
        {
            if (ArrayUtil.IsNullOrEmpty(answerList))
            {
                return;
            }
            // Puts an extra 5 pixels between the preceding content and the first option.
            locationY += 5;
            int i = 0;
            foreach (Answer a in answerList)
            {
                UCOption ucOption = new UCOption();
                // The option label comes from the zero-based position of the answer in the list.
                ucOption.OptionNumber = StringUtil.GetNumberChar(i);
                ucOption.OptionContent = a.Value;
                ucOption.AnswerID = a.AID;
                AddControl(optionLeft, ucOption);
                i++;
                // AddControl has already moved the cursor to the option's bottom. Example: an
                // option 20 pixels tall placed at y 105 ends at 125, so the next option goes at
                // 135.
                locationY += optionSpace;
            }
        }
        protected virtual void LoadSingleOption(List<Answer> answerList)
        {
            if (ArrayUtil.IsNullOrEmpty(answerList))
            {
                return;
            }
            locationY += 5;
            int i = 0;
            foreach (Answer a in answerList)
            {
                UCSingleOption ucOption = new UCSingleOption();
                // Every check change is routed through OptionCheck_Changed to the
                // OnOptionCheckChanged hook.
                ucOption.CheckChangedHander += new EventHandler(OptionCheck_Changed);
                ucOption.OptionNumber = StringUtil.GetNumberChar(i);
                ucOption.OptionContent = a.Value;
                ucOption.AnswerID = a.AID;
                ucOption.Check = a.IsChecked;
                ucOption.CurrentAnswer = a;
                AddControl(optionLeft, ucOption);
                i++;
                locationY += optionSpace;
            }
        }

        /// <summary>
        /// Same as LoadSingleOption but without OptionContent, so each option shows only its label
        /// and check state.
        /// </summary>
        protected virtual void LoadEmptySingleOption(List<Answer> answerList)
        {
            if (ArrayUtil.IsNullOrEmpty(answerList))
            {
                return;
            }
            locationY += 5;
            int i = 0;
            foreach (Answer a in answerList)
            {
                UCSingleOption ucOption = new UCSingleOption();
                ucOption.CheckChangedHander += new EventHandler(OptionCheck_Changed);
                ucOption.OptionNumber = StringUtil.GetNumberChar(i);
                ucOption.AnswerID = a.AID;
                ucOption.Check = a.IsChecked;
                ucOption.CurrentAnswer = a;

                AddControl(optionLeft, ucOption);
                i++;
                locationY += optionSpace;
            }
        }

        protected virtual void LoadMultOption(List<Answer> answerList)
        {
            if (ArrayUtil.IsNullOrEmpty(answerList))
            {
                return;
            }
            locationY += 5;
            int i = 0;
            foreach (Answer a in answerList)
            {
                UCMultOption ucOption = new UCMultOption();
                ucOption.CheckChangedHander += new EventHandler(OptionCheck_Changed);
                ucOption.OptionNumber = StringUtil.GetNumberChar(i);
                ucOption.OptionContent = a.Value;
                ucOption.AnswerID = a.AID;
                ucOption.Check = a.IsChecked;
                ucOption.CurrentAnswer = a;
                AddControl(optionLeft, ucOption);
                i++;
                locationY += optionSpace;
            }
        }

        /// <summary>
        /// Multiple-choice counterpart of LoadEmptySingleOption: label and check state, no option
        /// text.
        /// </summary>
        protected virtual void LoadEmptyMultOption(List<Answer> answerList)
        {
            if (ArrayUtil.IsNullOrEmpty(answerList))
            {
                return;
            }
            locationY += 5;
            int i = 0;
            foreach (Answer a in answerList)
            {
                UCMultOption ucOption = new UCMultOption();
                ucOption.CheckChangedHander += new EventHandler(OptionCheck_Changed);
                ucOption.OptionNumber = StringUtil.GetNumberChar(i);
                ucOption.AnswerID = a.AID;
                ucOption.Check = a.IsChecked;
                ucOption.CurrentAnswer = a;
                AddControl(optionLeft, ucOption);
                i++;
                locationY += optionSpace;
            }
        }
        /// <summary>
        /// Places a control at the cursor and widens it to the rest of the panel's width, but never
        /// narrows it. Example: a panel 310 wide with leftMargin 40 gives a width of at least 270.
        /// </summary>
        protected virtual void AddControl(int leftMargin, Control control)
        {
            control.Location = new Point(leftMargin, locationY);
            if (control.Width < this.Width - leftMargin)
                control.Width = this.Width - leftMargin;
            // Top and left anchoring keeps the width fixed when the panel is later resized.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            control.BackColor = Color.Transparent;
            this.Controls.Add(control);
            // Moving the cursor to the control's bottom is what stacks each later control beneath
            // it.
            locationY = control.Bottom;
        }
        protected virtual void AddEmptyOption()
        {
            // Adds a blank option row with empty label, text and ID, and advances the cursor past
            // it and the option gap.
            var ucOption = new UCOption();
            ucOption.OptionNumber = "";
            ucOption.OptionContent = "";
            ucOption.AnswerID = "";
            AddControl(optionLeft, ucOption);
            locationY += optionSpace;
        }
        public virtual void SetKeys(Keys keys)
        {
            // D1 triggers the picture button as if it were clicked.
            if (keys == Keys.D1 && pictureButton != null)//看图
            {
                PictureButton_Click(pictureButton, new EventArgs());
            }
        }
        void OptionCheck_Changed(object sender, EventArgs e)
        {
            // Lets subclasses react to option changes without subscribing to each option
            // themselves.
            OnOptionCheckChanged();
        }
        protected virtual void OnOptionCheckChanged()
        {
        }
        public virtual bool CloseDialog()
        {
            // Returns true only when a picture form exists and its own CloseDialog reports true.
            if (pictureForm != null && pictureForm.CloseDialog())
            {
                return true;
            }
            return false;
        }
        public virtual void SetAutoContentViewd()
        {
            this.isAllContentViewed = true;
        }
        private void UCBaseQuestion_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling counts toward having seen the content.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                return;
            }
            // Example: DisplayRectangle height 800, panel height 300 and NewValue 485 give |785 -
            // 800| = 15, within 20, so the content counts as viewed. This handler never clears the
            // flag.
            if (Math.Abs((e.NewValue + this.Height) - this.DisplayRectangle.Height) <= ScrollErrorRange)
            {
                this.isAllContentViewed = true;
            }
        }
        private void UCBaseQuestion_SizeChanged(object sender, EventArgs e)
        {
            // A visible vertical scroll bar means content lies below the view, so the flag is
            // cleared. With no scroll bar everything fits, so it counts as viewed.
            if (this.VerticalScroll.Visible)
            {
                this.isAllContentViewed = false;
            }
            else
            {
                this.isAllContentViewed = true;
            }
        }
    }
    /// <summary>
    /// 单选配伍Control
    /// </summary>
    [ToolboxItem(false)]
    public class UCDanXuanPeiWu : UCBaseQuestion
    {
        /// <summary>
        /// Read by LoadTypeQuestion and OnOptionCheckChanged; assign it before loading.
        /// </summary>
        public DanXuanPeiWuQuestion DanXuanPeiWuQuestion
        {
            get { return danXuanPeiWuQuestion; }
            set { danXuanPeiWuQuestion = value; }
        }
        private DanXuanPeiWuQuestion danXuanPeiWuQuestion;
        private IContainer components;

        public UCDanXuanPeiWu()
            : base()
        {
            InitializeComponent();

        }

        #region IQuestion 成员

        /// <summary>
        /// 加载题型
        /// </summary>
        public override void LoadTypeQuestion()
        {
            // Order on screen: the prompt (skipped when empty), the numbered theme, the question's
            // picture button, then the sub-question title, its picture button, its options without
            // text and a trailing blank option.
            var tmpQuestion = danXuanPeiWuQuestion;
            if (tmpQuestion == null)
            {
                return;
            }
            LoadTitle("提 示", tmpQuestion.Prompt, false);
            LoadTitle(string.Format("第{0}题", BaseNumber), tmpQuestion.Theme, true);
            AddPictureButton(tmpQuestion);

            var subQuestion = tmpQuestion.CurrentSubQuestion;
            // Without a current sub-question only the prompt, theme and picture button are shown.
            if (subQuestion == null)
            {
                return;
            }

            LoadTitle(string.Format("第{0}问", SubNumber), subQuestion.Question, true);
            AddPictureButton(subQuestion);
            LoadEmptySingleOption(subQuestion.Answer);
            AddEmptyOption();
        }

        public override void SetKeys(Keys keys)
        {
            // Matches each single option's label against the key's enum name from Keys.ToString()
            // and checks every option that matches.
            foreach (Control c in this.Controls)
            {
                if (c is UCSingleOption)
                {
                    UCSingleOption df = c as UCSingleOption;

                    if (df.OptionNumber == keys.ToString())
                    {
                        df.SetChecked();
                    }
                }
            }
            // Runs after option matching, so D1 can also open the picture form.
            base.SetKeys(keys);
        }

        protected override void OnOptionCheckChanged()
        {
            // Reached only through option events, and options exist only after LoadTypeQuestion
            // found a non-null question.
            if (danXuanPeiWuQuestion.CurrentSubQuestion == null)
            {
                return;
            }
            // Set whenever an option raises its check-changed event.
            danXuanPeiWuQuestion.CurrentSubQuestion.IsAnswed = true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the control a default size of 310 by 236 before any content is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCDanXuanPeiWu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCDanXuanPeiWu";
            this.Size = new System.Drawing.Size(310, 236);
            this.ResumeLayout(false);

        }
    }
}
