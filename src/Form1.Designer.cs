using System.Drawing;
using System.Windows.Forms;

namespace Analog1
{
    partial class Form1
    {
        internal DataGridView DGV;
        internal DataGridViewTextBoxColumn Column1, Column2, Column3, Column4, Column5;
        internal DataGridViewComboBoxColumn Column7, Column6, Column8, Column9, Column10, Column11, Column12;
        internal ComboBox ComboBox1, ComboBox2, ComboBox3, ComboBox4, ComboBox5, ComboBox7, ComboBox8, ComboBox9, ComboBox10, ComboBox11, ComboBox12, ComboBox13, ComboBox14;
        internal CheckBox CheckBox1, CheckBox2, CheckBox3;
        internal TextBox TextBox1, TextBox2;
        internal Button Open, Save;
        internal OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
        internal SaveFileDialog SaveFileDialog1 = new SaveFileDialog();

        private void InitializeComponent()
        {
            DGV = new DataGridView { Location = new Point(12, 12), Size = new Size(960, 400), AllowUserToAddRows = false, RowHeadersVisible = false };
            DGV.Columns.AddRange(Column1 = TextColumn("CH"), Column2 = TextColumn("RX MHz"), Column3 = TextColumn("RX tone"),
                Column4 = TextColumn("TX MHz"), Column5 = TextColumn("TX tone"), Column7 = FlagColumn("Bit 3"), Column6 = FlagColumn("Bit 4"),
                Column8 = FlagColumn("Bit 2"), Column9 = FlagColumn("Bit 0"), Column10 = FlagColumn("Bit 5"), Column11 = FlagColumn("Bit 6"), Column12 = FlagColumn("Bit 7"));
            Controls.Add(DGV);
            ComboBox1 = Setting("Band", 0, "136-174 MHz", "400-480 MHz");
            ComboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
            ComboBox2 = Setting("Speaker", 1, "OFF", "ON");
            ComboBox3 = Setting("VOX sensitivity", 2, "OFF", "1", "2", "3", "4", "5", "6", "7", "8", "9");
            ComboBox4 = Setting("PTT-ID", 3, "OFF", "ON");
            ComboBox5 = Setting("Alarm", 4, "OFF", "ON");
            ComboBox7 = Setting("Power", 5, "Low", "High");
            ComboBox8 = Setting("Brightness", 6, "1", "2", "3", "4");
            ComboBox9 = Setting("Encode flash", 7, "OFF", "ON");
            ComboBox10 = Setting("Edit/boot password", 8, "OFF", "ON");
            ComboBox11 = Setting("GPS", 9, "OFF", "ON");
            ComboBox12 = Setting("Amateur", 10, "OFF", "ON");
            ComboBox13 = Setting("Menu/font", 11, "1", "2", "3", "4");
            ComboBox14 = Setting("Channel", 12);
            Place(TextBox1 = new TextBox { MaxLength = 8, Width = 110 }, "Password", 13);
            Place(TextBox2 = new TextBox { MaxLength = 8, Width = 110 }, "Password 2", 14);
            Controls.AddRange(new Control[] {
                CheckBox1 = new CheckBox { Text = "[125,4] bit 1", Location = new Point(12, 550), AutoSize = true },
                CheckBox2 = new CheckBox { Text = "[125,4] bit 0", Location = new Point(257, 550), AutoSize = true },
                CheckBox3 = new CheckBox { Text = "[126,9] bit 0", Location = new Point(502, 550), AutoSize = true },
                Open = new Button { Text = "Open", Location = new Point(747, 545) },
                Save = new Button { Text = "Save", Location = new Point(867, 545) } });
            Open.Click += Open_Click;
            Save.Click += Save_Click;
            ClientSize = new Size(984, 590);
            Text = "Analog1";
        }

        private static DataGridViewTextBoxColumn TextColumn(string header)
        {
            return new DataGridViewTextBoxColumn { HeaderText = header, Width = 90 };
        }

        private static DataGridViewComboBoxColumn FlagColumn(string header)
        {
            var column = new DataGridViewComboBoxColumn { HeaderText = header, Width = 70 };
            column.Items.AddRange("OFF", "ON");
            return column;
        }

        private ComboBox Setting(string label, int slot, params object[] items)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            box.Items.AddRange(items);
            Place(box, label, slot);
            return box;
        }

        // Puts a control with its label into one of four columns of settings below the grid.
        private void Place(Control control, string label, int slot)
        {
            int x = 12 + slot % 4 * 245, y = 425 + slot / 4 * 30;
            Controls.Add(new Label { Text = label, Location = new Point(x, y + 3), Width = 120 });
            control.Location = new Point(x + 120, y);
            Controls.Add(control);
        }
    }
}
