// Plain stand-in for the orchestration server's management API, written from this project's
// calls: it works on the in-process message box.
using System;
using Microsoft.BizTalk.XLANGs.BTXEngine;

namespace Microsoft.BizTalk.Operations
{
    public enum CompletionStatus { Succeeded, Failed }

    public class BizTalkOperations
    {
        private readonly MessageBox _messageBox;

        public BizTalkOperations()
        {
            _messageBox = MessageBox.Current;
        }

        /// <summary>Runs a suspended instance again from its last persistence point; an id that names
        /// no suspended instance fails and runs nothing.</summary>
        public CompletionStatus ResumeInstance(Guid instanceId)
        {
            return _messageBox.Resume(instanceId) ? CompletionStatus.Succeeded : CompletionStatus.Failed;
        }
    }
}
