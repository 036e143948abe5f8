/*
 * Supplies the fixed system name and version, reads the paper version and splits it at its last
 * hyphen into batch and number, and derives the delete-data and uninstall passwords. Both
 * passwords concatenate the organization's stored SystemPwdMD5, the organization id and a
 * different fixed suffix, then pass the result to EncryptionUtil.LicenseKey with length 4, so the
 * two never share an input. GetSystemPwdMD5 is the only source of that digest and throws
 * BusinessException when the stored object or its SystemPwdMD5 is null or empty.
 */
using System;
using Melroro.BusinessCommon.Models.Files.EncryptRoundPwd;
using Melroro.BusinessCommon.Services.Impl;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 系统版本、试卷版本，以及由机构的加密信息算出的删除数据密码和卸载密码
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 本机有多个IP时选定的IP
        /// </summary>
        public static string localIP;

        /// <summary>
        /// 系统名称
        /// </summary>
        public static string GetSysVerName()
        {
            return "人机对话考试系统";
        }

        /// <summary>
        /// 系统版本号
        /// </summary>
        public static string GetSysVer()
        {
            return Melroro.Framework.Version.CurrentVersion;
        }

        /// <summary>
        /// 试卷版本（PaperInfo.xml的PaperVersion，格式为“批次-版本号”）
        /// </summary>
        public static string GetPaperVersion()
        {
            return PaperInfoUtil.GetPaperVersion();
        }

        /// <summary>
        /// 试卷版本中的批次
        /// </summary>
        public static string GetPaperBatch()
        {
            string version = GetPaperVersion();
            // Splitting at the last hyphen keeps any earlier hyphens inside the batch: "A-B-3"
            // gives batch "A-B"; with no hyphen the whole version is the batch.
            int index = version.LastIndexOf('-');
            return index < 0 ? version : version.Substring(0, index);
        }

        /// <summary>
        /// 试卷版本中的版本号
        /// </summary>
        public static string GetPaperVerNum()
        {
            string version = GetPaperVersion();
            int index = version.LastIndexOf('-');
            // The substring starts at the hyphen itself, so "B1-02" yields "-02"; with no hyphen
            // the result is an empty string.
            return index < 0 ? "" : version.Substring(index);
        }

        /// <summary>
        /// 删除数据密码：由机构系统管理员密码的摘要算出的4位数字
        /// </summary>
        public static string GetDelDataPwd(string organizationId)
        {
            return EncryptionUtil.LicenseKey(GetSystemPwdMD5(organizationId) + organizationId + "DelData", 4);
        }

        /// <summary>
        /// 卸载密码：由机构系统管理员密码的摘要算出的4位数字
        /// </summary>
        public static string GetUninstallPwd(string organizationId)
        {
            return EncryptionUtil.LicenseKey(GetSystemPwdMD5(organizationId) + organizationId + "Uninstall", 4);
        }

        private static string GetSystemPwdMD5(string organizationId)
        {
            OrgPwdObject orgPwdObj = new EncryptRoundPwdService().GetEncryptRoundPwd(organizationId).GetOrgPwdObject();
            if (orgPwdObj == null || string.IsNullOrEmpty(orgPwdObj.SystemPwdMD5))
            {
                throw new BusinessException("没有机构" + organizationId + "的加密信息，请先导入试卷包！");
            }
            return orgPwdObj.SystemPwdMD5;
        }
    }
}
