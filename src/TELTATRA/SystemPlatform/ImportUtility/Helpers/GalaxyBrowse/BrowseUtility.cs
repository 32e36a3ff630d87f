using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using TELTATRA.Source.ArchestrA.GRAccess.Browser;
using Enumerations = TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse;

/// <summary>
///   Provides tools to fetch info from a given galaxy.
/// </summary>
internal class BrowseUtility
{
    /// <summary>
    ///   Galaxy browser object used to retrieve information from the galaxy.
    /// </summary>
    private readonly GalaxyBrowser _browser;

    public BrowseUtility()
    {
        _browser = new GalaxyBrowser();
    }

    /// <summary>
    ///   Gets a lightweight list of galaxies. List of galaxies currently only contains the name. Originally it also held the version until GRA broke it.
    /// </summary>
    public List<string> FetchAvailableGalaxies()
    {
        try
        {
            return _browser.GetGalaxies();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "An error was encountered while searching for galaxies.");

            // Callers always get a list, possibly empty, so they can bind or iterate without a
            // null check.
            return new List<string>(); // In the off chance that something wasn't found - this shouldn't return null.
        }
    }


    /// <summary>
    ///   Gets the list of tags with enabled alarms from the alarmed objects of the given galaxy.
    /// </summary>
    public List<Tag> FetchAvailableTags(CancellationToken cancellationToken, string galaxy, string user = "", string password = "")
    {
        var tags = new List<Tag>();

        try
        {
            // Only objects flagged as alarmed are visited; the token is also passed to the browser
            // so a long fetch can stop early.
            var objects = _browser.GetObjectInfos(galaxy, user, password, cancellationToken, null).Where(o => o.IsAlarmed);
            foreach (var o in objects)
            {
                // Cancelling keeps the tags gathered so far and returns them as a partial list
                // rather than throwing.
                if (cancellationToken.IsCancellationRequested) break;

                // A field becomes a tag only if at least one of its alarms is enabled; numeric
                // fields map to analog tags, every other type to digital.
                foreach (var field in o.Fields.Where(f => f.Alarms.Any(a => a.IsEnabled)))
                {
                    if (cancellationToken.IsCancellationRequested) break;

                    if (field.Type == Enumerations.FieldType.Analog)
                        tags.Add(new AnalogTag(o, field));
                    else
                        tags.Add(new DigitalTag(o, field));
                }

                // Objects without object-level alarms stop here, after their field tags were
                // already added.
                if (!o.Alarms.Any()) continue;

                // Device templates yield a single status tag and skip their individual alarms; any
                // other template falls through to one digital tag per enabled alarm.
                switch (o.BasedOn) // If it is a smart device, we treat the overall status of the device as a tag.
                {
                    case "AnalogDevice":
                        tags.Add(new AnalogTag(o));
                        continue;
                    case "DiscreteDevice":
                        tags.Add(new DigitalTag(o));
                        continue;
                }

                tags.AddRange(from al in o.Alarms.Where(alarm => alarm.IsEnabled)
                              select new DigitalTag(o, al));
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a bad galaxy name or credentials, shows a message and returns
            // whatever tags were collected before the error.
            MessageBox.Show("An error occurred while browsing your galaxy. Make sure the galaxy exists and your credentials are correct. See the error below for details:\r\n\r\n" + ex.Message);
        }

        return tags;
    }
}
