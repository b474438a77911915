/*
 * Checks how WRITEMIMA stores the password text in ReadData, row 123, columns 4 to 11, using the
 * shared default Form1.
 */
using System.Linq;
using Xunit;

namespace Analog1.Tests
{
    public class WRITEMIMATests
    {
        private readonly Form1 form = My.MyProject.Forms.Form1;

        /// <summary>
        /// Returns the eight password bytes.
        /// </summary>
        private static byte[] Row123()
        {
            return Enumerable.Range(4, 8).Select(c => Module1_DataPublic.ReadData[123, c]).ToArray();
        }

        [Fact]
        public void WritesPasswordAndPadsWith255()
        {
            form.TextBox2.Text = "";
            form.TextBox1.Text = "ABCDEFGH";
            Module1_Read_Write.WRITEMIMA();
            form.TextBox1.Text = "1234";
            // A shorter second write leaves no trace of the first: 49 to 52 are the codes of 1 to
            // 4, padded with 255.
            Module1_Read_Write.WRITEMIMA();

            Assert.Equal(new byte[] { 49, 50, 51, 52, 255, 255, 255, 255 }, Row123());
        }

        [Fact]
        public void SameTextClearsAndDifferentTextWritesPassword2()
        {
            Module1_DataPublic.ReadData[123, 4] = 0;
            Module1_Read_Write.MIMACLEAR = false;
            form.TextBox1.Text = "abc";
            form.TextBox2.Text = "abc";
            // Equal texts clear all eight bytes to 255 and set MIMACLEAR.
            Module1_Read_Write.WRITEMIMA();
            Assert.Equal(Enumerable.Repeat((byte)255, 8), Row123());
            Assert.True(Module1_Read_Write.MIMACLEAR);

            form.TextBox2.Text = "xy";
            // A different TextBox2 text is written instead and MIMACLEAR is reset.
            Module1_Read_Write.WRITEMIMA();
            Assert.Equal(new byte[] { 120, 121, 255, 255, 255, 255, 255, 255 }, Row123());
            Assert.False(Module1_Read_Write.MIMACLEAR);
        }
    }
}
