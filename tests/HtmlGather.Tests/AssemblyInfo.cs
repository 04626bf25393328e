using System;
using System.Net;
using System.Runtime.CompilerServices;

namespace HtmlGather.Tests
{
    internal static class AssemblySetup
    {
        /// <summary>
        /// AngleSharp registers the code-pages encoding provider, whose default code page calls a
        /// Windows-only function; Mono's HttpListener asks for that code page the first time it
        /// reads a request. It is asked here, before any test can use AngleSharp.
        /// </summary>
        [ModuleInitializer]
        internal static void PrepareHttpListener()
        {
            RuntimeHelpers.RunClassConstructor(typeof(HttpListener).Assembly.GetType("System.Net.HttpListenerRequestUriBuilder").TypeHandle);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
