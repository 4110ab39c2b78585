/*
 * Checks resuming suspended instances through BizTalkInstanceAdmin.resumeInsance, which reports
 * its status through Trace. An id that names no suspended instance fails and changes nothing. A
 * known id runs the instance on from its last persistence point, which finishes the work that
 * stalled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BTWebService;
using Microsoft.Samples.BizTalk.WmiAdmin;
using Microsoft.XLANGs.Core;
using Xunit;

public class ResumeTests : MessageBoxTest
{
    /// <summary>resumeInsance as the start program calls it; returns what it traced.</summary>
    private static string Resume(string instance)
    {
        StringWriter trace = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(trace);
        // The listener is removed in finally so it collects only this call's output, and it is
        // flushed before the text is read.
        Trace.Listeners.Add(listener);
        try
        {
            new BizTalkInstanceAdmin().resumeInsance(instance);
        }
        finally
        {
            Trace.Listeners.Remove(listener);
        }
        listener.Flush();
        return trace.ToString().Trim();
    }

    [Fact]
    public void AChildSuspendedWhileTheWebServiceIsDownIsResumedByItsId()
    {
        Drop("a.xml", Request("Ann"));
        // No web service is listening yet, so the child is expected to be suspended while the
        // parent keeps running and waits for its reply.
        Box.Poll();
        Service parent = Instances.Single(i => i.Name == "CallingOrch");
        Service child = Instances.Single(i => i.Name == "BTWebServiceClient");
        Assert.Equal(InstanceState.Suspended, child.State);
        Assert.Equal(InstanceState.Running, parent.State);

        // A fresh Guid names no suspended instance, so MessageBox.Resume finds none and nothing
        // runs.
        Assert.Equal("Status = Failed", Resume(Guid.NewGuid().ToString()));
        Assert.Equal(InstanceState.Suspended, child.State);
        Assert.Empty(Results());

        using (new HelloWorldService(WebServicePrefix))
            Assert.Equal("Status = Succeeded", Resume(child.InstanceId.ToString()));
        Assert.Equal(new[] { "Hello Ann" }, Results());
        Assert.Equal(InstanceState.Completed, child.State);
        Assert.Equal(InstanceState.Completed, parent.State);
    }

    [Fact]
    public void AParentSuspendedAtItsSendResendsFromItsLastPersistencePoint()
    {
        // With the send folder gone, Send throws DirectoryNotFoundException when the parent writes
        // its response, and the test expects that exception as the parent's Error.
        Directory.Delete(Out);
        Drop("a.xml", Request("Ann"));
        using (new HelloWorldService(WebServicePrefix))
            Box.Poll();
        Service parent = Instances.Single(i => i.Name == "CallingOrch");
        Assert.IsType<DirectoryNotFoundException>(parent.Error);

        Directory.CreateDirectory(Out);
        Assert.Equal("Status = Succeeded", Resume(parent.InstanceId.ToString()));
        Assert.Equal(new[] { "Hello Ann" }, Results());
        Assert.All(Instances, i => Assert.Equal(InstanceState.Completed, i.State));
    }

    [Fact]
    public void AMalformedIdIsAFormatException()
    {
        Assert.Throws<FormatException>(() => new BizTalkInstanceAdmin().resumeInsance("not-a-guid"));
    }
}
