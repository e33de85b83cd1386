/*
 * Exercises ScannerSvc end to end over real HTTP. The static constructor builds a temporary
 * scanner folder, points SCANNERS_DIR at it, and opens one host that every test shares. Requests
 * go through a client that does not follow redirects, so 303 replies stay visible.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using Bank.Remittance.Web.RMS.R1Common.ImageScan;
using Xunit;

namespace ScannerAgentWcfLib.Tests
{
    // One class, so the tests that touch the process-wide SysMsgStore never run in parallel.
    public class ScannerSvcTests
    {
        private const string BaseAddress = "http://localhost:18080/";
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        private static readonly string ScannersDir = Path.Combine(Path.GetTempPath(), "scanners-" + Guid.NewGuid());

        static ScannerSvcTests()
        {
            Directory.CreateDirectory(Path.Combine(ScannersDir, "feeder"));
            // Writing b.tif before a.tif means the name-order assertion passes on the ordinal
            // sort, not on creation order.
            File.WriteAllText(Path.Combine(ScannersDir, "feeder", "b.tif"), "BB");
            File.WriteAllText(Path.Combine(ScannersDir, "feeder", "a.tif"), "AAA");
            // This is set before the host opens, and ImageScanControl reads it on each feed, so
            // "feeder" resolves inside the temporary folder.
            Environment.SetEnvironmentVariable("SCANNERS_DIR", ScannersDir);
            new WebServiceHost(typeof(ScannerSvc), new Uri(BaseAddress)).Open();
        }

        private static HttpResponseMessage Send(HttpMethod method, string path, string json = null)
        {
            var request = new HttpRequestMessage(method, BaseAddress + path);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return Client.SendAsync(request).Result;
        }

        private static string Body(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        [Fact]
        public void Scan_returns_every_page_in_name_order()
        {
            var response = Send(HttpMethod.Get, "Scan?scannerName=feeder");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // a.tif holds AAA, whose base64 is QUFB, and comes before b.tif, which holds BB, whose
            // base64 is QkI=; the two are joined by ';' inside a JSON string.
            Assert.Equal("\"a.tif:QUFB;b.tif:QkI=\"", Body(response));
        }

        [Fact]
        public void Scan_without_scanner_name_answers_500()
        {
            // With no query string, scannerName arrives null, and the test expects the
            // ArgumentNullException text in a 500 body.
            var response = Send(HttpMethod.Get, "Scan");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("ArgumentNullException", Body(response));
        }

        [Fact]
        public void SetMessage_texts_reach_later_scans_decoded()
        {
            var set = Send(HttpMethod.Post, "SetMessage", "{\"SMsgScannerNotInstalled\":\"Scanner &eacute; absent\"}");
            Assert.Equal("0", Body(set));
            // No folder named missing exists, so Feed throws with SMsgScannerNotInstalled, which
            // is expected here as a 303 carrying the posted text with its entity decoded.
            var response = Send(HttpMethod.Get, "Scan?scannerName=missing");
            Assert.Equal(HttpStatusCode.SeeOther, response.StatusCode);
            Assert.Contains("ApplicationException: Scanner é absent", Body(response));
        }

        [Fact]
        public void Rescan_returns_the_one_page_or_answers_303()
        {
            Assert.Equal("\"b.tif:QkI=\"", Body(Send(HttpMethod.Get, "Rescan?scannerName=feeder&rescanDetailId=b")));
            // No page is named c, so Feed's filter leaves nothing and it throws SMsgNoImages,
            // which is expected as a 303.
            Assert.Equal(HttpStatusCode.SeeOther, Send(HttpMethod.Get, "Rescan?scannerName=feeder&rescanDetailId=c").StatusCode);
        }

        [Fact]
        public void Version_is_the_assembly_version()
        {
            Assert.Equal("\"" + typeof(ScannerSvc).Assembly.GetName().Version + "\"", Body(Send(HttpMethod.Get, "Version")));
        }

        [Fact]
        public void Options_answers_the_preflight_headers_and_no_body()
        {
            var response = Send(HttpMethod.Options, "Scan");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            foreach (var header in Headers.HeadersToInject)
                Assert.Equal(header.Value, response.Headers.GetValues(header.Key).Single());
            Assert.Equal("", Body(response));
        }

        [Fact]
        public void SetMsgs_empties_missing_texts_and_skips_a_null_message()
        {
            var control = new ImageScanControl { SMsgError = "own" };
            // A null text in the stored message is expected to overwrite the control's text with
            // an empty string.
            SysMsgStore.Message = new SystemMessage { SMsgError = null };
            SysMsgStore.SetMsgs(control);
            Assert.Equal("", control.SMsgError);

            control.SMsgError = "own";
            // With no stored message at all, the control keeps its own texts.
            SysMsgStore.Message = null;
            SysMsgStore.SetMsgs(control);
            Assert.Equal("own", control.SMsgError);

            // A null body posted by another client while a scan copies the texts must not fail the copy.
            var setter = new Thread(() => { for (int i = 0; i < 200000; i++) SysMsgStore.Message = i % 2 == 0 ? null : new SystemMessage(); });
            // The loop keeps copying until the setter finishes, so the copies overlap the swaps
            // between null and non-null; any exception fails the test.
            setter.Start();
            while (setter.IsAlive)
                SysMsgStore.SetMsgs(control);
        }
    }
}
