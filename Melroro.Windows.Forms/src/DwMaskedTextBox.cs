/*
 * A masked text box that applies the shared default font at construction and registers an optional
 * tooltip with a DwForm parent when created. On each mouse press it moves the caret to the first
 * unfilled prompt position. IsMustValideFull and ShowPromptOnError are stored but not read within
 * this class.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// MaskedTextBox
    /// </summary>
    public class DwMaskedTextBox:MaskedTextBox
    {
        //IContainer类定义了一般容器的特性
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

        //提示信息
        private string tipText;

        #region 属性
        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        //是否必须输入有效！
        private bool isMustValideFull=false;

        [Description("指定在进行下一步操作前是否需要完全验证成功！")]
        public bool IsMustValideFull
        {
            get { return isMustValideFull; }
            set { isMustValideFull = value; }
        }


        private bool showPromptOnError = false;

        [Description("验证错误时是否弹出错误信息")]
        public bool ShowPromptOnError
        {
            get { return showPromptOnError; }
            set { showPromptOnError = value; }
        }
            
        #endregion

        #region 构造函数
        //构造函数
        public DwMaskedTextBox()
        {
            //在所有的组件、图形用户界面控制之前
            InitializeComponent();
            //初始化
            Init();
        }
        
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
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
               
        #region 事件

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handling has already placed the caret from the click, and the call below
            // then moves it.
            base.OnMouseDown(e);
            //修改光标位置
            SetInputPostion();
        }

        #endregion

        #region 定位光标
        /// <summary>
        /// 根据当前文本修改光标位置为 掩码/提示符的首位
        /// </summary>
        private void SetInputPostion()
        {
            // Prompt characters must appear in Text for the search to find empty positions. The
            // format is switched only for this search, then set to IncludeLiterals regardless of
            // its earlier value.
            TextMaskFormat = MaskFormat.IncludePromptAndLiterals;

            string str = this.Text;
            int firstSepIndex = 0;

            for (firstSepIndex = 0; firstSepIndex < str.Length; firstSepIndex++)
            {
                if (str[firstSepIndex] == PromptChar)
                {
                    break;
                }
            }
            // For example, mask 00/00 with text "12/__" and prompt '_' gives index 3, so the caret
            // goes there. A fully filled text leaves the index equal to the length, and the caret
            // does not move.
            if (firstSepIndex != str.Length)
            {
                this.SelectionStart = firstSepIndex;
            }

            TextMaskFormat = MaskFormat.IncludeLiterals;
        }
        #endregion
               
        #region 初始化

        //初始化
        private void Init()
        {
            // The font is applied at construction, so a Font set later in code or the designer
            // replaces it.
            this.Font = Setting.DefaultFont;
        }
        #endregion

    }
}
