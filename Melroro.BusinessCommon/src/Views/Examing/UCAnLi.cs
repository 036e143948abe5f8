/*
 * Shows a case-style question: the parent question's shared prompt, number and theme first, then
 * the prompt, text, pictures and options of its current sub-question. It keeps that sub-question's
 * IsAnswed flag in line with the checked options. Overrides of UCBaseQuestion build the controls,
 * react to key presses and update the flag when options change.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public partial class UCAnLi : UCBaseQuestion
    {

        private AnLiQuestion anLiQuestion;

        public AnLiQuestion AnLiQuestion
        {
            get { return anLiQuestion; }
            set { anLiQuestion = value; }
        }



        public UCAnLi()
        {
            InitializeComponent();
        }

        public override void LoadTypeQuestion()
        {
            // With no question set, nothing is drawn.
            if (this.anLiQuestion == null)
            {
                return;
            }
            this.LoadTitle("提 示", anLiQuestion.Prompt, false);
            this.LoadTitle("第" + this.BaseNumber + "题", anLiQuestion.Theme, true);
            base.AddPictureButton(this.anLiQuestion);
            var subQuestion = this.anLiQuestion.CurrentSubQuestion;
            // A question with no current sub-question shows only its shared part.
            if (subQuestion == null) return;
            this.LoadTitle("提 示", subQuestion.Prompt, false);
            this.LoadTitle("第" + this.SubNumber + "问", subQuestion.Question, true);
            base.AddPictureButton(subQuestion);
            this.LoadMultOption(subQuestion.Answer);
            this.AddEmptyOption();
        }

        public override void SetKeys(Keys keys)
        {
            foreach (Control control in this.Controls)
            {
                if (control is UCMultOption)
                {
                    UCMultOption option = control as UCMultOption;
                    // Matches the key's name against each option number, so Keys.A selects the
                    // option numbered A.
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

            // Options are counted first, but with no current sub-question there is nothing to
            // mark.
            if (this.anLiQuestion.CurrentSubQuestion == null) return;
            // One checked option is enough to mark the current sub-question answered; zero marks
            // it unanswered.
            if (checkCount >= 1)
            {
                this.anLiQuestion.CurrentSubQuestion.IsAnswed = true;
            }
            else
            {
                this.anLiQuestion.CurrentSubQuestion.IsAnswed = false;
            }
        }
    }
}
