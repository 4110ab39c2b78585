// Plain stand-in for the orchestration server's runtime, written from this project's calls:
// the tracking types. Tracking is not recorded here, so they only carry what they are given.
using System;
using System.Collections;

namespace Microsoft.XLANGs.RuntimeTypes
{
    [Flags]
    public enum Operation { Start = 1, End = 2, Body = 4, Receive = 8, Send = 16, Expression = 32, Exec = 64 }

    [Serializable]
    public class Location
    {
        public Location(int index, string shapeId, int module, bool isStart) { }
    }

    [Serializable]
    public class EventData
    {
        public readonly ArrayList Messages = new ArrayList();
        public string PortName;

        public EventData(Operation operation) { }
    }
}
