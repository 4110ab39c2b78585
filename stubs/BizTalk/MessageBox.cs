// Plain stand-in for the orchestration server's runtime, written from this project's calls:
// the in-process message box. It deploys orchestration assemblies, binds ports to folders or
// web service URLs, picks up documents from receive folders, starts and runs instances, and
// carries what they send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.XLANGs.BaseTypes;
using Microsoft.XLANGs.Core;

namespace Microsoft.BizTalk.XLANGs.BTXEngine
{
    public sealed class MessageBox
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The message box of this process.</summary>
        public static readonly MessageBox Current = new MessageBox();

        private readonly BTXSession _session;
        private readonly BTXEvents _tracker = new BTXEvents();
        private readonly HashSet<string> _messageTypes = new HashSet<string>();
        private readonly HashSet<string> _implementsPorts = new HashSet<string>();
        // Message type to the orchestration it activates and the id of that activation subscription.
        private readonly Dictionary<string, Tuple<Type, Guid>> _activations = new Dictionary<string, Tuple<Type, Guid>>();
        private readonly Dictionary<string, string> _bindings = new Dictionary<string, string>();
        private readonly List<Service> _instances = new List<Service>();

        private MessageBox()
        {
            _session = new BTXSession(this);
        }

        public IList<Service> Instances
        {
            get { return _instances.AsReadOnly(); }
        }

        /// <summary>Learns the message types of the assembly's schemas, its orchestrations' implements
        /// ports and their activation subscriptions, keyed by the activating request's message type.</summary>
        public void Deploy(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                foreach (SchemaAttribute schema in type.GetCustomAttributes(typeof(SchemaAttribute), false))
                    _messageTypes.Add(schema.TargetNamespace + "#" + schema.RootName);
                ServicePortsAttribute ports = (ServicePortsAttribute) Attribute.GetCustomAttribute(type, typeof(ServicePortsAttribute));
                if (ports == null) continue;
                for (int i = 0; i < ports.Names.Length; i++)
                    if ((ports.Directions[i] & EXLangSParameter.eImplements) != 0) _implementsPorts.Add(ports.Names[i]);
                foreach (StaticSubscriptionAttribute subscription in type.GetCustomAttributes(typeof(StaticSubscriptionAttribute), false))
                {
                    Type portType = ports.PortTypes[Array.IndexOf(ports.Names, subscription.PortName)];
                    PortTypeOperationAttribute operation = portType.GetCustomAttributes(typeof(PortTypeOperationAttribute), false)
                        .Cast<PortTypeOperationAttribute>().First(o => o.Name == subscription.OperationName);
                    MessageTypeAttribute request = (MessageTypeAttribute) Attribute.GetCustomAttribute(operation.MessageTypes[0], typeof(MessageTypeAttribute));
                    _activations[request.MessageType] = Tuple.Create(type, Guid.NewGuid());
                }
            }
        }

        /// <summary>Binds a logical port, by name, to a folder or to an http URL.</summary>
        public void Bind(string portName, string address)
        {
            _bindings[portName] = address;
        }

        /// <summary>Picks up the documents in the receive folders, then runs what became ready.</summary>
        public void Poll()
        {
            foreach (KeyValuePair<string, string> binding in _bindings)
            {
                if (!_implementsPorts.Contains(binding.Key) || IsHttp(binding.Value)) continue;
                foreach (string file in Directory.GetFiles(binding.Value, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                    Receive(file);
            }
            Run();
        }

        /// <summary>Runs ready segments until every instance is blocked, suspended or done.</summary>
        public void Run()
        {
            for (;;)
            {
                Service service = null;
                Segment ready = null;
                foreach (Service s in _instances)
                {
                    if (s.State != InstanceState.Running) continue;
                    ready = s._segments.FirstOrDefault(seg => seg.Ready && !seg.Done);
                    if (ready == null) continue;
                    service = s;
                    break;
                }
                if (service == null) return;
                service.Step(ready);
            }
        }

        /// <summary>Makes a suspended instance runnable from its last persistence point and runs it.</summary>
        internal bool Resume(Guid instanceId)
        {
            Service service = _instances.Find(s => s.InstanceId == instanceId && s.State == InstanceState.Suspended);
            if (service == null) return false;
            service.Resume();
            Run();
            return true;
        }

        internal void Start(Service service)
        {
            _instances.Add(service);
            service.Start();
        }

        private void Receive(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            File.Delete(file);
            string messageType = document.DocumentElement.NamespaceURI + "#" + document.DocumentElement.LocalName;
            Tuple<Type, Guid> activation;
            if (!_messageTypes.Contains(messageType))
                Console.WriteLine("{0}: no schema is deployed for message type {1}; not routed", file, messageType);
            else if (!_activations.TryGetValue(messageType, out activation))
                Console.WriteLine("{0}: no subscription for message type {1}; not routed", file, messageType);
            else
            {
                Service service = (Service) Activator.CreateInstance(activation.Item1, Guid.NewGuid(), _session, _tracker);
                service.Activate(activation.Item2, new Envelope(document));
                Start(service);
            }
        }

        /// <summary>Sends to the binding info the port was given, else by the port's logical binding:
        /// a folder gets a new file, an http URL a SOAP request whose response goes to the port's subscription.</summary>
        internal void Send(PortBase port, XmlDocument document)
        {
            if (port.GivenBinding != null)
            {
                ((Subscription) port.GivenBinding).Deliver(new Envelope(document));
                return;
            }
            string address;
            if (!_bindings.TryGetValue(port.Name, out address))
                throw new InvalidOperationException("Port " + port.Name + " is not bound.");
            if (IsHttp(address))
            {
                port.Subscription.Deliver(new Envelope(CallSoap(address, document)));
                return;
            }
            if (!Directory.Exists(address))
                throw new DirectoryNotFoundException("The send folder " + address + " does not exist.");
            document.Save(Path.Combine(address, Guid.NewGuid() + ".xml"));
        }

        private static bool IsHttp(string address)
        {
            return address.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Posts the document as the body of a SOAP 1.1 envelope and returns the response body's element.</summary>
        private static XmlDocument CallSoap(string url, XmlDocument document)
        {
            XmlElement root = document.DocumentElement;
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"" + root.NamespaceURI + root.LocalName + "\"";
            using (Stream stream = request.GetRequestStream())
            using (XmlWriter writer = XmlWriter.Create(stream))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                root.WriteTo(writer);
            }
            XmlDocument reply = new XmlDocument();
            try
            {
                using (WebResponse response = request.GetResponse())
                    reply.Load(response.GetResponseStream());
            }
            catch (WebException e) when (e.Response != null && e.Response.ContentType.StartsWith("text/xml"))
            {
                // A SOAP fault comes with an HTTP error status.
                using (WebResponse response = e.Response)
                    reply.Load(response.GetResponseStream());
            }
            XmlNamespaceManager names = new XmlNamespaceManager(reply.NameTable);
            names.AddNamespace("soap", SoapNamespace);
            XmlNode fault = reply.SelectSingleNode("/soap:Envelope/soap:Body/soap:Fault", names);
            if (fault != null)
                throw new SoapException(fault["faultstring"].InnerText, new XmlQualifiedName(fault["faultcode"].InnerText));
            XmlDocument body = new XmlDocument();
            body.AppendChild(body.ImportNode(reply.SelectSingleNode("/soap:Envelope/soap:Body/*", names), true));
            return body;
        }
    }
}
