/*
 * Shows one multi-select matching question and marks its current sub-question as answered once at
 * least two of its options are checked. LoadTypeQuestion reads the question assigned to
 * DuoXuanPeiWuQuestion and builds the prompt row, the numbered stem and the current sub-question
 * with its options through base-class helpers. SetKeys and OnOptionCheckChanged work over the
 * UCMultOption children that this load created.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 多选配伍Control
    /// </summary>
    [ToolboxItem(false)]
    public class UCDuoXuanPeiWu : UCBaseQuestion
    {
        public DuoXuanPeiWuQuestion DuoXuanPeiWuQuestion
        {
            get { return duoXuanPeiWuQuestion; }
            set { duoXuanPeiWuQuestion = value; }
        }
        private DuoXuanPeiWuQuestion duoXuanPeiWuQuestion;

        /// <summary>
        /// 加载题型
        /// </summary>
        public override void LoadTypeQuestion()
        {
            var tmpQuestion = duoXuanPeiWuQuestion;
            if (tmpQuestion == null)
            {
                // With no question assigned, nothing is built.
                return;
            }
            LoadTitle("提 示", tmpQuestion.Prompt, false);
            LoadTitle(string.Format("第{0}题", BaseNumber), tmpQuestion.Theme, true);
            AddPictureButton(tmpQuestion);

            var subQuestion = tmpQuestion.CurrentSubQuestion;
            if (subQuestion == null)
            {
                // Without a current sub-question only the prompt and the stem are shown.
                return;
            }

            LoadTitle(string.Format("第{0}问", SubNumber), subQuestion.Question, true);
            AddPictureButton(subQuestion);
            LoadEmptyMultOption(subQuestion.Answer);
            AddEmptyOption();
        }

        public override void SetKeys(Keys keys)
        {
            foreach (Control c in this.Controls)
            {
                UCMultOption option = c as UCMultOption;
                // The key's enum name must equal the option number: Keys.A gives "A", but Keys.D1
                // gives "D1", so it would not match an option numbered "1".
                if (option != null && option.OptionNumber == keys.ToString())
                {
                    option.SetChecked();
                }
            }
            // The base handling still runs after any matching option has been checked.
            base.SetKeys(keys);
        }

        protected override void OnOptionCheckChanged()
        {
            if (duoXuanPeiWuQuestion.CurrentSubQuestion == null)
            {
                return;
            }
            int checkCount = 0;
            foreach (Control c in this.Controls)
            {
                UCMultOption option = c as UCMultOption;
                if (option != null && option.Check)
                {
                    // Checked options are recounted from the controls on every change, so no count
                    // is kept between calls.
                    checkCount++;
                }
            }
            // One checked option leaves the sub-question unanswered; two or more mark it answered.
            duoXuanPeiWuQuestion.CurrentSubQuestion.IsAnswed = checkCount >= 2;
        }
    }
}
