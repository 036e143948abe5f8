namespace Melroro.Framework
{
    /// <summary>
    /// 本地服务的基类：由容器创建，只在本机调用（远程服务由容器按接口生成代理）
    /// </summary>
    public abstract class LocalService
    {
    }
}
