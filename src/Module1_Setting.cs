namespace Analog1
{
    static class Module1_Setting
    {
        // Receive limits in MHz of the band chosen in ComboBox1, set by its SelectedIndexChanged.
        public static double RXFQMin;
        public static double RXFQMax;
        // The number of ComboBox1 entries.
        public static int Com1Max = 2;
    }
}
