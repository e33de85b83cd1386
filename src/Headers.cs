using System.Collections.Generic;

namespace ScannerAgentWcfLib
{
    /// <summary>
    /// The CORS headers that GetOptions adds to the preflight response.
    /// </summary>
    public static class Headers
    {
        public static readonly Dictionary<string, string> HeadersToInject = new Dictionary<string, string>
        {
            { "Access-Control-Allow-Origin", "*" },
            { "Access-Control-Allow-Methods", "GET, POST, OPTIONS" },
            { "Access-Control-Allow-Headers", "Content-Type" }
        };
    }
}
