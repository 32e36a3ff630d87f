/*
 * Base for the tags the import writes: a tag name, an item name, an area and a description, with
 * the priority left to subclasses. Tagname starts equal to Itemname and may later be replaced by a
 * unique name.
 */
using TELTATRA.Source.ArchestrA.GRAccess.Browser;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse
{
    public abstract class Tag
    {
        private const string DEFAULT_AREA = "Unassigned Area";

        public string Tagname { get; set; }
        public string Itemname { get; set; }
        public abstract int Priority { get; }
        public string Area { get; set; }
        public string Description { get; set; }

        protected Tag(GalaxyObject galaxyObject)
        {
            Tagname = Itemname = galaxyObject.Tagname;
            Area = GetArea(galaxyObject);
            Description = galaxyObject.Description;
        }

        protected Tag()
        {
            // For subclasses leveraging this as a base class without declaring a constructor
        }

        /// <summary>
        /// A null, empty or whitespace-only area falls back to the default area name.
        /// </summary>
        protected static string GetArea(GalaxyObject galaxyObject)
        {
            if (!string.IsNullOrWhiteSpace(galaxyObject.Area))
            {
                return galaxyObject.Area;
            }

            return DEFAULT_AREA;
        }
    }
}
