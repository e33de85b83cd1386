/*
 * Data contract for the eighteen message texts a client sends to SetMessage, which SysMsgStore
 * then copies onto the scan control. Each member is serialized under its own property name, and a
 * default instance holds empty strings throughout.
 */
using System;
using System.Runtime.Serialization;

namespace ScannerAgentWcfLib
{
    [DataContract]
    public class SystemMessage
    {
        [DataMember]
        public String SMsgImageSubsystem { get; set; }
        [DataMember]
        public String SMsgMissingCodec { get; set; }
        [DataMember]
        public String SMsgInvalidTiff { get; set; }
        [DataMember]
        public String SMsgNoImages { get; set; }
        [DataMember]
        public String SMsgInitalizeScanner { get; set; }
        [DataMember]
        public String SMsgScannerNotInstalled { get; set; }
        [DataMember]
        public String SMsgTwainSession { get; set; }
        [DataMember]
        public String SMsgScannerNotReady { get; set; }
        [DataMember]
        public String SMsgLoadChecks { get; set; }
        [DataMember]
        public String SMsgScannerStatus { get; set; }
        [DataMember]
        public String SMsgInvalidImage { get; set; }
        [DataMember]
        public String SMsgInvalidOrientation { get; set; }
        [DataMember]
        public String SMsgInvalidCheckSmall { get; set; }
        [DataMember]
        public String SMsgInvalidCheckLarge { get; set; }
        [DataMember]
        public String SMsgError { get; set; }
        [DataMember]
        public String SMsgWarning { get; set; }
        [DataMember]
        public String SMsgInformation { get; set; }
        [DataMember]
        public String SMsgSkipping { get; set; }
        /// <summary>
        /// Starts every member as an empty string so a new instance has no null texts. WCF's data
        /// contract serializers do not run this constructor, so members missing from a request
        /// arrive as null, which is why SetMsgs applies ?? string.Empty.
        /// </summary>
        public SystemMessage()
        {
            SMsgImageSubsystem = string.Empty;
            SMsgMissingCodec = string.Empty;
            SMsgInvalidTiff = string.Empty;
            SMsgNoImages = string.Empty;
            SMsgInitalizeScanner = string.Empty;

            SMsgScannerNotInstalled = string.Empty;
            SMsgTwainSession = string.Empty;
            SMsgScannerNotReady = string.Empty;
            SMsgLoadChecks = string.Empty;

            SMsgScannerStatus = string.Empty;
            SMsgInvalidImage = string.Empty;
            SMsgInvalidOrientation = string.Empty;
            SMsgInvalidCheckSmall = string.Empty;

            SMsgInvalidCheckLarge = string.Empty;
            SMsgError = string.Empty;
            SMsgWarning = string.Empty;
            SMsgInformation = string.Empty;
            SMsgSkipping = string.Empty;
        }
    }
}
