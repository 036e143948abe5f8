/*
 * A button that stands for one question in the question list and shows that question's progress
 * through its colour. InitItem sets the starting colour from the question's answered flag and
 * subscribes to the question's events. After that, the Seeing event turns the button orange, and
 * AnswedChanged switches it between blue with white text and the initial gray.
 */
using System.Drawing;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 题目列表子项
    /// </summary>
    internal class UCItem : DwButton
    {
        /// <summary> 题目列表字体 </summary>
        private readonly Font itemFont = new Font("宋体", 9);
        /// <summary> 初始背景颜色 </summary>
        private readonly Color InitColor = Color.FromArgb(224, 224, 224);
        /// <summary>  答题中背景颜色 </summary>
        private readonly Color AnsweingColor = Color.FromArgb(255, 96, 0);
        /// <summary>  已答背景颜色 </summary>
        private readonly Color AnswedColor = Color.FromArgb(41, 157, 216);

        /// <summary> 基础题归属大题号 </summary>
        private int baseNumber;
        /// <summary> 小题号 </summary>
        private int subNumber;
        /// <summary> 当前基础题 </summary>
        private BaseQuestion currentQuestion;

        #region 属性

        /// <summary>
        /// 基础题归属大题号
        /// </summary>
        public int BaseNumber
        {
            get { return baseNumber; }
            set { baseNumber = value; }
        }
        /// <summary>
        /// 小题号
        /// </summary>
        public int SubNumber
        {
            get { return subNumber; }
            set { subNumber = value; }
        }

        /// <summary>
        /// 当前基础题
        /// </summary>
        public BaseQuestion CurrentQuestion
        {
            get { return currentQuestion; }
            set { currentQuestion = value; }
        }
        #endregion

        /// <summary>
        /// 实例初始化
        /// </summary>
        public UCItem()
        {
            Font = itemFont;
            this.Style = Melroro.Windows.Forms.ButtonStyle.Normal;
            this.UseVisualStyleBackColor = true;
            this.BackColor = Color.Transparent;
        }


        #region 公共方法
        /// <summary>
        /// 初始化颜色并订阅题目状态事件
        /// </summary>
        public void InitItem()
        {
            // The colour is reset to gray first, so an item given a new question does not keep its
            // old colour. A null question leaves the item gray with no subscriptions. Each call
            // adds one more handler to both events of the current question.
            this.ForgroundColor = InitColor;
            if (currentQuestion == null)
            {
                return;
            }
            if (currentQuestion.IsAnswed)
            {
                this.ForgroundColor = AnswedColor;
                ForeColor = Color.White;
            }
            currentQuestion.AnswedChanged += new System.EventHandler(currentQuestion_AnswedChanged);
            currentQuestion.Seeing += new System.EventHandler(currentQuestion_Seeing);
        }
        #endregion

        /// <summary>
        /// 正在看题
        /// </summary>
        void currentQuestion_Seeing(object sender, System.EventArgs e)
        {
            // Viewing a question turns the button orange with black text, even if the question is
            // already answered. The next AnswedChanged event sets it back to blue or gray.
            this.ForgroundColor = AnsweingColor;
            this.ForeColor = Color.Black;
            this.Invalidate();
        }

        /// <summary>
        /// 状态改变
        /// </summary>
        void currentQuestion_AnswedChanged(object sender, System.EventArgs e)
        {
            // The handler reads the currentQuestion field rather than sender. If CurrentQuestion
            // is replaced after InitItem, events from the earlier question still repaint the
            // button using the new question's state.
            if (currentQuestion == null)
            {
                return;
            }
            if (currentQuestion.IsAnswed)
            {
                this.ForgroundColor = AnswedColor;
                ForeColor = Color.White;
            }
            else
            {
                this.ForgroundColor = InitColor;
                this.ForeColor = Color.Black;
            }
            // Invalidate forces a repaint so the new colours show at once.
            this.Invalidate();
        }
    }
}
