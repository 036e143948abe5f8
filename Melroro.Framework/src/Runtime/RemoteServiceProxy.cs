/*
 * Transparent proxy for a service interface. Every call on it becomes a call to the remote
 * ServiceDispatcher at the service's URL, identified by method name and parameter type names.
 * Dispatcher stubs are cached per URL in a static table that all proxies share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Melroro.Framework.Server;
using Melroro.Framework.Service;

namespace Melroro.Framework.Runtime
{
    /// <summary>
    /// 远程服务的代理：实现服务接口，每次调用经Remoting交给服务器上以服务名发布的ServiceDispatcher执行
    /// </summary>
    public class RemoteServiceProxy : RealProxy
    {
        /// <summary>
        /// Keyed by URL and guarded by locking the dictionary itself.
        /// </summary>
        private static readonly Dictionary<string, ServiceDispatcher> dispatchers = new Dictionary<string, ServiceDispatcher>();
        private readonly string url;

        private RemoteServiceProxy(Type interfaceType, string url)
            : base(interfaceType)
        {
            this.url = url;
        }

        /// <summary>
        /// 服务器上某个服务的代理
        /// </summary>
        public static object Create(Type interfaceType, ServerConfigObject config, string serviceName)
        {
            // The URL is looked up in the server configuration by service name.
            return new RemoteServiceProxy(interfaceType, config.GetServiceUrl(serviceName)).GetTransparentProxy();
        }

        /// <summary>
        /// 某个地址上的服务的代理
        /// </summary>
        public static T Create<T>(string url)
        {
            return (T)new RemoteServiceProxy(typeof(T), url).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try
            {
                // Out and ref arguments are not copied back; the return message carries only the
                // result.
                object result = Call(url, (MethodInfo)call.MethodBase, call.Args);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception ex)
            {
                // Any exception, whether from the transport or from the remote method, goes back
                // in the message, so the proxy rethrows it to the caller.
                return new ReturnMessage(ex, call);
            }
        }

        /// <summary>
        /// 调用地址url上的服务的方法
        /// </summary>
        internal static object Call(string url, MethodInfo method, object[] args)
        {
            ServiceDispatcher dispatcher;
            lock (dispatchers)
            {
                if (!dispatchers.TryGetValue(url, out dispatcher))
                {
                    // Activator.GetObject only builds a proxy and makes no connection, so an
                    // unreachable server shows up at the first Invoke.
                    dispatcher = (ServiceDispatcher)Activator.GetObject(typeof(ServiceDispatcher), url);
                    dispatchers[url] = dispatcher;
                }
            }
            // The full names of the declared parameter types let the server choose between
            // overloads; for example, a string parameter is sent as "System.String".
            string[] types = Array.ConvertAll(method.GetParameters(), p => p.ParameterType.FullName);
            return dispatcher.Invoke(method.Name, types, args);
        }
    }
}
