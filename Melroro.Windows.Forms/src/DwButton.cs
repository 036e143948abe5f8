/*
 * A Button subclass that draws itself through one of several renderers chosen by its Style value,
 * or falls back to standard Button painting for the System style. The mouse enter, leave, down and
 * up overrides update a shared status field, notify the Vista renderer and invalidate, so the next
 * OnPaint draws the matching state. Init creates the renderers that OnSizeChanged and OnPaint
 * dereference, so it must run in the constructor before either can fire. On creation the tip text
 * is handed to the enclosing DwForm, if there is one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 设计以VISTA效果为主
    /// </summary>
    public class DwButton:Button
    {

        /// <summary>
        /// Current visual state passed to the Vista and Xp renderers on paint and set by the mouse
        /// overrides.
        /// </summary>
        private ButtonStatu status = ButtonStatu.Normal;
        private string tipText = "";
        /// <summary>
        /// Backing fields for the appearance properties below; their initial values match each
        /// property's DefaultValue attribute, so the designer treats them as unchanged.
        /// </summary>
        private Size mImageSize = new Size(24, 24);
        private int mCornerRadius = 4;
        private Color mHighlightColor = Color.White;
        private Color mButtonColor = Color.FromArgb(1, 136, 194);
        private Color mGlowColor = Color.FromArgb(141, 189, 255);

        private Color mBaseColor = Color.FromArgb(0, 192, 192);
        private Color forgroundColor = Color.Transparent;

        /// <summary>
        /// Both renderers are given this button in Init and kept for the control's lifetime; the
        /// Vista renderer also supplies the rounded outline used for the region.
        /// </summary>
        private VistaButtonRenderer vistaRender;
        private XpButtonRender xpRender;
        /// <summary>
        /// Selects the painting path taken in OnPaint.
        /// </summary>
        private ButtonStyle style;
        /// <summary>
        /// Exposed as the ButtonStyle property; unlike style, it does not pick the paint path in
        /// this class.
        /// </summary>
        private Style mButtonStyle;


        private Image mBackImage;

        public DwButton()
        {
            InitializeComponent();
            // UserPaint and AllPaintingInWmPaint route all drawing through OnPaint, DoubleBuffer
            // avoids flicker on the frequent hover repaints, and SupportsTransparentBackColor
            // permits a transparent BackColor.
            SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Must follow SetStyle and precede any resize or paint, since the renderers it creates
            // are used by OnSizeChanged and OnPaint.
            Init();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Done at creation because FindForm needs the control to be parented; a button outside
            // a DwForm gets no tip, and TipText is read only here.
            if (tipText != null)
            {
                DwForm form = this.FindForm() as DwForm;
                if (form != null)
                {
                    form.SetToolTip(tipText, this);
                }
            }
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Clips the control to a rounded rectangle one pixel tighter than CornerRadius on
            // every corner, so the default radius 4 gives 3 per corner. The region is rebuilt only
            // on size changes.
            this.Region = new Region(vistaRender.RoundRect(this.ClientRectangle, CornerRadius - 1, CornerRadius - 1, CornerRadius - 1, CornerRadius - 1));
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Each mouse override records the new state, lets the Vista renderer update its own
            // state, then invalidates so OnPaint redraws.
            status = ButtonStatu.Hover;
            vistaRender.ButtonMouseEnter();
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            status = ButtonStatu.Normal;
            vistaRender.ButtonMouseLeave();
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            status = ButtonStatu.Pressed;
            vistaRender.ButtonMouseDown();
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            vistaRender.ButtonMouseUp();
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Paints the background first so the chosen renderer draws over it; base.OnPaint
            // itself is called only for the System style.
            base.OnPaintBackground(pevent);
            if (style == Melroro.Windows.Forms.ButtonStyle.Vista)
            {
                vistaRender.PaintVistaButton(status, pevent);
            }
            else if (style == Melroro.Windows.Forms.ButtonStyle.Xp)
            {

                xpRender.PaintXP(status, pevent);
            }
            else if (style == Melroro.Windows.Forms.ButtonStyle.System)
            {
                // System style leaves drawing to the standard Button, which paints its own text
                // and image.
                base.OnPaint(pevent);
            }
            else
            {
                // Any other style value goes to the flat painter, which receives the style itself
                // instead of the mouse status.
                vistaRender.PaintFlatButton(style, pevent);
            }
        }


        /// <summary>
        /// 控件提示信息
        /// </summary>
        [Category("Action")]
        [Description("提示信息文本")]
        [DefaultValue(typeof(string),"")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }


        [Category("Appearance")]
        [Description("设置外观样式")]
        [DefaultValue(typeof(ButtonStyle),"Xp")]
        public ButtonStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        [Category("Text")]
        [Description("设置字体颜色")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                Invalidate();
            }
        }

        [Category("Text")]
        [Description("设置文本的对齐方式.")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
                this.Invalidate();
            }
        }

        [Category("Image")]
        [Description("The size of the image to be displayed on thebutton. This property defaults to 24x24.")]
        [DefaultValue(typeof(Size),"24, 24")]
        public Size ImageSize
        {
            // Changing the size repaints immediately through Invalidate, as do most appearance
            // setters below.
            set { this.mImageSize = value; this.Invalidate(); }
            get { return mImageSize; }
        }

        [Category("Appearance")]
        [Description("设置Button的Vista样式")]
        [DefaultValue(typeof(Style), "Default")]
        public Style ButtonStyle
        {
            set { this.mButtonStyle = value; this.Invalidate(); }
            get { return mButtonStyle; }
        }

        [Category("Appearance")]
        [Description("圆角半径")]
        [DefaultValue(4)]
        public int CornerRadius
        {
            // Only invalidates; the clipping region keeps its old radius until OnSizeChanged runs
            // again.
            set { this.mCornerRadius = value; this.Invalidate(); }
            get { return mCornerRadius; }
        }

        [Category("Appearance")]
        [Description("Button显示效果上半部分的高亮样式.")]
        [DefaultValue(typeof(Color), "White")]
        public Color HighlightColor
        {
            set { this.mHighlightColor = value; this.Invalidate(); }
            get { return mHighlightColor; }
        }
        [Category("Appearance")]
        [Description("按钮下面部分的颜色，填充在基础颜色之上")]
        [DefaultValue(typeof(Color), "1, 136, 194")]
        public Color ButtonColor
        {
            set { this.mButtonColor = value; this.Invalidate(); }
            get { return mButtonColor; }
        }

        [Category("Appearance")]
        [Description("发光颜色，鼠标停留在按钮上的闪光的颜色")]
        [DefaultValue(typeof(Color), "141,189,255")]
        public Color GlowColor
        {
            set { this.mGlowColor = value; this.Invalidate(); }
            get { return mGlowColor; }
        }

        [Category("Appearance")]
        [Description("按钮的背景图片，图片填充整个背景")]
        [DefaultValue((string)null)]
        public Image BackImage
        {
            set { this.mBackImage = value; this.Invalidate(); }
            get { return mBackImage; }
        }

        [Category("Appearance")]
        [Description("底层基础颜色，如果要做玻璃效果设置该颜色为透明色")]
        [DefaultValue(typeof(Color), "0, 192, 192")]
        public Color BaseColor
        {
            set { this.mBaseColor = value; this.Invalidate(); }
            get { return mBaseColor; }
        }

        [Category("Appearance")]
        [Description("按钮前景色")]
        [DefaultValue(typeof(Color), "Transparent")]
        public Color ForgroundColor
        {
            get { return forgroundColor; }
            set { forgroundColor = value; }
        }

        /// <summary>
        /// Container created in InitializeComponent and disposed together with the button.
        /// </summary>
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; base.Dispose then releases the
            // control's own resources.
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

        private void Init()
        {
            // Replaces the inherited font with the shared default from Setting.
            Font = Setting.DefaultFont;
            vistaRender = new VistaButtonRenderer(this);
            xpRender = new XpButtonRender(this);
        }


        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }



    }
}
