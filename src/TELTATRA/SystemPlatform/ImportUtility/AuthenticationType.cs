/*
 * Enumerates three authentication choices, None, Galaxy and OS, valued 0 to 2.
 */
namespace TELTATRA.SystemPlatform.ImportUtility;

internal enum AuthenticationType
{
    None,
    Galaxy,
    OS
}
