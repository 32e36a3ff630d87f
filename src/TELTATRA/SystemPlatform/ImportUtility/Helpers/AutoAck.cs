/*
 * Three AutoAck settings valued 0 to 2; None is the default.
 */
namespace TELTATRA.SystemPlatform.ImportUtility.Helpers;

public enum AutoAck
{
    None,
    OnNormal,
    OnAlarm
}
