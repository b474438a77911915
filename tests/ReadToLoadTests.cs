/*
 * Checks what ReadToLoad shows on the default Form1 for hand-placed bytes in ReadData, and which
 * out-of-range bytes it writes back. Each test fills bytes with Put, calls ReadToLoad, then reads
 * grid cells, combo box indices and check boxes. The static image and the default form are shared
 * by all tests, so the assembly turns off parallel runs.
 */
using System.Drawing;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Analog1.Tests
{
    public class ReadToLoadTests
    {
        private readonly Form1 form;

        // Each test starts from a new Form1 and an image of all 255, as an unprogrammed radio's.
        public ReadToLoadTests()
        {
            // The getter makes a new Form1 once the old one is disposed, so no selection from an
            // earlier test remains, and its constructor selects band 0 again.
            My.MyProject.Forms.Form1.Dispose();
            form = My.MyProject.Forms.Form1;
            for (int r = 0; r < 127; r++)
                for (int c = 0; c < 12; c++)
                    Module1_DataPublic.ReadData[r, c] = 255;
        }

        /// <summary>
        /// Writes the bytes along one row from the given column on; they do not wrap into the next
        /// row, so going past column 11 throws.
        /// </summary>
        private static void Put(int row, int column, params byte[] bytes)
        {
            for (int k = 0; k < bytes.Length; k++)
                Module1_DataPublic.ReadData[row, column + k] = bytes[k];
        }

        [Fact]
        public void ShowsChannelsAndSettings()
        {
            // Channel 1: these four bytes, read last to first as decimal digits, are expected to
            // show as 144.55000, and the next four as 144.65000.
            Put(7, 4, 0x00, 0x50, 0x45, 0x14, 0x00, 0x50, 0x46, 0x14);
            // Tones 0x85 0x08 and 0x23 0x80 are expected as 88.5 and D023N; the fifth byte holds
            // the flag bits checked below.
            Put(8, 4, 0x85, 0x08, 0x23, 0x80, 0b10101001);
            // Channel 2: its transmit bytes stay 255, so its TX MHz is expected to be empty and
            // gray.
            Put(9, 4, 0x00, 0x00, 0x50, 0x43);
            Put(10, 4, 0x54, 0xC7, 0xFF, 0xFF, 0b01010110);
            Put(125, 4, 0b01011110, 1, 1, 4, 1, 1, 1, 1);
            Put(126, 4, 1, 1);
            Put(126, 9, 1);
            Module1_Read_Write.ReadToLoad();

            Assert.Equal(new object[] { "144.55000", "88.5", "144.65000", "D023N" }, new[] { form.DGV[1, 0].Value, form.DGV[2, 0].Value, form.DGV[3, 0].Value, form.DGV[4, 0].Value });
            Assert.Equal(new object[] { "435.00000", "D754I", null, "OFF" }, new[] { form.DGV[1, 1].Value, form.DGV[2, 1].Value, form.DGV[3, 1].Value, form.DGV[4, 1].Value });
            Assert.Null(form.DGV[1, 2].Value);
            // Bits 4, 3, 2, 0, 5, 6, 7 of byte 8 go to cells 6, 5, 7, 8, 9, 10, 11.
            var columns = new[] { form.Column6, form.Column7, form.Column8, form.Column9, form.Column10, form.Column11, form.Column12 };
            var cells = new[] { 6, 5, 7, 8, 9, 10, 11 };
            var bits = new[] { 4, 3, 2, 0, 5, 6, 7 };
            for (int k = 0; k < 7; k++)
            {
                // Shift and mask pick item 0 (OFF) or 1 (ON); for example, 0b10101001 has bit 3
                // set, so cell 5 of row 0 is ON.
                Assert.Equal(columns[k].Items[(0b10101001 >> bits[k]) & 1], form.DGV[cells[k], 0].Value);
                Assert.Equal(columns[k].Items[(0b01010110 >> bits[k]) & 1], form.DGV[cells[k], 1].Value);
            }
            Assert.Equal(Color.Gray, form.DGV.Rows[1].Cells[3].Style.BackColor);
            Assert.Equal(Color.Empty, form.DGV.Rows[2].Cells[0].Style.BackColor);
            Assert.Equal(new object[] { "OFF", 1, 2 }, form.ComboBox14.Items.Cast<object>());
            Assert.Equal(2, form.ComboBox14.SelectedIndex);
            // Band index 1 sets the limits to 400 and 480 through ComboBox1's SelectedIndexChanged
            // handler.
            Assert.Equal(new double[] { 1, 400, 480 }, new[] { form.ComboBox1.SelectedIndex, Module1_Setting.RXFQMin, Module1_Setting.RXFQMax });
            Assert.Equal(new[] { true, false, true }, new[] { form.CheckBox1.Checked, form.CheckBox2.Checked, form.CheckBox3.Checked });
            Assert.Equal(new[] { 3, 1, 1, 1, 1, 4, 1, 1, 1, 1, 1 }, new[] { form.ComboBox8.SelectedIndex, form.ComboBox13.SelectedIndex, form.ComboBox7.SelectedIndex,
                form.ComboBox2.SelectedIndex, form.ComboBox10.SelectedIndex, form.ComboBox3.SelectedIndex, form.ComboBox4.SelectedIndex,
                form.ComboBox9.SelectedIndex, form.ComboBox5.SelectedIndex, form.ComboBox12.SelectedIndex, form.ComboBox11.SelectedIndex });
        }

        [Fact]
        public void ValuesPastTheListSelectTheFirstEntry()
        {
            // The value 200 lies past the end of every list these eight bytes feed.
            Put(125, 5, 200, 200, 200, 200, 200);
            Put(125, 11, 200);
            Put(126, 4, 200, 200);
            Module1_Read_Write.ReadToLoad();

            Assert.All(new[] { form.ComboBox2, form.ComboBox10, form.ComboBox3, form.ComboBox4, form.ComboBox9, form.ComboBox5, form.ComboBox12, form.ComboBox11 },
                box => Assert.Equal(0, box.SelectedIndex));
            // Only the password, encode flash, amateur and GPS bytes are set back to 0.
            var data = Module1_DataPublic.ReadData;
            Assert.Equal(new byte[] { 200, 0, 200, 200, 0, 200, 0, 0 }, new[] { data[125, 5], data[125, 6], data[125, 7], data[125, 8], data[125, 9], data[125, 11], data[126, 4], data[126, 5] });
        }

        [Fact]
        public void HighNibbleInChannelByteSelectsOff()
        {
            // 0x10 sets the high nibble of the channel byte, which the test expects to be
            // rewritten to 255 and shown as OFF.
            Put(125, 10, 0x10);
            Module1_Read_Write.ReadToLoad();

            Assert.Equal(255, Module1_DataPublic.ReadData[125, 10]);
            Assert.Equal("OFF", form.ComboBox14.SelectedItem);
        }
    }
}
