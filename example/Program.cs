using System;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using Microsoft.BizTalk.XLANGs.BTXEngine;
using Microsoft.Samples.BizTalk.WmiAdmin;

namespace Host
{
    /// <summary>
    /// The server host's part: binds the ports, deploys TestWebService, runs the documents in the
    /// receive folder, then resumes the suspended instances whose ids are read from standard input.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            MessageBox box = MessageBox.Current;
            foreach (string port in ConfigurationManager.AppSettings.AllKeys)
                box.Bind(port, ConfigurationManager.AppSettings[port]);
            BizTalkInstanceAdmin admin = new BizTalkInstanceAdmin();
            Console.WriteLine(admin.Displaymessage());
            box.Deploy(Assembly.Load("TestWebService"));
            box.Poll();

            Trace.Listeners.Add(new ConsoleTraceListener());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    admin.resumeInsance(line);
                }
                catch (FormatException e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
    }
}
