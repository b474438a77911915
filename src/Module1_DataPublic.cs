namespace Analog1
{
    static class Module1_DataPublic
    {
        /// <summary>
        /// The radio's memory image: 127 rows of 12 bytes, as Open reads it and Save writes it.
        /// </summary>
        public static byte[,] ReadData = new byte[127, 12];
    }
}
