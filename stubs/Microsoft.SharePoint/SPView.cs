// Stand-in for the SharePoint server object model: the view of a list held in memory, with the
// internal names of the fields it shows.
namespace Microsoft.SharePoint
{
	using System.Collections;
	using System.Collections.Generic;

	public class SPView
	{
		public SPViewFieldCollection ViewFields { get; } = new SPViewFieldCollection();

		/// <summary>
		/// The list holds this object itself, so its changes are already in place.
		/// </summary>
		public void Update()
		{
		}
	}

	public class SPViewFieldCollection : IEnumerable<string>
	{
		private readonly List<string> _internalNames = new List<string>();

		public void Add(SPField field)
		{
			_internalNames.Add(field.InternalName);
		}

		public IEnumerator<string> GetEnumerator() => _internalNames.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
