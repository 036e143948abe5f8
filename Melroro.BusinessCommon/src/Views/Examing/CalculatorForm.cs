/*
 * Popup calculator evaluating strictly left to right: buttons and mapped keyboard keys both go
 * through Press, which keeps a running accumulator, one pending operator and a flag for starting a
 * new number. Calculate applies the pending operator and resets all state after division by zero
 * or overflow.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 计算器：四则运算、正负号、退格、清除，可用按钮或键盘输入
    /// </summary>
    public class CalculatorForm : DwPopupForm
    {
        private readonly TextBox txtDisplay;
        private decimal accumulator;
        private string pendingOperator;
        /// <summary>
        /// True after an operator, =, C or an error, so the next digit replaces the display instead
        /// of appending to it.
        /// </summary>
        private bool startNew = true;

        public CalculatorForm()
        {
            Text = "计算器";
            ClientSize = new Size(260, 300);
            KeyPreview = true;
            txtDisplay = new TextBox
            {
                ReadOnly = true,
                TextAlign = HorizontalAlignment.Right,
                Font = new Font("宋体", 16F),
                Location = new Point(10, 10),
                Width = 240,
                Text = "0",
                BackColor = Color.White
            };
            Controls.Add(txtDisplay);
            string[] keys = { "C", "←", "±", "÷", "7", "8", "9", "×", "4", "5", "6", "-", "1", "2", "3", "+", "0", ".", "=" };
            // Keys fill 4 columns row by row: "=" at index 18 lands at column 2 of row 4, and its
            // width 115 spans the last two columns.
            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];
                Button button = new Button
                {
                    Text = key,
                    Font = new Font("宋体", 12F),
                    Location = new Point(10 + (i % 4) * 60, 55 + (i / 4) * 48),
                    Size = new Size(key == "=" ? 115 : 55, 43),
                    TabStop = false
                };
                button.Click += (s, e) => Press(key);
                Controls.Add(button);
            }
        }

        /// <summary>
        /// 当前显示的数值
        /// </summary>
        public string Display
        {
            get { return txtDisplay.Text; }
        }

        /// <summary>
        /// 按下一个键：数字、小数点、运算符、等号、C（清除）、←（退格）、±（正负号）
        /// </summary>
        public void Press(string key)
        {
            if (char.IsDigit(key[0]) || key == ".")
            {
                string text = startNew ? "0" : txtDisplay.Text;
                if (key == "." && text.Contains("."))
                {
                    return;
                }
                // "0" then "5" gives "5", but "0" then "." gives "0.".
                txtDisplay.Text = text == "0" && key != "." ? key : text + key;
                startNew = false;
            }
            else if (key == "C")
            {
                accumulator = 0;
                pendingOperator = null;
                txtDisplay.Text = "0";
                startNew = true;
            }
            else if (key == "←")
            {
                string text = txtDisplay.Text;
                // A single character or a negative one-digit value such as "-5" becomes "0"; after
                // a result the whole display clears.
                txtDisplay.Text = startNew || text.Length <= 1 || (text.Length == 2 && text[0] == '-') ? "0" : text.Substring(0, text.Length - 1);
            }
            else if (key == "±")
            {
                decimal value = Current();
                txtDisplay.Text = Format(-value);
            }
            else
            {
                // A new operand after a pending operator is calculated first, a second operator in
                // a row just replaces the first, and with nothing pending the display becomes the
                // accumulator: for 7 + 3 =, + stores 7 and = shows 10.
                if (pendingOperator != null && !startNew)
                {
                    if (!Calculate())
                    {
                        return;
                    }
                }
                else if (pendingOperator == null)
                {
                    accumulator = Current();
                }
                pendingOperator = key == "=" ? null : key;
                startNew = true;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string key = null;
            // keyData includes modifier bits, so Shift with = is tested as its own value and gives
            // +, plain = gives =, and Shift+5 lies outside both digit ranges and reaches the base
            // handler.
            if (keyData >= Keys.D0 && keyData <= Keys.D9) key = ((char)('0' + (keyData - Keys.D0))).ToString();
            else if (keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9) key = ((char)('0' + (keyData - Keys.NumPad0))).ToString();
            else if (keyData == Keys.Add || keyData == (Keys.Shift | Keys.Oemplus)) key = "+";
            else if (keyData == Keys.Subtract || keyData == Keys.OemMinus) key = "-";
            else if (keyData == Keys.Multiply || keyData == (Keys.Shift | Keys.D8)) key = "×";
            else if (keyData == Keys.Divide || keyData == Keys.OemQuestion) key = "÷";
            else if (keyData == Keys.Decimal || keyData == Keys.OemPeriod) key = ".";
            else if (keyData == Keys.Enter || keyData == Keys.Oemplus) key = "=";
            else if (keyData == Keys.Back) key = "←";
            else if (keyData == Keys.Delete) key = "C";
            if (key == null)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            Press(key);
            // Returning true marks the key handled so the focused control does not also get it.
            return true;
        }

        private bool Calculate()
        {
            decimal operand = Current();
            try
            {
                switch (pendingOperator)
                {
                    case "+": accumulator += operand; break;
                    case "-": accumulator -= operand; break;
                    case "×": accumulator *= operand; break;
                    case "÷":
                        if (operand == 0)
                        {
                            txtDisplay.Text = "除数不能为零";
                            accumulator = 0;
                            pendingOperator = null;
                            startNew = true;
                            // False makes Press skip storing an operator; the message on screen
                            // parses as 0 if used.
                            return false;
                        }
                        accumulator /= operand;
                        break;
                }
            }
            catch (OverflowException)
            {
                // Decimal arithmetic throws OverflowException beyond about 7.9 × 10^28.
                txtDisplay.Text = "溢出";
                accumulator = 0;
                pendingOperator = null;
                startNew = true;
                return false;
            }
            txtDisplay.Text = Format(accumulator);
            return true;
        }

        private decimal Current()
        {
            decimal value;
            // Invariant culture keeps '.' as decimal separator on any locale; error messages fail
            // to parse and read as 0.
            return decimal.TryParse(txtDisplay.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static string Format(decimal value)
        {
            // Rounds to 10 places and drops trailing zeros: 1 ÷ 3 shows "0.3333333333", 2.50 shows
            // "2.5".
            return Math.Round(value, 10).ToString("0.##########", CultureInfo.InvariantCulture);
        }
    }
}
