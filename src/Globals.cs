/*
 * Holds the program's shared settings as static members and saves them to, or loads them from, an
 * INI file in the common application data folder. The MySQL, FTP and topics values sit behind
 * properties that share one lock, while the Flow and Datafeed values other than topics are plain
 * public fields. ReadPreferences fills each setting from the file, or creates the file from the
 * built-in defaults when it is absent. WritePreferences writes the same sections and keys back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net.FtpClient;
using BLSoft;

namespace dummyReader
{
    public class Globals
    {
        /// <summary>
        /// CommonAppDataPath names a folder ending in the product version, and creating it makes
        /// sure the folder exists; Parent steps up one level, so the settings path stays the same
        /// across versions.
        /// </summary>
        public static string dataDir = Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;
        /// <summary>
        /// Static initializers run in order of declaration, so this line must stay below dataDir.
        /// Otherwise dataDir would still be null here and the path would be just \settings.ini.
        /// </summary>
        private static string settingsINI = dataDir + @"\settings.ini";

        /// <summary>
        /// One lock object serves every locked property; it guards each single get or set, not a
        /// run of them such as a whole ReadPreferences pass.
        /// </summary>
        private static readonly object locker = new object();
        public static string topics
        {
            get { lock (locker) { return _topics; } }
            set { lock (locker) { _topics = value; } }
        }

        /// <summary>
        /// Entries are separated by ~ and fields by |. Each entry is HL, a topic name and two
        /// three-digit numbers, e.g. Breaking with 001 and 049. In every entry here the second
        /// number is above the first, and the pairs rise from one entry to the next.
        /// </summary>
        private static string _topics = "HL|Breaking|001|049~HL|Local|050|098~HL|Regional|099|149~HL|Provincial|150|199~HL|National|200|239~HL|United States|240|259~HL|International|260|299~HL|Business|300|349~HL|Sports|350|399~HL|Entertainment|400|449~HL|Science|450|499~HL|Health|500|549~HL|Lottery|550|599~HL|Weather|600|649~HL|Announcement|650|699~HL|This Day In History|750|799";

        public static string MySQLServer
        {
            get { lock (locker) { return _MySQLServer; } }
            set { lock (locker) { _MySQLServer = value; } }
        }

        private static string _MySQLServer = "localhost";
        public static string MySQLUserid
        {
            get { lock (locker) { return _MySQLUserid; } }
            set { lock (locker) { _MySQLUserid = value; } }
        }

        private static string _MySQLUserid = "Updater";
        public static string MySQLPassword
        {
            get { lock (locker) { return _MySQLPassword; } }
            set { lock (locker) { _MySQLPassword = value; } }
        }

        private static string _MySQLPassword = "YOUR_MYSQL_PASSWORD";
        public static string DatabaseName
        {
            get { lock (locker) { return _DatabaseName; } }
            set { lock (locker) { _DatabaseName = value; } }
        }

        private static string _DatabaseName = "superticker";
        public static int MySQLPort
        {
            get { lock (locker) { return _MySQLPort; } }
            set { lock (locker) { _MySQLPort = value; } }
        }

        private static int _MySQLPort = 3306;
        public static string MySQLParams
        {
            get { lock (locker) { return _MySQLParams; } }
            set { lock (locker) { _MySQLParams = value; } }
        }

        private static string _MySQLParams = string.Empty;
        public static string FtpUrl
        {
            get { lock (locker) { return _FtpUrl; } }
            set { lock (locker) { _FtpUrl = value; } }
        }

        public static string _FtpUrl = string.Empty;
        public static string FtpUserid
        {
            get { lock (locker) { return _FtpUserid; } }
            set { lock (locker) { _FtpUserid = value; } }
        }

        public static string _FtpUserid = string.Empty;
        public static string FtpPassword
        {
            get { lock (locker) { return _FtpPassword; } }
            set { lock (locker) { _FtpPassword = value; } }
        }

        public static string _FtpPassword = string.Empty;
        public static string FtpDir
        {
            get { lock (locker) { return _FtpDir; } }
            set { lock (locker) { _FtpDir = value; } }
        }

        public static string _FtpDir = string.Empty;
        public static int FtpPort
        {
            get { lock (locker) { return _FtpPort; } }
            set { lock (locker) { _FtpPort = value; } }
        }

        public static int _FtpPort = 21;
        public static string flowURL = "localhost/chameleon";
        public static string contentGroup = "Global";
        public static bool enabled = true;
        public static int clockInterval = 10;

        //load preferences from ini file
        public static void ReadPreferences()
        {
            // On a first run no file exists, so the current defaults are written out and kept in
            // memory unchanged; the next call reads them back from the new file.
            if (!File.Exists(settingsINI))
            {
                WritePreferences();
                return;
            }

            IniFile ini = new IniFile(settingsINI);
            // Each read passes the member's current value as the third argument, so a key's
            // default is whatever the member held before the call. Int and bool members such as
            // MySQLPort and enabled go through the overloads matching their type.
            MySQLServer = ini.ReadValue("MySQL", "Server", MySQLServer);
            MySQLUserid = ini.ReadValue("MySQL", "Userid", MySQLUserid);
            MySQLPassword = ini.ReadValue("MySQL", "Password", MySQLPassword);
            MySQLPort = ini.ReadValue("MySQL", "Port", MySQLPort);
            DatabaseName = ini.ReadValue("MySQL", "Database", DatabaseName);
            MySQLParams = ini.ReadValue("MySQL", "Params", MySQLParams);

            FtpUrl = ini.ReadValue("FTP", "URL", FtpUrl);
            FtpUserid = ini.ReadValue("FTP", "Userid", FtpUserid);
            FtpPassword = ini.ReadValue("FTP", "Password", FtpPassword);
            FtpDir = ini.ReadValue("FTP", "Directory", FtpDir);
            FtpPort = ini.ReadValue("FTP", "Port", FtpPort);

            flowURL = ini.ReadValue("Flow", "URL", flowURL);
            contentGroup = ini.ReadValue("Flow", "Content Group", contentGroup);

            clockInterval = ini.ReadValue("Datafeed", "Read Interval", clockInterval);
            enabled = ini.ReadValue("Datafeed", "Enabled", enabled);
            topics = ini.ReadValue("Datafeed", "Topics", topics);
        }

        //save preferences to ini file
        public static void WritePreferences()
        {
            // Section and key names must match those in ReadPreferences exactly, spaces included
            // as in Content Group and Read Interval, or the next load will not read these values
            // back.
            IniFile ini = new IniFile(settingsINI);
            ini.WriteValue("MySQL", "Server", MySQLServer);
            ini.WriteValue("MySQL", "Userid", MySQLUserid);
            ini.WriteValue("MySQL", "Password", MySQLPassword);
            ini.WriteValue("MySQL", "Port", MySQLPort);
            ini.WriteValue("MySQL", "Database", DatabaseName);
            ini.WriteValue("MySQL", "Params", MySQLParams);

            ini.WriteValue("FTP", "URL", FtpUrl);
            ini.WriteValue("FTP", "Userid", FtpUserid);
            ini.WriteValue("FTP", "Password", FtpPassword);
            ini.WriteValue("FTP", "Directory", FtpDir);
            ini.WriteValue("FTP", "Port", FtpPort);

            ini.WriteValue("Flow", "URL", flowURL);
            ini.WriteValue("Flow", "Content Group", contentGroup);

            ini.WriteValue("Datafeed", "Read Interval", clockInterval);
            ini.WriteValue("Datafeed", "Enabled", enabled);
            ini.WriteValue("Datafeed", "Topics", topics);
        }

    }
}
