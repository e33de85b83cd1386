/*
 * Defines the HTTP contract that ScannerSvc is hosted under: the GET operations answer JSON
 * strings built from query-string values, SetMessage takes a SystemMessage posted as JSON, and
 * GetOptions answers OPTIONS on any path.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace ScannerAgentWcfLib
{
    [ServiceContract]
    public interface IScannerSvc
    {
        [OperationContract]
        [WebGet(UriTemplate = "Scan?scannerName={scannerName}", ResponseFormat = WebMessageFormat.Json)]
        String Scan(String scannerName);

        [OperationContract]
        [WebGet(UriTemplate = "Rescan?scannerName={scannerName}&rescanDetailId={rescanDetailId}", ResponseFormat = WebMessageFormat.Json)]
        String Rescan(String scannerName, String rescanDetailId);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SetMessage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        int SetMessage(SystemMessage msg);

        [OperationContract]
        [WebGet(UriTemplate = "Version", ResponseFormat = WebMessageFormat.Json)]
        string GetVersion();

        /// <summary>
        /// The wildcard template lets a CORS preflight for any route above reach this single
        /// operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "OPTIONS", UriTemplate = "*")]
        void GetOptions();
    }
}
