using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Melroro.Uninst
{
    /// <summary>
    /// 特殊文件夹获取类
    /// </summary>
    public class SystemFolder
    {

        // The CSIDL value can be converted to a path using the Shell API -- SHGFP_TYPE_CURRENT (0) requests the folder's current path
        private const int CSIDL_ADMINTOOLS = 0x0030;    // Start Menu\Programs\Administrative Tools
        private const int CSIDL_ALTSTARTUP = 0x001d;    // non localized startup 
        private const int CSIDL_APPDATA = 0x001a;       // <user name>\Application Data
        private const int CSIDL_BITBUCKET = 0x000a;     // \Recycle Bin
        private const int CSIDL_CONTROLS = 0x0003;      // My Computer\Control Panel
        private const int CSIDL_COOKIES = 0x0021;
        private const int CSIDL_DESKTOP = 0x0000;   // <desktop>
        private const int CSIDL_DESKTOPDIRECTORY = 0x0010;  // <user name>\Desktop
        private const int CSIDL_FAVORITES = 0x0006; // <user name>\Favorites
        private const int CSIDL_FONTS = 0x0014;       // windows fonts 
        private const int CSIDL_HISTORY = 0x0022;
        private const int CSIDL_INTERNET = 0x0001;      // Internet Explorer (icon on desktop)
        private const int CSIDL_INTERNET_CACHE = 0x0020;
        private const int CSIDL_LOCAL_APPDATA = 0x001c; // DOCUMENTS\<user name>\Local Settings\..
        private const int CSIDL_DRIVES = 0x0011;        // My Computer
        private const int CSIDL_MYPICTURES = 0x0027;
        private const int CSIDL_NETHOOD = 0x0013;
        private const int CSIDL_NETWORK = 0x0012;       // Network Neighborhood (My Network Places)
        private const int CSIDL_PRINTERS = 0x0004;      // My Computer\Printers
        private const int CSIDL_PRINTHOOD = 0x001b; // <user name>\PrintHood
        private const int CSIDL_PERSONAL = 0x0005;       // My Documents
        private const int CSIDL_PROGRAM_FILES = 0x0026;     // C:\Program Files
        private const int CSIDL_PROGRAM_FILESX86 = 0x002a;  // C:\Program Files (x86)
        private const int CSIDL_PROGRAMS = 0x0002;      // Start Menu\Programs
        private const int CSIDL_PROGRAM_FILES_COMMON = 0x002b;  // C:\Program Files\Common    Win9x not supported
        private const int CSIDL_PROGRAM_FILES_COMMONX86 = 0x002c;   // C:\Program Files(x86)\Common Win9x not supported
        private const int CSIDL_RECENT = 0x0008; // <user name>\Recent
        private const int CSIDL_SENDTO = 0x0009;        // <user name>\SendTo
        private const int CSIDL_STARTMENU = 0x000b;     // <user name>\Start Menu
        private const int CSIDL_STARTUP = 0x0007;
        private const int CSIDL_SYSTEM = 0x0025;            // GetSystemDirectory()
        private const int CSIDL_SYSTEMX86 = 0x0029;         // x86 system directory
        private const int CSIDL_TEMPLATES = 0x0015;
        private const int CSIDL_PROFILE = 0x0028;       // USERPROFILE
        private const int CSIDL_WINDOWS = 0x0024;       // GetWindowsDirectory()
        private const int CSIDL_COMMON_ADMINTOOLS = 0x002f;  // All Users\Start Menu\Programs\Administrative Tools
        private const int CSIDL_COMMON_ALTSTARTUP = 0x001e;  // non localized common startup
        private const int CSIDL_COMMON_APPDATA = 0x0023;    // All Users\Application Data
        private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019; // All Users\Desktop
        private const int CSIDL_COMMON_DOCUMENTS = 0x002e;  // All Users\Documents
        private const int CSIDL_COMMON_FAVORITES = 0x001f;
        private const int CSIDL_COMMON_PROGRAMS = 0X0017;   // All Users\Start Menu\Programs
        private const int CSIDL_COMMON_STARTMENU = 0x0016;  // All Users\Start Menu
        private const int CSIDL_COMMON_STARTUP = 0x0018;    // All Users\Startup
        private const int CSIDL_COMMON_TEMPLATES = 0x002d;  // All Users\Templates

        /// <summary>
        /// CharSet.Auto makes the marshaler bind to the wide-character export on Unicode Windows,
        /// so the StringBuilder receives UTF-16 text.
        /// </summary>
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        internal static extern Int32 SHGetFolderPath(IntPtr hwndOwner, Int32 nFolder, IntPtr hToken, Int32 dwFlags, StringBuilder lpszPath);

        /// <summary> 
        /// 获取特殊文件夹 
        /// </summary> 
        /// <param name="csidl">文件夹类型标识</param> 
        /// <returns> 文件夹路径</returns> 
        public static string GetSpecialFolder(int csidl)
        {
            // The capacity of 260 matches MAX_PATH, the smallest buffer SHGetFolderPath accepts.
            // Returned paths are never longer than this.
            StringBuilder builder = new StringBuilder(260);
            // A zero owner window and a zero token ask for the folder of the current user without
            // showing any UI. Flag 0 requests the folder's current location rather than its
            // default one. The returned status code is discarded, so the caller only ever sees
            // whatever text ended up in the builder.
            SHGetFolderPath(IntPtr.Zero, csidl, IntPtr.Zero, 0, builder);
            return builder.ToString();
        }

        /// <summary>
        /// 获取所有用户程序菜单文件夹路径
        /// </summary>
        internal static string GetAllUserProgramMenu()
        {
            // This is the machine-wide Start Menu\Programs folder, which is shared by every
            // account rather than belonging to the current profile.
            return SystemFolder.GetSpecialFolder(SystemFolder.CSIDL_COMMON_PROGRAMS);
        }

        /// <summary>
        /// 获取所有用户桌面路径
        /// </summary>
        internal static string GetAllUserDesktop()
        {
            return SystemFolder.GetSpecialFolder(SystemFolder.CSIDL_COMMON_DESKTOPDIRECTORY);
        }

        /// <summary>
        /// 获取当前用户程序菜单文件夹路径
        /// </summary>
        internal static string GetCurrentUserProgramMenu()
        {
            // This takes the managed route instead of the P/Invoke above. SpecialFolder.Programs
            // has the same numeric value as CSIDL_PROGRAMS (2), so it resolves the same per-user
            // Start Menu\Programs folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.Programs);
        }
    }
}
