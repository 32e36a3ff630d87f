// Stand-in for the SharePoint server object model: a column of a list held in memory.
namespace Microsoft.SharePoint
{
	using System;

	public class SPField
	{
		public SPField(string typeAsString, string title)
		{
			TypeAsString = typeAsString;
			Title = title;
		}

		public Guid Id { get; } = Guid.NewGuid();

		public string Title { get; set; }

		/// <summary>
		/// A field without an internal name gets one from its title when it is added to a list.
		/// </summary>
		public string InternalName { get; set; }

		public string TypeAsString { get; private set; }

		public bool ReadOnlyField { get; set; }

		public bool ShowInViewForms { get; set; }

		/// <summary>
		/// The list holds this object itself, so its changes are already in place.
		/// </summary>
		public void Update()
		{
		}
	}

	public class SPFieldLookup : SPField
	{
		public SPFieldLookup(string title) : base("Lookup", title)
		{
		}
	}
}
