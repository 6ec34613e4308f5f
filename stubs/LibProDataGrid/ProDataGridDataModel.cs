// Replaces the grid library: a small working stand-in written from its callers in src/.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace MelviRix.Wpf.Controls
{
    /// <summary>
    /// The data behind a ProDataGrid: its rows, the rows the user selected (in the order they were
    /// selected) and the row the user last clicked in. Free of WPF types.
    /// </summary>
    public class ProDataGridDataModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<ProDataGridDataItem> ItemListView { get; } = new ObservableCollection<ProDataGridDataItem>();

        public List<ProDataGridDataItem> SelectedItems { get; } = new List<ProDataGridDataItem>();

        public ProDataGridDataItem CurrentItem { get; set; }

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// One row of a ProDataGridDataModel.
    /// </summary>
    public class ProDataGridDataItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ProDataGridDataItem(ProDataGridDataModel model)
        {
        }

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
