/*
 * Exposes the scanner as a WCF web service. Scan and Rescan each build a new ImageScanControl,
 * load it with the shared message texts from SysMsgStore, run it and return its ImageInterface
 * string. SetMessage replaces those shared texts, so it must be called before a scan for that scan
 * to use them. Failures are returned as WebFaultException with the exception text as the body.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.ServiceModel;
using Bank.Remittance.Web.RMS.R1Common.ImageScan;
using System.ServiceModel.Activation;

namespace ScannerAgentWcfLib
{
   /// <summary>
   /// Allowed lets the service run with or without ASP.NET compatibility mode.
   /// </summary>
   [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ScannerSvc : IScannerSvc
    {
        public String Scan(String scannerName)
        {
            ImageScanControl sc = new ImageScanControl()
                { SelectedScanner = scannerName};
            SysMsgStore.SetMsgs(sc);
            try
            {
                sc.Scan();
                return sc.ImageInterface;
            }
            catch (ApplicationException e)
            {
                // An ApplicationException becomes HTTP 303 and any other exception becomes 500.
                // Both carry e.ToString(), which includes the type, message and stack trace.
                throw new WebFaultException<string>(e.ToString(), System.Net.HttpStatusCode.SeeOther);
            }
            catch (Exception e)
            {
                throw new WebFaultException<string>(e.ToString(), System.Net.HttpStatusCode.InternalServerError);
            }  
        }

        /// <summary>
        /// Same flow and fault mapping as Scan. The scanner name and rescan id are assigned after
        /// the message texts are copied, not before.
        /// </summary>
        public String Rescan(String scannerName, String rescanDetailId)
        {
            ImageScanControl sc = new ImageScanControl();
            SysMsgStore.SetMsgs(sc);
            sc.SelectedScanner = scannerName;
            sc.RescanDetailId = rescanDetailId;
            try
            {
                sc.ReScan();
                return sc.ImageInterface;
            }
            catch (ApplicationException e)
            {
                throw new WebFaultException<string>(e.ToString(), System.Net.HttpStatusCode.SeeOther);
            }
            catch (Exception e)
            {
                throw new WebFaultException<string>(e.ToString(), System.Net.HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// The new texts apply to every later Scan or Rescan from any client. A null msg is stored
        /// as it is, and SetMsgs then copies nothing. Returns 0 whenever the assignment succeeds.
        /// </summary>
        public int SetMessage(SystemMessage msg)
        {
            try
            {
                SysMsgStore.Message = msg;
                return 0;
            }
            catch (Exception e)
            {
                throw new WebFaultException<string>(e.ToString(), System.Net.HttpStatusCode.InternalServerError);
            }
        }
        public string GetVersion() { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        /// <summary>
        /// Adds each Headers.HeadersToInject pair to the current response, so it needs
        /// WebOperationContext.Current, which is set only inside a WCF web operation.
        /// </summary>
        public void GetOptions()
        {
            foreach (KeyValuePair<string, string> o in Headers.HeadersToInject)
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add(o.Key, o.Value);
            }
        }
    }
}
