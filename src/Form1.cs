using System;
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
    }
}
