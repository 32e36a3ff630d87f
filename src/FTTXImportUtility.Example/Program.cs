using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SharePoint;

namespace FTTXImportUtility.Example
{
	/// <summary>
	/// The library's example: it does the host's part, building a source and a target list,
	/// showing FormMap with them and printing the mappings chosen.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("Usage: FTTXImportUtility.Example.exe <source list file> <target list file>");
				return 2;
			}

			var sourceList = LoadList(args[0]);
			var targetList = LoadList(args[1]);
			using (var form = new FormMap(sourceList, targetList))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return 1;

				Console.WriteLine("Mappings:");
				foreach (DictionaryEntry mapping in form.RoadMap)
					Console.WriteLine("  " + mapping.Value);
			}

			Console.WriteLine("Fields of " + targetList.Title + ":");
			foreach (SPField field in targetList.Fields)
				Console.WriteLine("  {0} ({1}) {2}{3}", field.Title, field.InternalName, field.TypeAsString, field.ReadOnlyField ? " read-only" : "");
			return 0;
		}

		/// <summary>
		/// Reads a list from a text file: the first line is the list's title, then one field a line:
		/// title, internal name, type, and an optional "readonly" mark, separated by commas.
		/// </summary>
		public static SPList LoadList(string path)
		{
			var lines = File.ReadAllLines(path).Where(line => line.Trim().Length > 0).ToArray();
			var list = new SPList(lines[0].Trim());
			foreach (var line in lines.Skip(1))
			{
				var parts = line.Split(',').Select(part => part.Trim()).ToArray();
				var field = list.Fields.CreateNewField(parts[2], parts[0]);
				field.InternalName = parts[1];
				field.ReadOnlyField = parts.Length > 3 && parts[3] == "readonly";
				list.Fields.Add(field);
			}
			return list;
		}
	}
}
