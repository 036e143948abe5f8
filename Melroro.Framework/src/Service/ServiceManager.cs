/*
 * Looks up a method on an interface type by its name and by the runtime types of the arguments
 * passed in. It then sends the call straight to a URL built from a ServerConfigObject, through
 * RemoteServiceProxy.Call. The first method in GetMethods order wins if its parameter count
 * matches and each of its parameters accepts the matching non-null argument. When no method
 * qualifies, a MissingMethodException naming the interface and method is thrown.
 */
using System;
using Melroro.Framework.Runtime;

namespace Melroro.Framework.Service
{
    /// <summary>
    /// 直接调用指定服务器上的服务（不经过容器中的代理）
    /// </summary>
    public static class ServiceManager
    {
        /// <summary>
        /// 调用服务器config上名为serviceName的服务的方法（方法按interfaceType中的名称和参数类型查找）
        /// </summary>
        public static object Invoke(Type interfaceType, string methodName, ServerConfigObject config, string serviceName, params object[] args)
        {
            // A null args array counts as zero arguments, and a null element maps to object, which
            // Matches accepts for any parameter type.
            Type[] types = Array.ConvertAll(args ?? new object[0], a => a == null ? typeof(object) : a.GetType());
            foreach (System.Reflection.MethodInfo method in interfaceType.GetMethods())
            {
                if (method.Name == methodName && method.GetParameters().Length == types.Length && Matches(method, types))
                {
                    return RemoteServiceProxy.Call(config.GetServiceUrl(serviceName), method, args);
                }
            }
            throw new MissingMethodException(interfaceType.FullName, methodName);
        }

        private static bool Matches(System.Reflection.MethodInfo method, Type[] types)
        {
            System.Reflection.ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                // Example: an int argument fits a parameter of type int or object but not string;
                // a null argument is skipped by this check.
                if (types[i] != typeof(object) && !parameters[i].ParameterType.IsAssignableFrom(types[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
