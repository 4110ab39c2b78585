// Plain stand-in for the orchestration server's runtime, written from this project's calls:
// the engine's base classes for compiled orchestrations, messages and ports.
using System;
using Microsoft.XLANGs.Core;
using Microsoft.XLANGs.RuntimeTypes;

namespace Microsoft.BizTalk.XLANGs.BTXEngine
{
    /// <summary>The session instances run in: the message box that holds them.</summary>
    public sealed class BTXSession
    {
        internal readonly MessageBox MessageBox;

        internal BTXSession(MessageBox messageBox)
        {
            MessageBox = messageBox;
        }
    }

    /// <summary>The tracker; tracking is not recorded by the stand-in.</summary>
    public sealed class BTXEvents
    {
        public void FireEvent(Location location, EventData data, object trackDataStream) { }
    }

    [Serializable]
    public abstract class BTXService : Service
    {
        private readonly BTXSession _session;

        protected BTXService(Guid instanceId, BTXSession session, string name, BTXEvents tracker)
            : base(instanceId, name, session.MessageBox)
        {
            _session = session;
            Tracker = tracker;
        }

        protected BTXService(int callIndex, Guid instanceId, BTXService parent, string name)
            : this(instanceId, parent._session, name, parent.Tracker) { }

        public BTXEvents Tracker { get; private set; }

        // Nothing of a service type is kept between instances.
        public static void CacheStaticState(Guid serviceId) { }

        /// <summary>Starts a new instance of the orchestration with the arguments; it runs after the
        /// caller's step, and the caller does not wait for it.</summary>
        protected void ExecService(Context ctx, Type serviceType, object[] args)
        {
            Service child = (Service) Activator.CreateInstance(serviceType, Guid.NewGuid(), _session, Tracker);
            child.Args = args;
            MessageBox.Start(child);
        }
    }

    [Serializable]
    public abstract class BTXMessage : XMessage
    {
        protected BTXMessage(string msgName, Context ctx) : base(msgName, ctx) { }
    }

    [Serializable]
    public abstract class BTXPortBase : PortBase
    {
        protected BTXPortBase(int portInfo, IServiceProxy s) : base(portInfo, s) { }

        protected BTXPortBase(BTXPortBase p) : base(p) { }
    }
}
