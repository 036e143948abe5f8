using System.Xml.Serialization;

namespace Melroro.Common.Util.Files
{
    /// <summary>
    /// 交易文件的接口
    /// </summary>
    public interface ITransactionFile
    {
        /// <summary>
        /// 文件的路径，含文件名，不是xml数据中包含的，是外部传入的
        /// </summary>
        [XmlIgnore]
        string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// 根据特定规则产生的加密串，对比的时候可以算出是否被人修改过
        /// </summary>
        string Mac
        {
            // FileBase skips any property with this name when building the check code, so the Mac
            // never hashes itself.
            get;
            set;
        }

        /// <summary>
        /// 获取有效的数据通过反射
        /// </summary>
        /// <returns></returns>
        string CreateCheckCode();
    }
}
