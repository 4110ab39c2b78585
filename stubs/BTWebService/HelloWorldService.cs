// Plain stand-in for the HelloWorld web service (namespace http://tempuri.org/) that the child
// orchestration calls: a SOAP 1.1 HelloWorld request is answered with "Hello " + its input,
// anything else with a SOAP fault.
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace BTWebService
{
    public sealed class HelloWorldService : IDisposable
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Tempuri = "http://tempuri.org/";
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>Starts answering on the URL prefix, such as http://127.0.0.1:8088/.</summary>
        public HelloWorldService(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8088/";
            new HelloWorldService(prefix);
            Console.WriteLine("HelloWorld web service on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Answer(context);
            }
        }

        /// <summary>
        /// The URL path, HTTP method and SOAPAction header are ignored here and only the body's
        /// first element decides, whereas an ASP.NET .asmx service also dispatches on the URL and
        /// SOAPAction.
        /// </summary>
        private static void Answer(HttpListenerContext context)
        {
            XmlDocument answer = new XmlDocument();
            XmlElement body = answer.CreateElement("soap", "Body", Soap);
            answer.AppendChild(answer.CreateElement("soap", "Envelope", Soap)).AppendChild(body);
            XmlElement request = null;
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(context.Request.InputStream);
                XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
                names.AddNamespace("soap", Soap);
                request = document.SelectSingleNode("/soap:Envelope/soap:Body/*", names) as XmlElement;
            }
            catch (XmlException)
            {
            }
            if (request != null && request.LocalName == "HelloWorld" && request.NamespaceURI == Tempuri)
            {
                XmlElement input = request["input", Tempuri];
                XmlElement response = answer.CreateElement("HelloWorldResponse", Tempuri);
                response.AppendChild(answer.CreateElement("HelloWorldResult", Tempuri)).InnerText =
                    "Hello " + (input == null ? "" : input.InnerText);
                body.AppendChild(response);
            }
            else
            {
                XmlElement fault = answer.CreateElement("soap", "Fault", Soap);
                fault.AppendChild(answer.CreateElement("faultcode")).InnerText = "soap:Client";
                fault.AppendChild(answer.CreateElement("faultstring")).InnerText = "The service answers a HelloWorld request only.";
                body.AppendChild(fault);
                context.Response.StatusCode = 500;
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes(answer.OuterXml);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
