using Microsoft.SharePoint;
using System.Collections;

namespace FTTXImportUtility.Utility
{
	internal class AlgorithmDefaultUtility
	{
		/// <summary>
		/// Return default road map by matching the writable target fields with source fields of the same title.
		/// </summary>
		/// <param name="listTarget">Target list</param>
		/// <param name="listSource">Source list</param>
		/// <returns></returns>
		public static Hashtable GetDefaultRoadMap(SPList listTarget, SPList listSource)
		{
			Hashtable oRoadMap = new Hashtable();
			// Read-only target fields are skipped, so computed or system columns are never
			// written.
			foreach (SPField field in listTarget.Fields)
			{
				if (!field.ReadOnlyField)
				{
					// Matches the target title against the source fields; the first source field
					// found by that title is used.
					if (listSource.Fields.ContainsField(field.Title))
					{
						var fieldSource = listSource.Fields[field.Title];
						oRoadMap[field.Id] = ConstructItemTag(fieldSource, field);
					}				
				}
			}
			return oRoadMap;
		}

		/// <summary>
		/// Builds the display text, for example "Title (Title) -&gt; Name (Name)", from both titles
		/// and internal names.
		/// </summary>
		public static ItemTag ConstructItemTag(SPField sourceField, SPField targetField, bool extractTextOnlyFromLookUp = false)
		{
			var message = "{0} ({1}) -> {2} ({3})";
			var messageText = string.Format(message
				, sourceField.Title, sourceField.InternalName
				, targetField.Title, targetField.InternalName);
			return new ItemTag() { Text = messageText, TargetField = targetField, SourceField = sourceField, ExtractTextOnlyFromLookUp = extractTextOnlyFromLookUp };
		}
	}
}
