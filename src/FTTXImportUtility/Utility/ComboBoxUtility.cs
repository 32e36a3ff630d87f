using System.Collections;
using System.Windows.Forms;


namespace FTTXImportUtility.Utility
{
	/// <summary>
	/// ComboBox helper.
	/// </summary>
	static class ComboBoxUtility
	{
		/// <summary>
		/// Set the data source through collection
		/// </summary>
		public static void SetDataSource(this ComboBox comboBox, ICollection collection)
		{

			// Begin initialization.
			comboBox.BeginUpdate();

			// Copying into an ArrayList turns any ICollection into an array for AddRange.
			ArrayList al = new ArrayList(collection);
			comboBox.Items.AddRange(al.ToArray());

			// Finalize data load.
			comboBox.EndUpdate();
		}

		/// <summary>
		/// Set the data source through collection
		/// </summary>
		public static void SetDataSource(this ComboBox comboBox, ICollection collection, string displayMember, string valueMember)
		{
			// Set internal data source.
			SetDataSource(comboBox, collection);

			// These members are set after the items are added, and they only change how the items
			// already added are shown.
			comboBox.DisplayMember = displayMember;
			comboBox.ValueMember = valueMember;
		}

		/// <summary>
		/// Set the data source through collection and decide whether the collection is appended to pre-existing items or not.
		/// </summary>
		public static void SetDataSource(this ComboBox comboBox, ICollection collection, string displayMember, string valueMember, bool appendItems)
		{
			// optionally cleared
			if (!appendItems)
			{
				// Without clearing, repeated calls add the items again.
				comboBox.Items.Clear();
			}
			// Set internal data source.
			SetDataSource(comboBox, collection);

			comboBox.DisplayMember = displayMember;
			comboBox.ValueMember = valueMember;
		}
	}
}
