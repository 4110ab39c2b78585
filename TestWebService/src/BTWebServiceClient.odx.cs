/*
 * Runs one call of the HelloWorld web service for a parent instance and passes the reply back to
 * it. The work is split into two segments. Each segment is a switch on its Progress, which every
 * PreProgressInc and PostProgressInc moves forward, so a rerun picks up at the recorded step.
 * segment0 takes the request and the parent's binding info from Args, creates the ports and the
 * reply subscription, starts the body scope and waits. segment1 sends the request, receives the
 * reply, forwards it on ParentChildCommon, releases everything and then lets segment0 finish.
 */
namespace TestWebService {
    #pragma warning disable 201
    using System;
    using System.Collections;
    using System.Reflection;
    using Microsoft.XLANGs.Core;
    using Microsoft.XLANGs.BaseTypes;
    using Microsoft.BizTalk.XLANGs.BTXEngine;


    /// <summary>
    /// Child of CallingOrch, exec'd with the request message and the binding info of the parent's
    /// self-correlating ParentChildCommon port: it calls the HelloWorld web service and sends its
    /// response back to the parent on ParentChildCommon.
    /// </summary>
    [System.Serializable]
    [Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [Microsoft.XLANGs.BaseTypes.ServicePorts(new Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses, Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses}, new System.Type[] {typeof(BTWebServiceSoap), typeof(ParentChildCommonType)}, new System.String[] {"BTWebServicePort", "ParentChildCommon"}, new System.Type[] {null, null})]
    [Microsoft.XLANGs.BaseTypes.ServiceCallTree(new Type[]{}, new Type[]{}, new Type[]{})]
    [Microsoft.XLANGs.BaseTypes.Service(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    sealed internal class BTWebServiceClient : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXService {
        
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access;
        
        public static readonly bool __execable;
        
        private static Guid _serviceId;

        // Static, so a value set through the ActivationSubGuids setter on any instance is what
        // every instance of this type reads.
        private static volatile Guid[] _activationSubIds;

        // One lock object per type, created in the static constructor and returned by
        // StaleStateLock to every instance.
        private static System.Object _lockIdentity;

        // Set to null in the static constructor, so CorrelationTypes returns null for this
        // orchestration.
        private static CorrelationType[] _correlationTypes;

        // Not assigned in the static constructor, so ConvoySetGuids returns null until its setter
        // runs; like the other statics it is shared by all instances.
        private static Guid[] _convoySetIds;

        [global::Microsoft.XLANGs.BaseTypes.LogicalBinding()]
        [UserVariable(@"BTWebServicePort")]
        [global::Microsoft.XLANGs.BaseTypes.Port(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal BTWebServiceSoap BTWebServicePort;

        // Bound to the binding info handed in by the parent, so its sends reach the parent instance.
        [UserVariable(@"ParentChildCommon")]
        [global::Microsoft.XLANGs.BaseTypes.Port(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal ParentChildCommonType ParentChildCommon;

        public static PortInfo[] _portInfo;
        
        public static Guid UUID {
            get {
                return _serviceId;
            }
        }

        public override Guid ServiceId {
            get {
                return BTWebServiceClient.UUID;
            }
        }

        protected override Guid[] ActivationSubGuids {
            get {
                return _activationSubIds;
            }

            set {
                _activationSubIds = value;
            }
        }

        protected override object StaleStateLock {
            get {
                return _lockIdentity;
            }
        }

        protected override bool HasActivation {
            get {
                return false;
            }
        }
        
        static BTWebServiceClient() {
            __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
            __execable = true;
            // Must be assigned before CacheStaticState at the end of this constructor is called
            // with it; UUID and ServiceId return this one value for every instance.
            _serviceId = HashHelper.HashServiceType(typeof (BTWebServiceClient));
            _lockIdentity = new Object();
            _correlationTypes = null;
            // The order of the entries gives the port ids used in segment0: entry 0 is
            // BTWebServicePort (new BTWebServiceSoap(0, this)) and entry 1 is ParentChildCommon
            // (id 1), in the same order as the ServicePorts attribute. Each field is looked up by
            // its name string with NonPublic | Instance because the port fields are internal, so
            // renaming a field without changing its string here makes GetField return null.
            _portInfo = new PortInfo[2] {
                    new PortInfo(new OperationInfo[1] {BTWebServiceSoap.WebService_Operations}, typeof (BTWebServiceClient).GetField(@"BTWebServicePort", 
                            BindingFlags.NonPublic | 
                            BindingFlags.Instance), 
                            Polarity.uses, false, HashHelper.HashPort(typeof (BTWebServiceClient), @"BTWebServicePort"), null),
                    new PortInfo(new OperationInfo[1] {ParentChildCommonType.ChildOrcOperation}, typeof (BTWebServiceClient).GetField(@"ParentChildCommon", 
                            BindingFlags.NonPublic | 
                            BindingFlags.Instance), 
                            Polarity.uses, false, HashHelper.HashPort(typeof (BTWebServiceClient), @"ParentChildCommon"), null)
            };
            BTXService.CacheStaticState(_serviceId);
        }
        
        // Shared by both constructors. Only slot 0 of _stateMgrs is filled here; slot 1, the body
        // scope, stays null until segment0 reaches step 1.
        void ConstructorHelper() {
            // Segment 0 runs the root context and segment 1 runs the body scope.
            _segments = new Segment[2];
            _segments[0] = new Segment(new Segment.SegmentCode(segment0), 0, 0, 0);
            _segments[1] = new Segment(new Segment.SegmentCode(segment1), 1, 1, 1);
            this._Locks = 0;
            _rootContext = new __BTWebServiceClient_root_0(this);
            // Two slots, one per scope; each scope's Index property is its slot number here.
            _stateMgrs = new IStateManager[2];
            this._stateMgrs[0] = this._rootContext;
            FinalConstruct();
        }
        
        public BTWebServiceClient(Guid instanceId, BTXSession session, BTXEvents tracker) : 
                base(instanceId, session, @"BTWebServiceClient", tracker) {
            ConstructorHelper();
        }
        
        public BTWebServiceClient(int callIndex, Guid instanceId, BTXService parent) : 
                base(callIndex, instanceId, parent, @"BTWebServiceClient") {
            ConstructorHelper();
        }

        public override CorrelationType[] CorrelationTypes {
            get {
                return _correlationTypes;
            }
        }

        public override Guid[] ConvoySetGuids {
            get {
                return _convoySetIds;
            }

            set {
                _convoySetIds = value;
            }
        }

        public override PortInfo[] PortInformation {
            get {
                return _portInfo;
            }
        }
        
        public StopConditions segment0(StopConditions stopOn) {
            Segment seg = _segments[0];
            // context0 and ctx0 are the same root object, typed once as Context for the progress
            // calls and once as its own class for its fields.
            Context context0 = (Context) (this._stateMgrs[0]);
            __BTWebServiceClient_root_0 ctx0 = (__BTWebServiceClient_root_0) (this._stateMgrs[0]);
            // Null when segment0 first runs; case 1 fills it, and a later run entered at case 3 or
            // 4 reads the body scope back from slot 1.
            __BTWebServiceClient_1 ctx1 = (__BTWebServiceClient_1) (this._stateMgrs[1]);
            switch (seg.Progress) {
                case 0:
                    {
                        // Port ids 0 and 1 index the _portInfo entries built in the static
                        // constructor.
                        this.BTWebServicePort = new BTWebServiceSoap(0, this);
                        this.ParentChildCommon = new ParentChildCommonType(1, this);
                        // The parameters, in the order the parent passes them: the request message
                        // and the binding info of the parent's ParentChildCommon port.
                        ctx0.__Request = (HelloWorldSoapIn) this.Args[0];
                        ctx0.RefMessage(ctx0.__Request);
                        // Args must hold at least two items, with a HelloWorldSoapIn first;
                        // otherwise the cast above or these indexes throw in the prologue, before
                        // the reply subscription is created.
                        this.ParentChildCommon.BindingInfo = this.Args[1];
                        context0.PrologueCompleted = true;
                        // The web service's response comes back on this subscription.
                        ctx0.__subWrapper0 = new SubscriptionWrapper(0, Guid.Empty, this.BTWebServicePort, 0, ctx0);
                        // If the caller's stopOn includes Initialized, the segment stops after
                        // this prologue with Progress already at 1; otherwise it goes straight on
                        // to create the body scope.
                        if (!this.PostProgressInc(seg, context0, 1))
                            return StopConditions.Paused;
                        if ((stopOn & StopConditions.Initialized) == 0)
                            goto case 1;
                        return StopConditions.Initialized;
                    }

                case 1:
                    {
                        // Stored in slot 1 because segment1 and any later run of segment0 find the
                        // body scope there, not in this local.
                        ctx1 = new __BTWebServiceClient_1(this);
                        this._stateMgrs[1] = ctx1;
                        if (!this.PostProgressInc(seg, context0, 2)) return StopConditions.Paused;
                        goto case 2;
                    }

                case 2:
                    {
                        // Blocked until segment1 reports PredecessorDone.
                        ctx0.StartContext(seg, ctx1);
                        if (!this.PostProgressInc(seg, context0, 3))
                            return StopConditions.Paused;
                        // Progress is already 3, so when segment0 runs again it goes to the
                        // cleanup check.
                        return StopConditions.Blocked;
                    }

                case 3:
                    {
                        // Returns false while the body scope started in case 2 has not finished;
                        // Progress stays 3, so segment0 keeps returning Blocked here until
                        // segment1 is done.
                        if (!ctx0.CleanupAndPrepareToCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 4)) return StopConditions.Paused;
                        goto case 4;
                    }

                case 4:
                    {
                        // Reached only after the body scope has finished: the body scope's Finally
                        // runs, then the instance is marked done, then the root commit; the break
                        // falls through to Completed.
                        ctx1.Finally();
                        this.ServiceDone(seg, (Context) (this._stateMgrs[0]));
                        ctx0.OnCommit();
                        break;
                    }
                }
            return StopConditions.Completed;
        }
        
        public StopConditions segment1(StopConditions stopOn) {
            Envelope env = null;
            Segment seg = _segments[1];
            // Here context0 is the body scope from slot 1, not the root, so segment1's progress is
            // recorded against the body scope.
            Context context0 = (Context) (this._stateMgrs[1]);
            __BTWebServiceClient_root_0 ctx0 = (__BTWebServiceClient_root_0) (this._stateMgrs[0]);
            __BTWebServiceClient_1 ctx1 = (__BTWebServiceClient_1) (this._stateMgrs[1]);
            switch (seg.Progress) {
                case 0:
                    {
                        context0.PrologueCompleted = true;
                        if (!this.PostProgressInc(seg, context0, 1))
                            return StopConditions.Paused;
                        goto case 1;
                    }

                case 1:
                    {
                        // The persistence point: a failed call leaves the instance suspended, and a
                        // resume sends the request again from here.
                        if (!ctx1.PrepareToPendingCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 2))
                            return StopConditions.Paused;
                        goto case 2;
                    }

                case 2:
                    {
                        // Progress moves to 3 before the send, so a run that resumes after
                        // blocking at case 3 goes back to waiting for the reply instead of sending
                        // the request a second time.
                        if (!this.PreProgressInc(seg, context0, 3)) return StopConditions.Paused;
                        this.BTWebServicePort.SendMessage(0, ctx0.__Request, null, 
                                null, ctx1, seg, ActivityFlags.None);
                        goto case 3;
                    }

                case 3:
                    {
                        // False while no reply has arrived on the subscription created in
                        // segment0; Progress stays 3, so the segment returns Blocked and checks
                        // again on its next run.
                        if (!this.BTWebServicePort.GetMessageId(ctx0.__subWrapper0.getSubscription(this), 
                                seg, ctx1, out env)) return StopConditions.Blocked;
                        // An earlier Response is unreferenced before a new one is built, so
                        // repeated passes through this step keep at most one Response referenced.
                        if (ctx1.__Response != null)
                            ctx1.UnrefMessage(ctx1.__Response);
                        ctx1.__Response = new HelloWorldSoapOut(@"Response", ctx1);
                        ctx1.RefMessage(ctx1.__Response);
                        // Fills ctx1.__Response from the received envelope, with the body scope
                        // passed as the scope that owns it.
                        this.BTWebServicePort.ReceiveMessage(0, env, 
                                ctx1.__Response, null, (Context) (this._stateMgrs[1]), seg);
                        if (!this.PostProgressInc(seg, context0, 4)) return StopConditions.Paused;
                        goto case 4;
                    }

                case 4:
                    {
                        // Progress moves to 5 before the send to the parent and the releases
                        // below, so a rerun does not send the response twice.
                        if (!this.PreProgressInc(seg, context0, 5)) return StopConditions.Paused;
                        this.ParentChildCommon.SendMessage(0, ctx1.__Response, null, 
                                null, ctx1, seg, ActivityFlags.None);
                        // The ports, the response subscription and the messages are released only
                        // after the last send, so that a resume from the persistence point still
                        // has them.
                        if (ctx0 != null && ctx0.__subWrapper0 != null) {
                            ctx0.__subWrapper0.Destroy(this, ctx0);
                            ctx0.__subWrapper0 = null;
                        }
                        if (this.BTWebServicePort != null) {
                            this.BTWebServicePort.Close(ctx1, seg);
                            this.BTWebServicePort = null;
                        }
                        if (this.ParentChildCommon != null) {
                            this.ParentChildCommon.Close(ctx1, seg);
                            this.ParentChildCommon = null;
                        }
                        if (ctx1 != null && ctx1.__Response != null) {
                            ctx1.UnrefMessage(ctx1.__Response);
                            ctx1.__Response = null;
                        }
                        if (ctx0 != null && ctx0.__Request != null) {
                            ctx0.UnrefMessage(ctx0.__Request);
                            ctx0.__Request = null;
                        }
                        goto case 5;
                    }

                case 5:
                    {
                        if (!ctx1.CleanupAndPrepareToCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 6))
                            return StopConditions.Paused;
                        goto case 6;
                    }

                case 6:
                    {
                        if (!this.PreProgressInc(seg, context0, 7)) return StopConditions.Paused;
                        ctx1.OnCommit();
                        goto case 7;
                    }

                case 7:
                    {
                        // Finishing segment1 lets segment0 continue at step 3.
                        seg.SegmentDone();
                        _segments[0].PredecessorDone(this);
                        goto case 8;
                    }

                case 8:
                    {
                        break;
                    }
                }
            return StopConditions.Completed;
        }

        // The root scope, reached by both segments through _stateMgrs[0]; it holds the request and
        // the reply subscription.
        [Serializable]
        public class __BTWebServiceClient_root_0 : ServiceContext {

            [UserVariable(@"Request")]
            internal HelloWorldSoapIn __Request;

            internal SubscriptionWrapper __subWrapper0;

            public __BTWebServiceClient_root_0(Service svc) : 
                    base(svc, @"BTWebServiceClient") {
            }

            /// <summary>
            /// Equal to its slot in _stateMgrs; both segments cast slot 0 to this type.
            /// </summary>
            public override int Index {
                get {
                    return 0;
                }
            }

            /// <summary>
            /// Initial and final segment are both segment0: the root scope runs as that one
            /// segment.
            /// </summary>
            public override Segment InitialSegment {
                get {
                    return this._service._segments[0];
                }
            }

            public override Segment FinalSegment {
                get {
                    return this._service._segments[0];
                }
            }

            public override int CompensationSegment {
                get {
                    return -1;
                }
            }

            /// <summary>
            /// Runs Finally and returns false, so an error is not handled in this scope.
            /// </summary>
            public override bool OnError() {
                Finally();
                return false;
            }
        }

        // The body scope, created in segment0 step 1 and stored in slot 1; it holds Response and
        // is run by segment1.
        [Serializable]
        public class __BTWebServiceClient_1 : ExceptionHandlingContext {

            [UserVariable(@"Response")]
            internal HelloWorldSoapOut __Response;
            
            public __BTWebServiceClient_1(Service svc) : 
                    base(svc, @"BTWebServiceClient") {
            }

            /// <summary>
            /// Must match slot 1 of _stateMgrs, where segment0 stores this scope.
            /// </summary>
            public override int Index {
                get {
                    return 1;
                }
            }

            public override bool CombineParentCommit {
                get {
                    return true;
                }
            }

            /// <summary>
            /// Initial and final segment are both segment1: the body scope runs as that one
            /// segment.
            /// </summary>
            public override Segment InitialSegment {
                get {
                    return this._service._segments[1];
                }
            }

            public override Segment FinalSegment {
                get {
                    return this._service._segments[1];
                }
            }

            public override int CompensationSegment {
                get {
                    return -1;
                }
            }

            /// <summary>
            /// Like the root scope's handler: runs Finally and returns false, so an error is not
            /// handled here.
            /// </summary>
            public override bool OnError() {
                Finally();
                return false;
            }
        }
    }
    #pragma warning restore 201
}
