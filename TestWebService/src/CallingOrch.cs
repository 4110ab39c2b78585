/*
 * Runs an XLANG orchestration on the BizTalk BTXService base. A message arriving on ReceiveRequest
 * activates it. It writes two Windows event log entries and starts BTWebServiceClient with that
 * message and the binding of the ParentChildCommon port. It then waits for a reply on that port
 * and sends the reply out on SendWSResponse. The static constructor builds the port, tracking and
 * progress tables once for the type, and each instance builds two segments. segment0 creates the
 * ports and subscriptions, starts the scope and blocks. segment1 then runs the body steps in order
 * and finally calls PredecessorDone, so segment0 resumes to commit and end the service.
 */
namespace TestWebService {
    #pragma warning disable 201
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Microsoft.XLANGs.Core;
    using Microsoft.XLANGs.RuntimeTypes;
    using Microsoft.XLANGs.BaseTypes;
    using Microsoft.BizTalk.XLANGs.BTXEngine;


    /// <summary>
    /// The three entries in ServicePorts follow the same order as _portInfo and as the port numbers
    /// passed to the port constructors in segment0 step 0: ReceiveRequest and ParentChildCommon are
    /// implemented and SendWSResponse is used. StaticSubscription names port ReceiveRequest and
    /// operation Operation_1 with the same -1 and true values that StaticSubscriptionsInformation
    /// returns, so a change to the activating receive must be made in both places.
    /// </summary>
    [System.Serializable]
    [Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [Microsoft.XLANGs.BaseTypes.ServicePorts(new Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements, Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements, Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses}, new System.Type[] {typeof(ReceiveinputFile), typeof(ParentChildCommonType), typeof(SendFile)}, new System.String[] {"ReceiveRequest", "ParentChildCommon", "SendWSResponse"}, new System.Type[] {null, null, null})]
    [Microsoft.XLANGs.BaseTypes.ServiceCallTree(new Type[]{}, new Type[]{}, new Type[]{})]
    [Microsoft.XLANGs.BaseTypes.StaticSubscription(0, "ReceiveRequest", "Operation_1", -1, -1, true)]
    [Microsoft.XLANGs.BaseTypes.Service(Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    sealed internal class CallingOrch : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXService {
        
        // Symbol data that lists the body shapes in run order: the activating receive, the first
        // log expression, the exec with its Message_1 and ParentChildCommon parameters, the second
        // log expression, the reply receive and the send. Each ShapeID is the same string that
        // __eventLocations passes with the events fired for that shape. Each TrkMetadata block
        // names the messages that shape touches and their schema, so renaming a shape or message
        // means editing both this text and the tables.
        const string _symInfo = "\n"+
            "<XsymFile>\n"+
            "<ProcessFlow xmlns:om='http://schemas.microsoft.com/BizTalk/2003/DesignerData'>      <shapeType>RootShape</shapeType>      <ShapeID>a2f3ecd1-a0be-4e67-bfcb-1f4f54ce988d</ShapeID>      \n"+
            "<children>                          \n"+
            "<ShapeInfo>      <shapeType>ReceiveShape</shapeType>      <ShapeID>aa7dcafc-3641-42c0-96bf-e2a2fb8def85</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Receive Request</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                            \n"+
            "<ShapeInfo>      <shapeType>VariableAssignmentShape</shapeType>      <ShapeID>44c8fc81-a3f2-4a69-884e-e1bb2baee1e8</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Child Calling Log</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                            \n"+
            "<ShapeInfo>      <shapeType>ExecShape</shapeType>      <ShapeID>e0e1a998-c4f8-4db2-85c2-134d3d1416da</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>Start_Child_Orc</shapeText>                  \n"+
            "<children>                          \n"+
            "<ShapeInfo>      <shapeType>ParameterShape</shapeType>      <ShapeID>bcc6e6a7-a204-4b55-aa74-740d8334167c</ShapeID>      <ParentLink>InvokeStatement_Parameter</ParentLink>                <shapeText>Message_1</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                            \n"+
            "<ShapeInfo>      <shapeType>ParameterShape</shapeType>      <ShapeID>5839b90d-afc8-4611-8fe2-58ea9aa67784</ShapeID>      <ParentLink>InvokeStatement_Parameter</ParentLink>                <shapeText>ParentChildCommon</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                  </children>\n"+
            "  </ShapeInfo>\n"+
            "                            \n"+
            "<ShapeInfo>      <shapeType>VariableAssignmentShape</shapeType>      <ShapeID>4a9ef97d-1f5e-449b-8825-355bb40214ce</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>ChildOrcResponseLog</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                            \n"+
            "<ShapeInfo>      <shapeType>ReceiveShape</shapeType>      <ShapeID>8d28b460-816a-461e-b827-8ac34e54231c</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>ChildOrcResponse</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                            \n"+
            "<ShapeInfo>      <shapeType>SendShape</shapeType>      <ShapeID>5f07fdd5-9a1d-4288-82d3-a0504acde937</ShapeID>      <ParentLink>ServiceBody_Statement</ParentLink>                <shapeText>SendChildResponseToFile</shapeText>                  \n"+
            "<children>                </children>\n"+
            "  </ShapeInfo>\n"+
            "                  </children>\n"+
            "  </ProcessFlow><Metadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<ActionName>'CallingOrch'</ActionName><IsAtomic>0</IsAtomic><Line>233</Line><Position>14</Position><ShapeID>'e211a116-cb8b-44e7-a052-0de295aa0001'</ShapeID>\n"+
            "</TrkMetadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<Line>247</Line><Position>22</Position><ShapeID>'aa7dcafc-3641-42c0-96bf-e2a2fb8def85'</ShapeID>\n"+
            "<Messages>\n"+
            "\t<MsgInfo><name>Message_1</name><part>parameters</part><schema>TestWebService.BTWebService_tempuri_org+HelloWorld</schema><direction>Out</direction></MsgInfo>\n"+
            "</Messages>\n"+
            "</TrkMetadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<Line>249</Line><Position>51</Position><ShapeID>'44c8fc81-a3f2-4a69-884e-e1bb2baee1e8'</ShapeID>\n"+
            "<Messages>\n"+
            "</Messages>\n"+
            "</TrkMetadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<Line>251</Line><Position>52</Position><ShapeID>'e0e1a998-c4f8-4db2-85c2-134d3d1416da'</ShapeID>\n"+
            "<Messages>\n"+
            "\t<MsgInfo><name>Message_1</name><part>parameters</part><schema>TestWebService.BTWebService_tempuri_org+HelloWorld</schema><direction>In</direction></MsgInfo>\n"+
            "</Messages>\n"+
            "</TrkMetadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<Line>253</Line><Position>51</Position><ShapeID>'4a9ef97d-1f5e-449b-8825-355bb40214ce'</ShapeID>\n"+
            "<Messages>\n"+
            "</Messages>\n"+
            "</TrkMetadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<Line>255</Line><Position>13</Position><ShapeID>'8d28b460-816a-461e-b827-8ac34e54231c'</ShapeID>\n"+
            "<Messages>\n"+
            "\t<MsgInfo><name>Message_2</name><part>parameters</part><schema>TestWebService.BTWebService_tempuri_org+HelloWorldResponse</schema><direction>Out</direction></MsgInfo>\n"+
            "</Messages>\n"+
            "</TrkMetadata>\n"+
            "\n"+
            "<TrkMetadata>\n"+
            "<Line>257</Line><Position>13</Position><ShapeID>'5f07fdd5-9a1d-4288-82d3-a0504acde937'</ShapeID>\n"+
            "<Messages>\n"+
            "\t<MsgInfo><name>Message_2</name><part>parameters</part><schema>TestWebService.BTWebService_tempuri_org+HelloWorldResponse</schema><direction>Out</direction></MsgInfo>\n"+
            "</Messages>\n"+
            "</TrkMetadata>\n"+
            "</Metadata>\n"+
            "</XsymFile>";
        
        // Process model returned by odXml. It declares three port types and the CallingOrch
        // service with Message_1 of type HelloWorldSoapIn and Message_2 of type HelloWorldSoapOut.
        // It also lists the body statements in the same order as segment1 and the three port
        // declarations. The ParentChildCommon declaration carries the SelfCorrelating direct
        // binding and SendWSResponse the Transmitted delivery notification, matching the
        // attributes on those fields. The two Expression values are the EventLog calls made at
        // segment1 steps 6 and 13.
        const string _symODXML = "\n"+
            "<?xml version=\'1.0\' encoding=\'utf-8\' standalone=\'yes\'?>\n"+
            "<om:MetaModel MajorVersion=\'1\' MinorVersion=\'3\' Core=\'2b131234-7959-458d-834f-2dc0769ce683\' ScheduleModel=\'66366196-361d-448d-976f-cab5e87496d2\' xmlns:om=\'http://schemas.microsoft.com/BizTalk/2003/DesignerData\'>\n"+
            "    <om:Element Type=\'Module\' OID=\'72e528a6-49e7-46a5-84d3-eefa35bb3579\' LowerBound=\'1.1\' HigherBound=\'54.1\'>\n"+
            "        <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "        <om:Property Name=\'Name\' Value=\'TestWebService\' />\n"+
            "        <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "        <om:Element Type=\'PortType\' OID=\'8422e6d2-2874-47d3-b009-85df2b0f08ac\' ParentLink=\'Module_PortType\' LowerBound=\'4.1\' HigherBound=\'11.1\'>\n"+
            "            <om:Property Name=\'Synchronous\' Value=\'False\' />\n"+
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n"+
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "            <om:Property Name=\'Name\' Value=\'SendFile\' />\n"+
            "            <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "            <om:Element Type=\'OperationDeclaration\' OID=\'1f6303b5-9b28-4338-a179-1f25d31408aa\' ParentLink=\'PortType_OperationDeclaration\' LowerBound=\'6.1\' HigherBound=\'10.1\'>\n"+
            "                <om:Property Name=\'OperationType\' Value=\'OneWay\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'SendWSOP\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                <om:Element Type=\'MessageRef\' OID=\'1a5b69e5-7fed-4f43-b1e8-7cd58a81f940\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'8.13\' HigherBound=\'8.30\'>\n"+
            "                    <om:Property Name=\'Ref\' Value=\'TestWebService.HelloWorldSoapOut\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'SendOutput\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "        </om:Element>\n"+
            "        <om:Element Type=\'PortType\' OID=\'98ddd0e5-9c15-4f4d-9f6b-b51c7df032db\' ParentLink=\'Module_PortType\' LowerBound=\'11.1\' HigherBound=\'18.1\'>\n"+
            "            <om:Property Name=\'Synchronous\' Value=\'True\' />\n"+
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n"+
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "            <om:Property Name=\'Name\' Value=\'ParentChildCommonType_old\' />\n"+
            "            <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "            <om:Element Type=\'OperationDeclaration\' OID=\'59ca89de-3401-49ba-a9a8-d0c04413ac93\' ParentLink=\'PortType_OperationDeclaration\' LowerBound=\'13.1\' HigherBound=\'17.1\'>\n"+
            "                <om:Property Name=\'OperationType\' Value=\'RequestResponse\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'Operation_1\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                <om:Element Type=\'MessageRef\' OID=\'36b641a0-2c33-4a98-8522-1099bc6dccd9\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'15.13\' HigherBound=\'15.29\'>\n"+
            "                    <om:Property Name=\'Ref\' Value=\'TestWebService.HelloWorldSoapIn\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'Request\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "                <om:Element Type=\'MessageRef\' OID=\'c7a24366-4d32-489d-9622-cbe4b990256c\' ParentLink=\'OperationDeclaration_ResponseMessageRef\' LowerBound=\'15.31\' HigherBound=\'15.48\'>\n"+
            "                    <om:Property Name=\'Ref\' Value=\'TestWebService.HelloWorldSoapOut\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'Response\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "        </om:Element>\n"+
            "        <om:Element Type=\'PortType\' OID=\'bdc4ce3e-3788-41da-85e5-b840d1c66b98\' ParentLink=\'Module_PortType\' LowerBound=\'18.1\' HigherBound=\'25.1\'>\n"+
            "            <om:Property Name=\'Synchronous\' Value=\'False\' />\n"+
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n"+
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "            <om:Property Name=\'Name\' Value=\'ParentChildCommonType\' />\n"+
            "            <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "            <om:Element Type=\'OperationDeclaration\' OID=\'3db3ea88-842b-4bc8-8703-7aaa55845152\' ParentLink=\'PortType_OperationDeclaration\' LowerBound=\'20.1\' HigherBound=\'24.1\'>\n"+
            "                <om:Property Name=\'OperationType\' Value=\'OneWay\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'ChildOrcOperation\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                <om:Element Type=\'MessageRef\' OID=\'319f6ced-8bc7-4e45-84bc-63dac3c9e4e3\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'22.13\' HigherBound=\'22.30\'>\n"+
            "                    <om:Property Name=\'Ref\' Value=\'TestWebService.HelloWorldSoapOut\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'WSOutput\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "        </om:Element>\n"+
            "        <om:Element Type=\'ServiceDeclaration\' OID=\'b39f35be-7abf-423d-8040-314dc0e8be00\' ParentLink=\'Module_ServiceDeclaration\' LowerBound=\'25.1\' HigherBound=\'53.1\'>\n"+
            "            <om:Property Name=\'InitializedTransactionType\' Value=\'False\' />\n"+
            "            <om:Property Name=\'IsInvokable\' Value=\'False\' />\n"+
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n"+
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "            <om:Property Name=\'Name\' Value=\'CallingOrch\' />\n"+
            "            <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "            <om:Element Type=\'MessageDeclaration\' OID=\'3f0f97cb-a6fc-4090-9acd-dbd25c9a432d\' ParentLink=\'ServiceDeclaration_MessageDeclaration\' LowerBound=\'35.1\' HigherBound=\'36.1\'>\n"+
            "                <om:Property Name=\'Type\' Value=\'TestWebService.HelloWorldSoapIn\' />\n"+
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'Message_1\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "            </om:Element>\n"+
            "            <om:Element Type=\'MessageDeclaration\' OID=\'a628f91f-9f25-4358-ad1f-9b3091c0dfb0\' ParentLink=\'ServiceDeclaration_MessageDeclaration\' LowerBound=\'36.1\' HigherBound=\'37.1\'>\n"+
            "                <om:Property Name=\'Type\' Value=\'TestWebService.HelloWorldSoapOut\' />\n"+
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'Message_2\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "            </om:Element>\n"+
            "            <om:Element Type=\'ServiceBody\' OID=\'a2f3ecd1-a0be-4e67-bfcb-1f4f54ce988d\' ParentLink=\'ServiceDeclaration_ServiceBody\'>\n"+
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                <om:Element Type=\'Receive\' OID=\'aa7dcafc-3641-42c0-96bf-e2a2fb8def85\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'39.1\' HigherBound=\'41.1\'>\n"+
            "                    <om:Property Name=\'Activate\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'PortName\' Value=\'ReceiveRequest\' />\n"+
            "                    <om:Property Name=\'MessageName\' Value=\'Message_1\' />\n"+
            "                    <om:Property Name=\'OperationName\' Value=\'Operation_1\' />\n"+
            "                    <om:Property Name=\'OperationMessageName\' Value=\'Request\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'Receive Request\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "                <om:Element Type=\'VariableAssignment\' OID=\'44c8fc81-a3f2-4a69-884e-e1bb2baee1e8\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'41.1\' HigherBound=\'43.1\'>\n"+
            "                    <om:Property Name=\'Expression\' Value=\'System.Diagnostics.EventLog.WriteEntry(&quot;Calling child Orc&quot;,&quot;Calling child Orc&quot;);\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'Child Calling Log\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "                <om:Element Type=\'Exec\' OID=\'e0e1a998-c4f8-4db2-85c2-134d3d1416da\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'43.1\' HigherBound=\'45.1\'>\n"+
            "                    <om:Property Name=\'Invokee\' Value=\'TestWebService.BTWebServiceClient\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'Start_Child_Orc\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                    <om:Element Type=\'Parameter\' OID=\'bcc6e6a7-a204-4b55-aa74-740d8334167c\' ParentLink=\'InvokeStatement_Parameter\'>\n"+
            "                        <om:Property Name=\'Direction\' Value=\'In\' />\n"+
            "                        <om:Property Name=\'Name\' Value=\'Message_1\' />\n"+
            "                        <om:Property Name=\'Type\' Value=\'TestWebService.HelloWorldSoapIn\' />\n"+
            "                        <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                    </om:Element>\n"+
            "                    <om:Element Type=\'Parameter\' OID=\'5839b90d-afc8-4611-8fe2-58ea9aa67784\' ParentLink=\'InvokeStatement_Parameter\'>\n"+
            "                        <om:Property Name=\'Direction\' Value=\'In\' />\n"+
            "                        <om:Property Name=\'Name\' Value=\'ParentChildCommon\' />\n"+
            "                        <om:Property Name=\'Type\' Value=\'TestWebService.ParentChildCommonType\' />\n"+
            "                        <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                    </om:Element>\n"+
            "                </om:Element>\n"+
            "                <om:Element Type=\'VariableAssignment\' OID=\'4a9ef97d-1f5e-449b-8825-355bb40214ce\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'45.1\' HigherBound=\'47.1\'>\n"+
            "                    <om:Property Name=\'Expression\' Value=\'System.Diagnostics.EventLog.WriteEntry(&quot;Output from child Orc&quot;,&quot;Output from child Orc&quot;);\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'ChildOrcResponseLog\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "                <om:Element Type=\'Receive\' OID=\'8d28b460-816a-461e-b827-8ac34e54231c\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'47.1\' HigherBound=\'49.1\'>\n"+
            "                    <om:Property Name=\'Activate\' Value=\'False\' />\n"+
            "                    <om:Property Name=\'PortName\' Value=\'ParentChildCommon\' />\n"+
            "                    <om:Property Name=\'MessageName\' Value=\'Message_2\' />\n"+
            "                    <om:Property Name=\'OperationName\' Value=\'ChildOrcOperation\' />\n"+
            "                    <om:Property Name=\'OperationMessageName\' Value=\'WSOutput\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'ChildOrcResponse\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "                <om:Element Type=\'Send\' OID=\'5f07fdd5-9a1d-4288-82d3-a0504acde937\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'49.1\' HigherBound=\'51.1\'>\n"+
            "                    <om:Property Name=\'PortName\' Value=\'SendWSResponse\' />\n"+
            "                    <om:Property Name=\'MessageName\' Value=\'Message_2\' />\n"+
            "                    <om:Property Name=\'OperationName\' Value=\'SendWSOP\' />\n"+
            "                    <om:Property Name=\'OperationMessageName\' Value=\'SendOutput\' />\n"+
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                    <om:Property Name=\'Name\' Value=\'SendChildResponseToFile\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "            <om:Element Type=\'PortDeclaration\' OID=\'a5f11f7e-6093-409f-af8f-ccd21523702a\' ParentLink=\'ServiceDeclaration_PortDeclaration\' LowerBound=\'28.1\' HigherBound=\'30.1\'>\n"+
            "                <om:Property Name=\'PortModifier\' Value=\'Implements\' />\n"+
            "                <om:Property Name=\'Orientation\' Value=\'Left\' />\n"+
            "                <om:Property Name=\'PortIndex\' Value=\'-1\' />\n"+
            "                <om:Property Name=\'IsWebPort\' Value=\'False\' />\n"+
            "                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n"+
            "                <om:Property Name=\'DeliveryNotification\' Value=\'None\' />\n"+
            "                <om:Property Name=\'Type\' Value=\'TestWebService.ReceiveinputFile\' />\n"+
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'ReceiveRequest\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                <om:Element Type=\'LogicalBindingAttribute\' OID=\'783781ea-a82a-4777-8ae9-b215f7f04451\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'28.1\' HigherBound=\'29.1\'>\n"+
            "                    <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "            <om:Element Type=\'PortDeclaration\' OID=\'c3cb866c-2105-4ef6-a175-9f3ca8a1ec58\' ParentLink=\'ServiceDeclaration_PortDeclaration\' LowerBound=\'30.1\' HigherBound=\'33.1\'>\n"+
            "                <om:Property Name=\'PortModifier\' Value=\'Uses\' />\n"+
            "                <om:Property Name=\'Orientation\' Value=\'Right\' />\n"+
            "                <om:Property Name=\'PortIndex\' Value=\'17\' />\n"+
            "                <om:Property Name=\'IsWebPort\' Value=\'False\' />\n"+
            "                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n"+
            "                <om:Property Name=\'DeliveryNotification\' Value=\'Transmitted\' />\n"+
            "                <om:Property Name=\'Type\' Value=\'TestWebService.SendFile\' />\n"+
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'SendWSResponse\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                <om:Element Type=\'LogicalBindingAttribute\' OID=\'a3f71651-90a9-4c9f-87ec-a303a4df31b5\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'30.1\' HigherBound=\'31.1\'>\n"+
            "                    <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "            <om:Element Type=\'PortDeclaration\' OID=\'23e3de7b-fcf4-4afd-ad93-9ee4a40e409d\' ParentLink=\'ServiceDeclaration_PortDeclaration\' LowerBound=\'33.1\' HigherBound=\'35.1\'>\n"+
            "                <om:Property Name=\'PortModifier\' Value=\'Implements\' />\n"+
            "                <om:Property Name=\'Orientation\' Value=\'Right\' />\n"+
            "                <om:Property Name=\'PortIndex\' Value=\'7\' />\n"+
            "                <om:Property Name=\'IsWebPort\' Value=\'False\' />\n"+
            "                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n"+
            "                <om:Property Name=\'DeliveryNotification\' Value=\'None\' />\n"+
            "                <om:Property Name=\'Type\' Value=\'TestWebService.ParentChildCommonType\' />\n"+
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n"+
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n"+
            "                <om:Property Name=\'Name\' Value=\'ParentChildCommon\' />\n"+
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n"+
            "                <om:Element Type=\'DirectBindingAttribute\' OID=\'a2f92f3a-d497-43de-ac68-0580ac8ee9aa\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'33.1\' HigherBound=\'34.1\'>\n"+
            "                    <om:Property Name=\'DirectBindingType\' Value=\'SelfCorrelating\' />\n"+
            "                    <om:Property Name=\'Signal\' Value=\'False\' />\n"+
            "                </om:Element>\n"+
            "            </om:Element>\n"+
            "        </om:Element>\n"+
            "    </om:Element>\n"+
            "</om:MetaModel>\n";
        
        // Set to internal in the static constructor, agreeing with the eInternal access given in
        // the Service attribute.
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access;
        
        // Set false in the static constructor; the service declaration in _symODXML likewise has
        // IsInvokable False.
        public static readonly bool __execable;
        
        // Type-wide identity computed once in the static constructor and exposed through UUID and
        // ServiceId, so every instance reports the same value; it is also the key handed to
        // BTXService.CacheStaticState.
        private static Guid _serviceId;

        // Activation subscription IDs stored through the ActivationSubGuids setter. segment0 step
        // 0 reads element 0, so the array must hold at least one element before an instance first
        // runs. The field is static and volatile, so a value written through one instance is
        // visible to instances running on other threads.
        private static volatile Guid[] _activationSubIds;

        // A single object created in the static constructor and returned by StaleStateLock, so
        // every instance of the class shares it.
        private static System.Object _lockIdentity;

        internal bool IsExeced;

        // Set to null in the static constructor and returned unchanged by CorrelationTypes; the
        // reply in step 16 is matched through the self-correlating ParentChildCommon port rather
        // than a correlation set declared here.
        private static CorrelationType[] _correlationTypes;

        // Static store behind ConvoySetGuids; nothing here assigns it, so it holds whatever the
        // setter last wrote and is null before that.
        private static Guid[] _convoySetIds;

        // Activating receive port, index 0 in _portInfo. It is created in segment0 step 0 and read
        // once at segment1 step 3 to fill Message_1. It is then closed and set to null, so no
        // later step may use it.
        [global::Microsoft.XLANGs.BaseTypes.LogicalBinding()]
        [global::Microsoft.XLANGs.BaseTypes.Port(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        [UserVariable(@"ReceiveRequest")]
        internal ReceiveinputFile ReceiveRequest;

        // Self-correlating port, index 1. Its BindingInfo is passed to BTWebServiceClient at
        // segment1 step 10, and the reply Message_2 is taken from it at step 16. The port is then
        // closed and set to null, so BindingInfo must be read before step 16.
        [UserVariable(@"ParentChildCommon")]
        [global::Microsoft.XLANGs.BaseTypes.DirectBinding(Microsoft.XLANGs.BaseTypes.DirectBindingAttribute.SelfCorrelating.Yes)]
        [global::Microsoft.XLANGs.BaseTypes.Port(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        internal ParentChildCommonType ParentChildCommon;

        // Used port with Transmitted delivery notification, index 2; it sends Message_2 at
        // segment1 step 20 and is closed and set to null straight after.
        [global::Microsoft.XLANGs.BaseTypes.LogicalBinding()]
        [UserVariable(@"SendWSResponse")]
        [global::Microsoft.XLANGs.BaseTypes.DeliveryNotification(Microsoft.XLANGs.BaseTypes.DeliveryNotificationAttribute.NotificationLevel.Transmitted)]
        [global::Microsoft.XLANGs.BaseTypes.Port(Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal SendFile SendWSResponse;

        // Port table in index order: 0 ReceiveRequest, 1 ParentChildCommon, 2 SendWSResponse. Each
        // entry holds its single operation, the port's field found by reflection, its polarity and
        // a hash of the port name.
        public static PortInfo[] _portInfo;

        // Fourteen tracking positions. Entries 1 to 12 come in pairs for the six body shapes: the
        // one marked true is fired with a Start event and the one marked false with the matching
        // End event. Entries 0 and 13 surround the whole body and are fired with Start|Body and
        // End|Body.
        public static Location[] __eventLocations;

        // Shared event templates for events that carry no message. The End events for the two
        // receives, the exec and the send are built fresh in segment1 because they list a message
        // and, for ports, a port name.
        public static EventData[] __eventData;

        // Maps segment0 progress 0 to 4 to an entry in __eventLocations, so the position of a
        // paused or blocked instance can be reported as a shape location.
        public static int[] __progressLocation0;

        // Maps each segment1 progress value to the __eventLocations entry of the step it belongs
        // to, in the same way as __progressLocation0 does for segment0.
        public static int[] __progressLocation1;

        // Indexed first by segment number and then by that segment's progress; ProgressLocations
        // returns it.
        public static int[][] __progressLocations;

        // One cached object, passed to GetMessageId at segment1 step 16 when the reply is fetched
        // from ParentChildCommon.
        static private CachedObject[] _locations;
        
        // Empty body that exists to carry the CallCompensation attribute, which declares eNone and
        // two empty name lists.
        [global::Microsoft.XLANGs.BaseTypes.CallCompensation(Microsoft.XLANGs.BaseTypes.EXLangSCallCompensationInfo.eNone, new System.String[] {}, new System.String[] {})]
        public static void __bodyProxy() {
        }

        // Static view of _serviceId, readable without an instance; ServiceId returns the same
        // value.
        public static Guid UUID {
            get {
                return _serviceId;
            }
        }

        // Returns the type-wide UUID, so every instance of CallingOrch reports one shared service
        // ID.
        public override Guid ServiceId {
            get {
                return CallingOrch.UUID;
            }
        }

        // Reads and writes the static _activationSubIds, so a value set through any one instance
        // is seen by all of them.
        protected override Guid[] ActivationSubGuids {
            get {
                return _activationSubIds;
            }

            set {
                _activationSubIds = value;
            }
        }

        // Returns the single static lock object shared by all instances.
        protected override object StaleStateLock {
            get {
                return _lockIdentity;
            }
        }

        // Returns true because the instance begins with the activating receive on ReceiveRequest,
        // which is marked Activate True in _symODXML.
        protected override bool HasActivation {
            get {
                return true;
            }
        }
        
        // Fills every type-wide table once, before the type is first used. CacheStaticState is
        // called last, after the port, event, progress and location tables are all in place.
        static CallingOrch() {
            __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
            __execable = false;
            // Computed from typeof(CallingOrch) by HashHelper; the same helper hashes each port
            // name in the port table below.
            _serviceId = HashHelper.HashServiceType(typeof (CallingOrch));
            _lockIdentity = new Object();
            _correlationTypes = null;
            // The position of each entry fixes its port index. Indexes 0, 1 and 2 must match the
            // numbers passed to the port constructors in segment0 step 0 and the slots
            // PortsInformation reads. GetField with NonPublic | Instance finds the internal fields
            // by name, so renaming a field without changing its string makes the lookup return
            // null.
            _portInfo = new PortInfo[3] {
                    new PortInfo(new OperationInfo[1] {ReceiveinputFile.Operation_1}, typeof (CallingOrch).GetField(@"ReceiveRequest", 
                            BindingFlags.NonPublic | 
                            BindingFlags.Instance), 
                            Polarity.implements, false, HashHelper.HashPort(typeof (CallingOrch), @"ReceiveRequest"), null),
                    new PortInfo(new OperationInfo[1] {ParentChildCommonType.ChildOrcOperation}, typeof (CallingOrch).GetField(@"ParentChildCommon", 
                            BindingFlags.NonPublic | 
                            BindingFlags.Instance), 
                            Polarity.implements, false, HashHelper.HashPort(typeof (CallingOrch), @"ParentChildCommon"), null),
                    new PortInfo(new OperationInfo[1] {SendFile.SendWSOP}, typeof (CallingOrch).GetField(@"SendWSResponse", 
                            BindingFlags.NonPublic | 
                            BindingFlags.Instance), 
                            Polarity.uses, false, HashHelper.HashPort(typeof (CallingOrch), @"SendWSResponse"), null)
            };
            // The first argument of each Location equals its slot, so a number in a progress table
            // picks the Location of the same number. For example, slot 9 holds the start entry of
            // the ChildOrcResponse shape.
            __eventLocations = new Location[14] {
                    new Location(0, @"00000000-0000-0000-0000-000000000000", 1, true),
                    new Location(1, @"aa7dcafc-3641-42c0-96bf-e2a2fb8def85", 1, true),
                    new Location(2, @"aa7dcafc-3641-42c0-96bf-e2a2fb8def85", 1, false),
                    new Location(3, @"44c8fc81-a3f2-4a69-884e-e1bb2baee1e8", 1, true),
                    new Location(4, @"44c8fc81-a3f2-4a69-884e-e1bb2baee1e8", 1, false),
                    new Location(5, @"e0e1a998-c4f8-4db2-85c2-134d3d1416da", 1, true),
                    new Location(6, @"e0e1a998-c4f8-4db2-85c2-134d3d1416da", 1, false),
                    new Location(7, @"4a9ef97d-1f5e-449b-8825-355bb40214ce", 1, true),
                    new Location(8, @"4a9ef97d-1f5e-449b-8825-355bb40214ce", 1, false),
                    new Location(9, @"8d28b460-816a-461e-b827-8ac34e54231c", 1, true),
                    new Location(10, @"8d28b460-816a-461e-b827-8ac34e54231c", 1, false),
                    new Location(11, @"5f07fdd5-9a1d-4288-82d3-a0504acde937", 1, true),
                    new Location(12, @"5f07fdd5-9a1d-4288-82d3-a0504acde937", 1, false),
                    new Location(13, @"00000000-0000-0000-0000-000000000000", 1, false)
            };
            // Templates for the body, receive, expression, exec and send events. segment1 reuses
            // entry 1 for the second receive start and entries 2 and 3 for the second log
            // expression.
            __eventData = new EventData[8] {
                    new EventData(Operation.Start | Operation.Body),
                    new EventData(Operation.Start | Operation.Receive),
                    new EventData(Operation.Start | Operation.Expression),
                    new EventData(Operation.End | Operation.Expression),
                    new EventData(Operation.Start | Operation.Exec),
                    new EventData(Operation.End | Operation.Exec),
                    new EventData(Operation.Start | Operation.Send),
                    new EventData(Operation.End | Operation.Body)
            };
            // Progress 0 to 2 cover setup and map to entry 0, the body start. Progress 3, where
            // segment0 sits blocked while segment1 runs, and 4, the final step, both map to entry
            // 13, the body end.
            __progressLocation0 = new int[5] {
                    0,
                    0,
                    0,
                    13,
                    13
            };
            // Worked values: progress 3, where step 3 waits in GetMessageId for the activating
            // message, maps to entry 1, the start of Receive Request. Progress 16, waiting for the
            // reply, maps to entry 9, the start of ChildOrcResponse. Progress 20, at the send,
            // maps to entry 11, the start of the send.
            __progressLocation1 = new int[26] {
                    0,
                    0,
                    1,
                    1,
                    2,
                    3,
                    3,
                    4,
                    5,
                    5,
                    6,
                    6,
                    7,
                    7,
                    8,
                    9,
                    9,
                    10,
                    11,
                    11,
                    11,
                    12,
                    13,
                    13,
                    13,
                    13
            };
            // Slot 0 serves segment0 and slot 1 serves segment1, matching the segment indexes set
            // in ConstructorHelper.
            __progressLocations = new int[][] {
                    CallingOrch.__progressLocation0,
                    CallingOrch.__progressLocation1
            };
            _locations = new CachedObject[1] {new CachedObject(new Guid("{1E7D9532-93B0-4F87-88EE-E84ECA35149A}"))};
            // Runs only after all the tables above are built, keyed by the service ID computed at
            // the top.
            BTXService.CacheStaticState(_serviceId);
        }
        
        // Used by both constructors so every instance has the same layout. Segment 0 is the root's
        // start and end, and segment 1 is the scope body. Only state manager slot 0 is filled
        // here; slot 1 stays null until segment0 step 1 creates the scope context, so segment1
        // cannot run before then. FinalConstruct is called after the segments and state managers
        // exist.
        void ConstructorHelper() {
            _segments = new Segment[2];
            _segments[0] = new Segment(new Segment.SegmentCode(segment0), 0, 0, 0);
            _segments[1] = new Segment(new Segment.SegmentCode(segment1), 1, 1, 1);
            this._Locks = 0;
            _rootContext = new __CallingOrch_root_0(this);
            _stateMgrs = new IStateManager[2];
            this._stateMgrs[0] = this._rootContext;
            FinalConstruct();
        }
        
        public CallingOrch(Guid instanceId, BTXSession session, BTXEvents tracker) : 
                base(instanceId, session, @"CallingOrch", tracker) {
            ConstructorHelper();
        }
        
        // Second constructor, taking a call index and a parent BTXService; like the first, it ends
        // in ConstructorHelper, so both routes give the same segments and root context.
        public CallingOrch(int callIndex, Guid instanceId, BTXService parent) : 
                base(callIndex, instanceId, parent, @"CallingOrch") {
            ConstructorHelper();
        }

        // Returns the process model text held in _symODXML.
        public override string odXml {
            get {
                return _symODXML;
            }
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

        // Returns null: the class gives no static convoy information.
        public static object[] StaticConvoySetInformation {
            get {
                return null;
            }
        }

        public override PortInfo[] PortInformation {
            get {
                return _portInfo;
            }
        }

        // Builds a new Hashtable on each read, keyed by each PortInfo.Name. The indexer replaces
        // an earlier entry when a key repeats, so two ports with the same name would leave one
        // entry. A new port needs a line here as well as an entry in _portInfo.
        public static System.Collections.Hashtable PortsInformation {
            get {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();

                hashtable[_portInfo[0].Name] = _portInfo[0];
                hashtable[_portInfo[1].Name] = _portInfo[1];
                hashtable[_portInfo[2].Name] = _portInfo[2];
                return hashtable;
            }
        }

        // Returns a new empty array on each read; the class invokes no other service.
        public static Type[] InvokedServicesTypes {
            get {
                return new Type[0];
            }
        }

        // Returns a new empty array on each read; the class calls no other service.
        public static Type[] CalledServicesTypes {
            get {
                return new Type[0];
            }
        }

        // Lists BTWebServiceClient, the single type started through ExecService at segment1 step
        // 10; it matches the Invokee of the Exec shape in _symODXML.
        public static Type[] ExecedServicesTypes {
            get {
                return new Type[] {typeof(TestWebService.BTWebServiceClient)};
            }
        }

        // One activating subscription: port entry 0, operation index 0, null, -1 and true. These
        // mirror the StaticSubscription attribute on the class.
        public static object[] StaticSubscriptionsInformation {
            get {
                return new object[] {
                        new object[] {
                                    CallingOrch._portInfo[0],
                                    0,
                                    null,
                                    -1,
                                    true
                             }
                 };
            }
        }

        public override Location[] EventLocations {
            get {
                return CallingOrch.__eventLocations;
            }
        }

        public override int[][] ProgressLocations {
            get {
                return CallingOrch.__progressLocations;
            }
        }
        
        // Root segment written as a resumable state machine: seg.Progress selects the step to
        // resume at. Each step records the next progress with PostProgressInc and returns Paused
        // when that call returns false, so a later run re-enters at the recorded step. It creates
        // the ports and subscriptions, starts the scope, and blocks. After segment1 finishes, it
        // runs its cleanup, finishes the scope and ends the service.
        public StopConditions segment0(StopConditions stopOn) {
            Segment seg = _segments[0];
            Context context0 = (Context) (this._stateMgrs[0]);
            __CallingOrch_root_0 ctx0 = (__CallingOrch_root_0) (this._stateMgrs[0]);
            // On the first run slot 1 is still null, so ctx1 is null until step 1 assigns it; on a
            // later run resumed at step 3 or 4, the cast yields the scope created at step 1.
            __CallingOrch_1 ctx1 = (__CallingOrch_1) (this._stateMgrs[1]);
            switch (seg.Progress) {
                case 0:
                    {
                        // The numbers 0, 2 and 1 are each port's index in _portInfo, not the order
                        // of creation.
                        this.ReceiveRequest = new ReceiveinputFile(0, this);
                        this.SendWSResponse = new SendFile(2, this);
                        this.ParentChildCommon = new ParentChildCommonType(1, this);
                        context0.PrologueCompleted = true;
                        // The activation wrapper is built from the first activation ID, and
                        // segment1 step 3 waits on it. The second wrapper covers the reply on
                        // ParentChildCommon, which step 16 waits on. Both are kept on the root
                        // context, which lives across the whole run, until segment1 destroys them.
                        ctx0.__subWrapper0 = new SubscriptionWrapper(this.ActivationSubGuids[0], this.ReceiveRequest, this);
                        ctx0.__subWrapper1 = new SubscriptionWrapper(0, Guid.Empty, this.ParentChildCommon, 0, ctx0);
                        if (!this.PostProgressInc(seg, context0, 1))
                            return StopConditions.Paused;
                        // When the Initialized bit is set in stopOn, the method returns with
                        // progress already at 1, so the next call starts at step 1. Otherwise
                        // control falls straight through to step 1 in this run.
                        if ((stopOn & StopConditions.Initialized) == 0)
                            goto case 1;
                        return StopConditions.Initialized;
                    }

                case 1:
                    {
                        // The scope context is stored in slot 1, where segment1 and step 4 read
                        // it; it must exist before step 2 starts it.
                        ctx1 = new __CallingOrch_1(this);
                        this._stateMgrs[1] = ctx1;
                        if (!this.PostProgressInc(seg, context0, 2)) return StopConditions.Paused;
                        goto case 2;
                    }

                case 2:
                    {
                        // Starts the scope, whose InitialSegment is segment1. This segment then
                        // records progress 3 and returns Blocked. It stays blocked there until
                        // segment1's step 25 calls PredecessorDone on it.
                        ctx0.StartContext(seg, ctx1);
                        if (!this.PostProgressInc(seg, context0, 3))
                            return StopConditions.Paused;
                        return StopConditions.Blocked;
                    }

                case 3:
                    {
                        // Runs once segment1 has finished. If the root cannot yet prepare to
                        // commit, it returns Blocked with progress still 3, so the next run
                        // retries this step.
                        if (!ctx0.CleanupAndPrepareToCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 4)) return StopConditions.Paused;
                        goto case 4;
                    }

                case 4:
                    {
                        // The scope's Finally runs before ServiceDone, and the root's OnCommit
                        // comes last; the break leads to the Completed return.
                        ctx1.Finally();
                        this.ServiceDone(seg, (Context) (this._stateMgrs[0]));
                        ctx0.OnCommit();
                        break;
                    }
                }
            return StopConditions.Completed;
        }
        
        // Scope body written as a resumable state machine. Tracking steps record the next progress
        // with PreProgressInc before firing, so the stored progress already points past the event.
        // Action steps call PostProgressInc after acting. When IsDebugged is true, the method
        // returns InBreakpoint after each tracked event and the next run resumes at the following
        // step. Steps run in this order: body start, activating receive, first log, exec of
        // BTWebServiceClient, second log, reply receive, send, body end, then the scope commit.
        public StopConditions segment1(StopConditions stopOn) {
            Envelope env = null;
            Segment seg = _segments[1];
            // Despite its name, context0 holds the scope context from slot 1, so every progress
            // call here is recorded against the scope, not the root.
            Context context0 = (Context) (this._stateMgrs[1]);
            __CallingOrch_root_0 ctx0 = (__CallingOrch_root_0) (this._stateMgrs[0]);
            __CallingOrch_1 ctx1 = (__CallingOrch_1) (this._stateMgrs[1]);
            EventData trackData;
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
                        if (!this.PreProgressInc(seg, context0, 2)) return StopConditions.Paused;
                        // Uses location 0 with the Start|Body template, opening the tracked body.
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[0], 
                                CallingOrch.__eventData[0], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 2;
                    }

                case 2:
                    {
                        if (!this.PreProgressInc(seg, context0, 3)) return StopConditions.Paused;
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[1], 
                                CallingOrch.__eventData[1], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 3;
                    }

                case 3:
                    {
                        // Waits for the activating message on the subscription made in segment0.
                        // Progress is already 3, so while the method returns Blocked, each later
                        // run retries this wait.
                        if (!this.ReceiveRequest.GetMessageId(ctx0.__subWrapper0.getSubscription(this), seg, 
                                ctx1, out env)) return StopConditions.Blocked;
                        // The activation subscription is released once its message is obtained,
                        // as the reply subscription is at step 16.
                        if (ctx0 != null && ctx0.__subWrapper0 != null) {
                            ctx0.__subWrapper0.Destroy(this, ctx0);
                            ctx0.__subWrapper0 = null;
                        }
                        // Any Message_1 still referenced is released before a new instance
                        // replaces it, keeping the reference count balanced with the RefMessage
                        // call below.
                        if (ctx1.__Message_1 != null)
                            ctx1.UnrefMessage(ctx1.__Message_1);
                        ctx1.__Message_1 = new HelloWorldSoapIn(@"Message_1", ctx1);
                        ctx1.RefMessage(ctx1.__Message_1);
                        // Fills Message_1 from the received envelope in the scope context. The
                        // port is then closed and cleared, since it serves only this one
                        // activation.
                        this.ReceiveRequest.ReceiveMessage(0, env, 
                                ctx1.__Message_1, null, (Context) (this._stateMgrs[1]), seg);
                        if (this.ReceiveRequest != null) {
                            this.ReceiveRequest.Close(ctx1, seg);
                            this.ReceiveRequest = null;
                        }
                        if (!this.PostProgressInc(seg, context0, 4)) return StopConditions.Paused;
                        goto case 4;
                    }

                case 4:
                    {
                        if (!this.PreProgressInc(seg, context0, 5)) return StopConditions.Paused;
                        // Built here rather than taken from __eventData so the tracked data can
                        // list Message_1 and the port name.
                        trackData = new EventData(Operation.End | Operation.Receive);
                        trackData.Messages.Add(ctx1.__Message_1);
                        trackData.PortName = @"ReceiveRequest";
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[2], trackData, 
                                this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 5;
                    }

                case 5:
                    {
                        if (!this.PreProgressInc(seg, context0, 6)) return StopConditions.Paused;
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[3], 
                                CallingOrch.__eventData[2], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 6;
                    }

                case 6:
                    {
                        // EventLog.WriteEntry(source, message) is given the same text for both, so
                        // the entry's source and message are identical.
                        System.Diagnostics.EventLog.WriteEntry(@"Calling child Orc", 
                                @"Calling child Orc");
                        if (!this.PostProgressInc(seg, context0, 7)) return StopConditions.Paused;
                        goto case 7;
                    }

                case 7:
                    {
                        if (!this.PreProgressInc(seg, context0, 8)) return StopConditions.Paused;
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[4], 
                                CallingOrch.__eventData[3], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 8;
                    }

                case 8:
                    {
                        if (!this.PreProgressInc(seg, context0, 9)) return StopConditions.Paused;
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[5], 
                                CallingOrch.__eventData[4], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 9;
                    }

                case 9:
                    {
                        // The scope must reach a pending-commit point before another service is
                        // started. If it cannot, the method returns Blocked and the next run
                        // retries at step 9.
                        if (!ctx1.PrepareToPendingCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 10))
                            return StopConditions.Paused;
                        goto case 10;
                    }

                case 10:
                    {
                        if (!this.PreProgressInc(seg, context0, 11)) return StopConditions.Paused;
                        // Passes Message_1 and ParentChildCommon's BindingInfo, matching the two
                        // In parameters of the Exec shape in _symODXML in the same order. Progress
                        // was set to 11 before the call, and this step has no stop of its own.
                        this.ExecService(ctx1, typeof (BTWebServiceClient), new object[2] {
                                        ctx1.__Message_1,
                                        this.ParentChildCommon.BindingInfo
                                        });
                        goto case 11;
                    }

                case 11:
                    {
                        // The exec-end event lists Message_1, so it is fired before the message is
                        // released below.
                        trackData = new EventData(Operation.End | Operation.Exec);
                        trackData.Messages.Add(ctx1.__Message_1);
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[6], 
                                trackData, this._stateMgrs[1].TrackDataStream);
                        // Message_1 is not used after the exec; its reference is dropped and the
                        // field cleared, so later steps must not read it.
                        if (ctx1 != null && ctx1.__Message_1 != null) {
                            ctx1.UnrefMessage(ctx1.__Message_1);
                            ctx1.__Message_1 = null;
                        }

                        if (!this.PostProgressInc(seg, context0, 12)) return StopConditions.Paused;
                        goto case 12;
                    }

                case 12:
                    {
                        if (!this.PreProgressInc(seg, context0, 13)) return StopConditions.Paused;
                        // Reuses the Start|Expression template at location 7 for the second log
                        // shape.
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[7], 
                                CallingOrch.__eventData[2], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 13;
                    }

                case 13:
                    {
                        // Second event log entry, again with identical source and message text.
                        System.Diagnostics.EventLog.WriteEntry(@"Output from child Orc", 
                                @"Output from child Orc");
                        if (!this.PostProgressInc(seg, context0, 14)) return StopConditions.Paused;
                        goto case 14;
                    }

                case 14:
                    {
                        if (!this.PreProgressInc(seg, context0, 15)) return StopConditions.Paused;
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[8], 
                                CallingOrch.__eventData[3], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 15;
                    }

                case 15:
                    {
                        if (!this.PreProgressInc(seg, context0, 16)) return StopConditions.Paused;
                        // Reuses the Start|Receive template at location 9, the start of the reply
                        // receive.
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[9], 
                                CallingOrch.__eventData[1], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 16;
                    }

                case 16:
                    {
                        // Waits for the reply on ParentChildCommon through the second wrapper and
                        // _locations[0]. It returns Blocked, with progress still 16, until the
                        // reply arrives. The wrapper is destroyed only after the message is
                        // obtained, as with the activation wrapper at step 3.
                        if (!this.ParentChildCommon.GetMessageId(ctx0.__subWrapper1.getSubscription(this), 
                                seg, ctx1, out env, _locations[0])) return StopConditions.Blocked;
                        if (ctx0 != null && ctx0.__subWrapper1 != null) {
                            ctx0.__subWrapper1.Destroy(this, ctx0);
                            ctx0.__subWrapper1 = null;
                        }

                        if (ctx1.__Message_2 != null)
                            ctx1.UnrefMessage(ctx1.__Message_2);
                        // Message_2 holds the reply until the send at step 20 and the send-end
                        // event at step 21; it is released there.
                        ctx1.__Message_2 = new HelloWorldSoapOut(@"Message_2", ctx1);
                        ctx1.RefMessage(ctx1.__Message_2);
                        this.ParentChildCommon.ReceiveMessage(0, env, 
                                ctx1.__Message_2, null, (Context) (this._stateMgrs[1]), seg);
                        // ParentChildCommon is closed and cleared here, after it has served both
                        // the exec binding and the reply.
                        if (this.ParentChildCommon != null) {
                            this.ParentChildCommon.Close(ctx1, seg);
                            this.ParentChildCommon = null;
                        }
                        if (!this.PostProgressInc(seg, context0, 17)) return StopConditions.Paused;
                        goto case 17;
                    }

                case 17:
                    {
                        if (!this.PreProgressInc(seg, context0, 18)) return StopConditions.Paused;
                        trackData = new EventData(Operation.End | Operation.Receive);
                        trackData.Messages.Add(ctx1.__Message_2);
                        trackData.PortName = @"ParentChildCommon";
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[10], 
                                trackData, this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 18;
                    }

                case 18:
                    {
                        if (!this.PreProgressInc(seg, context0, 19)) return StopConditions.Paused;
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[11], 
                                CallingOrch.__eventData[6], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 19;
                    }

                case 19:
                    {
                        // Second pending-commit point, reached before the send; returning Blocked
                        // leaves progress at 19 for a retry.
                        if (!ctx1.PrepareToPendingCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 20))
                            return StopConditions.Paused;
                        goto case 20;
                    }

                case 20:
                    {
                        if (!this.PreProgressInc(seg, context0, 21)) return StopConditions.Paused;
                        // Sends Message_2 with ActivityFlags.NextActivityPersists. The send port
                        // is then closed and cleared, since it is used only once.
                        this.SendWSResponse.SendMessage(0, ctx1.__Message_2, null, 
                                null, ctx1, seg, ActivityFlags.NextActivityPersists);
                        if (this.SendWSResponse != null) {
                            this.SendWSResponse.Close(ctx1, seg);
                            this.SendWSResponse = null;
                        }
                        // When the OutgoingRqst bit is set in stopOn, the method returns right
                        // after the send. Progress is already 21, so the next run starts with the
                        // send-end event.
                        if ((stopOn & StopConditions.OutgoingRqst) != 0)
                            return StopConditions.OutgoingRqst;
                        goto case 21;
                    }

                case 21:
                    {
                        if (!this.PreProgressInc(seg, context0, 22)) return StopConditions.Paused;
                        trackData = new EventData(Operation.End | Operation.Send);
                        trackData.Messages.Add(ctx1.__Message_2);
                        trackData.PortName = @"SendWSResponse";
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[12], 
                                trackData, this._stateMgrs[1].TrackDataStream);
                        // Message_2 is released only after the send-end event above has listed it.
                        if (ctx1 != null && ctx1.__Message_2 != null) {
                            ctx1.UnrefMessage(ctx1.__Message_2);
                            ctx1.__Message_2 = null;
                        }

                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 22;
                    }

                case 22:
                    {
                        if (!this.PreProgressInc(seg, context0, 23)) return StopConditions.Paused;
                        // Location 13 with the End|Body template closes the tracked body, matching
                        // the Start|Body event at step 1.
                        this.Tracker.FireEvent(CallingOrch.__eventLocations[13], 
                                CallingOrch.__eventData[7], this._stateMgrs[1].TrackDataStream);
                        if (this.IsDebugged)
                            return StopConditions.InBreakpoint;
                        goto case 23;
                    }

                case 23:
                    {
                        // Cleans up the scope before its commit; returning Blocked keeps progress
                        // at 23 so the next run retries.
                        if (!ctx1.CleanupAndPrepareToCommit(seg)) return StopConditions.Blocked;
                        if (!this.PostProgressInc(seg, context0, 24))
                            return StopConditions.Paused;
                        goto case 24;
                    }

                case 24:
                    {
                        if (!this.PreProgressInc(seg, context0, 25)) return StopConditions.Paused;
                        // Commits the scope after its cleanup at step 23 has succeeded.
                        ctx1.OnCommit();
                        goto case 25;
                    }

                case 25:
                    {
                        // Marks this segment done and wakes segment0, which was left Blocked at
                        // progress 3, so it can run its cleanup, call Finally on the scope and end
                        // the service.
                        seg.SegmentDone();
                        _segments[0].PredecessorDone(this);
                        goto case 26;
                    }

                case 26:
                    {
                        // Reached from step 25 in the same run; it ends the switch so the method
                        // returns Completed.
                        break;
                    }
                }
            return StopConditions.Completed;
        }

        // Root state manager in slot 0. It starts and ends in segment0 and has no compensation
        // segment. It holds the two subscription wrappers from segment0 step 0 until segment1
        // destroys them at steps 3 and 16.
        [Serializable]
        public class __CallingOrch_root_0 : ServiceContext {

            /// <summary>
            /// Activation subscription on ReceiveRequest, created in segment0 step 0 and destroyed
            /// and nulled at segment1 step 3.
            /// </summary>
            internal SubscriptionWrapper __subWrapper0;

            /// <summary>
            /// Reply subscription on ParentChildCommon, created in segment0 step 0 and destroyed
            /// and nulled at segment1 step 16.
            /// </summary>
            internal SubscriptionWrapper __subWrapper1;

            public __CallingOrch_root_0(Service svc) : 
                    base(svc, @"CallingOrch") {
            }

            /// <summary>
            /// Returns 0, the slot this context occupies in _stateMgrs.
            /// </summary>
            public override int Index {
                get {
                    return 0;
                }
            }

            /// <summary>
            /// Points to segment 0, so the root both starts and ends there, around the whole of
            /// segment1.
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
            /// Runs Finally and then returns false; the scope context handles errors the same way.
            /// </summary>
            public override bool OnError() {
                Finally();
                return false;
            }
        }

        // Scope state manager in slot 1, created at segment0 step 1. Its initial and final segment
        // is segment1. It owns both message fields, each referenced when received and released
        // after its last use in segment1.
        [Serializable]
        public class __CallingOrch_1 : ExceptionHandlingContext {

            /// <summary>
            /// Activation message, referenced at segment1 step 3 and released at step 11 after the
            /// exec-end event.
            /// </summary>
            [UserVariable(@"Message_1")]
            internal HelloWorldSoapIn __Message_1;

            /// <summary>
            /// Reply message, referenced at segment1 step 16 and released at step 21 after the
            /// send-end event.
            /// </summary>
            [UserVariable(@"Message_2")]
            internal HelloWorldSoapOut __Message_2;
            
            public __CallingOrch_1(Service svc) : 
                    base(svc, @"CallingOrch") {
            }

            /// <summary>
            /// Returns 1, the slot this context occupies in _stateMgrs.
            /// </summary>
            public override int Index {
                get {
                    return 1;
                }
            }

            /// <summary>
            /// Returns true for this scope; the root context does not override this property.
            /// </summary>
            public override bool CombineParentCommit {
                get {
                    return true;
                }
            }

            /// <summary>
            /// Both segment properties point to segment 1, so the scope runs entirely inside
            /// segment1.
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
            /// Runs the scope's Finally and then returns false, the same as the root context.
            /// </summary>
            public override bool OnError() {
                Finally();
                return false;
            }
        }
    }
    #pragma warning restore 201
}
