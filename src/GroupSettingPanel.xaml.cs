/*
 * Edits the per-wave display settings of one group in a grid. Setup builds a GroupSettingDataModel
 * from the providers and display setting, binds it to the dgChannels grid and the panel, and fills
 * the shared Y-axis choice list. Toolbar handlers then act on the model's selected rows: they
 * reset values to defaults, toggle flags, copy the first selected row's values to the others, or
 * step tags forward. Row clicks open color and tag pickers, and custom colors picked in one color
 * dialog carry over to the next. Setup must run before any other member, because they all read
 * dataModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using CustomWindow;

using MelviRix.Data.Core;
using MelviRix.Wpf.Controls;
using System.Windows.Shapes;

namespace MelviRix.Monitor
{
    //전용 에디터 유닛
    public partial class GroupSettingPanel : UserControl
    {
        #region member

        /// <summary>
        /// Created by Setup and used as the DataContext; every handler reads its ItemListView (all
        /// rows) or SelectedItems (the grid selection).
        /// </summary>
        private GroupSettingDataModel dataModel;

        /// <summary>
        /// Kept from Setup so the tag picker and the tag-stepping toolbar command can list tags
        /// across all providers.
        /// </summary>
        private List<IDataProvider> dataProviders = null;
        private LabelMode labelMode = LabelMode.Name;

        /// <summary>
        /// Static, so custom colors chosen in any color dialog of any panel instance are offered
        /// again the next time a dialog opens.
        /// </summary>
        private static int[] customColors = null;

        /// <summary>
        /// Raised with this panel as sender whenever the model reports a new group name.
        /// </summary>
        public GroupNameChangedHandler GroupNameChangedEvent = null;
        /// <summary>
        /// When set, tag selection goes through this delegate and its list of tags; when null, the
        /// panel shows its own single-tag dialog.
        /// </summary>
        public SelectTagEventHandler SelectTagEvent = null;
        #endregion

        #region method

        public GroupSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// maxWaveNum defaults to DataHelper.NUM_WavePerGroup, and channelChangable defaults to
        /// true; both are passed on to the model unchanged.
        /// </summary>
        public void Setup(List<IDataProvider> providers, DisplaySetting setting, int groupNo, LabelMode mode, bool channelChangable = true, int maxWaveNum = DataHelper.NUM_WavePerGroup)
        {
            dataProviders = providers;
            labelMode = mode;

            dataModel = new GroupSettingDataModel(providers, setting, groupNo, mode, channelChangable, maxWaveNum); 
            // Forwards the model's event so subscribers get the panel, not the model, as sender.
            dataModel.GroupNameChangedEvent += (sender, groupName) =>
            {
                if(GroupNameChangedEvent != null)
                    GroupNameChangedEvent(this, groupName);
            };      

            // The grid gets the model before DataContext is set, so its selection and editing are
            // tied to the same model the bindings use.
            dgChannels.Setup(dataModel);

            // YAxisNoItems is static, so clearing and refilling it here changes the list for every
            // panel instance, and the last Setup call wins.
            YAxisNoItems.Clear();
            for(short i=0; i < setting.groups[groupNo].waves.Length;i++)
            {
                // Labels are one-based and zero-padded while values stay zero-based; for a group
                // with 3 waves the list is Y01/0, Y02/1, Y03/2.
                YAxisNoItems.Add(new NameValuePair<short>(string.Format("Y{0:D02}",i+1), i));
            }
            this.DataContext = dataModel;
        }

        /// <summary>
        /// Only the grid's read-only flag changes; toolbar handlers still act when disabled.
        /// </summary>
        public void EnablePanel(bool enable)
        {
            dgChannels.IsReadOnly = !enable;
        }

        /// <summary>
        /// Re-aligns the header scroll viewer with the grid, as is also done when the control
        /// loads.
        /// </summary>
        public void ActivatePanel()
        {
            dgChannels.SyncHeaderViewer(this.svHeader);
        }
        

        /// <summary>
        /// An out-of-range waveIndex is ignored; otherwise the row at that position gets the tag,
        /// and its used flag follows whether the tag is null.
        /// </summary>
        public void SetItemTag(int waveIndex, TagInfo tag)
        {
            if (waveIndex >= 0 && waveIndex < dataModel.ItemListView.Count)
            {
                GroupSettingItem  item = dataModel.ItemListView[waveIndex] as GroupSettingItem;
                item.SetTag(tag);
                item.WaveUsed = (tag != null);

            }
        }

        /// <summary>
        /// Clears tag and used flag on the selected rows, or on every row when nothing is selected.
        /// </summary>
        public void ClearWaves()
        {
            if (dataModel.SelectedItems.Count > 0)
            {
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                    ClearWave(dataModel.SelectedItems[i] as GroupSettingItem);
            }
            else
            {
                for (int i = 0; i < dataModel.ItemListView.Count; i++)
                    ClearWave(dataModel.ItemListView[i] as GroupSettingItem);
            }
        }
        /// <summary>
        /// Clearing means no tag and the wave marked unused; the other settings of the row stay as
        /// they are.
        /// </summary>
        void ClearWave(GroupSettingItem item)
        {
            item.SetTag(null);

            item.WaveUsed = false;
        }

        #endregion

        #region event handling

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            dgChannels.SyncHeaderViewer(this.svHeader);
        }

        /// <summary>
        /// Opens a WinForms color dialog seeded with the row's current wave color and applies the
        /// chosen color only on OK.
        /// </summary>
        void waveColorChanged(object sender, RoutedEventArgs e)
        {          
            // The clicked rectangle's DataContext is the row that was clicked, which may not be
            // the current item.
            GroupSettingItem selectedItem = (sender as Rectangle).DataContext as GroupSettingItem;
            
            // ColorDialog works with System.Drawing colors, so the WPF brush is converted on the
            // way in and the result is converted back below.
            System.Windows.Forms.ColorDialog myDlg = new System.Windows.Forms.ColorDialog();

            // Custom colors are restored before showing and saved only after OK, so a cancelled
            // dialog leaves the shared palette unchanged.
            RestoreCustomColors(myDlg);
            myDlg.Color = ConvertColor(selectedItem.WaveColor);
            
            if (myDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {                
                StoreCustomColors(myDlg);

                // Rebuilds a WPF color from the dialog's ARGB bytes so the row can hold a
                // SolidColorBrush.
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(myDlg.Color.A, myDlg.Color.R, myDlg.Color.G, myDlg.Color.B);
                selectedItem.WaveColor = new SolidColorBrush(color);                
                // Raised by hand so bindings on WaveColor refresh after the brush is replaced.
                selectedItem.OnPropertyChanged("WaveColor");

            }
        }
        /// <summary>
        /// Same flow as the wave color picker, but for the first trip color of the clicked row.
        /// </summary>
        void Trip01ColorChanged(object sender, MouseButtonEventArgs e)
        {
            GroupSettingItem selectedItem = (sender as Rectangle).DataContext as GroupSettingItem;

            System.Windows.Forms.ColorDialog myDlg = new System.Windows.Forms.ColorDialog();

            RestoreCustomColors(myDlg);
            myDlg.Color = ConvertColor(selectedItem.Trip01Color);
            
            if (myDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                StoreCustomColors(myDlg);
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(myDlg.Color.A, myDlg.Color.R, myDlg.Color.G, myDlg.Color.B);
                selectedItem.Trip01Color = new SolidColorBrush(color);
                selectedItem.OnPropertyChanged("Trip01Color");
            }
        }
        /// <summary>
        /// Same flow again for the second trip color.
        /// </summary>
        void Trip02ColorChanged(object sender, MouseButtonEventArgs e)
        {
            GroupSettingItem selectedItem = (sender as Rectangle).DataContext as GroupSettingItem;

            System.Windows.Forms.ColorDialog myDlg = new System.Windows.Forms.ColorDialog();

            RestoreCustomColors(myDlg);
            myDlg.Color = ConvertColor(selectedItem.Trip02Color);

            if (myDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                StoreCustomColors(myDlg);
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(myDlg.Color.A, myDlg.Color.R, myDlg.Color.G, myDlg.Color.B);
                selectedItem.Trip02Color = new SolidColorBrush(color);
                selectedItem.OnPropertyChanged("Trip02Color");
            }
        }
        
        void OnSelectTagClicked(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is its row, which need not be the current item.
            GroupSettingItem selectedItem = (sender as Button).DataContext as GroupSettingItem;

            // Without a delegate, a modal picker edits just the clicked row.
            if (SelectTagEvent == null)
            {
                TagSelectPanel panel = new TagSelectPanel(dataProviders, selectedItem.Tag, labelMode);

                // The dialog is owned by the application's main window and sized to 520 by 400.
                CustomDialog dlg = new CustomDialog(Application.Current.MainWindow, Resource.IDS_Channel, false, panel, null)
                {
                    Width = 520, Height = 400
                };
                // The panel is given its dialog so it can close it with a result; the chosen tag
                // is read only when ShowDialog returns true.
                panel.SetOwner(dlg);

                if (dlg.ShowDialog() == true)
                {
                    selectedItem.SetTag(panel.selectedTag);                   
                }
            }
            else
            {
                // The delegate may return several tags, which fill consecutive rows starting at
                // the clicked row.
                List<TagInfo> newTags = SelectTagEvent(dataProviders, selectedItem.Tag, labelMode, dataModel.GroupNo, null, false);
                int index = dataModel.ItemListView.IndexOf(selectedItem);
                if (index >= 0 && newTags != null)
                {
                    // An empty list clears the clicked row, while a null list or a row not found
                    // in the view leaves everything unchanged.
                    if (newTags.Count > 0)
                    {
                        for (int i = index; i < dataModel.ItemListView.Count; i++)
                        {
                            if (i - index < newTags.Count)
                            {
                                // Null entries skip their row, so that row keeps its current tag;
                                // for example, with the click on row 6 and tags [A, null, B], row
                                // 6 gets A, row 7 is unchanged and row 8 gets B.
                                if (newTags[i - index] != null) 
                                {
                                    GroupSettingItem item = dataModel.ItemListView[i] as GroupSettingItem;
                                    item.SetTag(newTags[i - index]);
                                    item.WaveUsed = true;
                                }
                            }
                            else
                            {
                                // Stops once the tags run out; tags past the last row are dropped,
                                // so clicking row 6 of 8 with four tags fills only rows 6 and 7.
                                break;
                            }
                            
                        }
                    }
                    else
                    {
                        ClearWave(selectedItem);
                    }
                }
            }
        }
        /// <summary>
        /// Saves the dialog's custom palette into the static field shared by all color pickers.
        /// </summary>
        private void StoreCustomColors(System.Windows.Forms.ColorDialog dlg)
        {
            customColors = dlg.CustomColors;
        }
        /// <summary>
        /// On the first use the field is still null, so the dialog keeps its own default custom
        /// colors.
        /// </summary>
        private void RestoreCustomColors(System.Windows.Forms.ColorDialog dlg)
        {
            if (customColors != null)
            {
                dlg.CustomColors = customColors;
            }
        }        

        #endregion

        #region toolbar commands

        /// <summary>
        /// A label and value pair for list items; here it backs the Y-axis number choices built in
        /// Setup.
        /// </summary>
        public struct NameValuePair<T>
        {
            public string Name { get; set; }
            public T Value { get; set; }
            public NameValuePair(string name, T v)
            {
                Name = name;
                Value = v;
            }
        }

        /// <summary>
        /// Public and static, so bindings can reach it without an instance and all panels share one
        /// list.
        /// </summary>
        public static List<NameValuePair<short>> YAxisNoItems = new List<NameValuePair<short>>();

        /// <summary>
        /// Resets one column, named by the button's CommandParameter, to its default on each
        /// selected row.
        /// </summary>
        void toolResetClicked(object sender, RoutedEventArgs e)
        {
            // Commits any cell still being edited first, so the edit cannot overwrite the reset
            // value afterwards.
            dgChannels.EndEditing();

            Button btn = sender as Button;

            //기본값으로 변경
            if (btn.CommandParameter.ToString() == "ScaleMin")
            {
                // Scale resets read the channel's own min or max from the tag, so rows without a
                // tag are skipped.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    if (((GroupSettingItem)dataModel.SelectedItems[i]).Tag != null)
                    {
                        ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.scaleMin = ((GroupSettingItem)dataModel.SelectedItems[i]).Tag.channelInfo.min;
                        ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("ScaleMinStr");
                    }
                }
            }
            else if (btn.CommandParameter.ToString() == "ScaleMax")
            {
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    if (((GroupSettingItem)dataModel.SelectedItems[i]).Tag != null)
                    {
                        ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.scaleMax = ((GroupSettingItem)dataModel.SelectedItems[i]).Tag.channelInfo.max;
                        ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("ScaleMaxStr");
                    }
                }
            }
            else if (btn.CommandParameter.ToString() == "WaveColor")
            {
                // The wave color default depends only on the wave's index in the group, so it
                // needs no tag.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.color =
                        GroupSetting.GetColor(((GroupSettingItem)dataModel.SelectedItems[i]).Wave.index);
                    ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("WaveColor");
                }
            }
            else if (btn.CommandParameter.ToString() == "Trip01Value")
            {
                // The first trip value defaults to the channel maximum.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    if (((GroupSettingItem)dataModel.SelectedItems[i]).Tag != null)
                    {
                        ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.yAxis.tripValue[0] = ((GroupSettingItem)dataModel.SelectedItems[i]).Tag.channelInfo.max;
                        ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("Trip01ValueStr");
                    }
                }
            }
            else if (btn.CommandParameter.ToString() == "Trip02Value")
            {
                // The second trip value defaults to the channel minimum, the reverse of the first
                // trip value.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    if (((GroupSettingItem)dataModel.SelectedItems[i]).Tag != null)
                    {
                        ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.yAxis.tripValue[1] = ((GroupSettingItem)dataModel.SelectedItems[i]).Tag.channelInfo.min;
                        ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("Trip02ValueStr");
                    }
                }
            }
            else if (btn.CommandParameter.ToString() == "Trip01Color")
            {
                // Trip colors reset to the fixed palette entries 0 and 1, whatever the wave index.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.yAxis.tripColor[0] = GroupSetting.GetColor(0);
                    ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("Trip01Color");
                }
            }
            else if (btn.CommandParameter.ToString() == "Trip02Color")
            {
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.yAxis.tripColor[1] = GroupSetting.GetColor(1);
                    ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("Trip02Color");
                }
            }
            else if (btn.CommandParameter.ToString() == "YAxisTitle")
            {
                // The title resets to an empty string.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    ((GroupSettingItem)dataModel.SelectedItems[i]).YAxisTitle = "";
                    ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("YAxisTitle");
                }
            }
            else if (btn.CommandParameter.ToString() == "YAxis")
            {
                // The Y-axis number resets to the wave's own index, so wave n goes back to axis n.
                for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                {
                    ((GroupSettingItem)dataModel.SelectedItems[i]).YAxisNo = ((GroupSettingItem)dataModel.SelectedItems[i]).Wave.index;
                    ((GroupSettingItem)dataModel.SelectedItems[i]).OnPropertyChanged("YAxisNo");
                }
            }
        }

        //선택 채널 해제
        void toolReverseClicked(object sender, RoutedEventArgs e)
        {
            // Commits a pending cell edit before the selection or the flags change.
            dgChannels.EndEditing();

            Button btn = sender as Button;


            // Selects all rows unless all are already selected; in that case it clears the
            // selection.
            if (btn.CommandParameter.ToString() == "WaveNoSelect")
            {
                if (dataModel.SelectedItems.Count < dataModel.ItemListView.Count)
                {
                    dgChannels.SelectAllRows();
                }
                else
                {
                    dgChannels.UnselectAllRows();
                }
            }

            // For the flag commands, the first selected row decides the new value and every
            // selected row gets it, so a mixed selection becomes uniform.
            if (dataModel.SelectedItems.Count > 0)
            {
                GroupSettingItem current = dataModel.SelectedItems[0] as GroupSettingItem;
                if (btn.CommandParameter.ToString() == "WaveNoUse")
                {
                    // For example, if the first row is used, every selected row becomes unused.
                    bool value = !current.WaveUsed;
                    for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).WaveUsed = value;
                    }
                }
                else if (btn.CommandParameter.ToString() == "GridUse")
                {
                    bool value = !current.GridUsed;
                    for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).GridUsed = value;
                    }
                }
                else if (btn.CommandParameter.ToString() == "Trip01Use")
                {
                    bool value = !current.Trip01Used;
                    for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).Trip01Used = value;
                    }
                }
                else if (btn.CommandParameter.ToString() == "Trip02Use")
                {
                    bool value = !current.Trip02Used;
                    for (int i = 0; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).Trip02Used = value;
                    }
                }
            }
        }

        //첫번째 값을 나머지에 복사
        void toolCopyClicked(object sender, RoutedEventArgs e)
        {
            // Commits a pending cell edit so the first row's current text is the one copied.
            dgChannels.EndEditing();

            Button btn = sender as Button;
            // The first selected row is the source; rows from index 1 on are the targets.
            if (dataModel.SelectedItems.Count > 0)
            {
                GroupSettingItem first = dataModel.SelectedItems[0] as GroupSettingItem;

                // Values are copied through the string properties, so each target row applies them
                // through its own setter.
                if (btn.CommandParameter.ToString() == "GridValue")
                {
                    for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).GridValueStr = first.GridValueStr;
                    }
                }
                else if (btn.CommandParameter.ToString() == "ZoneMin")
                {
                    for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).ZoneMinStr = first.ZoneMinStr;
                    }
                }
                else if (btn.CommandParameter.ToString() == "ZoneMax")
                {
                    for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).ZoneMaxStr = first.ZoneMaxStr;
                    }
                }
                else if (btn.CommandParameter.ToString() == "ScaleMin")
                {
                    for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).ScaleMinStr = first.ScaleMinStr;
                    }
                }
                else if (btn.CommandParameter.ToString() == "ScaleMax")
                {
                    for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).ScaleMaxStr = first.ScaleMaxStr;
                    }
                }
                else if (btn.CommandParameter.ToString() == "YAxis")
                {
                    // YAxisNo is set directly, so the change notice is raised by hand.
                    for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                    {
                        (dataModel.SelectedItems[i] as GroupSettingItem).YAxisNo = first.YAxisNo;
                        (dataModel.SelectedItems[i] as GroupSettingItem).OnPropertyChanged("YAxisNo");
                    }
                }
            }

        }

        //증감(첫 번째 채널의 경우)
        void toolIncreaseClicked(object sender, RoutedEventArgs e)
        {
            // Steps tags forward: each further selected row gets the next tag after the first
            // row's tag.
            dgChannels.EndEditing();

            Button btn = sender as Button;
            if (dataModel.SelectedItems.Count > 0)
            {
                GroupSettingItem first = dataModel.SelectedItems[0] as GroupSettingItem;

                if (btn.CommandParameter.ToString() == "Tag")
                {
                    // Looks up the tag that the first row's logical channel number maps to among
                    // the providers.
                    TagInfo tag = DisplaySettingHelper.GetProviderTag(dataProviders, first.Wave.logicalChNo);

                    if (tag != null)
                    {
                        // Joins the tags of all providers in provider order, and within each
                        // provider in its own order, into one list to step through.
                        List<TagInfo> tags = new List<TagInfo>();
                        for (int i = 0; i < dataProviders.Count; i++)
                        {
                            tags = tags.Concat(dataProviders[i].Tags).ToList();
                        }

                        // Finds the position of the first row's tag in the joined list so stepping
                        // starts right after it.
                        int index = tags.FindIndex(t => t == tag);

                        // For example, with the tag at position 10 of 12 and four rows selected,
                        // row 1 gets tag 11 and the loop stops, so rows 2 and 3 are not changed.
                        for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                        {
                            if (index < tags.Count - 1)
                            {
                                (dataModel.SelectedItems[i] as GroupSettingItem).SetTag(tags[++index]);
                            }
                            else
                                break;
                        }
                    }
                    else
                    {
                        // When the first row's channel has no provider tag, the tags of the other
                        // selected rows are cleared; their used flags are not changed here.
                        for (int i = 1; i < dataModel.SelectedItems.Count; i++)
                        {
                            (dataModel.SelectedItems[i] as GroupSettingItem).SetTag(null);
                        }

                    }
                }
            }

        }
        
        #endregion

        #region utility

        /// <summary>
        /// Converts a WPF brush to a System.Drawing color for the WinForms dialog by way of the
        /// brush's text form.
        /// </summary>
        private static System.Drawing.Color ConvertColor(System.Windows.Media.Brush brush)
        {
            // A SolidColorBrush prints as its color string, which ColorConverter parses back into
            // a color with alpha.
            System.Windows.Media.Color c =
              (System.Windows.Media.Color)ColorConverter.ConvertFromString(brush.ToString());
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        #endregion


    }
}
