using System;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Models.Files.NewExaminee;

namespace Melroro.BusinessCommon.Models.Files.ExamineeInfo
{
    /// <summary>
    /// 考生信息文件中的考生（与新增考生文件中的考生相同）
    /// </summary>
    [XmlType(AnonymousType = true)]
    [Serializable]
    public class Examinee : NExaminee
    {
    }
}
