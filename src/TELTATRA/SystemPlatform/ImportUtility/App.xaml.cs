namespace TELTATRA.SystemPlatform.ImportUtility;

/// <summary>
/// Starts the import wizard with its main window.
/// </summary>
public partial class App
{
}
