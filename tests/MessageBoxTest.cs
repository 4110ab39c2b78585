/*
 * Gives each test its own receive and send folders and a free loopback address for the web
 * service, with the TestWebService assembly deployed on the process-wide message box and its three
 * ports bound. A test drops requests into In with Drop, runs the box, then reads the sorted
 * results from Out. Instances leaves out what earlier tests started, because the box keeps every
 * instance for the life of the process.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.BizTalk.XLANGs.BTXEngine;
using Microsoft.XLANGs.Core;
using Xunit;

// The stand-in's message box is one per process, so the tests that use it run one at a time.
[CollectionDefinition("MessageBox")]
public class MessageBoxCollection { }

/// <summary>TestWebService deployed, its ports bound to new folders and to a free loopback port.</summary>
[Collection("MessageBox")]
public abstract class MessageBoxTest : IDisposable
{
    protected static readonly XNamespace Tempuri = "http://tempuri.org/";
    protected static readonly string EventLogFolder = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid());
    protected readonly MessageBox Box = MessageBox.Current;
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "messagebox-" + Guid.NewGuid());
    protected readonly string WebServicePrefix;
    private readonly int _firstInstance;

    static MessageBoxTest()
    {
        // The static constructor sets this before any test writes to the event log, so Mono keeps
        // the entries as files under EventLogFolder, where OrchestrationTests counts them.
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + EventLogFolder);
    }

    protected MessageBoxTest()
    {
        Directory.CreateDirectory(In);
        Directory.CreateDirectory(Out);
        // Port 0 lets the OS pick a free port. The listener is stopped again so the web service
        // can listen on that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        WebServicePrefix = "http://127.0.0.1:" + ((IPEndPoint) free.LocalEndpoint).Port + "/";
        free.Stop();
        // This runs for every test. Repeats add nothing to the type sets, while the dictionary
        // indexers replace the previous test's activations and bindings, so each test sends to its
        // own folders.
        Box.Deploy(Assembly.Load("TestWebService"));
        Box.Bind("ReceiveRequest", In);
        Box.Bind("SendWSResponse", Out);
        Box.Bind("BTWebServicePort", WebServicePrefix + "BTWebService.asmx");
        _firstInstance = Box.Instances.Count;
    }

    protected string In
    {
        get { return Path.Combine(Folder, "in"); }
    }

    protected string Out
    {
        get { return Path.Combine(Folder, "out"); }
    }

    /// <summary>The instances started since the test began.</summary>
    protected Service[] Instances
    {
        get { return Box.Instances.Skip(_firstInstance).ToArray(); }
    }

    protected void Drop(string name, XElement document)
    {
        document.Save(Path.Combine(In, name));
    }

    protected static XElement Request(string input)
    {
        return new XElement(Tempuri + "HelloWorld", new XElement(Tempuri + "input", input));
    }

    protected string[] Results()
    {
        return Directory.GetFiles(Out)
            .Select(f => XDocument.Load(f).Root.Element(Tempuri + "HelloWorldResult").Value)
            .OrderBy(r => r, StringComparer.Ordinal).ToArray();
    }

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }
}
