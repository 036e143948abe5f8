/*
 * Image viewer for the current question: Init collects its refs of type img, and ShowImage clamps
 * the index, decrypts the file under the paper root with the password from GetCorePassword, shows
 * it and marks the ref as viewed. Previous and Next buttons and the Left and Right keys step
 * through the images, and Escape closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Util;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 试题图片窗口：逐张显示当前题的图片（试卷目录下的加密文件，以子类给出的核心密码解密），看过的图片记为已看
    /// </summary>
    public class PictureForm : DwForm
    {
        /// <summary>试卷根目录，图片的Src相对于它</summary>
        protected const string PaperRootDirctory = "\\Data\\OriginalData\\Paper\\Papers\\";

        private readonly PictureBox ptbImage;
        private readonly DwLabel lblTitle;
        private readonly DwButton btnPrevious;
        private readonly DwButton btnNext;
        private readonly DwButton btnClose;
        /// <summary>
        /// Starts empty, so ShowImage before Init shows the no-image state.
        /// </summary>
        private List<Ref> images = new List<Ref>();
        private int index;

        public PictureForm()
        {
            ptbImage = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
            lblTitle = new DwLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("宋体", 12F, FontStyle.Bold) };
            btnPrevious = new DwButton { Text = "上一张", Size = new Size(80, 30), Dock = DockStyle.Right };
            btnNext = new DwButton { Text = "下一张", Size = new Size(80, 30), Dock = DockStyle.Right };
            btnClose = new DwButton { Text = "关 闭", Size = new Size(80, 30), Dock = DockStyle.Right };
            btnPrevious.Click += (s, e) => ShowImage(index - 1);
            btnNext.Click += (s, e) => ShowImage(index + 1);
            btnClose.Click += (s, e) => Close();
            Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(5) };
            // All buttons dock right and docking runs from the last-added control, so Close sits
            // at the far right, then Next, then Previous, and the label fills the rest.
            bar.Controls.Add(lblTitle);
            bar.Controls.Add(btnPrevious);
            bar.Controls.Add(btnNext);
            bar.Controls.Add(btnClose);
            Controls.Add(ptbImage);
            // Added last, the bar docks to the bottom before the picture box fills the remaining
            // space.
            Controls.Add(bar);
            Text = "看图";
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
        }

        public IMachineStateService MachineStateLService { get; set; }

        public IEncryptRoundPwdService EncryptRoundPwdLService { get; set; }

        /// <summary>
        /// 要看图的题
        /// </summary>
        public BaseQuestion CurrentBaseQuestion { get; set; }

        /// <summary>
        /// 取得当前题的图片，显示第一张
        /// </summary>
        public void Init()
        {
            // Reset on each call so images of a previously shown question never carry over.
            images = new List<Ref>();
            if (CurrentBaseQuestion != null && CurrentBaseQuestion.Ref != null)
            {
                // Type is matched case-insensitively, so "IMG" counts; refs with a null Type are
                // skipped.
                images = CurrentBaseQuestion.Ref.FindAll(r => r.Type != null && r.Type.ToLower() == "img");
            }
            ShowImage(0);
        }

        /// <summary>
        /// 关闭打开着的窗口，返回是否关闭了
        /// </summary>
        public bool CloseDialog()
        {
            if (!Visible)
            {
                return false;
            }
            sc.Send(s => Close(), null);
            return true;
        }

        /// <summary>
        /// 解密图片所用的核心密码
        /// </summary>
        protected virtual string GetCorePassword()
        {
            return "";
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            if (keyData == Keys.Left || keyData == Keys.Right)
            {
                // Stepping past either end goes through the clamp in ShowImage, so Left on the
                // first image loads the first one again.
                ShowImage(index + (keyData == Keys.Left ? -1 : 1));
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void ShowImage(int newIndex)
        {
            if (images.Count == 0)
            {
                btnPrevious.Enabled = btnNext.Enabled = false;
                lblTitle.Text = "本题没有图片";
                ptbImage.Image = null;
                return;
            }
            // With 3 images, 5 clamps to 2 and -1 to 0.
            index = Math.Max(0, Math.Min(images.Count - 1, newIndex));
            btnPrevious.Enabled = index > 0;
            btnNext.Enabled = index < images.Count - 1;
            Ref image = images[index];
            string path = PathUtil.GetFullPath(PaperRootDirctory + image.Src);
            // The stream is disposed after loading; copying into a new Bitmap keeps the image
            // valid, since GDI+ needs the source stream of Image.FromStream to stay open.
            using (Stream stream = EncryptionUtil.DecryptFile(path, GetCorePassword()))
            {
                ptbImage.Image = new Bitmap(Image.FromStream(stream));
            }
            // Set only after the image loaded, so a decryption or load failure leaves it unviewed.
            image.IsViewed = true;
            // One-based position, e.g. the second of 3 shows "图2/3" followed by the ref title.
            lblTitle.Text = string.Format("图{0}/{1}  {2}", index + 1, images.Count, image.Title);
        }
    }
}
