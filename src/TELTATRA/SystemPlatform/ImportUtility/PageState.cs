using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using TELTATRA.SystemPlatform.ImportUtility.GUI;
using TELTATRA.SystemPlatform.ImportUtility.Helpers;
using TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse;

namespace TELTATRA.SystemPlatform.ImportUtility;

/// <summary>
/// The state of the import wizard, shared by every screen and dialog: the galaxy and configuration
/// file chosen, the tags found and selected, and the page shown.
/// </summary>
public class PageState : INotifyPropertyChanged
{
    private readonly BrowseUtility _browseUtility = new BrowseUtility();

    /// <summary>
    /// The pages in the order the wizard shows them.
    /// </summary>
    private readonly UserControl[] _pages = { new GalaxyScreen(), new TagSelectionScreen() };

    private int _pageIndex;
    private string _galaxy;
    private string _mdbPath;
    private bool _isBusy;
    private string _userName;
    private string _newGroupName;
    private ObservableCollection<Tag> _tags = new ObservableCollection<Tag>();

    public event PropertyChangedEventHandler PropertyChanged;

    public UserControl CurrentPage => _pages[_pageIndex];

    public string Galaxy
    {
        get { return _galaxy; }
        set { Set(ref _galaxy, value); }
    }

    /// <summary>
    /// The galaxies that the selector dialog offers.
    /// </summary>
    public ObservableCollection<string> AvailableGalaxies { get; } = new ObservableCollection<string>();

    public string MDBPath
    {
        get { return _mdbPath; }
        set { Set(ref _mdbPath, value); }
    }

    public bool IsBusy
    {
        get { return _isBusy; }
        set { Set(ref _isBusy, value); }
    }

    public bool CanAdvance { get; set; }

    public bool CanExit { get; set; }

    internal AuthenticationType AuthenticationType { get; set; }

    public string UserName
    {
        get { return _userName; }
        set { Set(ref _userName, value); }
    }

    public string Password { get; set; }

    public ObservableCollection<string> Groups { get; } = new ObservableCollection<string>();

    /// <summary>
    /// The group that the import writes into.
    /// </summary>
    public string NewGroupName
    {
        get { return _newGroupName; }
        set { Set(ref _newGroupName, value); }
    }

    public AutoAck AutoAck { get; set; }

    /// <summary>
    /// The tags that the galaxy offers for import.
    /// </summary>
    public ObservableCollection<Tag> Tags
    {
        get { return _tags; }
        private set { Set(ref _tags, value); }
    }

    public List<Tag> SelectedTagsForImport { get; } = new List<Tag>();

    public void UpdateGalaxies()
    {
        AvailableGalaxies.Clear();
        foreach (var galaxy in _browseUtility.FetchAvailableGalaxies())
            AvailableGalaxies.Add(galaxy);
    }

    public bool CheckVersion()
    {
        return new MDBHelper(MDBPath).IsValidMDBVersion();
    }

    public string GetAccessName()
    {
        return new MDBHelper(MDBPath).GetAccessName();
    }

    public void GetGroupsFromMDB()
    {
        Groups.Clear();
        foreach (var group in new MDBHelper(MDBPath).FetchGroups())
            Groups.Add(group);
    }

    public void AddGroup(string name)
    {
        Groups.Add(name);
    }

    /// <summary>
    /// Fills the grid with the galaxy's alarmed tags that the configuration file doesn't hold yet.
    /// Only Galaxy authentication passes the user's credentials.
    /// </summary>
    public void Refresh()
    {
        var tags = AuthenticationType == AuthenticationType.Galaxy
            ? _browseUtility.FetchAvailableTags(CancellationToken.None, Galaxy, UserName, Password)
            : _browseUtility.FetchAvailableTags(CancellationToken.None, Galaxy);
        var existing = new HashSet<string>(new MDBHelper(MDBPath).GetExistingArchestrATags());
        Tags = new ObservableCollection<Tag>(tags.Where(tag => !existing.Contains(tag.Itemname)));
    }

    public void GoBack()
    {
        if (_pageIndex == 0)
            return;
        // The galaxy page was complete when the wizard left it.
        _pageIndex--;
        CanAdvance = true;
        OnPropertyChanged(nameof(CurrentPage));
    }

    /// <summary>
    /// Moves on when the page allows it; on the last page, writes the selected tags into the
    /// chosen group of the configuration file.
    /// </summary>
    public void GoNext()
    {
        if (!CanAdvance)
            return;
        if (_pageIndex < _pages.Length - 1)
        {
            _pageIndex++;
            CanAdvance = SelectedTagsForImport.Any();
            OnPropertyChanged(nameof(CurrentPage));
            return;
        }

        try
        {
            var mdb = new MDBHelper(MDBPath);
            var accessName = mdb.GetAccessName();
            mdb.InsertGroup(NewGroupName, accessName);
            mdb.InsertTagnames(SelectedTagsForImport, NewGroupName, AutoAck, accessName);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "An error was encountered", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }
        CanExit = true;
        MessageBox.Show(
            string.Format("{0} tags were imported into the group {1}.", SelectedTagsForImport.Count, NewGroupName),
            "Import complete", MessageBoxButton.OK, MessageBoxImage.Information);
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        field = value;
        OnPropertyChanged(propertyName);
    }

    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
