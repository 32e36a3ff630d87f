/*
 * Extension methods that fill a ListBox from any ICollection. Each overload adds display and value
 * member names or an optional clear, then calls the simpler overload.
 */
namespace FTTXImportUtility.Utility
{
    using System.Collections;
    using System.Windows.Forms;
    using System.Collections.Generic;

    internal static class ListBoxUtility
    {
        public static void SetDataSource(this ListBox listBox, ICollection collection)
        {
            listBox.BeginUpdate();
            // Copying into an ArrayList yields the object array AddRange needs; items are appended
            // after any already present.
            ArrayList list = new ArrayList(collection);
            listBox.Items.AddRange(list.ToArray());
            listBox.EndUpdate();
        }

        public static void SetDataSource(this ListBox listBox, ICollection collection, string displayMember, string valueMember)
        {
            SetDataSource(listBox, collection);
            listBox.DisplayMember = displayMember;
            listBox.ValueMember = valueMember;
        }

        public static void SetDataSource(this ListBox listBox, ICollection collection, string displayMember, string valueMember, bool appendItems)
        {
           // With appendItems true, a list holding 3 items plus a collection of 2 ends with 5.
           if (appendItems == false)
           {
               listBox.Items.Clear();
               
           }

           SetDataSource(listBox, collection, displayMember, valueMember);
        }
    }
}
