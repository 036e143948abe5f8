/*
 * Shows exam answering progress as two count labels, a progress bar and a percentage label.
 * UpdateCurrentQuestion fills all four from the counts it is given, and Clear resets them; the
 * constructor builds the layout once through the designer method.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Common.Exceptions;

namespace Melroro.BusinessCommon.Views.Examing
{
    public class UCQuestionProcess : UserControl
    {
        private const string CurrentFormat = " 已答{0}题{1}问 剩余{2}题{3}问";
        private const string TotalFormat = "总题数{0}题{1}问";
        private int totalQuestion = 0;
        private int answedCount = 0;
        public int TotalQuestion
        {
            get { return totalQuestion; }
            set { totalQuestion = value; }
        }
        public int AnswedCount
        {
            get { return answedCount; }
            set { answedCount = value; }
        }
        private System.ComponentModel.IContainer components;

        private Melroro.Windows.Forms.DwLabel lblAnswerPercent;
        private Melroro.Windows.Forms.DwProgressBar pgbQuestion;
        private Melroro.Windows.Forms.DwLabel lblCurrentQuestion;
        private Melroro.Windows.Forms.DwLabel lblTotalQuestion;
        private Melroro.Windows.Forms.DwLabel dwLabel6;

        public void Clear()
        {
            lblTotalQuestion.Text = TotalFormat;
            lblAnswerPercent.Text = "0%";
            lblCurrentQuestion.Text = CurrentFormat;
            pgbQuestion.Value = 0;
        }
        public void UpdateCurrentQuestion(int totalBaseCount, int totalCount,int answedBaseCount,int answedCount)
        {
            // Only the second count pair is checked; an answered count above the total throws
            // BusinessException before any control changes.
            if (totalCount < answedCount)
            {
                throw new BusinessException("答题进度设置参数错误，总题数小于已答题数！");
            }
            // Answered counts fill slots 0 and 1, and the remainders, total minus answered, fill
            // slots 2 and 3.
            lblCurrentQuestion.Text = string.Format(CurrentFormat,
                answedBaseCount,
                answedCount,
                totalBaseCount - answedBaseCount,
                totalCount - answedCount);
            lblTotalQuestion.Text = string.Format(TotalFormat, 
                totalBaseCount,
                totalCount);
            // The percentage uses only the second pair and truncates: 3 of 8 gives 37.5, shown as
            // 37. A zero total gives 0, which avoids dividing by zero.
            int percent = totalCount == 0 ? 0 : (int)(answedCount * 100.0 / totalCount);
            pgbQuestion.Value = percent;
            lblAnswerPercent.Text = percent + "%";

        }
        
        private List<string> currentQuestionList = new List<string>();

        public UCQuestionProcess()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: layout is suspended while the five child controls are sized, anchored
        /// and added, then resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.dwLabel6 = new Melroro.Windows.Forms.DwLabel();
            this.lblAnswerPercent = new Melroro.Windows.Forms.DwLabel();
            this.pgbQuestion = new Melroro.Windows.Forms.DwProgressBar();
            this.lblCurrentQuestion = new Melroro.Windows.Forms.DwLabel();
            this.lblTotalQuestion = new Melroro.Windows.Forms.DwLabel();
            this.SuspendLayout();
            // 
            // dwLabel6
            // 
            this.dwLabel6.AutoSize = true;
            this.dwLabel6.Font = new System.Drawing.Font("宋体", 9F);
            this.dwLabel6.Location = new System.Drawing.Point(5, 29);
            this.dwLabel6.Name = "dwLabel6";
            this.dwLabel6.Size = new System.Drawing.Size(53, 12);
            this.dwLabel6.TabIndex = 11;
            this.dwLabel6.Text = "答题进度";
            // 
            // lblAnswerPercent
            // 
            this.lblAnswerPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAnswerPercent.AutoSize = true;
            this.lblAnswerPercent.Font = new System.Drawing.Font("宋体", 9F);
            this.lblAnswerPercent.Location = new System.Drawing.Point(363, 29);
            this.lblAnswerPercent.Name = "lblAnswerPercent";
            this.lblAnswerPercent.Size = new System.Drawing.Size(17, 12);
            this.lblAnswerPercent.TabIndex = 10;
            this.lblAnswerPercent.Text = "0%";
            // 
            // pgbQuestion
            // 
            this.pgbQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbQuestion.BackColor = System.Drawing.Color.White;
            this.pgbQuestion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(0)))));
            this.pgbQuestion.Location = new System.Drawing.Point(71, 29);
            this.pgbQuestion.Name = "pgbQuestion";
            this.pgbQuestion.Size = new System.Drawing.Size(286, 14);
            this.pgbQuestion.Step = 1;
            this.pgbQuestion.TabIndex = 9;
            // 
            // lblCurrentQuestion
            // 
            this.lblCurrentQuestion.AutoSize = true;
            this.lblCurrentQuestion.Font = new System.Drawing.Font("宋体", 9F);
            this.lblCurrentQuestion.Location = new System.Drawing.Point(120, 5);
            this.lblCurrentQuestion.Name = "lblCurrentQuestion";
            this.lblCurrentQuestion.Size = new System.Drawing.Size(59, 12);
            this.lblCurrentQuestion.TabIndex = 5;
            this.lblCurrentQuestion.Text = "已答{0}题";
            // 
            // lblTotalQuestion
            // 
            this.lblTotalQuestion.AutoSize = true;
            this.lblTotalQuestion.Font = new System.Drawing.Font("宋体", 9F);
            this.lblTotalQuestion.Location = new System.Drawing.Point(5, 5);
            this.lblTotalQuestion.Name = "lblTotalQuestion";
            this.lblTotalQuestion.Size = new System.Drawing.Size(59, 12);
            this.lblTotalQuestion.TabIndex = 6;
            this.lblTotalQuestion.Text = "总题数{0}";
            // 
            // UCQuestionProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(146)))));
            this.Controls.Add(this.dwLabel6);
            this.Controls.Add(this.lblAnswerPercent);
            this.Controls.Add(this.pgbQuestion);
            this.Controls.Add(this.lblCurrentQuestion);
            this.Controls.Add(this.lblTotalQuestion);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "UCQuestionProcess";
            this.Size = new System.Drawing.Size(388, 52);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
