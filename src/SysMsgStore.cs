/*
 * Keeps one process-wide SystemMessage and copies its texts onto an ImageScanControl before each
 * scan. The static constructor starts Message as a SystemMessage whose texts are all empty, so
 * scans before any SetMessage get empty strings. ScannerSvc.SetMessage replaces Message whole and
 * SetMsgs reads it, without locking. The last writer wins for all clients.
 */
using System.Net;

using Bank.Remittance.Web.RMS.R1Common.ImageScan;

namespace ScannerAgentWcfLib
{
    public static class SysMsgStore
    {
        /// <summary>
        /// Shared by every request; it can be set to null, which SetMsgs tolerates.
        /// </summary>
        public static SystemMessage Message { get; set; }

        /// <summary>
        /// Runs before the first use of the class, so Message is never null until a caller stores
        /// null.
        /// </summary>
        static SysMsgStore()
        {
            Message = new SystemMessage();
        }

        /// <summary>
        /// Copies all eighteen SystemMessage members one to one onto the matching control
        /// properties. A null Message leaves the control's properties untouched.
        /// </summary>
        public static void SetMsgs(ImageScanControl targetScanCtrl)
        {
            // Read once, so another client's SetMessage can't null it between the check and the copy.
            SystemMessage message = Message;
            if (message != null)
            {

                // Texts arrive HTML-encoded and are decoded before the control uses them, e.g.
                // "&amp;" becomes "&"; a null member becomes an empty string first.
                targetScanCtrl.SMsgImageSubsystem = WebUtility.HtmlDecode(message.SMsgImageSubsystem ?? string.Empty);
                targetScanCtrl.SMsgMissingCodec = WebUtility.HtmlDecode(message.SMsgMissingCodec ?? string.Empty);
                targetScanCtrl.SMsgInvalidTiff = WebUtility.HtmlDecode(message.SMsgInvalidTiff ?? string.Empty);
                targetScanCtrl.SMsgNoImages = WebUtility.HtmlDecode(message.SMsgNoImages ?? string.Empty);
                targetScanCtrl.SMsgInitalizeScanner = WebUtility.HtmlDecode(message.SMsgInitalizeScanner ?? string.Empty);
                targetScanCtrl.SMsgScannerNotInstalled = WebUtility.HtmlDecode(message.SMsgScannerNotInstalled ?? string.Empty);
                targetScanCtrl.SMsgTwainSession = WebUtility.HtmlDecode(message.SMsgTwainSession ?? string.Empty);
                targetScanCtrl.SMsgScannerNotReady = WebUtility.HtmlDecode(message.SMsgScannerNotReady ?? string.Empty);
                targetScanCtrl.SMsgLoadChecks = WebUtility.HtmlDecode(message.SMsgLoadChecks ?? string.Empty);
                targetScanCtrl.SMsgScannerStatus = WebUtility.HtmlDecode(message.SMsgScannerStatus ?? string.Empty);
                targetScanCtrl.SMsgInvalidImage = WebUtility.HtmlDecode(message.SMsgInvalidImage ?? string.Empty);
                targetScanCtrl.SMsgInvalidOrientation = WebUtility.HtmlDecode(message.SMsgInvalidOrientation ?? string.Empty);
                targetScanCtrl.SMsgInvalidCheckSmall = WebUtility.HtmlDecode(message.SMsgInvalidCheckSmall ?? string.Empty);
                targetScanCtrl.SMsgInvalidCheckLarge = WebUtility.HtmlDecode(message.SMsgInvalidCheckLarge ?? string.Empty);
                targetScanCtrl.SMsgError = WebUtility.HtmlDecode(message.SMsgError ?? string.Empty);
                targetScanCtrl.SMsgWarning = WebUtility.HtmlDecode(message.SMsgWarning ?? string.Empty);
                targetScanCtrl.SMsgInformation = WebUtility.HtmlDecode(message.SMsgInformation ?? string.Empty);
                targetScanCtrl.SMsgSkipping = WebUtility.HtmlDecode(message.SMsgSkipping ?? string.Empty);
            }
        }
    }
}
