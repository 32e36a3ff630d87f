/*
 * Holds the plain descriptive strings of a galaxy object, all settable, and formats them for
 * display. GalaxyObject adds alarms and fields on top.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser
{
    [System.Serializable]
    public class LightGalaxyObject
    {
        public string Tagname { get; set; }

        public string Description { get; set; }

        public string Area { get; set; }

        public string BasedOn { get; set; }

        public string DerivedFrom { get; set; }

        public string Host { get; set; }

        /// <summary>
        /// Description is left out of the text, and null properties print as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Tagname: {0} Area: {1} BasedOn: {2} DerivedFrom: {3} Host: {4}",
                Tagname, Area, BasedOn, DerivedFrom, Host);
        }
    }
}
