/*
 * A group box that shrinks to a small height or width and grows back when its embedded collapse
 * button is clicked. When the control is created, OnCreateControl places the button in the
 * top-right corner, records the current size as the natural size, and applies DefaultCollapse.
 * After that, each click swaps between the natural size and MiniHeight or MiniWidth along
 * CollapseDirection. The isCollapse flag is copied onto the button so it can show the state, and
 * the button's tooltip shows CollapseText only while the box is collapsed.
 */
namespace Melroro.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DwCollapseGroupBox : DwGroupBox
    {
        /// <summary>
        /// Height used while collapsed vertically; it is read on each collapse, so a new value
        /// takes effect the next time the box collapses.
        /// </summary>
        private int miniHeight = 30;
        private int miniWidth = 100;
        /// <summary>
        /// Initial state, applied only in OnCreateControl; changing it after the control is created
        /// neither collapses nor expands the box.
        /// </summary>
        private bool defaultCollapse = true;
        private string collapseText = "";
        /// <summary>
        /// Gap in pixels from the right and top edges used to place the button; the top offset adds
        /// a further 5, so the default puts the button 10 pixels down.
        /// </summary>
        private int collapseButtonMargin = 5;
        /// <summary>
        /// True while the box is shrunk; kept in step with the button's IsCollapse.
        /// </summary>
        private bool isCollapse;
        private CollapseDirection collapseDirection;
        /// <summary>
        /// Size captured in OnCreateControl before any collapse is applied; expanding restores
        /// these values, so a size set after creation is replaced by them on the next expand.
        /// </summary>
        private int naturalHeight;
        private int naturalWidth;
        private IContainer components;
        private DwCollapseButton dwCollapseButton1;
        private ToolTip toolTip1;

        public DwCollapseGroupBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registers with the designer container first so the container disposes this control along
        /// with its other components.
        /// </summary>
        public DwCollapseGroupBox(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Collapsing shrinks to the Mini value and expanding restores the natural value captured
        /// at creation; only the axis of the current CollapseDirection changes.
        /// </summary>
        private void dwCollapseButton1_Click(object sender, EventArgs e)
        {
            if (this.collapseDirection == CollapseDirection.Vertical)
            {
                if (this.isCollapse)
                {
                    base.Height = this.naturalHeight;
                }
                else
                {
                    base.Height = this.miniHeight;
                }
            }
            else if (this.isCollapse)
            {
                base.Width = this.naturalWidth;
            }
            else
            {
                base.Width = this.miniWidth;
            }
            // The flag is flipped after resizing because the branch above reads the old state; the
            // button is then given the new state.
            this.isCollapse = !this.isCollapse;
            this.dwCollapseButton1.IsCollapse = this.isCollapse;
        }

        /// <summary>
        /// An empty string is set while expanded so no tip appears; CollapseText is shown only over
        /// a collapsed box.
        /// </summary>
        private void dwCollapseButton1_MouseEnter(object sender, EventArgs e)
        {
            if (this.isCollapse)
            {
                this.toolTip1.SetToolTip(this.dwCollapseButton1, this.collapseText);
            }
            else
            {
                this.toolTip1.SetToolTip(this.dwCollapseButton1, "");
            }
        }

        /// <summary>
        /// Clears the tip on leave so the text set for a collapsed state does not linger.
        /// </summary>
        private void dwCollapseButton1_MouseLeave(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.dwCollapseButton1, "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Placed by the button's own width against the right edge and anchored top-right so it
        /// stays in the corner when the box resizes. Example: box width 200, button width 42
        /// (0x2a), margin 5 gives x = 200 - 5 - 42 = 153 and y = 10. The button is added to
        /// Controls here, so it appears only once the control is created.
        /// </summary>
        private void InitCollapseButton()
        {
            this.dwCollapseButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dwCollapseButton1.Location = new Point((base.Width - this.collapseButtonMargin) - this.dwCollapseButton1.Width, this.collapseButtonMargin + 5);
            base.Controls.Add(this.dwCollapseButton1);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dwCollapseButton1 = new DwCollapseButton();
            this.toolTip1 = new ToolTip(this.components);
            base.SuspendLayout();
            this.dwCollapseButton1.BackColor = Color.Transparent;
            this.dwCollapseButton1.FlatStyle = FlatStyle.Flat;
            this.dwCollapseButton1.Font = new Font("宋体", 9f);
            this.dwCollapseButton1.ImageIndex = 2;
            this.dwCollapseButton1.IsCollapse = false;
            this.dwCollapseButton1.IsMouseOver = false;
            this.dwCollapseButton1.Location = new Point(0, 0);
            this.dwCollapseButton1.Name = "dwCollapseButton1";
            this.dwCollapseButton1.Size = new Size(0x2a, 0x10);
            this.dwCollapseButton1.TabIndex = 0;
            this.dwCollapseButton1.TextAlign = ContentAlignment.MiddleRight;
            this.dwCollapseButton1.Click += new EventHandler(this.dwCollapseButton1_Click);
            this.dwCollapseButton1.MouseEnter += new EventHandler(this.dwCollapseButton1_MouseEnter);
            this.dwCollapseButton1.MouseLeave += new EventHandler(this.dwCollapseButton1_MouseLeave);
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.IsBalloon = true;
            base.ResumeLayout(false);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.InitCollapseButton();
            // Order matters: the natural size must be read before the default collapse shrinks the
            // box, otherwise expanding would restore the mini size.
            this.naturalHeight = base.Height;
            this.naturalWidth = base.Width;
            this.isCollapse = this.defaultCollapse;
            this.dwCollapseButton1.IsCollapse = this.isCollapse;
            if (this.collapseDirection == CollapseDirection.Vertical)
            {
                if (this.isCollapse)
                {
                    base.Height = this.miniHeight;
                }
                else
                {
                    base.Height = this.naturalHeight;
                }
            }
            else if (this.isCollapse)
            {
                base.Width = this.miniWidth;
            }
            else
            {
                base.Width = this.naturalWidth;
            }
        }

        [Category("Action")]
        [DefaultValue(typeof(CollapseDirection), "Vertical")]
        [Description("折叠方向")]
        public CollapseDirection CollapseDirection
        {
            get
            {
                return this.collapseDirection;
            }
            set
            {
                // Also forwarded to the button so its appearance follows the direction.
                this.collapseDirection = value;
                this.dwCollapseButton1.CollapseDirection = value;
            }
        }

        [DefaultValue(typeof(string), "")]
        [Description("折叠的文本")]
        public string CollapseText
        {
            get
            {
                return this.collapseText;
            }
            set
            {
                // The tooltip is assigned at once as well; the mouse-enter handler later replaces
                // it according to the collapsed state.
                this.collapseText = value;
                this.dwCollapseButton1.CollapseText = value;
                this.toolTip1.SetToolTip(this.dwCollapseButton1, value);
            }
        }

        [Description("默认的打开状态")]
        [DefaultValue(typeof(bool), "true")]
        [Category("Action")]
        public bool DefaultCollapse
        {
            get
            {
                return this.defaultCollapse;
            }
            set
            {
                this.defaultCollapse = value;
            }
        }

        [DefaultValue(typeof(int), "30")]
        [Description("垂直折叠的最小高度")]
        public int MiniHeight
        {
            get
            {
                return this.miniHeight;
            }
            set
            {
                this.miniHeight = value;
            }
        }

        [DefaultValue(typeof(int), "30")]
        [Description("水平折叠的最小宽带")]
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
    }
}
