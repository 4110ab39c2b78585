/*
 * Checks routing end to end. Each request dropped into In and picked up by Poll must produce its
 * own response file. A document whose root element matches no schema or no subscription must start
 * nothing and only be reported on the console.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BTWebService;
using Microsoft.Samples.BizTalk.WmiAdmin;
using Microsoft.XLANGs.Core;
using Xunit;

public class OrchestrationTests : MessageBoxTest
{
    private static int EventLogEntries(string text)
    {
        if (!Directory.Exists(EventLogFolder)) return 0;
        return Directory.GetFiles(EventLogFolder, "*.log", SearchOption.AllDirectories)
            .Count(f => File.ReadAllText(f).Contains(text));
    }

    [Fact]
    public void EachRequestGoesThroughTheChildAndTheWebServiceToItsOwnResponseFile()
    {
        // The event log folder lasts for the whole process, so the counts are taken first and only
        // the increase is checked.
        int calling = EventLogEntries("Calling child Orc"), output = EventLogEntries("Output from child Orc");
        // Poll runs inside the using block so the web service is there while the instances call
        // it.
        using (new HelloWorldService(WebServicePrefix))
        {
            Drop("a.xml", Request("Ann"));
            Drop("b.xml", Request("Bob"));
            Box.Poll();
        }
        Assert.Equal(new[] { "Hello Ann", "Hello Bob" }, Results());
        Assert.Empty(Directory.GetFiles(In));
        // Ordering on a bool puts false first, so both CallingOrch names come before both
        // children. Each request is expected to start one of each.
        Assert.Equal(new[] { "CallingOrch", "CallingOrch", "BTWebServiceClient", "BTWebServiceClient" }, Instances.Select(i => i.Name).OrderBy(n => n == "BTWebServiceClient"));
        Assert.All(Instances, i => Assert.Equal(InstanceState.Completed, i.State));
        Assert.Equal(calling + 2, EventLogEntries("Calling child Orc"));
        Assert.Equal(output + 2, EventLogEntries("Output from child Orc"));
    }

    [Fact]
    public void ADocumentOfAnotherNamespaceOrRootIsNotRouted()
    {
        Drop("namespace.xml", new XElement((XNamespace) "urn:other" + "HelloWorld", new XElement("input", "Ann")));
        Drop("root.xml", new XElement(Tempuri + "HelloWorldResponse"));
        StringWriter console = new StringWriter();
        TextWriter before = Console.Out;
        // Receive writes its routing notes to the console, so the output is captured here and
        // restored in finally even if Poll throws.
        Console.SetOut(console);
        try
        {
            Box.Poll();
        }
        finally
        {
            Console.SetOut(before);
        }
        Assert.Empty(Instances);
        Assert.Empty(Directory.GetFiles(Out));
        Assert.Contains(Path.Combine(In, "namespace.xml") + ": no schema is deployed for message type urn:other#HelloWorld", console.ToString());
        // HelloWorldResponse has a deployed schema but activates nothing, so it passes the first
        // check and fails the second.
        Assert.Contains(Path.Combine(In, "root.xml") + ": no subscription for message type http://tempuri.org/#HelloWorldResponse", console.ToString());
    }

    [Fact]
    public void DisplaymessageNamesTheClassLibrary()
    {
        Assert.Equal("Message from class library", new BizTalkInstanceAdmin().Displaymessage());
    }
}
