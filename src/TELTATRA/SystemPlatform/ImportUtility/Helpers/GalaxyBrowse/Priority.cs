/*
 * Three priority levels whose numeric values are spaced 100 apart.
 */
namespace TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse;

public enum Priority
{
    /// <summary>
    /// Implicitly 0.
    /// </summary>
    High,
    Medium = 100,
    Low = 200
}
