/*
 * Hosts one tab per group of a display setting, each holding a group settings panel, and keeps tab
 * headers and panels in step with that setting. Setup builds the tabs once the setting and data
 * providers are supplied. The auto-allocate, reset-scale and reset-group buttons then rebuild or
 * replace the setting and call Setup again on each existing panel in tab order. The selected tab
 * index is tracked in ActiveGroupNo, and a group rename in a panel flows back to its tab header.
 * Assigning a reset handler decides whether the reset button or the auto-allocate controls are
 * shown.
 */
using Microsoft.Win32;
using MelviRix.Data.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace MelviRix.Monitor
{
    public partial class DisplaySettingPanel : UserControl
    {
        #region vars
        /// <summary>
        /// Upper bound on tabs; every loop over groups stops at this count even when the setting
        /// holds more groups.
        /// </summary>
        private int maxGroupNum;
        private int maxTagNum;

        /// <summary>
        /// Both stay null until Setup runs, and the button handlers dereference them, so Setup must
        /// come first.
        /// </summary>
        private DisplaySetting displaySetting;
        private List<IDataProvider> dataProviders;
        private LabelMode labelMode;

        private ResetDisplaySettingHandler resetDisplaySettingEvent;

        /// <summary>
        /// When assigned, auto-allocation hands it the current setting and the per-group channel
        /// count and adopts the setting it returns; when null the panel builds the layout itself
        /// from all provider tags.
        /// </summary>
        public Func<DisplaySetting, int, DisplaySetting> AutoAllocateGroupsEvent;

        public ResetDisplaySettingHandler ResetDisplaySettingEvent
        {
            get { return resetDisplaySettingEvent; }
            set
            {
                resetDisplaySettingEvent = value;
                // With a reset handler the reset button shows and the auto-allocate button, its
                // count box and label collapse; without one the reset button is Hidden, keeping
                // its layout space, while Collapsed frees it.
                btnResetGroup.Visibility = resetDisplaySettingEvent != null ? Visibility.Visible : Visibility.Hidden;
                btnAutoAllocate.Visibility = resetDisplaySettingEvent == null ? Visibility.Visible : Visibility.Collapsed;
                lblNumPerGroup.Visibility = resetDisplaySettingEvent == null ? Visibility.Visible : Visibility.Collapsed;
                tbChannelNumPerGroup.Visibility = resetDisplaySettingEvent == null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Equals the group number of the selected tab, because tabs are added in group order.
        /// </summary>
        public int ActiveGroupNo { get; private set; }

        private bool channelChangable = true;
        #endregion //vars

        #region Initialization
        public DisplaySettingPanel(int maxGroupNum = 20, int maxTagNum = 1000, int culture = 0)
        {
            InitializeComponent();

            this.maxGroupNum = maxGroupNum;
            this.maxTagNum = maxTagNum;

            dataProviders = null;
            displaySetting = null;

            labelMode = LabelMode.TagNo;
            ActiveGroupNo = 0;

            // Only column 5's width depends on culture: 1 gives 80, any other value gives 133.
            switch (culture)
            {
                case 0: mainGrid.ColumnDefinitions[5].Width = new GridLength(133);break;
                case 1: mainGrid.ColumnDefinitions[5].Width = new GridLength( 80);break;
                default: mainGrid.ColumnDefinitions[5].Width = new GridLength(133);break;
            }
        }

        /// <summary>
        /// Adds one tab per group, up to maxGroupNum, without clearing existing tabs.
        /// </summary>
        public void Setup(List<IDataProvider> providers, DisplaySetting setting, LabelMode mode, int activeGroupNo=0, bool channelChangable=true, SelectTagEventHandler selectTagEvent = null)
        {
            this.dataProviders = providers;
            this.displaySetting = setting;
            this.labelMode = mode;

            for (int i = 0; i < setting.groups.Length && i < maxGroupNum; i++)
            {
                GroupSettingPanel groupSettingPanel = new GroupSettingPanel();
                // WaveNumPerGroup already reads group 0 of the setting assigned above.
                groupSettingPanel.Setup(providers, setting, i, mode, channelChangable, WaveNumPerGroup);
                groupSettingPanel.GroupNameChangedEvent += OnGroupNameChanged;
                groupSettingPanel.SelectTagEvent = selectTagEvent;

                TabItem tabItem = new TabItem();
                tabItem.Content = groupSettingPanel;
                tabItem.Header = setting.groups[i].groupName;

                tabControlGroupMonitor.Items.Add(tabItem);
            }

            ActiveGroupNo = activeGroupNo;
            tabControlGroupMonitor.SelectedIndex = activeGroupNo;

            // A false channelChangable disables the per-group count box and the auto-allocate
            // button.
            tbChannelNumPerGroup.IsEnabled = channelChangable;
            btnAutoAllocate.IsEnabled = channelChangable;
            this.channelChangable = channelChangable;
        }

        /// <summary>
        /// The per-group wave count is taken from group 0, so all groups are assumed to share that
        /// length; DataHelper.NUM_WavePerGroup is used before Setup supplies a setting.
        /// </summary>
        public int WaveNumPerGroup
        {
            get
            {
                int waveNum = DataHelper.NUM_WavePerGroup;
                if (displaySetting != null)
                {
                    waveNum = displaySetting.groups[0].waves.Length;
                }

                return waveNum;
            }
        }
        #endregion //Initialization

        #region Control Event
        private void tabControlGroupMonitor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControlGroupMonitor.SelectedContent is GroupSettingPanel)
            {
                GroupSettingPanel panel = tabControlGroupMonitor.SelectedContent as GroupSettingPanel;
                panel.ActivatePanel();
            }
            // Recorded even when the selected content is not a group panel.
            ActiveGroupNo = tabControlGroupMonitor.SelectedIndex;
        }

        private void OnAutoAllocateGroups(object sender, RoutedEventArgs e)
        {
            int channelNumPerGroup;
            // Empty or non-numeric text keeps the preset default.
            if (!int.TryParse(tbChannelNumPerGroup.Text, out channelNumPerGroup))
            {
                channelNumPerGroup = WaveNumPerGroup;
            }

            if (AutoAllocateGroupsEvent == null)
            {
                List<TagInfo> tags = new List<TagInfo>();
                // Tags from all providers are joined in provider order.
                for (int i = 0; i < dataProviders.Count; i++)
                {
                    tags = tags.Concat(dataProviders[i].Tags).ToList();
                }

                int tagNum = tags.Count;
                // Caps the tag count at what the groups can hold: with 8 channels per group and 20
                // groups, 300 tags become 160.
                if (tagNum > channelNumPerGroup * maxGroupNum)
                {
                    tagNum = channelNumPerGroup * maxGroupNum;
                }

                // Label mode and the relative-time flag come from the setting itself, not from the
                // panel's labelMode field.
                DisplaySettingHelper.ConstructDisplaySetting(displaySetting, tags, tagNum, channelNumPerGroup, displaySetting.labelMode, displaySetting.timeMode == TimeMode.Relative);
            }
            else
            {
                displaySetting = AutoAllocateGroupsEvent(displaySetting, channelNumPerGroup);
            }

            // Tabs are looked up by group index, matching the order Setup created them; headers
            // are re-read from the groups and each panel is rebuilt over the new setting.
            for (int i = 0; i < displaySetting.groups.Length && i < maxGroupNum; i++)
            {
                TabItem tabItem = tabControlGroupMonitor.Items[i] as TabItem;
                tabItem.Header = displaySetting.groups[i].groupName;
                GroupSettingPanel groupSettingPanel = tabItem.Content as GroupSettingPanel;
                if (groupSettingPanel != null)
                {
                    groupSettingPanel.Setup(dataProviders, displaySetting, i, labelMode, channelChangable, DataHelper.NUM_WavePerGroup);
                }
            }
        }

        private void OnResetScale(object sender, RoutedEventArgs e)
        {
            DisplaySettingHelper.ResetDisplaySettingScale(dataProviders, displaySetting);

            for (int i = 0; i < displaySetting.groups.Length && i < maxGroupNum; i++)
            {
                GroupSettingPanel groupSettingPanel = ((TabItem)tabControlGroupMonitor.Items[i]).Content as GroupSettingPanel;
                if (groupSettingPanel != null)
                {
                    groupSettingPanel.Setup(dataProviders, displaySetting, i, labelMode, channelChangable, maxTagNum);
                }
            }
        }

        private void OnGroupNameChanged(object sender, string groupName)
        {
            // Matches by panel reference, so only the tab whose content is the sending panel takes
            // the new name.
            foreach (object itembase in tabControlGroupMonitor.Items)
            {
                GroupSettingPanel groupSettingPanel = ((TabItem)itembase).Content as GroupSettingPanel;
                if (groupSettingPanel != null)
                {
                    if (groupSettingPanel == sender)
                    {
                        ((TabItem)itembase).Header = groupName;
                    }
                }
            }
        }

        private void tbChannelNumPerGroup_TextChanged(object sender, TextChangedEventArgs e)
        {
            // int.TryParse sets the result to 0 when parsing fails, overwriting this default, so
            // bad text ends up as 1 after clamping.
            int channelNumPerGroup = WaveNumPerGroup;
            int.TryParse(tbChannelNumPerGroup.Text, out channelNumPerGroup);

            // Keeps the count within 1 to WaveNumPerGroup: with 16 waves per group, 40 becomes 16
            // and 0 or -3 becomes 1.
            if (channelNumPerGroup < 1)
            {
                channelNumPerGroup = 1;
            }
            if (channelNumPerGroup > WaveNumPerGroup)
            {
                channelNumPerGroup = WaveNumPerGroup;
            }

            tbChannelNumPerGroup.Text = channelNumPerGroup.ToString();
        }

        /// <summary>
        /// Pads to three digits: 7 gives CH007, while 1234 keeps all four digits as CH1234.
        /// </summary>
        public static string ChannelNoConvertor(uint chNo)
        {
            return string.Format("CH{0:000}", chNo);
        }

        /// <summary>
        /// The handler is called with null and its result replaces the current setting; with no
        /// handler the current setting stays and only tabs and panels are refreshed.
        /// </summary>
        private void OnResetGroup(object sender, RoutedEventArgs e)
        {
            if (ResetDisplaySettingEvent != null)
            {
                displaySetting = ResetDisplaySettingEvent(null);
            }

            for (int i = 0; i < displaySetting.groups.Length && i < maxGroupNum; i++)
            {
                TabItem tabItem = tabControlGroupMonitor.Items[i] as TabItem;
                tabItem.Header = displaySetting.groups[i].groupName;
                GroupSettingPanel groupSettingPanel = tabItem.Content as GroupSettingPanel;
                if (groupSettingPanel != null)
                {
                    groupSettingPanel.Setup(dataProviders, displaySetting, i, labelMode, channelChangable, DataHelper.NUM_WavePerGroup);
                }
            }
        }
        #endregion
    }
}
