/*
 * Reads and writes the alarm configuration database through the Jet OLE DB provider. Each call
 * opens a new connection to the file given at construction. The helper lists groups and the access
 * names of the source type its query selects, checks the stored version, adds a missing group,
 * collects item names already imported and inserts a batch of tags. InsertTagnames first settles
 * unique tag names, then loads the Tagname, Digital (Bitpick) and Analog tables in full. It adds
 * one Tagname row plus one assignment row per tag and writes the new rows back through adapters
 * with generated insert commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers
{
    internal class MDBHelper
    {
        private readonly string _filePath;

        public MDBHelper(string path)
        {
            _filePath = path;
        }

        /// <summary>
        /// Fill opens and closes the connection itself, so no Open call is needed. When the table
        /// has no rows, an empty list comes back.
        /// </summary>
        public IEnumerable<string> FetchGroups()
        {
            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                var adapter = new OleDbDataAdapter("SELECT szGroupName FROM [Group]", connection);
                var table = new DataTable();

                if (adapter.Fill(table) > 0)
                {
                    // Cells are turned into text with ToString, so a null cell becomes an empty
                    // string.
                    return table.Rows.Cast<DataRow>().Select(row => row.ItemArray[0].ToString()).ToList();
                }
            }

            return new List<string>();
        }

        public bool IsValidMDBVersion()
        {
            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                connection.Open();
                var command = new OleDbCommand("SELECT szVersion from Version", connection);
                // This using has no braces, so it covers the loop. Returning from inside the loop
                // disposes the reader and then the connection.
                using (var reader = command.ExecuteReader())

                    while (reader != null && reader.Read())
                    {
                        Version version;
                        // Only the first row decides. For example, "7.13" and "7.13.1" pass, while
                        // "7.2" fails because its minor part 2 is below 13. A value that does not
                        // parse, or an empty table, gives false.
                        return Version.TryParse(reader[0].ToString(), out version) && version >= new Version(7, 13);
                    }
            }
            return false;
        }

        /// <summary>
        /// The first access name from GetAccessNames, or null when it returns none.
        /// </summary>
        public string GetAccessName()
        {
            return GetAccessNames().FirstOrDefault();
        }

        /// <summary>
        /// Skips a group that already exists, so calling twice with the same name adds only one
        /// row. The group name also fills the site ID sound column, the item name is a single space
        /// and the other columns get fixed defaults.
        /// </summary>
        public void InsertGroup(string groupName, string accessName)
        {
            if (GroupExists(groupName))
            {
                return;
            }

            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                connection.Open();
                // OLE DB binds the ? placeholders by position, not by name, so the three
                // parameters must stay in placeholder order: group name, sound, access name.
                var command = new OleDbCommand(
                    "Insert into [Group] (szGroupName, bEnableSound, bEnableHistory, bEnablePrinter, bEnableDiskLogging,sPopUpStyle, szSiteIDSound, lLocalSoundRepeat, bLocalSoundRepeatSecs, lFirstPhoneDelay, bFirstPhoneSecs, lFirstPageDelay, bFirstPageSecs, lLastPhoneDelay, bLastPhoneSecs, lLastPageDelay, bLastPageSecs, `szAccess Name`, szItemName, bEnableAlarmModem, bEnableIP) VALUES (?, true, true, false, true, 0, ?, 0, false,0, false, 0, false, 0, false, 0, false, ?, ' ', 0, 0)",
                    connection)
                {
                    Parameters =
                    {
                        new OleDbParameter("szGroupName", groupName),
                        new OleDbParameter("szSiteIDSound", groupName),
                        new OleDbParameter("`szAccess Name`", accessName)
                    }
                };
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Item names assigned to any access name of the selected source type, analog ones first
        /// and then digital. An item listed in both tables, or under several access names, appears
        /// more than once.
        /// </summary>
        public List<string> GetExistingArchestrATags()
        {
            var sources = GetAccessNames();
            var existing = GetExistingTagsFromTable(sources, "Analog");
            existing.AddRange(GetExistingTagsFromTable(sources, "Digital (Bitpick)"));

            return existing;
        }

        /// <summary>
        /// Everything runs on one open connection. Tag names are settled before the tables are
        /// loaded because GetTagname queries the stored Tagname rows, and new rows exist only in
        /// the DataTables until UpdateTable. Every tag's Tagname is overwritten here, and every tag
        /// that is not an AnalogTag is written as digital.
        /// </summary>
        public void InsertTagnames(List<Tag> galaxyTags, string group, AutoAck autoAck, string accessName)
        {
            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                connection.Open();

                DataTable tagnames;
                DataTable digitalAssignments;
                DataTable analogAssignments;
                OleDbDataAdapter tagnameAdapter;
                OleDbDataAdapter digitalAssignmentAdapter;
                OleDbDataAdapter analogAssignmentAdapter;

                // Unique names are taken before any new rows are added, so every lookup checks the
                // stored rows and the names already given to earlier tags of this batch.
                var batchTagnames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var tag in galaxyTags)
                {
                    // First get a tagname for the item.  If the new tagname based on the itemname already exist,
                    // add a (n) to the itemname to generate a unique tagname.
                    // It has to be done first since the item might of already been added since tagnames can
                    // be assigned to both analog and digital.  That needs to be checked first
                    tag.Tagname = GetTagname(tag.Itemname, connection, batchTagnames);
                    batchTagnames.Add(tag.Tagname);
                }

                // Each table is read in full, so its schema drives NewRow and the command builder.
                // Rows loaded by Fill stay Unchanged and are not sent back; only rows added below
                // are inserted.
                InitializeData("Tagname", connection, out tagnameAdapter, out tagnames);
                InitializeData("Digital (Bitpick)", connection, out digitalAssignmentAdapter, out digitalAssignments);
                InitializeData("Analog", connection, out analogAssignmentAdapter, out analogAssignments);

                foreach (var tag in galaxyTags)
                {
                    // Each tag gets one row in the Tagname table and one row in exactly one
                    // assignment table.
                    tagnames.Rows.Add(BuildTagnameRow(tagnames, tag, group, autoAck));

                    if (tag is AnalogTag)
                    {
                        analogAssignments.Rows.Add(GetAnalogRow(accessName, analogAssignments, tag as AnalogTag));
                    }
                    else
                    {
                        digitalAssignments.Rows.Add(GetDigitalRow(accessName, digitalAssignments, tag as DigitalTag));
                    }
                }

                // Updates run only for tables that received rows, so an empty list writes nothing.
                // Tagname rows are written first, then the digital and analog assignment rows that
                // name them.
                if (galaxyTags.Any())
                {
                    UpdateTable(tagnameAdapter, tagnames);
                }

                if (galaxyTags.OfType<DigitalTag>().Any())
                {
                    UpdateTable(digitalAssignmentAdapter, digitalAssignments);
                }

                if (galaxyTags.OfType<AnalogTag>().Any())
                {
                    UpdateTable(analogAssignmentAdapter, analogAssignments);
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Adds a counter suffix until the name is free. For example, if "Pump.PV" and "Pump.PV -
        /// (1)" already exist, the result is "Pump.PV - (2)". The suffix is always built from the
        /// original item name, never stacked. A name in batchTagnames is taken too; that set
        /// compares without case, like the database's own text comparison.
        /// </summary>
        private static string GetTagname(string itemname, OleDbConnection connection, HashSet<string> batchTagnames)
        {
            var tagname = itemname;
            var count = 0;
            // Each pass costs one COUNT query. The loop ends at the first counter free both in the
            // table and in this batch.
            while (TagExists(tagname, connection) || batchTagnames.Contains(tagname))
            {
                count++;
                tagname = string.Format("{0} - ({1})", itemname, count);
            }

            return tagname;
        }

        /// <summary>
        /// Returns an empty list when no source of the selected type exists.
        /// </summary>
        private List<string> GetAccessNames()
        {
            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                var table = new DataTable();
                var adapter =
                    new OleDbDataAdapter(
                        "SELECT [szAccess Name] FROM [Source Types] WHERE [szSource TYPE] = \"ArchestrA Direct Connect\"",
                        connection);

                if (adapter.Fill(table) > 0)
                {
                    return table.Rows.Cast<DataRow>().Select(row => row.ItemArray[0].ToString()).ToList();
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// Opens its own connection, and the name match follows the database's own text comparison.
        /// The cast expects COUNT(*) to come back as an Int32.
        /// </summary>
        private bool GroupExists(string group)
        {
            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                connection.Open();

                var command = new OleDbCommand("SELECT COUNT(*) FROM [Group] WHERE [szGroupName] = ?", connection)
                {
                    Parameters =
                    {
                        new OleDbParameter("szGroupName", group)
                    }
                };

                return (int)command.ExecuteScalar() > 0;
            }
        }

        /// <summary>
        /// Runs on the caller's open connection, so GetTagname can call it repeatedly without
        /// reopening.
        /// </summary>
        private static bool TagExists(string tag, OleDbConnection connection)
        {
            var command = new OleDbCommand("SELECT COUNT(*) FROM [Tagname] WHERE [szTagname] = ?", connection)
            {
                Parameters =
                {
                    new OleDbParameter("szTagname", tag)
                }
            };

            return (int)command.ExecuteScalar() > 0;
        }

        /// <summary>
        /// The table name cannot be a parameter, so it is put into the query text in brackets,
        /// which Digital (Bitpick) needs for its space and parentheses. The access name is bound as
        /// a parameter. One query runs per source, and an empty sources list yields an empty list.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private List<string> GetExistingTagsFromTable(List<string> sources, string table)
        {
            var existing = new List<string>();
            using (var connection = new OleDbConnection(FilePathHelper.GetConnectionString(_filePath)))
            {
                foreach (var source in sources)
                {
                    var dataTable = new DataTable();
                    var adapter =
                        new OleDbDataAdapter(
                            string.Format("SELECT szItemName FROM [{0}] WHERE [szAccess Name] = ?", table), connection);
                    adapter.SelectCommand.Parameters.Add(new OleDbParameter("`szAccess Name`", source));

                    if (adapter.Fill(dataTable) > 0)
                    {
                        var rows = dataTable.Select();
                        existing.AddRange(rows.Select(row => row["szItemName"].ToString()));
                    }
                }
            }
            return existing;
        }

        /// <summary>
        /// Reads every row on the given open connection. The DataTable then carries the column
        /// schema for NewRow, and the adapter's select command can later feed the command builder.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private static void InitializeData(string tableName, OleDbConnection connection, out OleDbDataAdapter adapter,
            out DataTable table)
        {
            adapter = new OleDbDataAdapter();
            table = new DataTable(tableName);

            adapter.SelectCommand = new OleDbCommand(string.Format("SELECT * FROM [{0}]", tableName), connection);
            adapter.Fill(table);
        }

        /// <summary>
        /// The builder derives the insert command from the select command and brackets every name,
        /// which columns such as szAccess Name and the table Digital (Bitpick) need. Update sends
        /// only changed rows, here just the Added ones.
        /// </summary>
        private static void UpdateTable(OleDbDataAdapter adapter, DataTable table)
        {
            var cmdBuilder = new OleDbCommandBuilder(adapter)
            {
                QuotePrefix = "[",
                QuoteSuffix = "]"
            };

            adapter.InsertCommand = cmdBuilder.GetInsertCommand();
            adapter.Update(table);
        }

        private static DataRow GetDigitalRow(string accessName, DataTable table, DigitalTag digitalTag)
        {
            var digitalRow = table.NewRow();

            digitalRow["szTagname"] = digitalTag.Tagname;
            digitalRow["szAccess Name"] = accessName;
            // True only when GetTagname kept the item name as is, that is, when no counter suffix
            // was needed.
            digitalRow["bUseTagname"] = (digitalTag.Tagname == digitalTag.Itemname);
            digitalRow["szItemName"] = digitalTag.Itemname;
            digitalRow["bInitialValue"] = false;
            digitalRow["bAlarmEnabled"] = false;
            digitalRow["bAlarmOn"] = true;
            digitalRow["sPriority"] = digitalTag.Alarm.Priority;
            digitalRow["szOnSoundFile"] = "On";
            digitalRow["szOffSoundFile"] = "Off";
            digitalRow["szOnText"] = "On";
            digitalRow["szOffText"] = "Off";

            return digitalRow;
        }

        /// <summary>
        /// Only the four alarm enables, messages and priorities come from the tag, with HiHi, Hi,
        /// Lo and LoLo as alarms 1 to 4. Limits, raw and engineering ranges, deadband and units get
        /// fixed zero or empty values.
        /// </summary>
        private static DataRow GetAnalogRow(string accessName, DataTable table, AnalogTag analogTag)
        {
            var analogRow = table.NewRow();

            analogRow["szTagname"] = analogTag.Tagname;
            analogRow["szAccess Name"] = accessName;
            analogRow["bUseTagname"] = (analogTag.Tagname == analogTag.Itemname);
            analogRow["szItemName"] = analogTag.Itemname;
            analogRow["bScaling"] = 4;

            analogRow["szEngineeringUnits"] = string.Empty;

            analogRow["bAlarm1Enabled"] = analogTag.HiHi.IsAlarmed;
            analogRow["bAlarm2Enabled"] = analogTag.Hi.IsAlarmed;
            analogRow["bAlarm3Enabled"] = analogTag.Lo.IsAlarmed;
            analogRow["bAlarm4Enabled"] = analogTag.LoLo.IsAlarmed;

            // A null, empty or whitespace-only alarm message falls back to fixed wording for that
            // limit.
            analogRow["szAlarm1SoundFile"] = string.IsNullOrWhiteSpace(analogTag.HiHi.Message)
                ? "Above the Hi Hi limit"
                : analogTag.HiHi.Message;
            analogRow["szAlarm2SoundFile"] = string.IsNullOrWhiteSpace(analogTag.Hi.Message)
                ? "Above the High limit"
                : analogTag.Hi.Message;
            analogRow["szAlarm3SoundFile"] = string.IsNullOrWhiteSpace(analogTag.Lo.Message)
                ? "Below the Low limit"
                : analogTag.Lo.Message;
            analogRow["szAlarm4SoundFile"] = string.IsNullOrWhiteSpace(analogTag.LoLo.Message)
                ? "Below the Lo Lo limit"
                : analogTag.LoLo.Message;
            analogRow["szNowNormalSound"] = "In the normal range";
            analogRow["szEngineeringSound"] = string.Empty;

            analogRow["bAlarm1Priority"] = analogTag.HiHi.Priority;
            analogRow["bAlarm2Priority"] = analogTag.Hi.Priority;
            analogRow["bAlarm3Priority"] = analogTag.Lo.Priority;
            analogRow["bAlarm4Priority"] = analogTag.LoLo.Priority;

            analogRow["dwInitialValue"] = 0;
            analogRow["dwMinimumEU"] = 0;
            analogRow["dwMaximumEU"] = 0;
            analogRow["dwMinimumRaw"] = 0;
            analogRow["dwMaximumRaw"] = 0;
            analogRow["dwAlarm1Limit"] = 0;
            analogRow["dwAlarm2Limit"] = 0;
            analogRow["dwAlarm3Limit"] = 0;
            analogRow["dwAlarm4Limit"] = 0;
            analogRow["dwAlarmDeadband"] = 0;
            analogRow["dwMinimumChange"] = 0;
            analogRow["dwMaximumChange"] = 1;
            analogRow["bSigned"] = true;
            analogRow["sResolution"] = 32;
            analogRow["sDigits"] = 0;

            return analogRow;
        }

        /// <summary>
        /// Builds the tag's row in the Tagname table, where the description also fills the sound
        /// file column. AutoAck chooses the flags: OnAlarm sets bAnnounceOnly, OnNormal sets
        /// bAckOnReturn and any other value leaves both false.
        /// </summary>
        private static DataRow BuildTagnameRow(DataTable table, Tag tag, string groupName, AutoAck autoAck)
        {
            var row = table.NewRow();

            row["szTagname"] = tag.Tagname;
            row["szDescription"] = tag.Description;
            row["szGroupName"] = groupName;
            row["szSoundFile"] = tag.Description;

            row["bUseIsWas"] = false;
            row["bAnnounceOnly"] = (autoAck == AutoAck.OnAlarm);
            row["bAckOnReturn"] = (autoAck == AutoAck.OnNormal);

            // The type code separates analog tags from all others.
            row["nType"] = (tag is AnalogTag ? 128 : 163);
            row["bBypass"] = false;
            row["bChangable"] = false;

            return row;
        }
    }
}
