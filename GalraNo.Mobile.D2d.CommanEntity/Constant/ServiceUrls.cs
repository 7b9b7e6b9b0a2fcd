/*
 * Builds the service endpoints and the device-identifying query strings sent to them from config
 * settings, the host name, the Windows account and the build version. Static fields initialize in
 * textual order on first use. So Environment is read before the hosts that use it, and
 * ConfigEnvironment runs while D2DPackageBaseURL is being set.
 */
using GalraNo.Mobile.D2d.CommanEntity.Helper;
using System;
using System.Configuration;
using System.Net;
using System.Security.Principal;

namespace GalraNo.Mobile.D2d.CommanEntity.Constant
{
    public static class ServiceUrls
    {
        /// <summary>
        /// The host name is lowercased here. Its dots are kept and are removed only where a
        /// dot-free name is built.
        /// </summary>
        public static readonly string DesktopHostName = Dns.GetHostName().ToLower();
        public static readonly string WinCurrentUserName = WindowsIdentity.GetCurrent().Name.Replace(@"\", "").ToLower();
        /// <summary>
        /// If Environmentkey is missing this is null, string.Concat yields hosts such as
        /// "d2d-api-.corp.example", and ConfigEnvironment throws. Each host is taken from its own
        /// setting (D2DWebSocketBaseURL, D2DApiBaseURL, D2DPackageBaseURL) when that is present.
        /// </summary>
        public static readonly string Environment = ConfigurationManager.AppSettings["Environmentkey"];
        public static readonly string D2DWebSocketBaseURL = ConfigurationManager.AppSettings["D2DWebSocketBaseURL"] ?? string.Concat("wss://d2d-wss-",Environment, ".corp.example");
        public static readonly string D2DApiBaseURL = ConfigurationManager.AppSettings["D2DApiBaseURL"] ?? string.Concat("https://d2d-api-", Environment, ".corp.example/");

        /// <summary>
        /// The string ends with "&amp;hash=" so that a caller can append a hash. Reading
        /// BuildVersion.BuildVersionNumber first runs BuildVersion's initializer, which fills it
        /// from the BuildVersionNumber setting; without that setting the version part is empty.
        /// Host "pc01.lan" gives deviceID "pc01.lan_domainuser1" and deviceName
        /// "pc01lan_domainuser1".
        /// </summary>
        public static readonly string WebSocketPath =  "?deviceID=" + DesktopHostName + "_" + WinCurrentUserName
                                                        + "&deviceType=desktop&deviceName=" + DesktopHostName.Replace(".", "") + "_" + WinCurrentUserName
                                                        + "&deviceVersion=" + BuildVersion.BuildVersionNumber + "&hash=";
        public static readonly string GenerateOtpAPIPath = "generate-otp?"
                                                            + "desktopID=" + DesktopHostName + "_" + WinCurrentUserName
                                                            + "&desktopName=" + DesktopHostName.Replace(".", "") + "_" + WinCurrentUserName
                                                            + "&desktopVersion=" + BuildVersion.BuildVersionNumber;

        public static readonly string GetSecretKeyAPIPath= "validate-desktop?"
                                                            + "desktopID=" + DesktopHostName + "_" + WinCurrentUserName 
                                                            + "&desktopVersion=" + BuildVersion.BuildVersionNumber;
        /// <summary>
        /// Returns "-" plus the setting as written for any environment but prod, and empty for
        /// prod. The match ignores case, so "QA" gives "-QA" and "Prod" gives "".
        /// </summary>
        public static string ConfigEnvironment()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["Environmentkey"].ToLower() != GalraNo.Mobile.D2d.CommanEntity.Enum.EnvironmentType.prod.ToString())
            {
                 return "-" + System.Configuration.ConfigurationManager.AppSettings["Environmentkey"];
            }
            return string.Empty;
        }

        public static readonly string D2DPackageBaseURL = ConfigurationManager.AppSettings["D2DPackageBaseURL"] ?? string.Concat("https://d2d-package", ConfigEnvironment(), ".corp.example");
        /// <summary>
        /// Both installer URLs are built from D2DPackageBaseURL. A configured base that ends in "/"
        /// therefore gives a double slash before MSI-installer.
        /// </summary>
        public static readonly string S3BucketMsiInstallerFile = string.Concat(D2DPackageBaseURL, "/MSI-installer/", "GalraNoD2D.msi");
        public static readonly string S3BucketMsiInstallerVersionFile = string.Concat(D2DPackageBaseURL, "/MSI-installer/version.txt");
        public static readonly string LogAPIPath = "log";
        public static readonly string DesktopDisplayName = string.Concat("Device Name: " , DesktopHostName.Replace(".", "") , "_" , WinCurrentUserName);

    }
}
