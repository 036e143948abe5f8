/*
 * A modal message dialog that sizes itself to its message and can expand to show a read-only
 * details box. The static Show methods set the title, message, details, icon and button style,
 * then call ShowDialog. All layout happens in the Load handler: it measures the message, widens
 * and heightens the form, collapses it to hide the details area, offsets it by the number of open
 * boxes and positions the buttons. The details button toggles between the collapsed height and the
 * full height recorded in Load, and OK and Cancel close the dialog by setting DialogResult.
 */
namespace Melroro.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DwMessageBox : DwForm
    {
        /// <summary>
        /// Number of boxes loaded and not yet closed, shared by all instances and changed under
        /// syncObject; each new box is offset 25 pixels right and down per open box.
        /// </summary>
        private static int instanceCount = 0;
        /// <summary>
        /// Layout constants for SetButtons: buttons start 55 pixels from the panel's left when the
        /// details button is shown and sit 15 apart. The 143 (0x8f) reserved for centring OK and
        /// Cancel equals two 64-pixel buttons plus that gap.
        /// </summary>
        private const int buttonLeftMargin = 55;
        private const int buttonSpace = 15;
        private IContainer components;
        private DwButton btnOk;
        private DwButton btnDetails;
        private const int buttonsWidthArea = 0x8f;
        private static object syncObject = new object();
        private DwButton btnCancel;
        private System.Windows.Forms.MessageBoxIcon boxIcon;
        private MessageButtonStyle buttonStyle;
        private string details;
        private bool isExpand;
        /// <summary>
        /// Wrap width passed to MeasureString; message text wider than this is laid out on more
        /// lines, which raises the height instead.
        /// </summary>
        private int maxWidth;
        /// <summary>
        /// Designed height of the message label (52 pixels); taller text grows the form by the
        /// excess.
        /// </summary>
        private const int messageMiniHeight = 0x34;
        private string message;
        private int miniWidth;
        /// <summary>
        /// Full form height including the details box, recorded in Load before the form is
        /// collapsed.
        /// </summary>
        private int natureHeight;
        private DwPictureBox ptbIcon;
        private Panel pnlButtonArea;
        private DwRichTextBox rtbDetails;
        private DwLabel lblMessage;

        /// <summary>
        /// Internal, so callers outside the assembly go through the static Show methods.
        /// </summary>
        internal DwMessageBox()
        {
            this.maxWidth = 500;
            this.miniWidth = 250;
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Expands to the height recorded in Load, or collapses back to the details box's top plus
        /// 25, the same height Load sets.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (!this.isExpand)
            {
                base.Height = this.natureHeight;
            }
            else
            {
                base.Height = (this.rtbDetails.Top + 0x19);
            }
            this.isExpand = !this.isExpand;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DwMessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The decrement is guarded so the count never drops below zero.
            lock (syncObject)
            {
                if (instanceCount > 0)
                {
                    instanceCount--;
                }
            }
        }

        /// <summary>
        /// Widens the form to the measured text plus the label's left offset and a 15-pixel right
        /// margin, using miniWidth when the text is narrower. Example: with the label at 65 (0x41),
        /// text 300 wide gives 380, and text 100 wide gives 250 + 65 + 15 = 330.
        /// </summary>
        private void DwMessageBox_Load(object sender, EventArgs e)
        {
            Size size = this.MeasureTextSize(this.message);
            int width = base.Width;
            if (size.Width > this.miniWidth)
            {
                base.Width = this.lblMessage.Left + 15 + size.Width;
            }
            else
            {
                base.Width = this.miniWidth + this.lblMessage.Left + 15;
            }
            // Text taller than the 52-pixel label pushes the buttons and details box down and
            // grows the form by the difference.
            if (size.Height > 0x34)
            {
                this.ResetHeight(size.Height - 0x34);
            }
            // The full height is saved before collapsing so the details button can restore it.
            this.natureHeight = base.Height;
            base.Height = this.rtbDetails.Top + 0x19;
            // Shifts the form left by half the width it gained, so its horizontal centre stays
            // where it was.
            base.Location = new Point(base.Location.X - ((base.Width - width) / 2), base.Location.Y);
            this.lblMessage.Text = this.message;
            this.rtbDetails.Text = this.details;
            // The offset uses the count of boxes already open; this box is added to the count
            // afterwards.
            if (instanceCount > 0)
            {
                base.Location = new Point(base.Location.X + (instanceCount * 0x19), base.Location.Y + (instanceCount * 0x19));
            }
            this.SetButtons(this.buttonStyle);
            lock (syncObject)
            {
                instanceCount++;
            }
        }

        /// <summary>
        /// Hand (the same value as Error and Stop) maps to Error, Exclamation to Warning, Question
        /// to Question, and every other value, None included, to Information.
        /// </summary>
        private void InitIcon()
        {
            switch (this.boxIcon)
            {
                case System.Windows.Forms.MessageBoxIcon.Hand:
                    this.ptbIcon.Image = SystemIcons.Error.ToBitmap();
                    break;

                case System.Windows.Forms.MessageBoxIcon.Exclamation:
                    this.ptbIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;

                case System.Windows.Forms.MessageBoxIcon.Question:
                    this.ptbIcon.Image = SystemIcons.Question.ToBitmap();
                    break;

                default:
                    this.ptbIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
            }
        }

        private void InitializeComponent()
        {
            this.ptbIcon = new DwPictureBox();
            this.rtbDetails = new DwRichTextBox();
            this.lblMessage = new DwLabel();
            this.pnlButtonArea = new Panel();
            this.btnCancel = new DwButton();
            this.btnOk = new DwButton();
            this.btnDetails = new DwButton();
            ((ISupportInitialize) this.ptbIcon).BeginInit();
            this.pnlButtonArea.SuspendLayout();
            base.SuspendLayout();
            this.ptbIcon.ErrorImage = null;
            this.ptbIcon.Location = new Point(3, 12);
            this.ptbIcon.Name = "ptbIcon";
            this.ptbIcon.Size = new Size(0x38, 0x34);
            this.ptbIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.ptbIcon.TabIndex = 0;
            this.ptbIcon.TabStop = false;
            this.ptbIcon.TipText = null;
            this.rtbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbDetails.AutoHeight = false;
            this.rtbDetails.BackColor = SystemColors.Control;
            this.rtbDetails.BorderStyle = BorderStyle.FixedSingle;
            this.rtbDetails.Font = new Font("宋体", 9f);
            this.rtbDetails.Location = new Point(12, 0x65);
            this.rtbDetails.MinHeight = 0;
            this.rtbDetails.Name = "rtbDetails";
            this.rtbDetails.ReadOnly = true;
            this.rtbDetails.Size = new Size(0x129, 0x10f);
            this.rtbDetails.TabIndex = 1;
            this.rtbDetails.Text = "";
            this.rtbDetails.TipText = null;
            this.rtbDetails.ContentHeightChanged += new EventHandler(this.rtbDetails_ContentHeightChanged);
            this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.BackColor = SystemColors.Control;
            this.lblMessage.Font = new Font("宋体", 9f);
            this.lblMessage.Location = new Point(0x41, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(0xf4, 0x34);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlButtonArea.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlButtonArea.Controls.Add(this.btnCancel);
            this.pnlButtonArea.Controls.Add(this.btnOk);
            this.pnlButtonArea.Controls.Add(this.btnDetails);
            this.pnlButtonArea.Location = new Point(12, 0x43);
            this.pnlButtonArea.Name = "pnlButtonArea";
            this.pnlButtonArea.Size = new Size(0x129, 0x1c);
            this.pnlButtonArea.TabIndex = 3;
            this.btnCancel.Font = new Font("宋体", 9f);
            this.btnCancel.ForeColor = SystemColors.ControlText;
            this.btnCancel.Location = new Point(0x86, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x40, 0x17);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取\u3000消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.Font = new Font("宋体", 9f);
            this.btnOk.ForeColor = SystemColors.ControlText;
            this.btnOk.Location = new Point(0x37, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x40, 0x17);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确  定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDetails.Font = new Font("宋体", 9f);
            this.btnDetails.ForeColor = SystemColors.ControlText;
            this.btnDetails.Location = new Point(0xdb, 3);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new Size(0x4b, 0x17);
            this.btnDetails.TabIndex = 5;
            this.btnDetails.Text = "详细信息>>";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0x141, 0x180);
            base.Controls.Add(this.pnlButtonArea);
            base.Controls.Add(this.lblMessage);
            base.Controls.Add(this.rtbDetails);
            base.Controls.Add(this.ptbIcon);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DwMessageBox";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DwMessageBox";
            base.TopMost = true;
            base.FormClosed += new FormClosedEventHandler(this.DwMessageBox_FormClosed);
            base.Load += new EventHandler(this.DwMessageBox_Load);
            ((ISupportInitialize) this.ptbIcon).EndInit();
            this.pnlButtonArea.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Measures the message in the label's font wrapped at maxWidth, truncating the size to
        /// whole pixels.
        /// </summary>
        private Size MeasureTextSize(string text)
        {
            using (Graphics graphics = this.lblMessage.CreateGraphics())
            {
                SizeF textSize = graphics.MeasureString(text, this.lblMessage.Font, this.maxWidth);
                return new Size((int) textSize.Width, (int) textSize.Height);
            }
        }

        /// <summary>
        /// Moves everything below the label down by addHeight and grows the label and form by the
        /// same amount, so the spacing is kept.
        /// </summary>
        private void ResetHeight(int addHeight)
        {
            base.Height += addHeight;
            this.pnlButtonArea.Top += addHeight;
            this.rtbDetails.Top += addHeight;
            this.lblMessage.Height += addHeight;
        }

        private void rtbDetails_ContentHeightChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides the details button when there are no details. When it is shown, the visible
        /// buttons line up from the 55-pixel margin; otherwise they are centred in the panel.
        /// Example: at the panel's designed width of 297 (0x129), the centre is 148; OK starts at
        /// 148 - 71 = 77 and Cancel at 148 + 71 - 64 = 155.
        /// </summary>
        private void SetButtons(MessageButtonStyle buttonStyle)
        {
            bool noDetails = false;
            if (string.IsNullOrEmpty(this.details))
            {
                this.btnDetails.Visible = false;
                noDetails = true;
            }
            else
            {
                this.btnDetails.Visible = true;
            }
            int center = this.pnlButtonArea.Width / 2;
            if (buttonStyle == MessageButtonStyle.OKCancel)
            {
                this.btnOk.Visible = true;
                this.btnCancel.Visible = true;
                if (!noDetails)
                {
                    this.btnOk.Location = new Point(buttonLeftMargin, this.btnOk.Top);
                    this.btnCancel.Location = new Point(buttonLeftMargin + buttonSpace + this.btnOk.Width, this.btnCancel.Top);
                }
                else
                {
                    this.btnOk.Location = new Point(center - (buttonsWidthArea / 2), this.btnOk.Location.Y);
                    this.btnCancel.Location = new Point((center + (buttonsWidthArea / 2)) - this.btnCancel.Width, this.btnCancel.Location.Y);
                }
            }
            else if (buttonStyle == MessageButtonStyle.OK)
            {
                this.btnOk.Visible = true;
                this.btnCancel.Visible = false;
                if (!noDetails)
                {
                    this.btnOk.Location = new Point(buttonLeftMargin, this.btnOk.Top);
                }
                else
                {
                    this.btnOk.Location = new Point(center - (this.btnOk.Width / 2), this.btnOk.Location.Y);
                }
            }
            else if (buttonStyle == MessageButtonStyle.Cancel)
            {
                this.btnOk.Visible = false;
                this.btnCancel.Visible = true;
                if (!noDetails)
                {
                    this.btnCancel.Location = new Point(buttonLeftMargin, this.btnOk.Top);
                }
                else
                {
                    this.btnCancel.Location = new Point(center - (this.btnCancel.Width / 2), this.btnCancel.Location.Y);
                }
            }
        }

        /// <summary>
        /// Shows an OK-only box; ShowDialog blocks until the user closes it and returns the chosen
        /// result.
        /// </summary>
        public static DialogResult Show(string caption, string message, string details, System.Windows.Forms.MessageBoxIcon messageBoxIcon)
        {
            return new DwMessageBox { Title = caption, Message = message, Details = details, BoxIcon = messageBoxIcon, buttonStyle = MessageButtonStyle.OK }.ShowDialog();
        }

        public static DialogResult Show(string caption, string message, string details, System.Windows.Forms.MessageBoxIcon messageBoxIcon, MessageButtonStyle buttonStyle)
        {
            return new DwMessageBox { Title = caption, Message = message, Details = details, BoxIcon = messageBoxIcon, buttonStyle = buttonStyle }.ShowDialog();
        }

        /// <summary>
        /// The setter loads the matching system icon at once, so the picture is ready before Load.
        /// </summary>
        public System.Windows.Forms.MessageBoxIcon BoxIcon
        {
            get
            {
                return this.boxIcon;
            }
            set
            {
                this.boxIcon = value;
                this.InitIcon();
            }
        }

        public MessageButtonStyle ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }
            set
            {
                this.buttonStyle = value;
            }
        }

        public string Details
        {
            get
            {
                return this.details;
            }
            set
            {
                this.details = value;
            }
        }

        public int MaxWidth
        {
            get
            {
                return this.maxWidth;
            }
            set
            {
                this.maxWidth = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public int MiniWidth
        {
            get
            {
                return this.miniWidth;
            }
            set
            {
                this.miniWidth = value;
            }
        }

        /// <summary>
        /// Reads and writes the form's caption text.
        /// </summary>
        public string Title
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }
    }
}
