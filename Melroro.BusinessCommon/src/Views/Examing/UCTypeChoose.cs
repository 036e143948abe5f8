/*
 * Builds a collapsible grid of numbered question buttons for one question type and reports clicks
 * and height changes to its host. The caller sets CurrentQuestionType and StartBaseNumber, then
 * calls LoadQuestionList. That method writes the type name into the title and adds one UCItem for
 * each plain question and one for each sub-question, which AddQuestionItem lays out left to right
 * and wraps into rows. The fields locationX and locationY hold the next free cell. They are shared
 * by AddQuestionItem, LoadQuestionList and the collapse handler, which derives the expanded height
 * from locationY. Clicking an item raises ItemClick with its numbers, and toggling the collapse
 * button resizes the control and raises CollapseChanged with the signed height change.
 */
using Melroro.BusinessCommon.Models.Files.Paper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    [ToolboxItem(false)]
    public partial class UCTypeChoose : UserControl
    {
        /// <summary>
        /// Extra height below the top of the last row when expanded: the expanded height is
        /// pnlContent.Top + locationY + MiniHeight.
        /// </summary>
        private const int MiniHeight = 35;
        private const int controlSpace=0;
        private const int controlWidth = 35;
        private const int controlHeight=35;
        /// <summary>
        /// margeLeft is the left inset of every row and, through locationY's start value, also the
        /// top inset of the first row.
        /// </summary>
        private const int margeLeft=10;
        private const int margeRight=10;

        /// <summary>
        /// CollapseChanged passes this control and the height delta, which is negative on collapse;
        /// ItemClick passes the base and sub number of the clicked item.
        /// </summary>
        public event HeighChangedHander CollapseChanged;
        public event ItemClickHander ItemClick;

        #region 属性
        private QuestionType currentQuestionType;

        public QuestionType CurrentQuestionType
        {
            get { return currentQuestionType; }
            set {
                    currentQuestionType = value; 
                }
        }
 
        private int typeIndex;

        public int TypeIndex
        {
            get { return typeIndex; }
            set {
                    typeIndex = value;
                }
        }

        /// <summary>
        /// First question number of this type: top-level question k (0-based) gets number
        /// StartBaseNumber + k.
        /// </summary>
        private int startBaseNumber;

        public int StartBaseNumber
        {
            get { return startBaseNumber; }
            set { startBaseNumber = value; }
        }

        private string questionTypeTitle;

        public string QuestionTypeTitle
        {
            get { return questionTypeTitle; }
            set { questionTypeTitle = value; }
        }
	    #endregion
        
        /// <summary>
        /// Next free cell in pnlContent; after loading, locationY is the top of the last row, which
        /// both height formulas depend on.
        /// </summary>
        private int locationX = margeLeft;
        private int locationY = margeLeft;
        /// <summary>
        /// The collapse handler reads this before flipping it.
        /// </summary>
        private bool isCollapse = false;

        public UCTypeChoose()
        {
            InitializeComponent();
        }

        private void CreateCollapseButton()
        { 
            
        }

        public void LoadQuestionList()
        {
            this.SuspendLayout();
            //设置题型标题
            SetQuestionTypeTitle();
            // Without a question type the title keeps its old text and no items are added;
            // ResumeLayout still balances the SuspendLayout above.
            if (currentQuestionType == null)
            {
                this.ResumeLayout();
                return;
            }
            //设置每小题的基准小节题数
            int nextBaseNumberOffset = 0;

            // Example: with StartBaseNumber 5, a question with two sub-questions followed by a
            // plain one gives items 5.1, 5.2 and 6. The offset grows once per top-level question,
            // even for one whose SubQuestionList is null and which adds no items.
            foreach (BaseQuestion baseQuestion in currentQuestionType.AnswerQuestionList)
            {
                //有小题
                if (baseQuestion is BaseWithSubQuestion)
                {
                    BaseWithSubQuestion questionWithSub = baseQuestion as BaseWithSubQuestion;
                    if (questionWithSub.SubQuestionList != null)
                    {
                        for (int count = 0; count < questionWithSub.SubQuestionList.Count; count++)
                        {
                            AddQuestion(startBaseNumber+nextBaseNumberOffset, count + 1, questionWithSub.SubQuestionList[count]);
                        }
                    }
                }
                else
                {
                    AddQuestion(startBaseNumber+nextBaseNumberOffset,0,baseQuestion);
                }
                nextBaseNumberOffset++;
            }

            // Adds a bottom margin to locationY, and the collapse handler reuses this adjusted
            // value, so re-expanding restores the same height. With one row, locationY goes from
            // 10 to 20 and Height is 23 + 20 + 35 = 78 at the designer's panel top.
            locationY += margeLeft;
            this.Height = pnlContent.Top + locationY + MiniHeight;
            this.ResumeLayout();
        }

        private void AddQuestion(int baseNumber, int subNumber, BaseQuestion baseQuestion)
        {
            UCItem item = new UCItem();
            item.BaseNumber = baseNumber;
            item.SubNumber = subNumber;
            // Sub number 0 marks a question without sub-questions and gives a bare label such as
            // "6"; any other value gives a label such as "6.2".
            string questionNo = baseNumber.ToString();
            if (subNumber != 0)
            {
                questionNo += "." + subNumber;
            }
            item.Text = questionNo;
            // The item is placed and wired up before CurrentQuestion is set and InitItem runs.
            this.AddQuestionItem(item);
            item.CurrentQuestion = baseQuestion;
            item.InitItem();
        }
        public void AddQuestionItem(Control itemControl)
        {
            itemControl.Width = controlWidth;
            itemControl.Height = controlHeight;

            // Wraps to a new row when the item plus the right margin would pass the panel width.
            // At the designer width of 247, x runs 10, 45, ... 185, so six items fit per row and
            // the seventh starts a row 35 lower.
            if (locationX + controlWidth + margeRight > pnlContent.Width)
            {
                locationY += controlHeight + controlSpace;
                locationX = margeLeft;
            }
            itemControl.Location = new Point(locationX, locationY);
            // Every added control gets Item_Click, but only UCItem senders lead to ItemClick.
            itemControl.Click += new EventHandler(Item_Click);
            this.pnlContent.Controls.Add(itemControl);
            locationX += controlWidth + controlSpace;
            
        }

        protected virtual void OnCollapseChange(int changedHeight)
        {
            if (this.CollapseChanged != null)
            {
                this.CollapseChanged(this, changedHeight);
            }
        }

        protected virtual void OnItemClick(int baseNumber,int subNumber)
        {
            if (this.ItemClick != null)
            {
                this.ItemClick(baseNumber, subNumber);
            }
        }

        private void SetQuestionTypeTitle()
        {
            if (currentQuestionType == null)
            {
                return;
            }
            this.rtbTypeTitle.Text = currentQuestionType.QTName;
        }

        private void Item_Click(object sender, System.EventArgs e)
        {
            UCItem item = sender as UCItem;
            if (item != null)
            {
                this.OnItemClick(item.BaseNumber,item.SubNumber);
            }
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            int changedHeight = 0;
            int originalHeight = this.Height;
            //展开
            if (isCollapse)
            {
                // Expanding recomputes the height from locationY rather than from a saved value,
                // so changedHeight comes out positive.
                this.Height = pnlContent.Top + locationY + MiniHeight;
                changedHeight = this.Height - originalHeight;
                isCollapse = false;

                collapseButton1.IsCollapse = isCollapse;
                OnCollapseChange(changedHeight);
            }
            else//折叠
            {
                isCollapse = true;
                // Collapsing leaves only the strip above pnlContent, holding the title and the
                // button, and changedHeight is negative, e.g. 23 - 78 = -55.
                this.Height = pnlContent.Top;
                changedHeight = this.Height - originalHeight;

                collapseButton1.IsCollapse = isCollapse;
                OnCollapseChange(changedHeight);
            }
                      
        }
    }
}
