/*
 * On-screen digit pad: each digit button stores its digit as text in Number and raises
 * NumberClick, and the clear button does the same with the text "清空". A subscriber reads Number
 * inside its handler to learn which key was pressed. Number keeps only the last key, so building a
 * full ID is left to the subscriber. The control also swallows the Alt+F4 key combination.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    [ToolboxItem(false)]
    public partial class UCInputExamineeId : UserControl
    {
        private string number;
        /// <summary>
        /// Backing delegate for the NumberClick event; the click handlers invoke it directly, so a
        /// subscriber must be attached before any button is clicked.
        /// </summary>
        private EventHandler NumberClickHandler;   

        public UCInputExamineeId()
        {
            InitializeComponent();
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        private void btn0_Click(object sender, EventArgs e)
        {
            number = "0";

            NumberClickHandler(this,new EventArgs());
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            number = "1";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            number = "2";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            number = "3";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn4_Click(object sender, EventArgs e)
        {
            number = "4";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            number = "5";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn6_Click(object sender, EventArgs e)
        {
            number = "6";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn7_Click(object sender, EventArgs e)
        {
            number = "7";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn8_Click(object sender, EventArgs e)
        {
            number = "8";

            NumberClickHandler(this, new EventArgs());
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            number = "9";

            NumberClickHandler(this, new EventArgs());
        }

        public event EventHandler NumberClick
        {
            add
            {
                NumberClickHandler += value;
            }
            remove
            {
                NumberClickHandler -= value;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clear is signalled through the same event with a non-digit text, so subscribers must
            // compare Number against "清空" before treating it as a digit.
            number = "清空";

            NumberClickHandler(this, new EventArgs());
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x0100 and 0x0104 are the Win32 key-down and system-key-down messages; Alt
            // combinations arrive as the latter.
            if (msg.Msg == 0x0100 || msg.Msg == 0x0104) 
            {
                if ((keyData | Keys.Alt) == keyData && (keyData | Keys.F4) == keyData)
                {
                    // Returning true marks the key as handled, so Alt+F4 does not reach the form
                    // while this control has focus.
                    return true;   
                }
            }

             return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
