/*
 * Derives an authorization code from a random code and the system password, and checks a given
 * code by generating it again and comparing.
 */
using Melroro.Framework;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Services.Impl
{
    public class AuthorizationPwdService:LocalService,IAuthorizationPwdService
    {
        /// <summary>
        /// 生成授权码
        /// </summary>
        /// <param name="random">授权随机码</param>
        /// <param name="syspwd">系统口令</param>
        /// <returns>授权码</returns>
        public string GetAuthorizationPwd(string random,string syspwd)
        {
            if (string.IsNullOrEmpty(random) || string.IsNullOrEmpty(syspwd))
            {
                throw new BusinessException("生成授权码错误：参数错误！");
            }
            // The two inputs are joined before LicenseKey is called with 4, so "ab" + "cd" and "a"
            // + "bcd" give the same code.
            return EncryptionUtil.LicenseKey(random + syspwd, 4); 
        }

        /// <summary>
        /// 校验授权码
        /// </summary>
        /// <param name="random">授权随机码</param>
        /// <param name="syspwd">系统口令</param>
        /// <param name="pwd">授权码</param>
        /// <returns>true-授权码正确 false-授权码错误</returns>
        public bool CheckAuthorizationPwd(string random,string syspwd,string pwd)
        {
            if (string.IsNullOrEmpty(random) 
                || string.IsNullOrEmpty(syspwd) 
                || string.IsNullOrEmpty(pwd))
            {
                throw new BusinessException("校验授权码错误：参数错误！");
            }
            string incode = GetAuthorizationPwd(random, syspwd);
            if (string.IsNullOrEmpty(incode))
            {
                throw new BusinessException("生成授权码错误！");
            }
            // The regenerated code is compared with pwd using ordinal, case-sensitive string
            // equality.
            if (incode == pwd)
            {
                return true;
            }
            return false; 
        }
    }
}
