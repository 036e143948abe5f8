/*
 * Extends the standard list view with an optional tooltip text. When the control is created, that
 * text is handed to the containing form, but only if that form is a DwForm. The constructor
 * creates an empty component container, and Dispose releases it.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// ListView
    /// </summary>
    public class DwListView:ListView
    {
        //IContainer 类定义了一般容器的特性
        private System.ComponentModel.IContainer components;
        //释放构建控件资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        //初始化构建控件
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #region 属性
        //提示信息
        private string tipText;
        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }
        #endregion

        #region 构造函数
        public DwListView()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // A null TipText skips registration. The setter only stores the field, so this
            // override is the one place the text reaches the form.
            if (tipText != null)
            {
                DwForm thisform = this.FindForm() as DwForm;
                if (thisform != null)
                {
                    thisform.SetToolTip(tipText, this);
                }
            }
        }
        #endregion

    }
}
