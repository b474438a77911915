/*
 * Moves channel and option settings between the shared Module1_DataPublic.ReadData byte buffer and
 * the controls on Form1. ReadToLoad decodes the buffer into the channel grid, the channel list in
 * ComboBox14, and the option checkboxes and combo boxes, so ReadData must be filled before it
 * runs. WRITEMIMA works the other way for one field only: it encodes the text boxes into the eight
 * password bytes of buffer row 123 and records in MIMACLEAR whether the password was cleared.
 * NUMtoHEX is the helper ReadToLoad uses to turn each byte into a fixed-width hex string.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Analog1
{
    static class Module1_Read_Write
    {
        /// <summary>
        /// Set by WRITEMIMA: true when its last call with a non-empty TextBox2 cleared the password
        /// bytes, false when it stored a new password; a call with an empty TextBox2 leaves it
        /// unchanged.
        /// </summary>
        public static bool MIMACLEAR = false;

        /// <summary>
        /// Returns the value as at least two uppercase hex digits, padding values under 16 with a
        /// leading zero, so 10 gives "0A" and 200 gives "C8"; this keeps every byte two characters
        /// wide when strings are joined.
        /// </summary>
        public static string NUMtoHEX(int num)
        {
            if (num < 16)
                return ("0" + Conversion.Hex(num)).Replace(" ", "");
            else
            {
                return Conversion.Hex(num).Replace(" ", "");
            }
        }

        /// <summary>
        /// Fills one grid row per channel: grid row i reads its frequencies from buffer row
        /// 2*(i+1)+5 and its tones and flags from the next buffer row, so grid row 0 uses buffer
        /// rows 7 and 8. Options come from buffer rows 125 and 126.
        /// </summary>
        public static void ReadToLoad()
        {
            // ComboBox14 is rebuilt on every call, with OFF at index 0 and channel numbers
            // appended after it as occupied channels are found.
            My.MyProject.Forms.Form1.ComboBox14.Items.Clear();
            My.MyProject.Forms.Form1.ComboBox14.Items.Add("OFF");
            int i;
            string RXFQ;
            string TXFQ;
            string RXTone;
            string TXTone;
            // Each frequency is four bytes stored low byte first, bytes 4 to 7 for receive and 8
            // to 11 for transmit. They are joined high byte first into eight hex digits, which
            // Conversion.Val reads as decimal digits, so bytes 00 25 65 14 give "14652500", then
            // 14652500 / 100000 = 146.525, shown as "146.52500".
            for (i = 0; i <= My.MyProject.Forms.Form1.DGV.Rows.Count - 1; i++)
            {
                // ================ 收、發、轉換 下限、上限 ============== 
                RXFQ = NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 7]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 6]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 5]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 4]);
                TXFQ = NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 11]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 10]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 9]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 5, 8]);
                // Four bytes of 255 mark an unused channel: its receive cell is cleared and its
                // number is not added to ComboBox14.
                if (RXFQ == "FFFFFFFF")
                    My.MyProject.Forms.Form1.DGV[1, i].Value = null;
                else
                {
                    My.MyProject.Forms.Form1.ComboBox14.Items.Add(i + 1);
                    // ******** 自動轉換 Comm 通道  
                    var RXFQTEMP = (float)(Conversion.Val(RXFQ) / 100000.0);
                    // Both bounds are strict. When the receive frequency is outside them, the loop
                    // below steps ComboBox1 through indices 0 to Com1Max-1, re-reading RXFQMin and
                    // RXFQMax after each selection. It stops at the first index whose bounds
                    // contain the frequency; if none does, ComboBox1 ends on the last index tried.
                    if (Module1_Setting.RXFQMin < RXFQTEMP & RXFQTEMP < Module1_Setting.RXFQMax)
                    {
                    } 
                    else {
                        for (int j = 0; j <= Module1_Setting.Com1Max - 1; j++)
                        {
                            My.MyProject.Forms.Form1.ComboBox1.SelectedIndex = j;
                            if (Module1_Setting.RXFQMin < ((Conversion.Val(RXFQ) / 100000.0)) & ((Conversion.Val(RXFQ) / 100000.0)) < Module1_Setting.RXFQMax)
                            {
                                break;
                            }
                        }
                    }

                    My.MyProject.Forms.Form1.DGV[1, i].Value = Strings.Format((Conversion.Val(RXFQ) / 100000.0), "000.00000");
                }
                // Transmit is blanked on its own, so a row can show a receive frequency next to an
                // empty transmit cell.
                if (TXFQ == "FFFFFFFF")
                    My.MyProject.Forms.Form1.DGV[3, i].Value = null;
                else
                {
                    My.MyProject.Forms.Form1.DGV[3, i].Value = Strings.Format((Conversion.Val(TXFQ) / 100000.0), "000.00000");
                }
                // Tones, flags and gray marking apply only to rows whose receive cell was filled
                // above; for unused channels, those cells keep whatever they held before.
                if ((My.MyProject.Forms.Form1.DGV[1, i].Value != null))
                {
                    // Each tone uses two bytes in reversed order: bytes 5,4 for RXTone and bytes 7,6
                    // for TXTone.
                    RXTone = NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 5]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 4]);
                    TXTone = NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 7]) + NUMtoHEX(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 6]);
                    if (RXTone == "FFFF")
                        My.MyProject.Forms.Form1.DGV[2, i].Value = "OFF";
                    else
                    {
                        // The first hex digit chooses the format. A 0 means tenths, so "0885"
                        // shows 88.5; 8 and C give a D-prefixed three-digit code ending in N or I,
                        // so "8023" shows "D023N" and "C023" shows "D023I". Any other leading
                        // digit is also read as tenths, and a leading letter other than C makes
                        // Val return 0, giving "0.0".
                        if (Strings.Left(RXTone, 1) == "0")
                            RXTone = Strings.Format((Conversion.Val(RXTone) / 10.0), "0.0");
                        else if (Strings.Left(RXTone, 1) == "8")
                            RXTone = ("D" + Strings.Mid(RXTone, 2, 3) + "N").Replace(" ", "");
                        else if (Strings.Left(RXTone, 1) == "C")
                            RXTone = ("D" + Strings.Mid(RXTone, 2, 3) + "I").Replace(" ", "");
                        else
                        {
                            RXTone = Strings.Format((Conversion.Val(RXTone) / 10.0), "0.0");
                        }
                        My.MyProject.Forms.Form1.DGV[2, i].Value = RXTone;
                    }
                    if (TXTone == "FFFF")
                        My.MyProject.Forms.Form1.DGV[4, i].Value = "OFF";
                    else
                    {
                        // Same decoding as the receive tone above.
                        if (Strings.Left(TXTone, 1) == "0")
                            TXTone = Strings.Format((Conversion.Val(TXTone) / 10.0), "0.0");
                        else if (Strings.Left(TXTone, 1) == "8")
                            TXTone = ("D" + Strings.Mid(TXTone, 2, 3) + "N").Replace(" ", "");
                        else if (Strings.Left(TXTone, 1) == "C")
                            TXTone = ("D" + Strings.Mid(TXTone, 2, 3) + "I").Replace(" ", "");
                        else
                        {
                            TXTone = Strings.Format((Conversion.Val(TXTone) / 10.0), "0.0");
                        }
                        My.MyProject.Forms.Form1.DGV[4, i].Value = TXTone;
                    }
                    // Byte 8 of the tone row packs seven one-bit flags. Each x % 2^(k+1) / 2^k
                    // isolates bit k as 0 or 1 and picks that item from the matching column's
                    // list. Bit 4 feeds column 6, bit 3 column 5, bit 2 column 7, bit 0 column 8,
                    // and bits 5 to 7 columns 9 to 11; bit 1 is not read. For 88, 88 % 32 / 16 =
                    // 1.
                    My.MyProject.Forms.Form1.DGV[6, i].Value = My.MyProject.Forms.Form1.Column6.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 32 / 16)];
                    My.MyProject.Forms.Form1.DGV[5, i].Value = My.MyProject.Forms.Form1.Column7.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 16 / 8)];
                    My.MyProject.Forms.Form1.DGV[7, i].Value = My.MyProject.Forms.Form1.Column8.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 8 / 4)];
                    My.MyProject.Forms.Form1.DGV[8, i].Value = My.MyProject.Forms.Form1.Column9.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 2 / 1)];
                    My.MyProject.Forms.Form1.DGV[9, i].Value = My.MyProject.Forms.Form1.Column10.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 64 / 32)];
                    My.MyProject.Forms.Form1.DGV[10, i].Value = My.MyProject.Forms.Form1.Column11.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 128 / 64)];
                    My.MyProject.Forms.Form1.DGV[11, i].Value = My.MyProject.Forms.Form1.Column12.Items[(Module1_DataPublic.ReadData[2 * (i + 1) + 6, 8] % 256 / 128)];
                    // Cells 0, 1 and 3 of occupied rows are painted gray.
                    My.MyProject.Forms.Form1.DGV.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.Gray;
                    My.MyProject.Forms.Form1.DGV.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
                    My.MyProject.Forms.Form1.DGV.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                }
            }
            // Row 125 byte 4 packs several options: bits 1 and 0 drive CheckBox1 and CheckBox2,
            // bits 2-3 ComboBox8, bits 4-5 ComboBox13 and bit 6 ComboBox7.
            My.MyProject.Forms.Form1.CheckBox1.Checked = ((Module1_DataPublic.ReadData[125, 4] & 0b0010) > 0);
            My.MyProject.Forms.Form1.CheckBox2.Checked = ((Module1_DataPublic.ReadData[125, 4] & 0b0001) > 0);
            My.MyProject.Forms.Form1.CheckBox3.Checked = ((Module1_DataPublic.ReadData[126, 9] & 0b0001) > 0);

            // 顯示亮
            try {
                // Masked bits are shifted down by division, so 0b1000 gives index 2. Setting
                // SelectedIndex past the end of the list throws, and each catch falls back to
                // index 0.
                My.MyProject.Forms.Form1.ComboBox8.SelectedIndex = (Module1_DataPublic.ReadData[125, 4] & 0b1100) / 4;
            }
            catch (Exception ex)
            {
                My.MyProject.Forms.Form1.ComboBox8.SelectedIndex = 0;
            }
            // 電源
            try
            {
                My.MyProject.Forms.Form1.ComboBox7.SelectedIndex = (Module1_DataPublic.ReadData[125, 4] & 0b1000000) / 64;
            }
            catch (Exception ex)
            {
                My.MyProject.Forms.Form1.ComboBox7.SelectedIndex = 0;
            }
            // S菜單/S中文字庫
            try
            {
                My.MyProject.Forms.Form1.ComboBox13.SelectedIndex = (Module1_DataPublic.ReadData[125, 4] & 0b110000) / 16;
            }
            catch (Exception EX)
            {
                My.MyProject.Forms.Form1.ComboBox13.SelectedIndex = 0;
            }
            // 喇叭
            try
            {
                // Bytes 5, 7, 8 and 11 of row 125 are used directly as list indices; a value past
                // the end of the list falls back to 0.
                My.MyProject.Forms.Form1.ComboBox2.SelectedIndex = Module1_DataPublic.ReadData[125, 5];
            }
            catch (Exception ex)
            {
                My.MyProject.Forms.Form1.ComboBox2.SelectedIndex = 0;
            }
            // 聲控靈敏度
            try
            {
                My.MyProject.Forms.Form1.ComboBox3.SelectedIndex = Module1_DataPublic.ReadData[125, 7];
            }
            catch (Exception ex)
            {
                My.MyProject.Forms.Form1.ComboBox3.SelectedIndex = 0;
            }
            // PTTID
            try
            {
                My.MyProject.Forms.Form1.ComboBox4.SelectedIndex = Module1_DataPublic.ReadData[125, 8];
            }
            catch (Exception ex)
            {
                My.MyProject.Forms.Form1.ComboBox4.SelectedIndex = 0;
            }
            // 警報
            try
            {
                My.MyProject.Forms.Form1.ComboBox5.SelectedIndex = Module1_DataPublic.ReadData[125, 11];
            }
            catch (Exception ex)
            {
                My.MyProject.Forms.Form1.ComboBox5.SelectedIndex = 0;
            }
            // 編輯密碼、開機密碼
            try
            {
                My.MyProject.Forms.Form1.ComboBox10.SelectedIndex = Module1_DataPublic.ReadData[125, 6];
            }
            catch (Exception EX)
            {
                // For these four settings the fallback also zeroes the byte in ReadData, so the
                // buffer matches the displayed selection.
                Module1_DataPublic.ReadData[125, 6] = 0;
                My.MyProject.Forms.Form1.ComboBox10.SelectedIndex = Module1_DataPublic.ReadData[125, 6];
            }
            // 編碼FlASH
            try
            {
                My.MyProject.Forms.Form1.ComboBox9.SelectedIndex = Module1_DataPublic.ReadData[125, 9];
            }
            catch (Exception EX)
            {
                Module1_DataPublic.ReadData[125, 9] = 0;
                My.MyProject.Forms.Form1.ComboBox9.SelectedIndex = Module1_DataPublic.ReadData[125, 9];
            }

            // 業餘
            try
            {
                My.MyProject.Forms.Form1.ComboBox12.SelectedIndex = Module1_DataPublic.ReadData[126, 4];
            }
            catch (Exception EX)
            {
                Module1_DataPublic.ReadData[126, 4] = 0;
                My.MyProject.Forms.Form1.ComboBox12.SelectedIndex = Module1_DataPublic.ReadData[126, 4];
            }
            // GPS
            try
            {
                My.MyProject.Forms.Form1.ComboBox11.SelectedIndex = Module1_DataPublic.ReadData[126, 5];
            }
            catch (Exception EX)
            {
                Module1_DataPublic.ReadData[126, 5] = 0;
                My.MyProject.Forms.Form1.ComboBox11.SelectedIndex = Module1_DataPublic.ReadData[126, 5];
            }
            // Byte 10 of row 125 holds a zero-based channel index. Any bit set in the high nibble
            // means no channel, so the byte is normalised to 255 and OFF is selected.
            if ((Module1_DataPublic.ReadData[125, 10] & 0b11110000) != 0)
            {
                Module1_DataPublic.ReadData[125, 10] = 255;
                My.MyProject.Forms.Form1.ComboBox14.SelectedIndex = 0;
            }
            else
            {
                // Otherwise the list is searched for channel number byte + 1, so a stored 3
                // selects the entry 4. OFF reads as 0 and never matches. If that channel is unused
                // and absent from the list, no selection is made here.
                for (i = 0; i <= My.MyProject.Forms.Form1.ComboBox14.Items.Count - 1; i++)
                {
                    if ((Conversion.Val(My.MyProject.Forms.Form1.ComboBox14.Items[i]) == Module1_DataPublic.ReadData[125, 10] + 1))
                    {
                        My.MyProject.Forms.Form1.ComboBox14.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the password into bytes 4 to 11 of ReadData row 123, one encoded character per
        /// byte, with 255 filling unused places. An empty TextBox2 stores TextBox1; a TextBox2
        /// equal to TextBox1 clears all eight bytes; any other TextBox2 is stored as the new
        /// password.
        /// </summary>
        public static void WRITEMIMA()
        {
            int i;
            // When both boxes are empty, no character is written and all eight bytes become 255.
            if (My.MyProject.Forms.Form1.TextBox2.Text == "")
            {
                // Character i goes to byte 3 + i, so the first character lands in byte 4; each
                // character is converted by Module1_ZFile.MCodeWRITE and cast to byte.
                for (i = 1; i <= Strings.Len(My.MyProject.Forms.Form1.TextBox1.Text); i++)
                {
                    Module1_DataPublic.ReadData[123, 3 + i] = (byte)Module1_ZFile.MCodeWRITE(Strings.Mid(My.MyProject.Forms.Form1.TextBox1.Text, i, 1));
                }
                // Pads from the byte after the last character up to byte 11; with eight or more
                // characters this loop does nothing.
                for (i = (Strings.Len(My.MyProject.Forms.Form1.TextBox1.Text) + 1); i <= 8; i++)
                    Module1_DataPublic.ReadData[123, 3 + i] = 255;
            }
            else
            {
                if (My.MyProject.Forms.Form1.TextBox1.Text == My.MyProject.Forms.Form1.TextBox2.Text)
                {
                    i = 1;
                    do
                    {
                        Module1_DataPublic.ReadData[123, 3 + i] = 255;
                        i++;
                    } while (!(i > 8));
                    MIMACLEAR = true;
                }
                else
                {
                    MIMACLEAR = false;
                    // Encoded the same way as TextBox1 above, with the same 255 padding.
                    for (i = 1; i <= Strings.Len(My.MyProject.Forms.Form1.TextBox2.Text); i++)
                    {
                        Module1_DataPublic.ReadData[123, 3 + i] = (byte)Module1_ZFile.MCodeWRITE(Strings.Mid(My.MyProject.Forms.Form1.TextBox2.Text, i, 1));
                    }
                    for (i = (Strings.Len(My.MyProject.Forms.Form1.TextBox2.Text) + 1); i <= 8; i++)
                        Module1_DataPublic.ReadData[123, 3 + i] = 255;
                }
            }
        }
    }
}
