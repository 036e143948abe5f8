namespace Melroro.Framework
{
    /// <summary>
    /// 程序版本
    /// </summary>
    public static class Version
    {
        /// <summary>
        /// 当前程序的版本号，须与考试机配置的版本号一致
        /// </summary>
        public static readonly string CurrentVersion = "3.0";
    }
}
