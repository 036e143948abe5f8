/*
 * A Panel that paints itself in one of three ways chosen by PanleStyle: the Vista painter or the
 * round painter of a VistaPanelRenderer, or, for any other style, an optional two-color linear
 * gradient over the client area. Its outline is clipped to a rounded rectangle when the control is
 * created and on every resize, but only while CornerRadius exceeds 1. The renderer is built in the
 * constructor with this panel, before any paint can reach it.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 共用控件Panel
    /// </summary>
    public class DwPanel:Panel
    {
        #region Field

        private Color startColor = Color.White; // Gradient start color
        private Color endColor = Color.Gray;        
        /// <summary>
        /// The gradient settings apply only when PanleStyle selects neither the Vista nor the round
        /// painters.
        /// </summary>
        private bool canGradient;
        private GradientDirection gradientDirect;
        private Color foregroundColor = Color.FromArgb(1, 136, 194);
        private Color baseColor = Color.FromArgb(0, 192, 192);
        private Color highlightColor = Color.White;
        private int highlightHeigt = 17;
        private int cornerRadius;
        private PanelStyle panleStyle;
        /// <summary>
        /// Created once in the constructor; OnPaint dereferences it for the Vista and round styles.
        /// </summary>
        private VistaPanelRenderer render;

        #endregion


        public DwPanel()
        {
            InitializeComponent();
            render = new VistaPanelRenderer(this);
            // ResizeRedraw repaints the whole panel on every resize, which the client-sized
            // gradient needs; the other flags send all drawing through OnPaint with double
            // buffering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }


        //设置控件的region样式，让panel外围变成圆角
        private void SetRegion()
        {
            // A radius of 0 or 1 returns early and leaves Region as it is.
            if (cornerRadius <= 1)
            {
                return;
            }
            // Each corner uses cornerRadius minus one; for radius 5 the path is built with 4 on
            // all four corners. The path is disposed once the region has been made from it.
            using (GraphicsPath path = VistaPanelRenderer.RoundRect(this.ClientRectangle, cornerRadius - 1, cornerRadius - 1, cornerRadius - 1, cornerRadius - 1))
            {
                this.Region = new Region(path);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Region depends on the final ClientRectangle, so it is set once the control exists
            // and again on each size change.
            SetRegion();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetRegion();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first, then the selected style draws over it.
            base.OnPaint(e);
            if (panleStyle == PanelStyle.Vista)
            {
                render.PaintVistaPanel(e);
            }
            else if (panleStyle == PanelStyle.Round || panleStyle == PanelStyle.Rounded)
            {
                // Round and Rounded share one painter.
                render.PaintRoundPanel(e);
            }
            else
            {
                // With CanGradient false, the default style paints nothing beyond what
                // base.OnPaint drew.
                if (canGradient)
                {
                    Rectangle mrect = this.ClientRectangle;
                    Graphics g = e.Graphics;
                    //有关用来确定线性渐变模式的枚举，填充的方向
                    LinearGradientMode linearGradientMode = LinearGradientMode.Vertical;
                    // Any direction other than Horizontal leaves the fill vertical, top to bottom.
                    if (gradientDirect == GradientDirection.Horizontal)
                    {
                        linearGradientMode = LinearGradientMode.Horizontal;
                    }
                    // LinearGradientBrush rejects an empty rectangle, so a panel with zero width
                    // or height skips the fill.
                    if (mrect.Height == 0 || mrect.Width == 0)
                    {
                        return;
                    }
                    // startColor sits at the top or left edge and endColor at the bottom or right,
                    // across the whole client rectangle.
                    using (LinearGradientBrush lgb = new LinearGradientBrush(mrect, startColor, endColor, linearGradientMode))
                    {
                        g.FillRectangle(lgb, mrect);
                    }
                }
            }
        }


        //以下是panel的样式属性设置

        /// <summary>
        /// 是否渐变
        /// </summary>
        [DefaultValue(false)]
        [Description("该设置只在PanelStyle设置为默认有效")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Gradient")]
        public bool CanGradient
        {
            get { return canGradient; }
            // The gradient setters do not call Invalidate; a new value shows on the next repaint.
            set { canGradient = value; }
        }

        /// <summary>
        /// 起始颜色
        /// </summary>
        [Category("Gradient")]
        [DefaultValue(typeof(Color), "White")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color StartColor
        {
            get { return startColor; }
            set { startColor = value; }
        }

        [Category("Gradient")]
        [DefaultValue(typeof(Color), "Gray")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color EndColor
        {
            get { return endColor; }
            set { endColor = value; }
        }

        [Category("Gradient")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(typeof(GradientDirection), "Vertical")]
        public GradientDirection GradientDirect
        {
            get { return gradientDirect; }
            set { gradientDirect = value; }
        }

        /// <summary>
        /// 圆角半径
        /// </summary>
        [Description("圆角半径")]
        [Category("Appearance")]
        [DefaultValue(0)]
        public int CornerRadius
        {
            get { return cornerRadius; }
            // Invalidates only; the region keeps the old radius until the next size change.
            set { cornerRadius = value; this.Invalidate(); }
        }

        /// <summary>
        /// 前景色
        /// </summary>
        [Category("Appearance")]
        [Description("面板下面部分的颜色，填充在基础颜色之上")]
        [DefaultValue(typeof(Color), "1, 136, 194")]
        public Color ForegroundColor
        {
            get { return foregroundColor; }
            set { foregroundColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 基础色
        /// </summary>
        [Description("底层颜色，如果要做玻璃效果设置该颜色为透明色")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0, 192, 192")]
        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 高光色
        /// </summary>
        [Description("效果上半部分的高亮色")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color),"White")]
        public Color HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 高度
        /// </summary>
        [Category("Appearance")]
        [DefaultValue((int)17)]
        [Description("效果上半部分的高亮部分的高度")]
        public int HighlightHeigt
        {
            get { return highlightHeigt; }
            set { highlightHeigt = value; }
        }

        /// <summary>
        /// 面板样式
        /// </summary>
        [DefaultValue(typeof(PanelStyle), "Default")]
        [Description("设置panel效果样式，有如Vista，默认")]
        [Category("Appearance")]
        public PanelStyle PanleStyle
        {
            get { return panleStyle; }
            set { panleStyle = value; }
        }

        /// <summary>
        /// Container created in InitializeComponent and disposed together with the panel.
        /// </summary>
        private IContainer components;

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
