namespace Analog1.My
{
    static class MyProject
    {
        /// <summary>
        /// The default form instances: Form1 is made on first use and made anew once disposed.
        /// </summary>
        internal static class Forms
        {
            private static Form1 m_Form1;

            public static Form1 Form1
            {
                get
                {
                    if (m_Form1 == null || m_Form1.IsDisposed)
                        m_Form1 = new Form1();
                    return m_Form1;
                }
            }
        }
    }
}
