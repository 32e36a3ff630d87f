using System;

namespace FTTXImportUtility
{
	/// <summary>
	///  delegate for a remove click
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void OnRemoveClick(object sender, EventArgs e);
}
