/*
 * Shows a multiple-choice question with its number and theme, question text, pictures and a list
 * of checkable options. It keeps the question's IsAnswed flag in line with how many options are
 * checked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Melroro.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public partial class UCDuoXuan : UCBaseQuestion
    {

        private DuoXuanQuestion duoXuanQuestion;

        public DuoXuanQuestion DuoXuanQuestion
        {
            get { return duoXuanQuestion; }
            set { duoXuanQuestion = value; }
        }

        public UCDuoXuan()
        {
            InitializeComponent();
        }

        public override void LoadTypeQuestion()
        {
            // Nothing is drawn until DuoXuanQuestion has been set.
            if (this.duoXuanQuestion == null)
            {
                return;
            }
            this.LoadTitle("第" + this.BaseNumber + "题", duoXuanQuestion.Theme, true);
            base.LoadTitle("", this.duoXuanQuestion.Question, false);
            base.AddPictureButton(this.duoXuanQuestion);
            this.LoadMultOption(duoXuanQuestion.Answer);
            this.AddEmptyOption();
        }

        public override void SetKeys(Keys keys)
        {
            foreach (Control control in this.Controls)
            {
                if (control is UCMultOption)
                {
                    UCMultOption option = control as UCMultOption;
                    // An option is selected when its number equals the key's name, for example
                    // Keys.B against option B.
                    if (option.OptionNumber == keys.ToString())
                    {
                        option.SetChecked();
                    }
                }
            }
            base.SetKeys(keys);
        }


        protected override void OnOptionCheckChanged()
        {
            // Counts only UCMultOption children; other controls on the question are ignored.
            int checkCount = 0;
            foreach (Control control in this.Controls)
            {
                if (control is UCMultOption)
                {
                    UCMultOption option = control as UCMultOption;
                    if (option.Check)
                    {
                        checkCount++;
                    }
                }
            }
            // At least two checked options count as an answer: one checked leaves the question
            // unanswered, while three marks it answered.
            if (checkCount >= 2)
            {
                this.duoXuanQuestion.IsAnswed = true;
            }
            else
            {
                this.duoXuanQuestion.IsAnswed = false;
            }
        }
    }
}
