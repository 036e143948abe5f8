/*
 * Navigation panel that shows a paper's question types as a vertical stack of UCTypeChoose
 * controls in a scrolling content panel, under a fixed colour legend strip. Callers set
 * CurrentPaper and then call LoadTypeList, which clears the stack and adds one child per question
 * type. Each child gets its starting question number, its index and a Y position. When a child
 * collapses or expands, every later child is shifted by the reported height change. Question
 * clicks inside a child are re-raised through this control's own ItemClick event.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;
using Melroro.Windows.Forms;

#endregion

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// UCChoosePanel 的摘要说明。
    /// </summary>
    public class UCChoosePanel : System.Windows.Forms.UserControl
    {
        private DwPanel pnlTop;
        private DwLabel dwLabel13;
        private DwLabel dwLabel11;
        private DwLabel dwLabel10;
        private DwLabel dwLabel8;
        private DwLabel dwLabel3;
        private DwLabel dwLabel1;
        private DwPanel pnlContent;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Delegate behind ItemClick; null while no handler is attached.
        /// </summary>
        private ItemClickHander ab;

        #region 为UCChoosePanel定义的成员及属性

        /// <summary>
        /// Next free Y offset in pnlContent; each added child advances it by its height plus a
        /// 10-pixel gap, and Clear resets it.
        /// </summary>
        private int locationY = 0; //控制组件子控件的Top坐标
        private PFPaper currentPaper; //当前的试卷对象
        /// <summary>
        /// Given to each new child as TypeIndex, which ReAdjustControlLocation uses to find the
        /// children below the one that changed; Clear does not reset it.
        /// </summary>
        private int typeNumber; //记录每种题型的顺序。

        #region 定义UCChoosePanel的事件

        /// <summary>
        /// 当某个题目被单击时激活
        /// </summary>
        public event ItemClickHander ItemClick
        {
            // Synchronized locks the instance on add and remove, so two threads subscribing at
            // once cannot lose an update to ab.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ab += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ab -= value; }
        }

        #endregion

        #region 成员或属性

        /// <summary>
        /// 当前UCChoosePanel控件要显示的试卷对象。
        /// </summary>
        public PFPaper CurrentPaper
        {
            get { return currentPaper; }
            set { currentPaper = value; }
        }

        #endregion

        #endregion

        #region 构造器
		public UCChoosePanel()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
			this.pnlContent.VerticalScroll.Visible=true;//控制显示垂直滚动条
		}

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.pnlContent = new Melroro.Windows.Forms.DwPanel();
            this.pnlTop = new Melroro.Windows.Forms.DwPanel();
            this.dwLabel13 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel11 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel10 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel8 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel3 = new Melroro.Windows.Forms.DwLabel();
            this.dwLabel1 = new Melroro.Windows.Forms.DwLabel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.AutoScroll = true;
            this.pnlContent.EndColor = System.Drawing.Color.Green;
            this.pnlContent.Location = new System.Drawing.Point(0, 30);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(260, 265);
            this.pnlContent.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            this.pnlTop.Controls.Add(this.dwLabel13);
            this.pnlTop.Controls.Add(this.dwLabel11);
            this.pnlTop.Controls.Add(this.dwLabel10);
            this.pnlTop.Controls.Add(this.dwLabel8);
            this.pnlTop.Controls.Add(this.dwLabel3);
            this.pnlTop.Controls.Add(this.dwLabel1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.EndColor = System.Drawing.Color.Silver;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(260, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // dwLabel13
            // 
            this.dwLabel13.AutoSize = true;
            this.dwLabel13.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel13.Location = new System.Drawing.Point(173, 10);
            this.dwLabel13.Name = "dwLabel13";
            this.dwLabel13.Size = new System.Drawing.Size(29, 12);
            this.dwLabel13.TabIndex = 6;
            this.dwLabel13.Text = "未答";
            // 
            // dwLabel11
            // 
            this.dwLabel11.AutoSize = true;
            this.dwLabel11.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel11.Location = new System.Drawing.Point(102, 9);
            this.dwLabel11.Name = "dwLabel11";
            this.dwLabel11.Size = new System.Drawing.Size(29, 12);
            this.dwLabel11.TabIndex = 8;
            this.dwLabel11.Text = "在答";
            // 
            // dwLabel10
            // 
            this.dwLabel10.AutoSize = true;
            this.dwLabel10.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel10.Location = new System.Drawing.Point(31, 9);
            this.dwLabel10.Name = "dwLabel10";
            this.dwLabel10.Size = new System.Drawing.Size(29, 12);
            this.dwLabel10.TabIndex = 9;
            this.dwLabel10.Text = "已答";
            // 
            // dwLabel8
            // 
            this.dwLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dwLabel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dwLabel8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.dwLabel8.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel8.Location = new System.Drawing.Point(152, 8);
            this.dwLabel8.Name = "dwLabel8";
            this.dwLabel8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dwLabel8.Size = new System.Drawing.Size(15, 14);
            this.dwLabel8.TabIndex = 3;
            // 
            // dwLabel3
            // 
            this.dwLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(0)))));
            this.dwLabel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dwLabel3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.dwLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel3.Location = new System.Drawing.Point(81, 8);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dwLabel3.Size = new System.Drawing.Size(15, 14);
            this.dwLabel3.TabIndex = 4;
            // 
            // dwLabel1
            // 
            this.dwLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(157)))), ((int)(((byte)(216)))));
            this.dwLabel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dwLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.dwLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel1.Location = new System.Drawing.Point(9, 8);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dwLabel1.Size = new System.Drawing.Size(15, 14);
            this.dwLabel1.TabIndex = 5;
            // 
            // UCChoosePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTop);
            this.Name = "UCChoosePanel";
            this.Size = new System.Drawing.Size(260, 295);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 成员

        /// <summary>
        /// 加载每种题型。
        /// </summary>
        public void LoadTypeList()
        {
            // Clear runs before the checks, so a missing paper or an empty type list still leaves
            // the panel emptied when BusinessException is thrown.
            this.SuspendLayout();
            Clear();
            if (currentPaper == null)
            {
                throw new BusinessException("试卷对象为空");
            }
            if (ArrayUtil.IsNullOrEmpty(currentPaper.QuestionTypeList))
            {
                throw new BusinessException("试卷的题型列表为空");
            }

            // Example: types with 5 and 3 base questions start at 1 and 6, and count ends at 9.
            int count = 1; //每种题型的开始题号
            QuestionType questionType;
            for (int i = 0; i < currentPaper.QuestionTypeList.Count; i++)
            {
                questionType = currentPaper.QuestionTypeList[i];
                AddQuestionType(questionType, count);
                count = count + questionType.GetBaseQuestionCount();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 将一种类型的题目加入到当前控件
        /// </summary>
        private void AddQuestionType(QuestionType questionType, int questionTypeStartNumber)
        {
            UCTypeChoose typeSelect = new UCTypeChoose();

            typeSelect.CurrentQuestionType = questionType;
            typeSelect.StartBaseNumber = questionTypeStartNumber;
            // The child is 5 pixels narrower than the control, and its left-right anchoring makes
            // it follow later width changes.
            typeSelect.Width = this.Width - 5;
            typeSelect.Location = new Point(0, locationY);
            typeSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            typeSelect.CollapseChanged +=
                new HeighChangedHander(ReAdjustControlLocation);

            typeSelect.ItemClick +=
                new ItemClickHander(OnItemClick);

            typeSelect.TypeIndex = typeNumber;
            // Questions load before Size.Height is read below, so the next child's offset uses the
            // loaded child's height.
            typeSelect.LoadQuestionList();
            // Example: children 120 and 80 high are placed at Y 0 and 130, leaving locationY at
            // 220.
            locationY = locationY + typeSelect.Size.Height + 10;
            this.pnlContent.Controls.Add(typeSelect);
            typeNumber++;
        }

        /// <summary>
        /// Only children with a larger TypeIndex move, each by changedHeight; the sender and
        /// earlier children stay put. Example: if the child at index 1 grows by 40, those at
        /// indexes 2 and 3 each move 40 pixels down.
        /// </summary>
        private void ReAdjustControlLocation(UCTypeChoose sender, int changedHeight)
        {
            UCTypeChoose typ;
            foreach (Control typeChose in this.pnlContent.Controls)
            {
                if (typeChose is UCTypeChoose)
                {
                    typ = typeChose as UCTypeChoose;
                    if (typ.TypeIndex > sender.TypeIndex)
                    {
                        typ.Location = new Point(typ.Location.X, typ.Location.Y + changedHeight);

                    }
                }
            }
        }

        /// <summary>
        /// Passes a child's click numbers unchanged to ItemClick subscribers and does nothing when
        /// none are attached.
        /// </summary>
        protected virtual void OnItemClick(int baseNumber, int subNumber)
        {
            if (ab != null)
            {
                ab(baseNumber, subNumber);
            }
        }

        /// <summary>
        /// Removes every child from the content panel and restarts placement at the top.
        /// </summary>
        public void Clear()
        {
            this.pnlContent.Controls.Clear();
            locationY = 0;
        }

        #endregion
    }
}
