using System.Net;

using Bank.Remittance.Web.RMS.R1Common.ImageScan;

namespace ScannerAgentWcfLib
{
    /// <summary>
    /// Process-wide holder of the latest messages, shared by all requests, with no locking around
    /// reads or writes.
    /// </summary>
    public static class SysMsgStore
    {
        public static SystemMessage Message { get; set; }

        static SysMsgStore()
        {
            // Scans made before any SetMessage call still get a non-null set of empty texts.
            Message = new SystemMessage();
        }

        public static void SetMsgs(ImageScanControl targetScanCtrl)
        {
            // A null Message skips the copy, so the control keeps whatever texts it set itself.
            if (Message != null)
            {

                // Texts arrive HTML-encoded and are decoded before the control uses them, e.g.
                // "&amp;" becomes "&"; a null member becomes an empty string first.
                targetScanCtrl.SMsgImageSubsystem = WebUtility.HtmlDecode(Message.SMsgImageSubsystem ?? string.Empty);
                targetScanCtrl.SMsgMissingCodec = WebUtility.HtmlDecode(Message.SMsgMissingCodec ?? string.Empty);
                targetScanCtrl.SMsgInvalidTiff = WebUtility.HtmlDecode(Message.SMsgInvalidTiff ?? string.Empty);
                targetScanCtrl.SMsgNoImages = WebUtility.HtmlDecode(Message.SMsgNoImages ?? string.Empty);
                targetScanCtrl.SMsgInitalizeScanner = WebUtility.HtmlDecode(Message.SMsgInitalizeScanner ?? string.Empty);
                targetScanCtrl.SMsgScannerNotInstalled = WebUtility.HtmlDecode(Message.SMsgScannerNotInstalled ?? string.Empty);
                targetScanCtrl.SMsgTwainSession = WebUtility.HtmlDecode(Message.SMsgTwainSession ?? string.Empty);
                targetScanCtrl.SMsgScannerNotReady = WebUtility.HtmlDecode(Message.SMsgScannerNotReady ?? string.Empty);
                targetScanCtrl.SMsgLoadChecks = WebUtility.HtmlDecode(Message.SMsgLoadChecks ?? string.Empty);
                targetScanCtrl.SMsgScannerStatus = WebUtility.HtmlDecode(Message.SMsgScannerStatus ?? string.Empty);
                targetScanCtrl.SMsgInvalidImage = WebUtility.HtmlDecode(Message.SMsgInvalidImage ?? string.Empty);
                targetScanCtrl.SMsgInvalidOrientation = WebUtility.HtmlDecode(Message.SMsgInvalidOrientation ?? string.Empty);
                targetScanCtrl.SMsgInvalidCheckSmall = WebUtility.HtmlDecode(Message.SMsgInvalidCheckSmall ?? string.Empty);
                targetScanCtrl.SMsgInvalidCheckLarge = WebUtility.HtmlDecode(Message.SMsgInvalidCheckLarge ?? string.Empty);
                targetScanCtrl.SMsgError = WebUtility.HtmlDecode(Message.SMsgError ?? string.Empty);
                targetScanCtrl.SMsgWarning = WebUtility.HtmlDecode(Message.SMsgWarning ?? string.Empty);
                targetScanCtrl.SMsgInformation = WebUtility.HtmlDecode(Message.SMsgInformation ?? string.Empty);
                targetScanCtrl.SMsgSkipping = WebUtility.HtmlDecode(Message.SMsgSkipping ?? string.Empty);
            }
        }
    }
}
