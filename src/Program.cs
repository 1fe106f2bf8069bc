using System;

namespace dummyReader
{
    static class Program
    {
        /// <summary>
        /// Loads the preferences from settings.ini as the program starts, and saves them before
        /// it returns.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Globals.ReadPreferences();
            Globals.WritePreferences();
        }
    }
}
