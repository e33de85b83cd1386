using System;
using System.ServiceModel.Web;
using System.Threading;
using ScannerAgentWcfLib;

namespace ScannerAgent
{
    /// <summary>
    /// Opens ScannerSvc over HTTP at the address given as the first argument and serves until stopped.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Uri baseAddress = new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/");
            WebServiceHost host = new WebServiceHost(typeof(ScannerSvc), baseAddress);
            host.Open();
            Console.WriteLine("Listening on " + baseAddress);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
