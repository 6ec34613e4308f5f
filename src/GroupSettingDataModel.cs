/*
 * Adapts one group of a display setting into a grid data model. The constructor creates one row
 * item per wave, up to maxWaveNum, pairing each wave with the provider tag for its logical
 * channel. Renaming the group writes the name into the group setting and raises
 * GroupNameChangedEvent, and each row's use-changed event recomputes the group's use flag.
 */
using MelviRix.Data.Core;
using MelviRix.Wpf.Controls;
using System;
using System.Collections.Generic;

namespace MelviRix.Monitor
{
    public class GroupSettingDataModel : ProDataGridDataModel
    {
        #region Properties
        private LabelMode labelMode = LabelMode.ChannelNo;
        private GroupSetting groupSetting;
        public GroupNameChangedHandler GroupNameChangedEvent;

        public string GroupName
        {
            get
            {
                return groupSetting.groupName;
            }

            set
            {
                groupSetting.groupName = value;
                OnPropertyChanged("GroupName");

                if (GroupNameChangedEvent != null)
                {
                    GroupNameChangedEvent(this, value);
                }
            }
        }

        public string TagColumnTitle
        {
            get
            {
                string tagHeader = "";
                // Builds a comma-separated header from the label mode flags; TagNo plus TagComment
                // without ChannelNo yields a leading comma that the final trim removes, and with
                // none of the three flags the tag comment title is used.
                if ((labelMode & LabelMode.ChannelNo) == LabelMode.ChannelNo)
                {
                    tagHeader = Resource.IDS_ChannelNo;
                }
                if ((labelMode & LabelMode.TagNo) == LabelMode.TagNo)
                {
                    tagHeader += "," + Resource.IDS_TagNo;
                }
                if ((labelMode & LabelMode.TagComment) == LabelMode.TagComment)
                {
                    tagHeader += "," + Resource.IDS_TagComment;
                }

                if (string.IsNullOrWhiteSpace(tagHeader))
                {
                    tagHeader = Resource.IDS_TagComment;
                }

                return  tagHeader.TrimEnd(',').TrimStart(',');
            }
        }

        public bool IsChannelChangable { get; private set; }

        public int GroupNo { get; private set; }
        #endregion

        public GroupSettingDataModel(List<IDataProvider> providers, DisplaySetting setting, int groupNo, LabelMode mode, bool channelChangable = true, int maxWaveNum = DataHelper.NUM_WavePerGroup)
        {
            labelMode = mode;
            GroupNo = groupNo;

            groupSetting = setting.groups[groupNo];
            // Rows stop at the smaller of the group's wave count and maxWaveNum, so waves past the
            // limit get no item.
            for (int i = 0; i < setting.groups[groupNo].waves.Length && i < maxWaveNum; i++)
            {
                GroupSettingItem item = new GroupSettingItem(this, channelChangable);
                item.Wave = setting.groups[groupNo].waves[i];
                item.Tag = DisplaySettingHelper.GetProviderTag(providers, setting.groups[groupNo].waves[i].logicalChNo);
                item.TagShowMode = mode;
                // The group counts as used when any of its waves, shown or not, has a logical
                // channel number of 0 or more; the scan stops at the first such wave.
                item.WaveUseChangedEvent += (object sender, EventArgs e)=>{
                    bool used = false;
                    for (int j = 0; j < groupSetting.waves.Length && !used; j++)
                    {
                        used = groupSetting.waves[j].logicalChNo >= 0;
                    }
                    groupSetting.use = used;
                };
                ItemListView.Add(item);
            }

            IsChannelChangable = channelChangable;
        }
    }
}
