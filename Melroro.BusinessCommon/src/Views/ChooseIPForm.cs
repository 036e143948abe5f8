/*
 * The caller fills ipList before the form loads, and Load binds it to the combo box as both
 * display and value. OK then copies the chosen value into the shared Constant.localIP and closes.
 */
using System;
using Melroro.Windows.Forms;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using System.Collections;

namespace Melroro.BusinessCommon.Views
{
    public partial class ChooseIPForm : DwPopupForm
    {
        /// <summary>
        /// Must be set before Load; a null or empty list leaves the combo box unbound.
        /// </summary>
        public ArrayList ipList;

        public ChooseIPForm()
        {
            InitializeComponent();
        }

        private void ChooseIPForm_Load(object sender, EventArgs e)
        {
            if (ipList == null || ipList.Count <= 0)
            {
                return;
            }
            else
            {
                IPCombox.BindSource(ipList, ipList);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Without a selection, Constant.localIP keeps its previous value.
            if (IPCombox.SelectedValue != null)
            {
                Constant.localIP = IPCombox.SelectedValue.ToString();
            }
            this.Close();
        }

        /// <summary>
        /// Swallows Alt+F4, so with ControlBox off in the designer, OK is the form's own way to
        /// close.
        /// </summary>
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
