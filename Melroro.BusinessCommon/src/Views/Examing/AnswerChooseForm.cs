/*
 * Callers fill the read-only grid with either AddAnswerList overload, each row keeping its
 * AnswerFile in Tag, and then show the form. The OK button, a double-click on a cell and Enter all
 * go through btnOk_Click, which copies the selected row's Tag into SelectedAnswerFile and sets
 * DialogResult to OK. Alt+F4 is swallowed and the control box is off.
 */
using System;
using System.Collections.Generic;
using Melroro.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Linq;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;

namespace Melroro.BusinessCommon.Views.Examing
{
    public partial class AnswerChooseForm : DwPopupForm
    {
        /// <summary>
        /// Stays null until a selection is confirmed, so read it only after DialogResult is OK.
        /// </summary>
        private AnswerFile selectedAnswerFile = null;
        public AnswerFile SelectedAnswerFile
        {
            get { return selectedAnswerFile; }
            set { selectedAnswerFile = value; }
        }

        public AnswerChooseForm()
        {
            InitializeComponent();
        }

        private void AnswerChooseForm_Load(object sender, EventArgs e)
        {

        }

        //两个参数，一个文件类型
        public void AddAnswerList(List<AnswerFile> answerFileList, string fileType)
        {
            // Every row gets the same fileType text. Rows are appended, so call Clear first to
            // replace the grid's contents.
            foreach (AnswerFile answerFile in answerFileList)
            {
                string FileName = PathUtil.GetFileNameWithOutExtension(answerFile.FilePath);
                string timeUsed = answerFile.TimeUsed;
                string answeredCount = "0";
                if (answerFile.Answer != null)
                {
                    answeredCount = answerFile.Answer.AnswerCount;
                }
                DataGridViewRow row = new DataGridViewRow();
                // CreateCells fills cells in the grid's column order, so the values must follow
                // the designer's order: FileType, FileName, TimeUsed, AnswerCount.
                row.CreateCells(this.dgvAnswerList, fileType, FileName, timeUsed, answeredCount);
                row.Tag = answerFile;
                this.dgvAnswerList.Rows.Add(row);
            }
        }

        public void AddAnswerList(Dictionary<AnswerFile, string> answerFileList)
        {
            // Each dictionary value supplies the type text for its key's row, and rows follow the
            // dictionary's enumeration order.
            foreach (AnswerFile answerFile in answerFileList.Keys)
            {
                string FileName = PathUtil.GetFileNameWithOutExtension(answerFile.FilePath);
                string timeUsed = answerFile.TimeUsed;
                string answeredCount = "0";
                if (answerFile.Answer != null)
                {
                    answeredCount = answerFile.Answer.AnswerCount;
                }
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.dgvAnswerList, answerFileList[answerFile], FileName, timeUsed, answeredCount);
                row.Tag = answerFile;
                this.dgvAnswerList.Rows.Add(row);
            }
        }

        public void Clear()
        {
            this.dgvAnswerList.Rows.Clear();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With MultiSelect off, at most one row is selected. An empty grid or no selection
            // throws BusinessException instead of closing.
            if (this.dgvAnswerList.SelectedRows.Count <= 0)
            {
                throw new BusinessException("未选择一份答卷！");
            }
            else
            {
                DataGridViewRow selectedRow = this.dgvAnswerList.SelectedRows[0];
                AnswerFile RequiredAnswerFile = selectedRow.Tag as AnswerFile;

                if (RequiredAnswerFile == null)
                {
                    throw new BusinessException("无法获取选取的答卷文件对象");
                }
                else
                {
                    this.SelectedAnswerFile = RequiredAnswerFile;
                    // Setting DialogResult closes the form when it was shown with ShowDialog.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void dgvAnswerList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means a header cell was double-clicked, which must not confirm a
            // selection.
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                else
                {
                    this.btnOk_Click(null, null);
                }
            }
        }

        private void dgvAnswerList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnOk_Click(null, null);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100 | msg.Msg == 0x104)
            {
                if ((keyData | Keys.Alt) == keyData)
                {
                    if ((keyData | Keys.F4) == keyData)
                    {
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
