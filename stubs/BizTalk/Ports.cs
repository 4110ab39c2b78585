// Plain stand-in for the orchestration server's runtime, written from this project's calls:
// ports, subscriptions and messages of orchestration instances.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Services.Description;
using System.Xml;

namespace Microsoft.XLANGs.Core
{
    public enum Polarity { implements, uses }

    [Flags]
    public enum ActivityFlags { None = 0, NextActivityPersists = 1 }

    [Serializable]
    public class OperationInfo
    {
        public OperationInfo(string name, OperationFlow flow, Type portType, Type requestType, Type responseType, Type[] faultTypes, string[] faultNames) { }
    }

    [Serializable]
    public class PortInfo
    {
        public PortInfo(OperationInfo[] operations, FieldInfo field, Polarity polarity, bool isDynamic, Guid portId, object binding)
        {
            Name = field.Name;
        }

        public string Name { get; private set; }
    }

    /// <summary>A message waiting to be received.</summary>
    public sealed class Envelope
    {
        internal readonly XmlDocument Document;

        internal Envelope(XmlDocument document)
        {
            Document = document;
        }
    }

    /// <summary>Where messages for one instance queue up until a receive takes them.</summary>
    public sealed class Subscription
    {
        internal readonly Queue<Envelope> Messages = new Queue<Envelope>();
        internal bool Destroyed;
        private readonly Service _owner;

        internal Subscription(Service owner)
        {
            _owner = owner;
        }

        internal void Deliver(Envelope env)
        {
            if (Destroyed) throw new InvalidOperationException("The subscription of " + _owner.Name + " " + _owner.InstanceId + " no longer receives.");
            Messages.Enqueue(env);
            _owner.Wake();
        }
    }

    public sealed class SubscriptionWrapper
    {
        private readonly Subscription _subscription;

        /// <summary>The activation subscription, which already holds the message that started the instance.</summary>
        public SubscriptionWrapper(Guid subscriptionId, PortBase port, Service service)
        {
            _subscription = service.Subscriptions[subscriptionId];
        }

        /// <summary>A new subscription on the port: replies on a request-response port, or what is sent to a
        /// self-correlating port's binding info.</summary>
        public SubscriptionWrapper(int index, Guid convoySetId, PortBase port, int operation, Context ctx)
        {
            _subscription = port.Subscription = new Subscription(port.Service);
        }

        public Subscription getSubscription(Service service)
        {
            return _subscription;
        }

        public void Destroy(Service service, Context ctx)
        {
            _subscription.Destroyed = true;
        }
    }

    [Serializable]
    public abstract class PortBase
    {
        private readonly int _portInfo;
        internal readonly Service Service;
        internal Subscription Subscription;
        internal object GivenBinding;

        protected PortBase(int portInfo, IServiceProxy s)
        {
            _portInfo = portInfo;
            Service = (Service) s;
        }

        protected PortBase(PortBase p)
        {
            _portInfo = p._portInfo;
            Service = p.Service;
            Subscription = p.Subscription;
            GivenBinding = p.GivenBinding;
        }

        public abstract PortBase Clone();

        internal string Name
        {
            get { return Service.PortInformation[_portInfo].Name; }
        }

        /// <summary>Handed to another instance so that it can send to this port's subscription; set on a port
        /// of that instance, it is where the port sends.</summary>
        public object BindingInfo
        {
            get { return GivenBinding ?? Subscription; }
            set { GivenBinding = value; }
        }

        public bool GetMessageId(Subscription subscription, Segment seg, Context ctx, out Envelope env)
        {
            env = subscription.Messages.Count > 0 ? subscription.Messages.Dequeue() : null;
            return env != null;
        }

        public bool GetMessageId(Subscription subscription, Segment seg, Context ctx, out Envelope env, CachedObject location)
        {
            return GetMessageId(subscription, seg, ctx, out env);
        }

        public void ReceiveMessage(int operation, Envelope env, XMessage msg, object[] correlations, Context ctx, Segment seg)
        {
            msg.Document = env.Document;
        }

        public void SendMessage(int operation, XMessage msg, object[] initializing, object[] following, Context ctx, Segment seg, ActivityFlags flags)
        {
            Service.MessageBox.Send(this, msg.Document);
        }

        // A port holds nothing open in the stand-in.
        public void Close(Context ctx, Segment seg) { }
    }

    [Serializable]
    public abstract class XMessage
    {
        private readonly List<Part> _parts = new List<Part>();

        protected XMessage(string name, Context ctx) { }

        protected void AddPart(string name, int index, Part part)
        {
            _parts.Insert(index, part);
        }

        /// <summary>The document of the message's body part, the first one.</summary>
        internal XmlDocument Document
        {
            get { return ((XmlDocumentPart) _parts[0]).Document; }
            set { ((XmlDocumentPart) _parts[0]).Document = value; }
        }
    }

    [Serializable]
    public abstract class Part
    {
        protected Part(XMessage msg, string name, int index) { }
    }

    /// <summary>A part that holds an XML document.</summary>
    [Serializable]
    public abstract class XmlDocumentPart : Part
    {
        internal XmlDocument Document;

        protected XmlDocumentPart(XMessage msg, string name, int index) : base(msg, name, index) { }
    }

    /// <summary>A part that holds a .NET value.</summary>
    [Serializable]
    public abstract class DotNetPart : Part
    {
        private object _value;

        protected DotNetPart(XMessage msg, string name, int index) : base(msg, name, index) { }

        public abstract Type Type { get; }

        public object RetrieveAs(Type type)
        {
            return _value;
        }

        public object RetrieveForWriteAs(Type type)
        {
            return _value;
        }

        public void LoadFrom(object value)
        {
            _value = value;
        }
    }
}
