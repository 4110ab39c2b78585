/*
 * Defines the message and port types that the XLANG runtime works with for the HelloWorld schema.
 * HelloWorldSoapIn and HelloWorldSoapOut each carry one part named parameters, which wraps a
 * HelloWorld or HelloWorldResponse document. MailMultipartType carries one string part named
 * EmailMsg. Each message constructor lets the base message initialize first, then creates its part
 * wrapper and registers it by name and index. Each port type describes its operation three times
 * over, through a PortTypeOperation attribute, a static OperationInfo and an OperationsInformation
 * table keyed by operation name, and each copies itself through Clone.
 */
namespace TestWebService {
    using System;
    using System.Collections;
    using System.Resources;
    
    
    /// <summary>
    /// The attribute lists the part's schema type, the part name parameters and the wrapper type.
    /// These agree with the field and with the name passed to AddPart in __CreatePartWrappers. The
    /// final string joins the schema's target namespace and root element name with '#'.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.MessageType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, default(Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo), "", new System.Type[] {typeof(BTWebService_tempuri_org.HelloWorld)}, new string[] {"parameters"}, new System.Type[] {typeof(__TestWebService_BTWebService_tempuri_org_HelloWorld__)}, 0, "http://tempuri.org/#HelloWorld")]
    [System.SerializableAttribute()]
    internal sealed class HelloWorldSoapIn : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        // Assigned in the constructor only after the base constructor has returned. It refers to
        // the same object that is registered with the base message.
        public __TestWebService_BTWebService_tempuri_org_HelloWorld__ parameters;
        
        // Creates the wrapper with this message as owner, the name parameters and index 0. It then
        // registers that same object with the base message, so the public field and the registered
        // part are one instance.
        private void __CreatePartWrappers() {
            parameters = new __TestWebService_BTWebService_tempuri_org_HelloWorld__(this, "parameters", 0);
            base.AddPart("parameters", 0, parameters);
        }
        
        public HelloWorldSoapIn(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            // The base constructor has already completed, so the part is attached to an
            // initialized message. The parameters field is set by the time construction returns.
            __CreatePartWrappers();
        }
    }
    
    /// <summary>
    /// Mirrors HelloWorldSoapIn, but types its parameters part against the HelloWorldResponse root
    /// and its own wrapper class.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.MessageType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, default(Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo), "", new System.Type[] {typeof(BTWebService_tempuri_org.HelloWorldResponse)}, new string[] {"parameters"}, new System.Type[] {typeof(__TestWebService_BTWebService_tempuri_org_HelloWorldResponse__)}, 0, "http://tempuri.org/#HelloWorldResponse")]
    [System.SerializableAttribute()]
    internal sealed class HelloWorldSoapOut : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public __TestWebService_BTWebService_tempuri_org_HelloWorldResponse__ parameters;
        
        private void __CreatePartWrappers() {
            // Follows the same pattern as the request message: the wrapper is created with this
            // message and index 0, then registered under parameters.
            parameters = new __TestWebService_BTWebService_tempuri_org_HelloWorldResponse__(this, "parameters", 0);
            base.AddPart("parameters", 0, parameters);
        }
        
        public HelloWorldSoapOut(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            __CreatePartWrappers();
        }
    }
    
    /// <summary>
    /// The embedded schema declares a single nillable string element named string, so a null value
    /// can be expressed in the part's XML form. The arguments after it name that element and bind
    /// it to System.String.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.DotNetPartSchema(@"<?xml version='1.0' encoding='utf-16'?>
<xs:schema elementFormDefault='qualified' version='mscorlib_x002C__x0020_Version_x003D_2.0.0.0_x002C__x0020_Culture_x003D_neutral_x002C__x0020_PublicKeyToken_x003D_b77a5c561934e089' id='System.String' xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='string' nillable='true' type='xs:string' />
</xs:schema>", "string", null, typeof(string), "")]
    [System.SerializableAttribute()]
    public sealed class __System_String__ : Microsoft.XLANGs.Core.DotNetPart {
        
        public __System_String__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        /// <summary>
        /// Both Type and the static PartType report System.String, so lookups on an instance and on
        /// the type agree.
        /// </summary>
        public override System.Type Type {
            get {
                return typeof(string);
            }
        }
        
        /// <summary>
        /// The getter reads through RetrieveAs with the string type and casts the result. The
        /// setter hands the value to LoadFrom.
        /// </summary>
        public string TypedValue {
            get {
                return ((string)(this.RetrieveAs(typeof(string))));
            }
            set {
                this.LoadFrom(value);
            }
        }
        
        /// <summary>
        /// Differs from TypedValue only in reading through RetrieveForWriteAs. Its setter makes the
        /// same LoadFrom call.
        /// </summary>
        public string WriteableTypedValue {
            get {
                return ((string)(this.RetrieveForWriteAs(typeof(string))));
            }
            set {
                this.LoadFrom(value);
            }
        }
        
        public static System.Type PartType {
            get {
                return typeof(string);
            }
        }
    }
    
    /// <summary>
    /// Wraps a HelloWorld document as a message part.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class __TestWebService_BTWebService_tempuri_org_HelloWorld__ : Microsoft.XLANGs.Core.XmlDocumentPart {
        
        /// <summary>
        /// Carries no schema of its own. The MessageType attribute on HelloWorldSoapIn pairs this
        /// wrapper with BTWebService_tempuri_org.HelloWorld.
        /// </summary>
        public __TestWebService_BTWebService_tempuri_org_HelloWorld__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
    }
    
    /// <summary>
    /// Wraps a HelloWorldResponse document as a message part.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class __TestWebService_BTWebService_tempuri_org_HelloWorldResponse__ : Microsoft.XLANGs.Core.XmlDocumentPart {
        
        /// <summary>
        /// Paired with BTWebService_tempuri_org.HelloWorldResponse through HelloWorldSoapOut's
        /// MessageType attribute. It adds nothing to XmlDocumentPart.
        /// </summary>
        public __TestWebService_BTWebService_tempuri_org_HelloWorldResponse__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
    }
    
    /// <summary>
    /// Declares System.String as the part type and __System_String__ as its wrapper, under the
    /// message type name string. EmailMsg matches both the field and the name given to AddPart.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.MessageType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, default(Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo), "", new System.Type[] {typeof(string)}, new string[] {"EmailMsg"}, new System.Type[] {typeof(__System_String__)}, 0, "string")]
    [System.SerializableAttribute()]
    internal sealed class MailMultipartType : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public __System_String__ EmailMsg;
        
        private void __CreatePartWrappers() {
            // Registered at index 0, the only part this message has. The field and the registered
            // part are the same wrapper object.
            EmailMsg = new __System_String__(this, "EmailMsg", 0);
            base.AddPart("EmailMsg", 0, EmailMsg);
        }
        
        public MailMultipartType(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            __CreatePartWrappers();
        }
    }
    
    /// <summary>
    /// A request-response port type. The attribute lists the request message first and the response
    /// second, the same order given to the OperationInfo below.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("WebService_Operations", new System.Type[] {
            typeof(HelloWorldSoapIn), 
            typeof(HelloWorldSoapOut)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class BTWebServiceSoap : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        // Public access level. Every port type in this file declares the same value.
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // Describes the single operation: RequestResponse flow, this port type as owner,
        // HelloWorldSoapIn as request and HelloWorldSoapOut as response, followed by two empty
        // arrays.
        public static Microsoft.XLANGs.Core.OperationInfo WebService_Operations = new Microsoft.XLANGs.Core.OperationInfo("WebService_Operations", System.Web.Services.Description.OperationFlow.RequestResponse, typeof(BTWebServiceSoap), typeof(HelloWorldSoapIn), typeof(HelloWorldSoapOut), new System.Type[0], new string[0]);
        
        // Passes portInfo and s unchanged to the base port. No state is kept in this class.
        public BTWebServiceSoap(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        // Copy constructor used by Clone. All copying is left to the base class.
        public BTWebServiceSoap(BTWebServiceSoap p) : 
                base(p) {
        }
        
        // Builds the copy through the copy constructor, so the result has this exact type rather
        // than only PortBase.
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new BTWebServiceSoap(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                // A new Hashtable is built on each read, so changes a caller makes to it never
                // reach later reads. The key repeats the name given to the OperationInfo and to
                // the PortTypeOperation attribute.
                Hashtable operationsTable = new Hashtable();
                operationsTable["WebService_Operations"] =  WebService_Operations;
                return operationsTable;
            }
        }
    }
    
    /// <summary>
    /// A one-way port type whose only message is HelloWorldSoapIn.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(HelloWorldSoapIn)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class ReceiveinputFile : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // OneWay flow with a null response type, so only HelloWorldSoapIn travels through this
        // operation.
        public static  Microsoft.XLANGs.Core.OperationInfo Operation_1 = new  Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(ReceiveinputFile), typeof(HelloWorldSoapIn), null, new System.Type[0], new string[0]);
        
        public ReceiveinputFile(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public ReceiveinputFile(ReceiveinputFile p) : 
                base(p) {
        }
        
        // Returns a ReceiveinputFile built from this one through the copy constructor.
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new ReceiveinputFile(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                Hashtable operationsTable = new Hashtable();
                // The key matches the OperationInfo name Operation_1. Several port types reuse
                // that name, but each table is built per class.
                operationsTable["Operation_1"] =  Operation_1;
                return operationsTable;
            }
        }
    }
    
    /// <summary>
    /// A one-way port type whose only message is HelloWorldSoapOut, the response document.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(HelloWorldSoapOut)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class CallWS : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // OneWay flow with HelloWorldSoapOut as the single message and no second message type.
        public static  Microsoft.XLANGs.Core.OperationInfo Operation_1 = new  Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(CallWS), typeof(HelloWorldSoapOut), null, new System.Type[0], new string[0]);
        
        public CallWS(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public CallWS(CallWS p) : 
                base(p) {
        }
        
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new CallWS(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                Hashtable operationsTable = new Hashtable();
                operationsTable["Operation_1"] =  Operation_1;
                return operationsTable;
            }
        }
    }
    
    /// <summary>
    /// Carries MailMultipartType, so each message sent through this port is a single string part
    /// rather than an XML document.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("Send_Error_Email", new System.Type[] {
            typeof(MailMultipartType)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class ErrorEmailPortType : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // OneWay flow with MailMultipartType as its only message. The operation name
        // Send_Error_Email is repeated in the attribute and the table key.
        public static  Microsoft.XLANGs.Core.OperationInfo Send_Error_Email = new  Microsoft.XLANGs.Core.OperationInfo("Send_Error_Email", System.Web.Services.Description.OperationFlow.OneWay, typeof(ErrorEmailPortType), typeof(MailMultipartType), null, new System.Type[0], new string[0]);
        
        public ErrorEmailPortType(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public ErrorEmailPortType(ErrorEmailPortType p) : 
                base(p) {
        }
        
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new ErrorEmailPortType(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                Hashtable operationsTable = new Hashtable();
                // Keyed by Send_Error_Email, the same string used in the attribute and the
                // OperationInfo.
                operationsTable["Send_Error_Email"] =  Send_Error_Email;
                return operationsTable;
            }
        }
    }
    
    /// <summary>
    /// A one-way port type that carries HelloWorldSoapOut under the operation name SendWSOP.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("SendWSOP", new System.Type[] {
            typeof(HelloWorldSoapOut)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class SendFile : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // The name SendWSOP appears in the attribute, in this OperationInfo and in the table key.
        // These plain strings are kept equal, so a rename must touch all three.
        public static  Microsoft.XLANGs.Core.OperationInfo SendWSOP = new  Microsoft.XLANGs.Core.OperationInfo("SendWSOP", System.Web.Services.Description.OperationFlow.OneWay, typeof(SendFile), typeof(HelloWorldSoapOut), null, new System.Type[0], new string[0]);
        
        public SendFile(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public SendFile(SendFile p) : 
                base(p) {
        }
        
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new SendFile(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                Hashtable operationsTable = new Hashtable();
                operationsTable["SendWSOP"] =  SendWSOP;
                return operationsTable;
            }
        }
    }
    
    /// <summary>
    /// Takes the same request and response messages as BTWebServiceSoap, under the operation name
    /// Operation_1 instead of WebService_Operations.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(HelloWorldSoapIn), 
            typeof(HelloWorldSoapOut)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class ParentChildCommonType_old : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // RequestResponse flow with HelloWorldSoapIn as request and HelloWorldSoapOut as response,
        // the same pairing as WebService_Operations.
        public static  Microsoft.XLANGs.Core.OperationInfo Operation_1 = new  Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.RequestResponse, typeof(ParentChildCommonType_old), typeof(HelloWorldSoapIn), typeof(HelloWorldSoapOut), new System.Type[0], new string[0]);
        
        public ParentChildCommonType_old(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public ParentChildCommonType_old(ParentChildCommonType_old p) : 
                base(p) {
        }
        
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new ParentChildCommonType_old(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                Hashtable operationsTable = new Hashtable();
                operationsTable["Operation_1"] =  Operation_1;
                return operationsTable;
            }
        }
    }
    
    /// <summary>
    /// A one-way port type carrying HelloWorldSoapOut under the operation name ChildOrcOperation.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.PortTypeOperation("ChildOrcOperation", new System.Type[] {
            typeof(HelloWorldSoapOut)}, new string[] {})]
    [Microsoft.XLANGs.BaseTypes.PortType(Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    [System.SerializableAttribute()]
    internal sealed class ParentChildCommonType : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly Microsoft.XLANGs.BaseTypes.EXLangSAccess __access =  Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // OneWay flow with HelloWorldSoapOut as its only message and a null second message type.
        public static  Microsoft.XLANGs.Core.OperationInfo ChildOrcOperation = new  Microsoft.XLANGs.Core.OperationInfo("ChildOrcOperation", System.Web.Services.Description.OperationFlow.OneWay, typeof(ParentChildCommonType), typeof(HelloWorldSoapOut), null, new System.Type[0], new string[0]);
        
        public ParentChildCommonType(int portInfo, Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public ParentChildCommonType(ParentChildCommonType p) : 
                base(p) {
        }
        
        public override Microsoft.XLANGs.Core.PortBase Clone() {
            return new ParentChildCommonType(this);
        }
        
        public static Hashtable OperationsInformation {
            get {
                Hashtable operationsTable = new Hashtable();
                // Keyed by ChildOrcOperation, matching the attribute and the OperationInfo name.
                operationsTable["ChildOrcOperation"] =  ChildOrcOperation;
                return operationsTable;
            }
        }
    }
}
