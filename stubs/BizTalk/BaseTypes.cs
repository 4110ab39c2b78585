// Plain stand-in for the orchestration server's runtime, written from this project's calls:
// the attributes that describe compiled orchestrations, schemas, messages and port types.
// They hold the data the stand-in's message box reads; the rest is taken and dropped.
using System;

namespace Microsoft.XLANGs.BaseTypes
{
    public enum EXLangSAccess { ePublic, eInternal }

    public enum EXLangSMessageInfo { }

    public enum EXLangSServiceInfo { eNone }

    public enum EXLangSCallCompensationInfo { eNone }

    [Flags]
    public enum EXLangSParameter { ePort = 1, eImplements = 2, eUses = 4 }

    public enum SchemaTypeEnum { Document }

    /// <summary>A document schema; the stand-in knows its message types by the Schema attribute.</summary>
    [Serializable]
    public abstract class SchemaBase
    {
        public abstract string XmlContent { get; }

        public abstract string[] RootNodes { get; }

        protected abstract object RawSchema { get; set; }
    }

    /// <summary>Namespace and root element of one document type: its message type is ns#root.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SchemaAttribute : Attribute
    {
        public readonly string TargetNamespace;
        public readonly string RootName;

        public SchemaAttribute(string targetNamespace, string rootName)
        {
            TargetNamespace = targetNamespace;
            RootName = rootName;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SchemaRootsAttribute : Attribute
    {
        public SchemaRootsAttribute(string[] roots) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SchemaTypeAttribute : Attribute
    {
        public SchemaTypeAttribute(SchemaTypeEnum type) { }
    }

    /// <summary>Parts of a message type and the type string that routing matches documents by.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MessageTypeAttribute : Attribute
    {
        public readonly string MessageType;

        public MessageTypeAttribute(EXLangSAccess access, EXLangSMessageInfo info, string description,
            Type[] partSchemas, string[] partNames, Type[] partTypes, int bodyPartIndex, string messageType)
        {
            MessageType = messageType;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DotNetPartSchemaAttribute : Attribute
    {
        public DotNetPartSchemaAttribute(string schema, string rootName, string targetNamespace, Type type, string description) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PortTypeAttribute : Attribute
    {
        public PortTypeAttribute(EXLangSAccess access, string description) { }
    }

    /// <summary>One operation of a port type: its request message type first, then the response's.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PortTypeOperationAttribute : Attribute
    {
        public readonly string Name;
        public readonly Type[] MessageTypes;

        public PortTypeOperationAttribute(string name, Type[] messageTypes, string[] faultNames)
        {
            Name = name;
            MessageTypes = messageTypes;
        }
    }

    /// <summary>The port parameters of an orchestration: direction, port type and name of each.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServicePortsAttribute : Attribute
    {
        public readonly EXLangSParameter[] Directions;
        public readonly Type[] PortTypes;
        public readonly string[] Names;

        public ServicePortsAttribute(EXLangSParameter[] directions, Type[] portTypes, string[] names, Type[] bindingTypes)
        {
            Directions = directions;
            PortTypes = portTypes;
            Names = names;
        }
    }

    /// <summary>An activating receive: a new instance starts for each message of the operation's request type.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class StaticSubscriptionAttribute : Attribute
    {
        public readonly string PortName;
        public readonly string OperationName;

        public StaticSubscriptionAttribute(int index, string portName, string operationName, int correlationIndex, int convoyIndex, bool activates)
        {
            PortName = portName;
            OperationName = operationName;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public ServiceAttribute(EXLangSAccess access, EXLangSServiceInfo info) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceCallTreeAttribute : Attribute
    {
        public ServiceCallTreeAttribute(Type[] invoked, Type[] called, Type[] execed) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BPELExportableAttribute : Attribute
    {
        public BPELExportableAttribute(bool exportable) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CallCompensationAttribute : Attribute
    {
        public CallCompensationAttribute(EXLangSCallCompensationInfo info, string[] compensated, string[] called) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PortAttribute : Attribute
    {
        public PortAttribute(EXLangSParameter direction) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LogicalBindingAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DirectBindingAttribute : Attribute
    {
        public enum SelfCorrelating { Yes }

        public DirectBindingAttribute(SelfCorrelating selfCorrelating) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DeliveryNotificationAttribute : Attribute
    {
        public enum NotificationLevel { Transmitted }

        public DeliveryNotificationAttribute(NotificationLevel level) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class UserVariableAttribute : Attribute
    {
        public UserVariableAttribute(string name) { }
    }
}
