/*
 * Collects facts about the local machine: IPv4 addresses, an OS name, memory, CPU, disks, network
 * adapter addresses and folder sizes. Most of these come from WMI queries, alongside a ping helper
 * that drives a shell and Win32 calls that restart or shut down Windows. MachineUtil is the static
 * entry point. It keeps one shared WMIManager, which runs queries against a single local
 * root\cimv2 scope and reuses its query fields on every call. Many lookups catch errors and return
 * an empty string, while GetLocalIP, GetSysDiskFreeSpace, Size and CmdPing let them propagate.
 * Disk and memory sizes come back as strings rounded to two decimals by WMIManager.FormatSize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Melroro.Common.Util
{
    /// <summary>
    /// 与服务器配置有关的工具类
    /// </summary>
    public class MachineUtil
    {
        /// <summary>
        /// One instance serves every caller. Its oq, query and queryCollection fields are
        /// overwritten by each of its method calls.
        /// </summary>
        private static WMIManager wmi = new WMIManager();
        //得到本地配置磁盘可用空间
        private static string disfreeStr = "";

        /// <summary>
        /// 获得安装应用的机器的所有ip地址
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            // Returns the first entry in the order the DNS host entry lists addresses, and throws
            // a BusinessException when no IPv4-looking address remains.
            ArrayList alIp = GetAllLocalIP();
            if (ArrayUtil.IsNullOrEmpty(alIp))
            {
                throw new Melroro.Common.Exceptions.BusinessException("不能获取本机ip地址，请检查网卡！");
            }

            return alIp[0].ToString();
        }

        /// <summary>
        /// 获得安装应用的机器的所有ip地址
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetAllLocalIP()
        {
            IPAddress[] ips = null;
            String hostName = "";

            try
            {
                // Resolving the host name can throw, and the exception is rethrown unchanged.
                hostName = System.Net.Dns.GetHostName();
                System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(hostName);
                ips = ipEntry.AddressList;
            }
            catch (Exception)
            {
                throw;
            }

            ArrayList alIp = new ArrayList();
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
            foreach (IPAddress item in ips)
            {
                if (reg.IsMatch(item.ToString()))
                {
                    alIp.Add(item.ToString());
                }
            }

            return alIp;
        }

        /// <summary>
        /// 得到操作系统版本
        /// </summary>
        /// <returns></returns>
        public static string GetSysVersion()
        {
            // Names are chosen from the platform and then from the major and minor version
            // numbers. Any combination not listed leaves sSysVersion empty, and the raw version
            // string is returned instead. For example, Win32NT 5.3 falls through to "5.3.x.x".
            string sSysVersion = "";
            System.OperatingSystem osInfo = System.Environment.OSVersion;

            System.PlatformID platform = osInfo.Platform;
            switch (platform)
            {
                case System.PlatformID.Win32NT:
                    {
                        int nMajor = osInfo.Version.Major;
                        switch (nMajor)
                        {
                            case 3:
                                sSysVersion = "Windows NT 3.51";
                                break;
                            case 4:
                                sSysVersion = "Windows NT 4.0";
                                break;
                            case 5:
                                switch (osInfo.Version.Minor)
                                {
                                    case 0:
                                        sSysVersion = "Windows 2000";
                                        break;
                                    case 1:
                                        sSysVersion = "Windows XP";
                                        break;
                                    case 2:
                                        sSysVersion = "Windows 2003";
                                        break;
                                }
                                break;
                            case 6:
                                sSysVersion = "Windows Vista";
                                break;
                        }
                    }
                    break;

                // For Win32Windows only the minor number selects the name: 0, 10 or 90.
                case System.PlatformID.Win32Windows:
                    int minor = osInfo.Version.Minor;
                    switch (minor)
                    {
                        case 0:
                            sSysVersion = "Windows 95";
                            break;
                        case 10:
                            int revision = osInfo.Version.Revision;
                            if (revision.ToString() == "2222A")
                            {
                                sSysVersion = "Windows 98 第二版";
                            }
                            else
                            {
                                sSysVersion = "Windows 98";
                            }
                            break;
                        case 90:
                            sSysVersion = "Windows Me";
                            break;
                    }
                    break;
            }

            if (sSysVersion != "") return sSysVersion;

            return osInfo.Version.ToString();
        }

        /// <summary>
        /// 获得当前操作系统的内存总量，以M为单位
        /// </summary>
        /// <returns></returns>
        public static string GetTotalMemory()
        {
            // Total physical memory in megabytes, or "" if WMI fails.
            return wmi.GetTotalMemory();
        }
  
        /// <summary>
        /// 获取CPU频率
        /// </summary>
        /// <returns></returns>
        public static string GetCpuSpeed()
        {
            // The result is in GHz, built from the MaxClockSpeed values that getCpuSpeed adds up
            // over all processor instances. One CPU at 2400 MHz gives "2.4".
            return wmi.getCpuSpeed();
        }
        /// <summary>
        /// 获取CPUID
        /// </summary>
        /// <returns></returns>
        public static string GetCpuID()
        {
            // Takes ProcessorId from the first Win32_Processor instance only. The result is null
            // when there is no instance, and "" when any step throws, including a null property
            // value.
            string sReturn = "";
            try
            {
                ManagementClass cimobject = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = cimobject.GetInstances();
                string sCpuId = null;
                foreach (ManagementObject mo in moc)
                {
                    sCpuId = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }

                sReturn = sCpuId;
            }
            catch
            {
                sReturn = "";
            }

            return sReturn;
        }

        /// <summary>
        /// 获取网卡物理地址
        /// </summary>
        /// <returns></returns>
        public static string GetNetMac()
        {
            // Joined MAC addresses of enabled adapters, or "" on failure.
            return wmi.GetNetMac();

        }
        /// <summary>
        /// 取硬盘ID
        /// </summary>
        /// <returns></returns>
        public static string GetHardDiskID()
        {
            // SerialNumber of the first Win32_PhysicalMedia entry, trimmed. The result is null if
            // the query returns nothing and "" if anything throws.
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                String strHardDiskID = null;
                foreach (ManagementObject mo in searcher.Get())
                {
                    strHardDiskID = mo["SerialNumber"].ToString().Trim();
                    break;
                }
                return strHardDiskID;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 获取指定驱动器的空间总大小(单位为GB)
        /// </summary>
        /// <param name="path">只需输入代表驱动器的字母即可 </param>
        /// <returns>返回代表驱动器空间大小的数值字符串</returns>
        public static string GetDiskSize(string path)
        {
            try
            {
                // TrimEnd(':') and then appending ":" make "C" and "C:" both select deviceid "C:".
                // A Size of 500107862016 bytes becomes "465.76" GB. Any failure returns "".
                ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"" + path.TrimEnd(':') + ":\"");
                mo.Get();
                Int64 size = Convert.ToInt64(mo["Size"]);

                return WMIManager.FormatSize(size, "g");
            }
            catch
            {

            }
            return "";
        }
        public static string GetDiskFreeSpace(string root)
        {
            try
            {
                // Same drive-letter handling as GetDiskSize, but it reads FreeSpace.
                ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"" + root.TrimEnd(':') + ":\"");
                mo.Get();
                Int64 free = Convert.ToInt64(mo["FreeSpace"]);

                return WMIManager.FormatSize(free, "g");
            }
            catch
            {

            }
            return "";
        }

        public static string GetDiskFreeSpace()
        {
            if (!string.IsNullOrEmpty(disfreeStr)) return disfreeStr;

            //取得安装目录所在盘
            try
            {
                string path = PathUtil.GetExecuteDirctory();
                // The first two characters of the execute directory give the drive, so "D:\App"
                // yields "D:".
                string root = path.Substring(0, 2);
                string selectRoot = "win32_logicaldisk.deviceid=\"" + root + "\"";
                ManagementObject mo = new ManagementObject(selectRoot);
                mo.Get();
                Int64 free = Convert.ToInt64(mo["FreeSpace"]);

                disfreeStr = WMIManager.FormatSize(free, "g");
                return disfreeStr;
            }
            catch (Exception)
            {
                disfreeStr = "";
            }
            return "";
        }

        /// <summary>
        /// 以M为单位返回文件夹的大小
        /// </summary>
        /// <param name="path"></param>
        /// <param name="utterlyPath">不被统计的文件夹路径</param>
        /// <returns></returns>
        public static string Size(string path, string utterlyPath)
        {
            // FolderSize returns bytes, and integer division by 1024 drops the remainder, so 1536
            // bytes gives "1".
            ulong div = 1024;
            ulong size = FolderSize(path, utterlyPath);
            size = size / div;

            return size.ToString();
        }

        /// <summary>
        /// C盘可用磁盘空间
        /// </summary>
        /// <returns></returns>
        public static string GetSysDiskFreeSpace()
        {
            // The drive is fixed to c:, and nothing is caught here, so WMI errors reach the
            // caller.
            ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            mo.Get();
            string free = mo["FreeSpace"].ToString();

            return WMIManager.FormatSize(Convert.ToInt64(free), "g");
        }

        /// <summary>
        /// 返回文件夹的大小
        /// </summary>
        /// <param name="path"></param>
        /// <param name="utterlyPath">不被统计的文件夹路径</param>
        /// <returns></returns>
        static private ulong FolderSize(string path, string utterlyPath)
        {
            // Adds the direct files of path, then recurses into each subfolder except the one
            // whose FullName equals utterlyPath exactly. Skipping that folder also skips
            // everything beneath it. The comparison is an ordinal string match, so letter case and
            // trailing separators must agree.
            ulong size = 0;
            size = FolderFileSize(path);

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path);
            System.IO.DirectoryInfo[] subDir = dir.GetDirectories();
            foreach (System.IO.DirectoryInfo info in subDir)
            {
                if (info.FullName != utterlyPath) size += FolderSize(info.FullName, utterlyPath);
            }

            return size;
        }

        /// <summary>
        /// 返回文件夹的大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        static private ulong FolderFileSize(string path)
        {
            // Counts only files directly in path, not those in subfolders.
            ulong size = 0;

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path);
            System.IO.FileInfo[] subFile = dir.GetFiles();
            foreach (System.IO.FileInfo info in subFile)
            {
                size += (ulong)info.Length;
            }

            return size;
        }

        /// <summary>
        /// ping指定ip地址
        /// </summary>
        /// <param name="strIp">ip地址</param>
        /// <returns>连通/无法连接/超时/无法找到主机</returns>
        public static string CmdPing(string strIp)
        {
            // The address must start with a letter or digit and may contain only letters, digits,
            // dots, hyphens and colons. It is written into a shell command line, so anything else
            // is refused with "无法连接" without starting a process.
            if (strIp == null || !System.Text.RegularExpressions.Regex.IsMatch(strIp, @"^[A-Za-z0-9][A-Za-z0-9.\-:]*$"))
            {
                return "无法连接";
            }
            System.Diagnostics.Process pingProcess = new System.Diagnostics.Process();
            // On Unix the command goes to /bin/sh with LANG=C, one packet and a 2-second wait.
            // Elsewhere it goes to cmd.exe with one packet. Writing "exit" after the command lets
            // ReadToEnd return once the shell ends.
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;//Mono下用本机的sh和ping
            pingProcess.StartInfo.FileName = unix ? "/bin/sh" : "cmd.exe";
            pingProcess.StartInfo.UseShellExecute = false;
            pingProcess.StartInfo.RedirectStandardInput = true;
            pingProcess.StartInfo.RedirectStandardOutput = true;
            pingProcess.StartInfo.RedirectStandardError = true;
            pingProcess.StartInfo.CreateNoWindow = true;
            pingProcess.Start();
            pingProcess.StandardInput.WriteLine((unix ? "LANG=C ping -c 1 -W 2 " : "ping -n 1 ") + strIp);
            pingProcess.StandardInput.WriteLine("exit");
            string strRst;
            string result = pingProcess.StandardOutput.ReadToEnd();
            // The output is classified by text search in English and Chinese forms. The leading
            // space in " 0% packet loss" and the parenthesis in "(0% loss)" keep "100%" output
            // from matching the connected case.
            if (result.IndexOf("(0% loss)") != -1 || result.IndexOf("(0% 丢失)") != -1 || result.IndexOf(" 0% packet loss") != -1)
            {
                strRst = "连通";
            }
            else if (result.IndexOf("(100% loss)") != -1 || result.IndexOf("(100% 丢失)") != -1 || result.IndexOf("100% packet loss") != -1)
            {
                strRst = "超时";
            }
            else if (result.IndexOf("could not find host") != -1 || result.IndexOf("请求找不到主机") != -1)
            {
                strRst = "无法找到主机";
            }
            else
            {
                strRst = "无法连接";
            }
            pingProcess.Close();
            return strRst;
        }

        /// <summary>
        /// 获取CPU主频
        /// </summary>
        /// <returns></returns>
        public static string GetCPUFrequency()
        {
            // Only NotImplementedException is turned into ""; other WMI errors from the lookup
            // reach the caller.
            try
            {
                return GetCPUFrequencyByWmi();
            }
            catch (NotImplementedException)
            {
                //Mono下没有WMI
                return "";
            }
        }

        /// <summary>
        /// Uses the first processor whose CurrentClockSpeed is not null and converts MHz to GHz, so
        /// 3392 gives "3.39". It returns "" when no instance has a value.
        /// </summary>
        private static string GetCPUFrequencyByWmi()
        {
            ManagementClass oMClass = new ManagementClass("Win32_Processor");
            ManagementObjectCollection colObj = oMClass.GetInstances();

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            foreach (ManagementObject oReturn in searcher.Get())
            {
                object oPROPERTY_SOFTWARE_ELEMENT_ID = oReturn.Properties["CurrentClockSpeed"].Value;
                if (oPROPERTY_SOFTWARE_ELEMENT_ID != null)
                {
                    int iPROPERTY_SOFTWARE_ELEMENT_ID = int.Parse(oPROPERTY_SOFTWARE_ELEMENT_ID.ToString());
                    string tmp = Math.Round(iPROPERTY_SOFTWARE_ELEMENT_ID * 1.0 / 1000, 2).ToString();
                    return tmp;
                }
            }
            return "";
        }


        #region 重启/关闭计算机

        /// <summary>
        /// Mirrors the Win32 TOKEN_PRIVILEGES layout with one privilege entry. Pack = 1 keeps the
        /// fields back to back at 4 + 8 + 4 = 16 bytes, with no padding before the 8-byte Luid.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }

        /// <summary>
        /// Win32 flag and privilege values passed to the imported functions below.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        internal const int EWX_REBOOT = 2;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        internal const String SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        internal const int EWX_SHUTDOWN = 1;

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(String host, String name, ref long pluid);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool ExitWindowsEx(int flg, int rea);

        /// <summary>
        /// 重启计算机
        /// </summary>
        public static void RestartComputer()
        {
            // ExitWindowsEx needs SeShutdownPrivilege enabled in the caller's token. So the token
            // of the current process is opened, the privilege's LUID is looked up into tp.Luid,
            // the privilege is enabled, and only then is the reboot requested.
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            bool retVal = ExitWindowsEx(EWX_REBOOT, 0);
        }

        /// <summary>
        /// 关闭计算机
        /// </summary>
        public static void ShutDownComputer()
        {
            // Same privilege steps as RestartComputer, ending with the shutdown flag instead of
            // reboot.
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            bool retVal = ExitWindowsEx(EWX_SHUTDOWN, 0);
        }
        #endregion


    }

    #region WmiInfo
    /// <summary>
    /// Every query goes through the scope ms. Each method builds a new ObjectQuery and searcher and
    /// stores them in the shared fields before enumerating.
    /// </summary>
    internal class WMIManager
    {
        private ManagementObjectSearcher query;
        private ManagementObjectCollection queryCollection;
        private ObjectQuery oq;

        /// <summary>
        /// Concatenates the Version of every Win32_OperatingSystem instance, or returns "" on any
        /// error.
        /// </summary>
        private string GetWindowsVersion()
        {
            oq = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
            query = new ManagementObjectSearcher(ms, oq);
            string windowsVersion = "";
            try
            {
                queryCollection = query.Get();

                foreach (ManagementObject mo in queryCollection)
                {
                    windowsVersion += mo["Version"];
                }
                return windowsVersion;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// 获取当前机器内存总数
        /// </summary>
        /// <returns>The total memory.</returns>
        public string GetTotalMemory()
        {
            // Adds totalphysicalmemory, which is in bytes, across instances and formats it in MB,
            // so 8589934592 gives "8192".
            long Memory = 0;
            try
            {
                oq = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
                query = new ManagementObjectSearcher(ms, oq);
                queryCollection = query.Get();

                foreach (ManagementObject mo in queryCollection)
                {
                    Memory += long.Parse(mo["totalphysicalmemory"].ToString());
                }

                return WMIManager.FormatSize(Memory, "m");
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// 得到CPU的频率
        /// </summary>
        /// <returns>The cpu speed.</returns>
        public string getCpuSpeed()
        {
            long cpuSpeed = 0;
            try
            {
                oq = new ObjectQuery("SELECT * FROM Win32_processor");
                query = new ManagementObjectSearcher(ms, oq);
                queryCollection = query.Get();

                foreach (ManagementObject mo in queryCollection)
                {
                    cpuSpeed += long.Parse(mo["MaxClockSpeed"].ToString());
                }

                return FormatSpeed(cpuSpeed, "g");
            }
            catch (Exception ex)
            {
                return "";
            }


        }

        /// <summary>
        /// 获取网卡物理地址
        /// </summary>
        /// <returns></returns>
        public string GetNetMac()
        {
            // Joins the MacAddress of each IPEnabled adapter with "&" and then removes the
            // trailing separator, so two adapters give "first&second".
            try
            {
                oq = new ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration");
                query = new ManagementObjectSearcher(ms, oq);
                queryCollection = query.Get();

                System.Text.StringBuilder strMAC = new System.Text.StringBuilder();
                foreach (ManagementObject mo in queryCollection)
                {
                    if ((bool)mo["IPEnabled"] == true)
                        strMAC.Append(mo["MacAddress"].ToString() + "&");
                }

                if (strMAC.Length > 0)
                {
                    strMAC.Remove(strMAC.Length - 1, 1);
                }

                return strMAC.ToString();

            }
            catch (NotImplementedException)
            {
                //Mono下没有WMI：取已启用网卡的物理地址
                System.Text.StringBuilder strMAC = new System.Text.StringBuilder();
                foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
                    if (nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && mac.Length == 6)
                        strMAC.Append((strMAC.Length > 0 ? "&" : "") + BitConverter.ToString(mac).Replace("-", ":"));
                }
                return strMAC.ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// The unit is compared without regard to case. "g" divides by 1024³, and "m" or any other
        /// value divides by 1024². The result is rounded to two decimals and formatted with the
        /// current culture, so the separator may be a comma.
        /// </summary>
        internal static string FormatSize(long lSize, string unit)
        {
            long base1 = 1024L * 1024L;//兆为单位
            if (unit.ToLower() == "m")
                base1 = 1024L * 1024L;
            if (unit.ToLower() == "g")
                base1 = 1024L * 1024L * 1024L;

            double lResult;

            lResult = (lSize * 1.0) / base1;
            string strTemp = Math.Round(lResult, 2).ToString();

            return strTemp;
        }
        /// <summary>
        /// The input is in MHz. "g" divides by 1000 to give GHz, and any other unit leaves the
        /// value in MHz.
        /// </summary>
        private string FormatSpeed(long lSpeed, string unit)
        {
            long sepr = 1L;//MaxClockSpeed以MHz为单位
            if (unit.ToLower() == "m")
                sepr = 1L;
            if (unit.ToLower() == "g")
                sepr = 1000L;

            decimal lResult;

            lResult = (decimal)lSpeed / sepr;
            string strTemp = Math.Round(lResult, 2).ToString();

            return strTemp;
        }
        /// <summary>
        /// The field initializer runs when the instance is created, so the scope is ready before
        /// any query method uses it.
        /// </summary>
        ManagementScope ms = new ManagementScope(@"\\localhost\root\cimv2");
    }

    #endregion

}
