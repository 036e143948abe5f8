namespace Melroro.BusinessCommon.Services
{
   /// <summary>
   /// Both methods take the same random and syspwd pair. The check only adds the candidate pwd.
   /// </summary>
   public interface IAuthorizationPwdService
    {
        /// <summary>
        /// 获取授权口令
        /// </summary>
        /// <param name="random"></param>
        /// <param name="syspwd"></param>
        /// <returns></returns>
       string GetAuthorizationPwd(string random, string syspwd);

        /// <summary>
        /// 验证授权口令是否正确
        /// </summary>
        /// <param name="random"></param>
        /// <param name="syspwd"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
       bool CheckAuthorizationPwd(string random, string syspwd, string pwd);
    }
}
