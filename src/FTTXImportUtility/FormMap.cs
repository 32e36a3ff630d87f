/*
 * Lets the user pair fields of a source list with fields of a target list and keeps the pairs in
 * RoadMap, keyed by target field Id, while listBoxRoadMap shows the same ItemTag pairs. When the
 * form is shown, FillLists loads both lists' fields. Pairs come from the two selected fields, from
 * a new target column copied from the selected source field, or from the title-matching default,
 * and each of these paths refreshes the count label. SourceList and TargetList must be set before
 * the form is shown, since FillLists and the buttons read them.
 */
using FTTXImportUtility.Utility;
using Microsoft.SharePoint;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace FTTXImportUtility
{
	/// <summary>
	/// The source desired by the user to be imported will be mapped to new target list.
	/// </summary>
	public partial class FormMap : Form
	{
		/// <summary>
		/// Starts as a fresh object so that the first field hovered never equals it and always gets
		/// its tooltip.
		/// </summary>
		private object _last = new object();

		public FormMap()
		{
			InitializeComponent();

			// Must follow InitializeComponent: the RoadMap setter writes labelResult, which shows
			// "Result: 0 mappings" from here on.
			RoadMap = new Hashtable();

			listBoxRoadMap.ValueMember = "Object";
			listBoxRoadMap.DisplayMember = "Text";
		}

		public FormMap(SPList sourceList, SPList targetList) : this()
		{
			SourceList = sourceList;
			TargetList = targetList;
		}

		private void buttonAddMap_Click(object sender, EventArgs e)
		{
			if (listBoxSource.SelectedItem == null || listBoxTarget.SelectedItem == null)
			{
				FormUtility.ShowMessageInformation(this, "Select map first", "Attention");
				return;
			}
			// Counts entries in the list box, not RoadMap keys; a target with 20 fields allows at
			// most 20 entries, even if some repeat a target.
			if (listBoxRoadMap.Items.Count >= _targetList.Fields.Count)
			{
				FormUtility.ShowMessageInformation(this, "Cannot add more than in target list columns", "Attention");
				return;
			}
			AddMap();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			if (listBoxRoadMap.SelectedItem == null)
			{
				FormUtility.ShowMessageInformation(this, "Select first item which to delete");
				return;
			}
			// RoadMap is keyed by target field Id, so removing by that Id drops the pair the
			// selected entry shows; a pair still listed for the same target takes its place.
			RoadMap.Remove((listBoxRoadMap.SelectedItem as ItemTag).TargetField.Id);
			listBoxRoadMap.Items.Remove(listBoxRoadMap.SelectedItem);
			foreach (ItemTag item in listBoxRoadMap.Items)
				RoadMap[item.TargetField.Id] = item;
			this.SetMappingCount(listBoxRoadMap.Items.Count);
		}

		private void FormMap_Shown(object sender, EventArgs e)
		{
			// Refresh paints the form before FillLists loads the fields on the UI thread.
			Cursor = Cursors.WaitCursor;			
			Refresh();
			FillLists();
			Cursor = Cursors.Default;
		}

		private void buttonRemoveAll_Click(object sender, EventArgs e)
		{
			ClearMappings();
		}

		private void ClearMappings()
		{
			listBoxRoadMap.Items.Clear();
			RoadMap.Clear();
			this.SetMappingCount(0);
		}

		private void buttonDefault_Click(object sender, EventArgs e)
		{
			// Goes through the RoadMap setter so the count label updates; rebuilding the list box
			// drops any manual pairs, and the entries appear in Hashtable key order.
			RoadMap = AlgorithmDefaultUtility.GetDefaultRoadMap(_targetList, _sourceList);
			listBoxRoadMap.Items.Clear();
			foreach (var targetId in RoadMap.Keys)
			{
				listBoxRoadMap.Items.Add(RoadMap[targetId]);
			}
		}

		private void buttonNewColumn_Click(object sender, EventArgs e)
		{
			if (listBoxSource.SelectedItem == null)
			{
				FormUtility.ShowMessageInformation(this, "Select first source column!");
				return;
			}

			var sourceObj = listBoxSource.SelectedItem as SPField;
			// The new column is created from the source Title, so the internal name it gets may
			// differ; that is why the name returned by Add is used to fetch the field again.
			if (TargetList.Fields.ContainsField(sourceObj.InternalName))
			{
				FormUtility.ShowMessageInformation(this, "There is column with specific name " + sourceObj.InternalName);
				return;
			}

			try
			{
				var destField = TargetList.Fields.CreateNewField(sourceObj.TypeAsString, sourceObj.Title);
				var newInternalName = TargetList.Fields.Add(destField);
				destField = TargetList.Fields.GetFieldByInternalName(newInternalName);
				destField.ShowInViewForms = true;
				// Update commits ShowInViewForms on the field fetched from the list.
				destField.Update();
				var view = TargetList.DefaultView;
				if (view != null)
				{
					var viewFields = view.ViewFields;
					if (viewFields != null)
					{
						viewFields.Add(destField);
						view.Update();
					}
				}
				// Selecting the new field lets AddMap pair it with the source field that is still
				// selected.
				this.listBoxTarget.Items.Add(destField);
				this.listBoxTarget.SelectedItem = destField;
				this.listBoxTarget.TopIndex = this.listBoxTarget.SelectedIndex;
				this.AddMap();
			}
			catch (Exception ex)
			{
				FormUtility.ShowMessageError(this, ex.Message);
			}

		}

		private void listBox_MouseMove(object sender, MouseEventArgs e)
		{
			ListBox source = sender as ListBox;
			Point point = new Point(e.X, e.Y);
			// IndexFromPoint returns -1 when the pointer is over no item.
			int hoverIndex = source.IndexFromPoint(point);
			if (hoverIndex > -1)
			{
				var item = source.Items[hoverIndex] as SPField;
				var tooltipText = item.InternalName;
				// Resets the tooltip only when the hovered field changes, not on every mouse move.
				if (_last != null && !_last.Equals(item))
				{
					toolTip1.SetToolTip(source, tooltipText);
					_last = item;
				}
			}
		}

		private void AddMap()
		{
			var sourceField = listBoxSource.SelectedItem as SPField;
			var targetField = listBoxTarget.SelectedItem as SPField;
			ItemTag itemTag = null;
			if (sourceField is SPFieldLookup)
			{
				var message = "Source field {0}({1}) is SPFieldLookup. Do You want extract only text data from it.";
				DialogResult isSelectedToExtractText = FormUtility.ShowMessageRequest(this, string.Format(message, sourceField.Title, sourceField.InternalName));
				// Only a Yes answer sets ExtractTextOnlyFromLookUp; any other answer leaves it
				// false.
				if (isSelectedToExtractText == DialogResult.Yes)
				{
					itemTag = AlgorithmDefaultUtility.ConstructItemTag(sourceField, targetField, true);
				}
				else
				{
					itemTag = AlgorithmDefaultUtility.ConstructItemTag(sourceField, targetField);
				}
			}
			else
			{
				itemTag = AlgorithmDefaultUtility.ConstructItemTag(sourceField, targetField);
			}
			listBoxRoadMap.Items.Add(itemTag);
			// The indexer replaces an earlier pair for the same target in RoadMap, while the list
			// box keeps both entries.
			RoadMap[targetField.Id] = itemTag;
			this.SetMappingCount(listBoxRoadMap.Items.Count);
		}

		private void FillLists()
		{
			// Each call reloads the box from the current list's Fields, showing Title with ID as
			// the value.
			ListBoxUtility.SetDataSource(listBoxSource, SourceList.Fields, "Title", "ID", false);
			listBoxSource.Update();

			ListBoxUtility.SetDataSource(listBoxTarget, TargetList.Fields, "Title", "ID", false);
			listBoxTarget.Update();

		}

		/// <summary>
		/// Clears the displayed pairs and RoadMap, since they map the fields of the old lists.
		/// </summary>
		public void SetSources(SPList sourceList, SPList targetList)
		{
			SourceList = sourceList;
			TargetList = targetList;
			ClearMappings();
			FillLists();
		}

		/// <summary>
		/// The private setter lets only this form replace the table, and every replacement updates
		/// the count label.
		/// </summary>
		public Hashtable RoadMap { get { return _roadMap; } private set { _roadMap = value; this.SetMappingCount(_roadMap.Count); } }

		private void SetMappingCount(int count)
		{
			labelResult.Text = string.Format("Result: {0} mappings", count);
		}

		public SPList TargetList
		{
			get
			{
				return _targetList;
			}
			set
			{
				_targetList = value;
				// Reads value.Title, so the list passed in must not be null.
				labelTargetTitle.Text = string.Format("Target:{0}", value.Title);
			}
		}

		public SPList SourceList
		{ 
			get 
			{ 
				return _sourceList; 
			} 
			set 
			{ 
				_sourceList = value;
				labelSourceTitle.Text = string.Format("Source:{0}", value.Title);
			} 
		}
		private Hashtable _roadMap;

	}
}
