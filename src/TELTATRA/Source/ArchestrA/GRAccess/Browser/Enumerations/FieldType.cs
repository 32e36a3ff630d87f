/*
 * Classifies fields as analog, discrete or extension, numbered 0 to 3, defaulting to Unspecified.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations
{
    public enum FieldType
    {
        Unspecified,
        Analog,
        Discrete,
        Extension
    }
}
