/*
 * Resumes one BizTalk service instance from its ID string and traces the returned status; a second
 * method returns fixed text.
 */
using System;
using System.Diagnostics;
using Microsoft.BizTalk.Operations;
namespace Microsoft.Samples.BizTalk.WmiAdmin
{
	/// <summary>
	/// Resumes suspended BizTalk service instances.
	/// </summary>
	/// <remarks>
	/// compile with: /target:library /reference:"Microsoft.BizTalk.Operations"
	/// </remarks>
	[Serializable]
	public class BizTalkInstanceAdmin
	{
		public void resumeInsance( string instance )
		{
			// A string that is not a valid GUID throws FormatException here, before any BizTalk
			// operation is created.
			Guid instanceID = new Guid( instance );
			BizTalkOperations operation = new BizTalkOperations();
			CompletionStatus status = operation.ResumeInstance( instanceID );
			Trace.WriteLine( "Status = " + status.ToString() );
		}

		public string Displaymessage()
		{
			return "Message from class library";
		}

	}
}
