/*
 * Runs the application's message loop on the default Form1 instance.
 */
using System;
using System.Windows.Forms;

namespace Analog1
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(My.MyProject.Forms.Form1);
        }
    }
}
