/*
 * Remoting endpoint that forwards a call, given as a method name, parameter type names and
 * arguments, to the container object with the configured name. The object is fetched from
 * ApplicationContextManager on every call. The method is searched for first on the object's class,
 * then on each interface it implements.
 */
using System;
using System.Reflection;
using Melroro.Framework.Core;

namespace Melroro.Framework.Server
{
    /// <summary>
    /// 以服务名发布的远程调用入口：把调用交给容器中的对象（调用时才取用，所以发布时对象不必已创建）
    /// </summary>
    public class ServiceDispatcher : MarshalByRefObject
    {
        private readonly string objectName;

        /// <summary>
        /// 调用容器中名为objectName的对象
        /// </summary>
        public ServiceDispatcher(string objectName)
        {
            this.objectName = objectName;
        }

        /// <summary>
        /// 执行方法：按名称和参数类型在对象的接口和公共方法中查找
        /// </summary>
        public object Invoke(string methodName, string[] parameterTypes, object[] args)
        {
            // Get creates the object on first use, so an export can be published before anything
            // is built.
            object service = ApplicationContextManager.Get<object>(objectName);
            MethodInfo method = FindMethod(service.GetType(), methodName, parameterTypes);
            if (method == null)
            {
                throw new MissingMethodException(service.GetType().FullName, methodName);
            }
            try
            {
                // Unwrapping TargetInvocationException sends the service's own exception back to
                // the caller instead of the reflection wrapper.
                return method.Invoke(service, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// A null lease keeps this marshalled dispatcher alive for the life of the process instead
        /// of letting it expire after idle time.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        private static MethodInfo FindMethod(Type type, string methodName, string[] parameterTypes)
        {
            foreach (Type declaring in Candidates(type))
            {
                foreach (MethodInfo method in declaring.GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Matches only when the full names of all parameter types agree in order,
                    // which tells same-named overloads apart; a call with no parameters matches on
                    // the empty joined string.
                    if (method.Name == methodName
                        && string.Join(",", Array.ConvertAll(method.GetParameters(), p => p.ParameterType.FullName)) == string.Join(",", parameterTypes))
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        private static Type[] Candidates(Type type)
        {
            // The class comes first, so its public methods win. Interface entries let explicitly
            // implemented methods be found through the interface.
            Type[] interfaces = type.GetInterfaces();
            Type[] all = new Type[interfaces.Length + 1];
            all[0] = type;
            interfaces.CopyTo(all, 1);
            return all;
        }
    }
}
