/*
 * Works out, once at type initialization, the version text shown to users. As a side effect it
 * also stores the raw BuildVersionNumber setting, which the service query strings use. Reading
 * either field runs GetVersionNumber first.
 */
using GalraNo.Mobile.D2d.CommanEntity.Enum;
using System;
using System.Configuration;
using System.Reflection;

namespace GalraNo.Mobile.D2d.CommanEntity.Helper
{
    public static class BuildVersion
    {
        public static string BuildVersionNumber ;

        public static readonly string VersionNumber = GetVersionNumber();

        private static string GetVersionNumber()
        {
            string versionNumber = string.Empty;
            try
            {
                BuildVersionNumber = ConfigurationManager.AppSettings["BuildVersionNumber"];
                versionNumber = "Version: "+ ConfigurationManager.AppSettings["BuildVersionNumber"] + ", Copyright © 2024";
                // Without the setting, the entry assembly's version is shown.
                if (string.IsNullOrEmpty(BuildVersionNumber))
                {
                    var buildNumber = Assembly.GetEntryAssembly().GetName().Version;
                    versionNumber = "Version: "+ Convert.ToString(buildNumber) + ", Copyright © 2024";
                }
                if (!string.IsNullOrEmpty(versionNumber) && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["Environmentkey"]))
                {
                    // A non-prod environment is appended, so key "qa" adds "(qa)". The comparison
                    // lowercases the setting.
                    if (ConfigurationManager.AppSettings["Environmentkey"].ToLower() != EnvironmentType.prod.ToString())
                    {
                        versionNumber = versionNumber + "(" + ConfigurationManager.AppSettings["Environmentkey"] + ")";
                    }
                }
                
            }
            catch (Exception)
            {
                throw;
            }

            return versionNumber;
        }
    }
}
