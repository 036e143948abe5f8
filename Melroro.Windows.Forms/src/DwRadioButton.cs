/*
 * A radio button that uses the shared default font and registers its TipText as a tooltip on a
 * DwForm. It also has an IsDefault flag that checks it when the control is created, and a CanCheck
 * switch that freezes its checked state. With CanCheck off, mouse presses and Enter or Space save
 * the current state on the way down and restore it on the way up. Clicks then run with AutoCheck
 * off, so the user cannot change the state while code still can.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Melroro.Windows.Forms
{
    public class DwRadioButton : RadioButton
    {
        private string tipText;
        private bool isDefault;
        private IContainer components;

        /// <summary>
        /// 设置是否能改变选择
        /// </summary>
        private bool canCheck = true;
        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set
            {
                tipText = value;
            }
        }

        [Description("设置是否是默认项")]
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        [Description("设置是否可以选择改变选择")]
        public bool CanCheck
        {
            get { return canCheck; }
            set { canCheck = value; }
        }

        public DwRadioButton()
        {
            InitializeComponent();
            Init();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (tipText != null)
            {
                DwForm parent = this.FindForm() as DwForm;
                if (parent != null)
                {
                    parent.SetToolTip(tipText, this);
                }
            }

            // IsDefault checks the button once, at creation; setting it later has no effect.
            if (isDefault)
            {
                this.Checked = true;
            }
        }
        /// <summary>
        /// Saved on press by OnMouseDown or OnKeyDown and put back on release by OnMouseUp or
        /// OnKeyUp; used only while CanCheck is off.
        /// </summary>
        private bool lastChecked;
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (!canCheck)
            {
                lastChecked = this.Checked;
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (!canCheck)
            {
                // The release restores whatever state the press saved, undoing any change made in
                // between.
                this.Checked = lastChecked;
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            if (!canCheck)
            {
                // AutoCheck is off only during the base click, so Click handlers still run without
                // the button checking itself; the earlier AutoCheck value is then restored.
                bool autoCheck = this.AutoCheck;
                this.AutoCheck = false;
                base.OnClick(e);
                this.AutoCheck = autoCheck;
                return;
            }
            base.OnClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only Enter and Space save the state; other keys go straight to the base class.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                if (!canCheck)
                {
                    lastChecked = this.Checked;
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            base.OnKeyUp(kevent);
            if (kevent.KeyCode == Keys.Enter || kevent.KeyCode == Keys.Space)
            {
                if (!canCheck)
                {
                    // Restores the state saved on key down for the same two keys.
                    this.Checked = lastChecked;
                }
            }
        }
        private void Init()
        {
            this.Font = Setting.DefaultFont;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
