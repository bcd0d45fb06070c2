using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Extensions.Tests
{
    /// <summary>The host's side: a Visual Studio object whose members answer from a table (name → value),
    /// and that casts to the other interfaces of the host's object model, as its code elements do.</summary>
    internal class HostFake : RealProxy, IRemotingTypeInfo
    {
        private readonly Func<string, object[], object> answer;

        private HostFake(Type type, Func<string, object[], object> answer) : base(type) { this.answer = answer; }

        public static T Of<T>(Func<string, object[], object> answer) => (T)new HostFake(typeof(T), answer).GetTransparentProxy();

        public static T Of<T>(Dictionary<string, object> members) => Of<T>((name, args) => members.TryGetValue(name, out object value) ? value : null);

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) => true;

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            return new ReturnMessage(answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
        }
    }
}
