namespace Melroro.Common.Util
{
    /// <summary>
    /// 正则表达式的类型
    /// </summary>
    public enum RegularType
    {
        /// <summary>
        /// Members take values from 0 in declaration order, so All is 0. Inserting or reordering
        /// members changes the numbers of later ones wherever they are stored as integers.
        /// </summary>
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
        Float,
        /// <summary>
        /// 不做格式限制
        /// </summary>
        None,
        /// <summary>
        /// 只能输入数字
        /// </summary>
        Digit,
        /// <summary>
        /// 不限制输入
        /// </summary>
        NoLimit
    }

}
