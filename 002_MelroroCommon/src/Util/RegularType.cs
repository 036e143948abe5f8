namespace Melroro.Common.Util
{
    /// <summary>
    /// 正则表达式的类型
    /// </summary>
    public enum RegularType
    {
        All,
        /// <summary>
        /// 移动电话
        /// </summary>
        Mobilephone,
        /// <summary>
        /// 邮箱
        /// </summary>
        Mail,
        /// <summary>
        /// Ip地址
        /// </summary>
        Ip,
        /// <summary>
        /// 固定电话
        /// </summary>
        Telephone,
        /// <summary>
        /// 邮政编码
        /// </summary>
        Postalcode,
        /// <summary>
        /// 身份证
        /// </summary>
        Identification,
        Int,
        Float
    }

}
