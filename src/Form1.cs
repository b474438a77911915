using System;
using System.IO;
using System.Windows.Forms;

namespace Analog1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            for (int i = 1; i <= 16; i++)
                DGV.Rows.Add(new object[] { i });
            ComboBox1.SelectedIndex = 0;
        }

        // Sets the receive limits that ReadToLoad checks to those of the chosen band.
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Module1_Setting.RXFQMin = ComboBox1.SelectedIndex == 0 ? 136 : 400;
            Module1_Setting.RXFQMax = ComboBox1.SelectedIndex == 0 ? 174 : 480;
        }

        // Reads a radio image, byte [r, c] at offset 12*r + c, into ReadData and shows it.
        private void Open_Click(object sender, EventArgs e)
        {
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                byte[] image = File.ReadAllBytes(OpenFileDialog1.FileName);
                Buffer.BlockCopy(image, 0, Module1_DataPublic.ReadData, 0, image.Length);
                Module1_Read_Write.ReadToLoad();
            }
        }

        // Writes the password into ReadData, then saves ReadData in the layout that Open reads.
        private void Save_Click(object sender, EventArgs e)
        {
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Module1_Read_Write.WRITEMIMA();
                byte[] image = new byte[Module1_DataPublic.ReadData.Length];
                Buffer.BlockCopy(Module1_DataPublic.ReadData, 0, image, 0, image.Length);
                File.WriteAllBytes(SaveFileDialog1.FileName, image);
            }
        }
    }
}
