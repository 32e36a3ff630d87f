// Stand-in for the SharePoint server object model, which needs a SharePoint server: a list held in
// memory, with its fields and its default view.
namespace Microsoft.SharePoint
{
	public class SPList
	{
		public SPList(string title)
		{
			Title = title;
			Fields = new SPFieldCollection();
			DefaultView = new SPView();
		}

		public string Title { get; set; }

		public SPFieldCollection Fields { get; private set; }

		public SPView DefaultView { get; private set; }
	}
}
