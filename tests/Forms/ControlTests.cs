/*
 * Drives the library's WinForms controls without a user. Covered here are key filtering in
 * DwTextBox, value selection in DwComboBox, the IP box's text, popup placement and resizing,
 * rich-text auto-height, grid button columns, and the painting of custom buttons and round panels,
 * checked pixel by pixel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Common.Util;
using Melroro.Windows.Forms;
using Xunit;

namespace Melroro.Tests.Forms
{
    public class ControlTests
    {
        /// <summary>
        /// A subclass so the test can call the protected OnKeyPress and simulate typing.
        /// </summary>
        private class KeyedTextBox : DwTextBox
        {
            /// <summary>
            /// Raises KeyPress and inserts the character at the selection only if the handlers left
            /// it unhandled. Returns whether the key was accepted.
            /// </summary>
            public bool Type(char c)
            {
                var e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                if (!e.Handled) { SelectedText = c.ToString(); }
                return !e.Handled;
            }
        }

        [Fact]
        public void TextBoxRefusesKeysAgainstItsRegularTypeOrMask()
        {
            using (var digits = new KeyedTextBox { RegularType = RegularType.Digit })
            using (var masked = new KeyedTextBox { RegularType = RegularType.None, Mask = "^[A-C]{0,2}$" })
            {
                Assert.True(digits.Type('1'));
                Assert.False(digits.Type('a'));
                // A backspace passes the digit filter, so editing keys still work.
                Assert.True(digits.Type('\b'));
                Assert.True(masked.Type('A'));
                Assert.False(masked.Type('x'));
                Assert.True(masked.Type('B'));
                // C is one of the allowed letters but is refused after AB, so the mask is checked
                // against the text the key would produce: ABC breaks the {0,2} limit.
                Assert.False(masked.Type('C'));
                Assert.Equal("AB", masked.Value);
            }
        }

        private class Room
        {
            public string RoomID { get; set; }
            public string RoomName { get; set; }
        }

        [Fact]
        public void ComboBoxValueSelectsTheMatchingItemOrNone()
        {
            using (var form = new Form())
            using (var combo = new DwComboBox())
            {
                form.Controls.Add(combo);
                combo.DataSource = new List<Room> { new Room { RoomID = "01", RoomName = "一试室" }, new Room { RoomID = "02", RoomName = "二试室" } };
                combo.DisplayMember = "RoomName";
                combo.ValueMember = "RoomID";

                // Value matches against ValueMember (RoomID), and Text shows the DisplayMember of
                // the matched item.
                combo.Value = "02";
                Assert.Equal("二试室", combo.Text);
                // An unknown value clears the selection to -1 instead of keeping the 02 item.
                combo.Value = "99";
                Assert.Equal(-1, combo.SelectedIndex);

                // The two lists pair by position: b is the second value, so the text shown is the
                // second display entry.
                combo.BindSource(new ArrayList { "192.168.0.2", "10.0.0.2" }, new ArrayList { "a", "b" });
                combo.Value = "b";
                Assert.Equal("10.0.0.2", combo.Text);
            }
        }

        [Fact]
        public void IpAddressBoxJoinsItsFourParts()
        {
            using (var box = new DwIpAddressBox())
            {
                // An empty box still joins its four empty parts with dots.
                Assert.Equal("...", box.Text);
                box.Text = "127.0.0.1";
                Assert.Equal("127.0.0.1", box.Text);
                box.Text = "300.1.2.3";
                // 300 is out of range for one part and is clamped to 255.
                Assert.Equal("255.1.2.3", box.Text);
            }
        }

        [Fact]
        public void PopupShowsItsContentUnderTheAnchorAndFollowsItsSize()
        {
            using (var form = new Form { Location = new Point(0, 0), StartPosition = FormStartPosition.Manual })
            {
                var anchor = new Button { Location = new Point(10, 10), Size = new Size(50, 20) };
                form.Controls.Add(anchor);
                form.Show();
                var content = new Panel { Size = new Size(120, 80) };
                var popup = new Melroro.Windows.Forms.Popup.PopupControl(content);

                popup.Show(anchor);
                // Resizes the content after the popup is shown; the popup must follow and take the
                // new 150×90 size.
                content.Size = new Size(150, 90);

                Assert.True(popup.Visible);
                // The popup's top-left corner sits at the anchor's bottom-left in screen
                // coordinates, which is point (0, 20) of the 20-pixel-high button.
                Assert.Equal(anchor.PointToScreen(new Point(0, anchor.Height)), popup.Location);
                Assert.Equal(content.Size, popup.Size);
                popup.Close();
            }
        }

        [Fact]
        public void RichTextBoxGrowsWithItsContent()
        {
            // AutoHeight lets the height follow the content, with 10 as the floor.
            using (var box = new DwRichTextBox { Width = 200, AutoHeight = true, MinHeight = 10 })
            {
                int raised = 0;
                box.ContentHeightChanged += (s, e) => raised++;
                box.Text = "一";
                box.ReadjustSize();
                int one = box.Height;
                box.Text = "一\n二\n三\n四";
                box.ReadjustSize();

                // Three more lines must add more than two font heights to the one-line height.
                Assert.True(box.Height > one + 2 * box.Font.Height);
                // The event fires once for each resize that changed the height: two in all.
                Assert.Equal(2, raised);
            }
        }

        [Fact]
        public void GridAddsAStyledButtonColumn()
        {
            using (var grid = new DwDataGridView())
            {
                // Adds the column under the name op and returns it; the button style is stored on
                // its cell template.
                var column = grid.AddButtonColumn("op", "操作", "导出", ButtonStyle.Vista, (s, e) => { });

                Assert.Same(column, grid.Columns["op"]);
                Assert.Equal(ButtonStyle.Vista, ((DwDataGridViewButtonCell)column.CellTemplate).ButtonStyle);
            }
        }

        [Fact]
        public void CustomButtonsAndRoundPanelsPaintTheirColoursAndText()
        {
            using (var button = new DwButton { Style = ButtonStyle.Custom, BaseColor = Color.White, ForeColor = Color.Black, Text = "开始考试", Size = new Size(120, 40) })
            using (var panel = new DwPanel { PanleStyle = PanelStyle.Round, CornerRadius = 8, ForegroundColor = Color.Blue, Size = new Size(60, 60) })
            using (var bitmap = new Bitmap(120, 40))
            using (var panelBitmap = new Bitmap(60, 60))
            {
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, 120, 40));
                panel.DrawToBitmap(panelBitmap, new Rectangle(0, 0, 60, 60));

                // Counts dark pixels in the central 80×20 area of a white button. Black text must
                // give more than 20 of them.
                int dark = 0;
                for (int x = 20; x < 100; x++)
                    for (int y = 10; y < 30; y++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.3) dark++;
                Assert.True(dark > 20, "no text drawn");
                // The centre (30, 30) lies inside the rounded shape, so it must carry the panel's
                // ForegroundColor.
                Assert.Equal(Color.Blue.ToArgb(), panelBitmap.GetPixel(30, 30).ToArgb());
            }
        }
    }
}
