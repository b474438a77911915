using Microsoft.VisualBasic;

namespace Analog1
{
    static class Module1_ZFile
    {
        /// <summary>
        /// Returns the code that one password character is stored as: its character code.
        /// </summary>
        public static int MCodeWRITE(string c)
        {
            return Strings.Asc(c);
        }
    }
}
