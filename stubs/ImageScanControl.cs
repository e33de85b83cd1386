// Stand-in for the scanner vendor's ImageScanControl (a device: no scanner is attached here).
// A scanner is a folder named like it inside SCANNERS_DIR (default: "scanners"); its files are the pages in its feeder.
using System;
using System.IO;
using System.Linq;

namespace Bank.Remittance.Web.RMS.R1Common.ImageScan
{
    public class ImageScanControl
    {
        public string SelectedScanner { get; set; }
        public string RescanDetailId { get; set; }
        public string ImageInterface { get; private set; }

        public string SMsgImageSubsystem { get; set; }
        public string SMsgMissingCodec { get; set; }
        public string SMsgInvalidTiff { get; set; }
        public string SMsgNoImages { get; set; }
        public string SMsgInitalizeScanner { get; set; }
        public string SMsgScannerNotInstalled { get; set; }
        public string SMsgTwainSession { get; set; }
        public string SMsgScannerNotReady { get; set; }
        public string SMsgLoadChecks { get; set; }
        public string SMsgScannerStatus { get; set; }
        public string SMsgInvalidImage { get; set; }
        public string SMsgInvalidOrientation { get; set; }
        public string SMsgInvalidCheckSmall { get; set; }
        public string SMsgInvalidCheckLarge { get; set; }
        public string SMsgError { get; set; }
        public string SMsgWarning { get; set; }
        public string SMsgInformation { get; set; }
        public string SMsgSkipping { get; set; }

        public void Scan() { Feed(page => true); }

        public void ReScan() { Feed(page => Path.GetFileNameWithoutExtension(page) == RescanDetailId); }

        // Each page, in name order, as "<file name>:<base64 of its bytes>", joined by ';'.
        private void Feed(Func<string, bool> wanted)
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("SCANNERS_DIR") ?? "scanners", SelectedScanner);
            if (!Directory.Exists(dir))
                throw new ApplicationException(SMsgScannerNotInstalled);
            string[] pages = Directory.GetFiles(dir).Where(wanted).OrderBy(page => page, StringComparer.Ordinal).ToArray();
            if (pages.Length == 0)
                throw new ApplicationException(SMsgNoImages);
            ImageInterface = string.Join(";", pages.Select(page => Path.GetFileName(page) + ":" + Convert.ToBase64String(File.ReadAllBytes(page))));
        }
    }
}
