/*
 * Describes one XML schema to the XLANG runtime: two root elements, HelloWorld and
 * HelloWorldResponse, each holding one optional string child. The outer class exposes the whole
 * schema and both roots. The nested HelloWorld and HelloWorldResponse classes return the same
 * schema text, but each reports only its own root, so a message part can be typed against a single
 * element. Each of the three classes keeps its own static value behind the RawSchema property.
 */
namespace TestWebService
{
    using System;
    
    
    /// <summary>
    /// The root list in this attribute repeats the names returned by RootNodes. Changing one
    /// without the other leaves the two descriptions out of step.
    /// </summary>
    [Microsoft.XLANGs.BaseTypes.SchemaType(Microsoft.XLANGs.BaseTypes.SchemaTypeEnum.Document)]
    [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {"HelloWorld", "HelloWorldResponse"})]
    [System.SerializableAttribute()]
    public sealed class BTWebService_tempuri_org : Microsoft.XLANGs.BaseTypes.SchemaBase
    {
        
        // Static, so one value serves every instance of the outer class. The nested classes
        // declare separate fields of the same name, so setting this one does not fill theirs.
        [System.NonSerializedAttribute()]
        private static object _rawSchema;
        
        // Both child elements have minOccurs 0 and maxOccurs 1, so a valid document may omit input
        // or HelloWorldResult but never repeat them. Because elementFormDefault is qualified, the
        // children, not just the roots, must be in the target namespace.
        [System.NonSerializedAttribute()]
        private const string _strSchema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<xs:schema xmlns:tns=""http://tempuri.org/"" xmlns:b=""http://schemas.microsoft.com/BizTalk/2003"" elementFormDefault=""qualified"" targetNamespace=""http://tempuri.org/"" xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:element name=""HelloWorld"">
    <xs:complexType>
      <xs:sequence>
        <xs:element minOccurs=""0"" maxOccurs=""1"" name=""input"" type=""xs:string"" />
      </xs:sequence>
    </xs:complexType>
  </xs:element>
  <xs:element name=""HelloWorldResponse"">
    <xs:complexType>
      <xs:sequence>
        <xs:element minOccurs=""0"" maxOccurs=""1"" name=""HelloWorldResult"" type=""xs:string"" />
      </xs:sequence>
    </xs:complexType>
  </xs:element>
</xs:schema>";
        
        public BTWebService_tempuri_org()
        {
        }
        
        public override string XmlContent
        {
            get
            {
                return _strSchema;
            }
        }
        
        public override string[] RootNodes
        {
            get
            {
                // A fresh array is built on every call. A caller that changes the returned array
                // therefore cannot alter what later calls see.
                string[] _RootElements = new string [2];
                _RootElements[0] = "HelloWorld";
                _RootElements[1] = "HelloWorldResponse";
                return _RootElements;
            }
        }
        
        protected override object RawSchema
        {
            get
            {
                return _rawSchema;
            }
            set
            {
                _rawSchema = value;
            }
        }
        
        [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {"HelloWorld"})]
        [Microsoft.XLANGs.BaseTypes.Schema("http://tempuri.org/", "HelloWorld")]
        [System.SerializableAttribute()]
        public sealed class HelloWorld : Microsoft.XLANGs.BaseTypes.SchemaBase
        {
            
            // This nested type's own static value, kept apart from the outer class's field and
            // from HelloWorldResponse's.
            [System.NonSerializedAttribute()]
            private static object _rawSchema;
            
            public HelloWorld()
            {
            }
            
            public override string XmlContent
            {
                get
                {
                    // Returns the enclosing class's full schema, which also declares
                    // HelloWorldResponse. Only RootNodes and the attributes limit this type to the
                    // HelloWorld element.
                    return _strSchema;
                }
            }
            
            public override string[] RootNodes
            {
                get
                {
                    string[] _RootElements = new string [1];
                    // A single entry, so this type names exactly one root, unlike the outer
                    // class's two.
                    _RootElements[0] = "HelloWorld";
                    return _RootElements;
                }
            }
            
            protected override object RawSchema
            {
                get
                {
                    return _rawSchema;
                }
                set
                {
                    _rawSchema = value;
                }
            }
        }
        
        [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {"HelloWorldResponse"})]
        [Microsoft.XLANGs.BaseTypes.Schema("http://tempuri.org/", "HelloWorldResponse")]
        [System.SerializableAttribute()]
        public sealed class HelloWorldResponse : Microsoft.XLANGs.BaseTypes.SchemaBase
        {
            
            [System.NonSerializedAttribute()]
            private static object _rawSchema;
            
            public HelloWorldResponse()
            {
            }
            
            public override string XmlContent
            {
                get
                {
                    // Uses the same shared schema text as the outer class. RootNodes below is what
                    // limits this type to HelloWorldResponse.
                    return _strSchema;
                }
            }
            
            public override string[] RootNodes
            {
                get
                {
                    string[] _RootElements = new string [1];
                    _RootElements[0] = "HelloWorldResponse";
                    return _RootElements;
                }
            }
            
            protected override object RawSchema
            {
                get
                {
                    return _rawSchema;
                }
                set
                {
                    _rawSchema = value;
                }
            }
        }
    }
}
