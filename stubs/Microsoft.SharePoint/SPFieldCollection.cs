// Stand-in for the SharePoint server object model: the fields of a list held in memory.
namespace Microsoft.SharePoint
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	public class SPFieldCollection : ICollection
	{
		private readonly List<SPField> _fields = new List<SPField>();

		public int Count => _fields.Count;

		public SPField this[string title] =>
			_fields.FirstOrDefault(f => f.Title == title)
			?? throw new ArgumentException("No field has the title " + title, nameof(title));

		/// <summary>
		/// True when a field has this title or this internal name.
		/// </summary>
		public bool ContainsField(string name)
		{
			return _fields.Any(f => f.Title == name || f.InternalName == name);
		}

		/// <summary>
		/// Makes a field of the given type that belongs to no list until it is added.
		/// </summary>
		public SPField CreateNewField(string typeName, string displayName)
		{
			return typeName == "Lookup" ? new SPFieldLookup(displayName) : new SPField(typeName, displayName);
		}

		/// <summary>
		/// Adds the field under its internal name, or one made from its title, numbered where that
		/// name is taken, and returns the name given.
		/// </summary>
		public string Add(SPField field)
		{
			var name = new StringBuilder();
			foreach (var c in field.InternalName ?? field.Title)
			{
				if (char.IsLetterOrDigit(c) || c == '_')
					name.Append(c);
			}
			if (name.Length == 0)
				name.Append("Field");
			var internalName = name.ToString();
			for (var i = 1; _fields.Any(f => f.InternalName == internalName); i++)
				internalName = name.ToString() + i;

			field.InternalName = internalName;
			_fields.Add(field);
			return internalName;
		}

		public SPField GetFieldByInternalName(string internalName)
		{
			return _fields.FirstOrDefault(f => f.InternalName == internalName)
				?? throw new ArgumentException("No field has the internal name " + internalName, nameof(internalName));
		}

		public IEnumerator GetEnumerator() => _fields.GetEnumerator();

		public void CopyTo(Array array, int index) => ((ICollection)_fields).CopyTo(array, index);

		public object SyncRoot => ((ICollection)_fields).SyncRoot;

		public bool IsSynchronized => false;
	}
}
