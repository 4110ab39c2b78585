// Plain stand-in for the orchestration server's runtime, written from this project's calls:
// orchestration instances, their contexts (scopes) and segments, run by the MessageBox.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Microsoft.BizTalk.XLANGs.BTXEngine;
using Microsoft.XLANGs.RuntimeTypes;

namespace Microsoft.XLANGs.Core
{
    [Flags]
    public enum StopConditions { None = 0, Completed = 1, Blocked = 2, Paused = 4, Initialized = 8, InBreakpoint = 16, OutgoingRqst = 32 }

    public enum InstanceState { Running, Suspended, Completed }

    /// <summary>What a port is created for: the service that owns it.</summary>
    public interface IServiceProxy { }

    public interface IStateManager
    {
        object TrackDataStream { get; }
    }

    [Serializable]
    public class CorrelationType { }

    [Serializable]
    public class CachedObject
    {
        public CachedObject(Guid id) { }
    }

    /// <summary>Stable ids from type and port names, so that they are the same in every process.</summary>
    public static class HashHelper
    {
        public static Guid HashServiceType(Type type)
        {
            return Hash(type.FullName);
        }

        public static Guid HashPort(Type type, string portName)
        {
            return Hash(type.FullName + "." + portName);
        }

        private static Guid Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }

    /// <summary>
    /// A piece of an orchestration's code: a switch on Progress. The engine runs it while it is ready;
    /// it becomes ready when started, when its predecessor is done or when a message arrives for its instance.
    /// </summary>
    public sealed class Segment
    {
        public delegate StopConditions SegmentCode(StopConditions stopOn);

        internal readonly SegmentCode Code;
        internal readonly int ContextIndex;
        internal int PersistedProgress;
        internal bool PendingCommit, Started, Ready, Done;

        public Segment(SegmentCode code, int index, int contextIndex, int depth)
        {
            Code = code;
            ContextIndex = contextIndex;
        }

        public int Progress { get; internal set; }

        public void SegmentDone()
        {
            Done = true;
        }

        public void PredecessorDone(Service service)
        {
            Ready = true;
        }
    }

    /// <summary>A scope of an orchestration; the root one is the service's.</summary>
    [Serializable]
    public abstract class Context : IStateManager
    {
        protected Service _service;
        internal Context Parent;
        private readonly List<Context> _started = new List<Context>();

        public bool PrologueCompleted;

        protected Context(Service svc, string name)
        {
            _service = svc;
        }

        public abstract int Index { get; }

        public abstract Segment InitialSegment { get; }

        public abstract Segment FinalSegment { get; }

        public abstract int CompensationSegment { get; }

        public virtual bool CombineParentCommit
        {
            get { return false; }
        }

        /// <summary>True when the error is handled in this context; else it goes on to the parent.</summary>
        public virtual bool OnError()
        {
            return false;
        }

        // Tracking is not recorded by the stand-in.
        public object TrackDataStream
        {
            get { return null; }
        }

        public void StartContext(Segment seg, Context ctx)
        {
            ctx.Parent = this;
            _started.Add(ctx);
            ctx.InitialSegment.Started = ctx.InitialSegment.Ready = true;
        }

        /// <summary>A persistence point: the PostProgressInc that follows records where a resume starts.</summary>
        public bool PrepareToPendingCommit(Segment seg)
        {
            seg.PendingCommit = true;
            return true;
        }

        /// <summary>False while a context started from this one is still running; else a persistence point.</summary>
        public bool CleanupAndPrepareToCommit(Segment seg)
        {
            if (!_started.TrueForAll(c => c.FinalSegment.Done)) return false;
            return PrepareToPendingCommit(seg);
        }

        // Instances live in memory and are not dehydrated: nothing is written at a commit, and messages
        // are kept by the objects that hold them.
        public void OnCommit() { }

        public void Finally() { }

        public void RefMessage(XMessage msg) { }

        public void UnrefMessage(XMessage msg) { }
    }

    [Serializable]
    public abstract class ServiceContext : Context
    {
        protected ServiceContext(Service svc, string name) : base(svc, name) { }
    }

    [Serializable]
    public abstract class ExceptionHandlingContext : Context
    {
        protected ExceptionHandlingContext(Service svc, string name) : base(svc, name) { }
    }

    /// <summary>An orchestration instance.</summary>
    [Serializable]
    public abstract class Service : IServiceProxy
    {
        public Segment[] _segments;
        protected int _Locks;
        protected Context _rootContext;
        protected IStateManager[] _stateMgrs;

        internal readonly MessageBox MessageBox;
        internal readonly Dictionary<Guid, Subscription> Subscriptions = new Dictionary<Guid, Subscription>();
        private Segment _failed;

        protected Service(Guid instanceId, string name, MessageBox messageBox)
        {
            InstanceId = instanceId;
            Name = name;
            MessageBox = messageBox;
        }

        public Guid InstanceId { get; private set; }

        public string Name { get; private set; }

        public InstanceState State { get; private set; }

        /// <summary>What suspended the instance.</summary>
        public Exception Error { get; private set; }

        /// <summary>The arguments that the exec that started this instance handed it.</summary>
        protected internal object[] Args { get; internal set; }

        public abstract Guid ServiceId { get; }

        protected abstract Guid[] ActivationSubGuids { get; set; }

        protected abstract object StaleStateLock { get; }

        protected abstract bool HasActivation { get; }

        public abstract CorrelationType[] CorrelationTypes { get; }

        public abstract Guid[] ConvoySetGuids { get; set; }

        public abstract PortInfo[] PortInformation { get; }

        // Designer and tracking data: the stand-in reads none of it.
        public virtual string odXml
        {
            get { return null; }
        }

        public virtual Location[] EventLocations
        {
            get { return null; }
        }

        public virtual int[][] ProgressLocations
        {
            get { return null; }
        }

        public bool IsDebugged
        {
            get { return false; }
        }

        protected void FinalConstruct() { }

        protected bool PreProgressInc(Segment seg, Context ctx, int progress)
        {
            seg.Progress = progress;
            return true;
        }

        protected bool PostProgressInc(Segment seg, Context ctx, int progress)
        {
            seg.Progress = progress;
            if (seg.PendingCommit)
            {
                seg.PersistedProgress = progress;
                seg.PendingCommit = false;
            }
            return true;
        }

        protected void ServiceDone(Segment seg, Context ctx)
        {
            SetState(InstanceState.Completed, "completed");
        }

        internal void Activate(Guid subscriptionId, Envelope env)
        {
            ActivationSubGuids = new Guid[] { subscriptionId };
            Subscription activation = new Subscription(this);
            activation.Messages.Enqueue(env);
            Subscriptions[subscriptionId] = activation;
        }

        internal void Start()
        {
            _segments[0].Started = _segments[0].Ready = true;
            SetState(InstanceState.Running, "started");
        }

        internal void Wake()
        {
            foreach (Segment seg in _segments)
                if (seg.Started && !seg.Done) seg.Ready = true;
        }

        /// <summary>Runs a ready segment until it blocks or completes. An error no context handles
        /// suspends the instance, and the segment goes back to its last persistence point.</summary>
        internal void Step(Segment seg)
        {
            seg.Ready = false;
            try
            {
                if (seg.Code(StopConditions.None) == StopConditions.Completed) seg.Done = true;
            }
            catch (Exception e)
            {
                Context ctx = (Context) _stateMgrs[seg.ContextIndex];
                while (ctx != null && !ctx.OnError()) ctx = ctx.Parent;
                if (ctx != null)
                {
                    seg.Done = true;
                    return;
                }
                seg.Progress = seg.PersistedProgress;
                seg.PendingCommit = false;
                _failed = seg;
                Error = e;
                SetState(InstanceState.Suspended, "suspended: " + e.Message);
            }
        }

        internal void Resume()
        {
            Error = null;
            State = InstanceState.Running;
            _failed.Ready = true;
        }

        private void SetState(InstanceState state, string text)
        {
            State = state;
            Console.WriteLine("{0} {1} {2}", Name, InstanceId, text);
        }
    }
}
