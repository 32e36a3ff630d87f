/*
 * Builds the Jet OLE DB connection string for a database file and finds the folder of
 * configuration files from an install path stored in the registry.
 */
using System;
using Microsoft.Win32;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers
{
    public class FilePathHelper
    {
        private const string REGISTRY_PATH = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Specter Instruments\WIN-911 V7";

        public static string GetConnectionString(string filePath)
        {
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}", filePath);
        }

        public static string GetConfigurationFilePath()
        {
            try
            {
                var installPath = Registry.GetValue(REGISTRY_PATH, "InstallPath", string.Empty).ToString();
                // A missing key makes GetValue return null, so ToString throws and the catch runs.
                // Both that case and an empty value fall back to the working directory.
                return installPath == string.Empty
                    ? Environment.CurrentDirectory
                    : string.Format(@"{0}Configuration Files", installPath);
            }
            catch (Exception)
            {
                return Environment.CurrentDirectory;
            }
        }
    }
}
