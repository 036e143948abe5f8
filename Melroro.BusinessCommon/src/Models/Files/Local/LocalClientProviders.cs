using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <summary>
    /// 客户端的通道接收器：与服务端的一样，是一个格式化程序和一个接收器
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("clientProviders")]
    [Serializable]
    public class LocalClientProviders : LocalServerProviders
    {
    }
}
