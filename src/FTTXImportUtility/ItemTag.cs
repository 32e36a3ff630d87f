using Microsoft.SharePoint;

namespace FTTXImportUtility
{
	/// <summary>
	/// This design-time items instances are used to bound data in the target list fields, 
	/// in the source fields and in the spread sheet for mapping the new data.
	/// </summary>
	internal class ItemTag
	{
		/// <summary>
		/// ListBox shows this text for each mapping.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}

		internal SPField TargetField { get; set; }

		internal SPField SourceField { get; set; }

		internal string Text { get; set; }

		/// <summary>
		/// True only if the source is SPFieldLookup and only its text data is to be imported.
		/// </summary>
		internal bool ExtractTextOnlyFromLookUp { get; set; } 
	}
}
