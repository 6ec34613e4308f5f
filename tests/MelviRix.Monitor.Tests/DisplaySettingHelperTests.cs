/*
 * Checks DisplaySettingHelper against TestProvider tag sources. The expected values assume that
 * TestProvider gives count tags numbered from a start channel (0 unless given), each ranging over
 * minus and plus the channel number plus 10. Most tests build a setting with
 * ConstructDisplaySetting, change the provider or the setting, run one helper, and then compare
 * channel numbers and use flags slot by slot through the small helpers at the top. The save and
 * load tests work in a fresh temp folder, where a data file's setting is written under the same
 * name with a .pts extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelviRix.Data.Core;
using Xunit;

namespace MelviRix.Monitor.Tests
{
    public class DisplaySettingHelperTests
    {
        /// <summary>
        /// ColorValue is a class with no value equality, so colours are compared as "A,R,G,B"
        /// strings.
        /// </summary>
        static string Argb(ColorValue color)
        {
            return string.Format("{0},{1},{2},{3}", color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// The logical channels of the first count slots; -1 marks an unassigned slot.
        /// </summary>
        static long[] Channels(GroupSetting group, int count)
        {
            return group.waves.Take(count).Select(w => w.logicalChNo).ToArray();
        }

        static bool[] Uses(GroupSetting group, int count)
        {
            return group.waves.Take(count).Select(w => w.use).ToArray();
        }

        static string NewFolder()
        {
            // A unique folder per call keeps the .pts files of different tests and runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "monitor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ConstructDisplaySetting_FromProvider_FillsGroupsInTagOrder()
        {
            // With 7 tags and 3 per group, group 0 gets channels 0 to 2, group 1 gets 3 to 5,
            // group 2 gets only 6 with its other slots left at -1, and group 3 stays unused.
            var setting = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(7), tagNumPerGroup: 3, relativeTime: true);

            Assert.Equal(TimeMode.Relative, setting.timeMode);
            Assert.Equal(LabelMode.LogicalChNoTagName, setting.labelMode);
            Assert.Equal(new[] { "Group 01", "Group 02", "Group 03" }, setting.groups.Take(3).Select(g => g.groupName));
            Assert.True(setting.groups[2].use);
            Assert.False(setting.groups[3].use);
            Assert.Equal(new long[] { 6, -1 }, Channels(setting.groups[2], 2));

            var wave = setting.groups[2].waves[0];
            // Channel 6 ranges over ±16, and the trip values are expected to repeat that range for
            // both trip pairs, with only the first pair switched on.
            Assert.Equal(-16, wave.scaleMin);
            Assert.Equal(16, wave.scaleMax);
            Assert.Equal(new double[] { 16, -16, 16, -16 }, wave.yAxis.tripValue);
            Assert.Equal(new[] { true, true, false, false }, wave.yAxis.tripUse);
            Assert.Equal(Argb(GroupSetting.GetColor(1)), Argb(wave.yAxis.tripColor[1]));
            // A wave's colour follows its slot in the group, not its channel: slot 1 of group 1
            // gets palette colour 1.
            Assert.Equal(Argb(GroupSetting.GetColor(1)), Argb(setting.groups[1].waves[1].color));

            // 60 tags per group exceeds NUM_WavePerGroup (50), yet group 0 is expected to hold all
            // 60, and tag 60 opens group 1.
            var wide = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(61), tagNumPerGroup: 60);
            Assert.Equal(59, wide.groups[0].waves[59].logicalChNo);
            Assert.Equal(60, wide.groups[1].waves[0].logicalChNo);
        }

        [Fact]
        public void ConstructDisplaySetting_CapsTagsAndKeepsNothingOfTheOldSetting()
        {
            var setting = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(7), tagNumPerGroup: 3);
            setting.AddMark(new DataMark { no = 1 });

            // This overload rebuilds the given setting in place. maxTagNum 4 stops after channel
            // 3, so group 2 is cleared, and the earlier mark and relative time mode are expected
            // to be gone.
            DisplaySettingHelper.ConstructDisplaySetting(setting, new TestProvider(7), maxTagNum: 4, tagNumPerGroup: 3, useTrip: false);

            Assert.Equal(new long[] { 3, -1 }, Channels(setting.groups[1], 2));
            Assert.False(setting.groups[2].use);
            Assert.Equal(-1, setting.groups[2].waves[0].logicalChNo);
            Assert.Empty(setting.dataMarks);
            Assert.Equal(TimeMode.Real, setting.timeMode);
            Assert.False(setting.groups[0].waves[0].yAxis.tripUse[0]);
        }

        [Fact]
        public void ConstructDisplaySetting_FromProviders_JoinsTheirTags()
        {
            // The second provider's channels start at 100, so the joined order is 0, 1, 2, 100,
            // 101. With 4 per group, 101 opens group 1 and ranges over ±111.
            var providers = new List<IDataProvider> { new TestProvider(3), new TestProvider(2, 100) };

            var setting = DisplaySettingHelper.ConstructDisplaySetting(providers, tagNumPerGroup: 4);

            Assert.Equal(4, setting.groups[0].waves.Length);
            Assert.Equal(new long[] { 0, 1, 2, 100 }, Channels(setting.groups[0], 4));
            Assert.Equal(101, setting.groups[1].waves[0].logicalChNo);
            Assert.True(setting.groups[1].waves[0].yAxis.tripUse[1]);
            Assert.Equal(-111, setting.groups[1].waves[0].scaleMin);
        }

        [Fact]
        public void SaveAndLoadDisplaySetting_BesideTheDataFile_RoundTrips()
        {
            string folder = NewFolder();
            string dataFile = Path.Combine(folder, "run1.dat");
            // With 5 tags, 2 per group, group 2 holds channel 4. The colour change and the mark
            // check that details survive the round trip.
            var setting = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(5), tagNumPerGroup: 2, labelMode: LabelMode.TagComment);
            setting.groups[1].waves[1].color.R = 7;
            setting.AddMark(new DataMark { no = 3 });

            Assert.True(DisplaySettingHelper.SaveDisplaySetting(setting, dataFile));
            // The load target is built with 50 groups of 50 waves, but the loaded setting takes
            // the group sizes from the file.
            var loaded = new DisplaySetting(50, 50);
            Assert.True(DisplaySettingHelper.LoadDisplaySetting(loaded, dataFile));

            Assert.Equal(LabelMode.TagComment, loaded.labelMode);
            Assert.Equal("Group 03", loaded.groups[2].groupName);
            Assert.Equal(4, loaded.groups[2].waves[0].logicalChNo);
            Assert.Equal(7, loaded.groups[1].waves[1].color.R);
            Assert.True(loaded.dataMarks.ContainsKey(3));
            Assert.True(DisplaySettingHelper.SaveDisplaySetting(loaded, Path.Combine(folder, "again.dat")));
            // Saving the loaded copy must give a .pts with exactly the same text as the first
            // save, so the load keeps everything that the save writes.
            Assert.Equal(File.ReadAllText(Path.Combine(folder, "run1.pts")), File.ReadAllText(Path.Combine(folder, "again.pts")));

            string subFolder = Path.Combine(folder, "sub");
            // The folder-and-name overload is expected to succeed even though "sub" has not been
            // created yet.
            Assert.True(DisplaySettingHelper.SaveDisplaySetting(setting, subFolder, "run2.dat"));
            var loadedByName = new DisplaySetting(50, 50);
            Assert.True(DisplaySettingHelper.LoadDisplaySetting(loadedByName, subFolder, "run2.dat"));
            Assert.Equal("Group 03", loadedByName.groups[2].groupName);
        }

        [Fact]
        public void LoadDisplaySetting_WithoutAReadablePts_ReturnsFalseAndKeepsTheSetting()
        {
            string folder = NewFolder();
            // A .pts that cannot be parsed must fail to load just like one that is missing
            // (none.dat); saving to an empty path must also fail.
            File.WriteAllText(Path.Combine(folder, "broken.pts"), "<not a setting");
            var setting = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(2));

            Assert.False(DisplaySettingHelper.LoadDisplaySetting(setting, Path.Combine(folder, "none.dat")));
            Assert.False(DisplaySettingHelper.LoadDisplaySetting(setting, folder, "broken.dat"));
            Assert.False(DisplaySettingHelper.LoadDisplaySetting(setting, Path.Combine(folder, "broken.dat")));
            Assert.False(DisplaySettingHelper.SaveDisplaySetting(setting, ""));

            // After every failed call the setting still holds what ConstructDisplaySetting gave
            // it.
            Assert.Equal("Group 01", setting.groups[0].groupName);
            Assert.Equal(new long[] { 0, 1 }, Channels(setting.groups[0], 2));
        }

        [Fact]
        public void CheckDisplaySetting_ReleasesChannelsTheProviderLost()
        {
            // With 2 per group the layout is {0,1}, {2,3}, {4,5}. The provider then loses channels
            // 2, 3 and 5, and both waves of group 0 are switched off by hand.
            var setting = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(6), tagNumPerGroup: 2);
            var provider = new TestProvider(6);
            provider.Tags.RemoveAll(t => t.channelInfo.no == 2 || t.channelInfo.no == 3 || t.channelInfo.no == 5);
            setting.groups[0].waves[0].use = false;
            setting.groups[0].waves[1].use = false;

            DisplaySettingHelper.CheckDisplaySetting(provider, setting);

            // Group 0 keeps its channels, which still exist, but turns unused because no wave in
            // it is used. Group 1 loses both channels and its use flags. Group 2 keeps channel 4
            // and stays in use, while its lost channel 5 goes back to -1.
            Assert.False(setting.groups[0].use);
            Assert.Equal(new long[] { 0, 1 }, Channels(setting.groups[0], 2));
            Assert.False(setting.groups[1].use);
            Assert.Equal(new long[] { -1, -1 }, Channels(setting.groups[1], 2));
            Assert.False(setting.groups[1].waves[0].use);
            Assert.True(setting.groups[2].use);
            Assert.Equal(new long[] { 4, -1 }, Channels(setting.groups[2], 2));
        }

        [Fact]
        public void CheckDisplaySetting_OverSeveralProviders_GivesOneSettingEach()
        {
            var first = new TestProvider(3);
            var second = new TestProvider(2, 100);
            var providers = new List<IDataProvider> { first, second };
            var whole = DisplaySettingHelper.ConstructDisplaySetting(providers, tagNumPerGroup: 5);
            // Three settings for two providers: the check is expected to drop the extra one.
            // Extracted parts keep every channel of the whole setting but mark only their own
            // provider's ones as used.
            var settings = new List<DisplaySetting> { DisplaySettingHelper.ExtractDisplaySetting(first, whole), DisplaySettingHelper.ExtractDisplaySetting(second, whole), whole };
            // Removes the second provider's second tag, channel 101.
            second.Tags.RemoveAt(1);

            DisplaySettingHelper.CheckDisplaySetting(providers, settings);

            Assert.Equal(2, settings.Count);
            Assert.Equal(new[] { true, true, true, false, false }, Uses(settings[0].groups[0], 5));
            Assert.Equal(new[] { false, false, false, true, false }, Uses(settings[1].groups[0], 5));
            // Channels 0 to 2 belong to the other provider and stay assigned but unused, while
            // only the lost 101 is released.
            Assert.Equal(new long[] { 0, 1, 2, 100, -1 }, Channels(settings[1].groups[0], 5));
        }

        [Fact]
        public void LackDisplaySetting_LacksWithoutOneSettingPerProviderOrAnyGroupLeft()
        {
            var provider = new TestProvider(3);
            var providers = new List<IDataProvider> { provider };

            Assert.True(DisplaySettingHelper.LackDisplaySetting(providers, null));
            Assert.True(DisplaySettingHelper.LackDisplaySetting(providers, new List<DisplaySetting>()));
            Assert.False(DisplaySettingHelper.LackDisplaySetting(providers, new List<DisplaySetting> { DisplaySettingHelper.ConstructDisplaySetting(provider) }));
            // A setting built from channels 50 to 52 shares no channel with the provider, so it
            // counts as lacking even though the list has one setting per provider.
            Assert.True(DisplaySettingHelper.LackDisplaySetting(providers, new List<DisplaySetting> { DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(3, 50)) }));
        }

        [Fact]
        public void ResetDisplaySettingScale_TakesTheProvidersRanges()
        {
            var provider = new TestProvider(3);
            var setting = DisplaySettingHelper.ConstructDisplaySetting(provider, tagNumPerGroup: 2);
            provider.Tags[0].channelInfo.max = 500;
            provider.Tags.RemoveAt(2);
            setting.groups[0].waves[0].use = false;
            setting.groups[0].waves[1].use = false;

            // Channel 0's new maximum of 500 goes to the scale, while the upper trip stays at the
            // old 10. Group 0 is expected to be used again although both its waves were switched
            // off, and channel 2, now gone, is released from group 1.
            DisplaySettingHelper.ResetDisplaySettingScale(new List<IDataProvider> { provider }, setting);

            Assert.Equal(500, setting.groups[0].waves[0].scaleMax);
            Assert.Equal(10, setting.groups[0].waves[0].yAxis.tripValue[0]);
            Assert.True(setting.groups[0].use);
            Assert.False(setting.groups[1].use);
            Assert.Equal(-1, setting.groups[1].waves[0].logicalChNo);
        }

        [Fact]
        public void AddNewTagToDisplaySetting_AppendsAfterTheLastRegisteredWave()
        {
            var setting = new DisplaySetting(3, 3);
            // In 3 groups of 3 slots, 5 tags give {0,1,2} and {3,4,-1}. The provider then lists
            // channels 0 to 3 followed by 7 to 15.
            DisplaySettingHelper.ConstructDisplaySetting(setting, new TestProvider(5), tagNumPerGroup: 3);
            var provider = new TestProvider(4);
            provider.Tags.AddRange(new TestProvider(9, 7).Tags);

            // The count 4 says that four waves are already registered, so appending starts at slot
            // 1 of group 1. Channel 4 is overwritten by 7, and 8 follows. Group 2 takes 9 to 11,
            // and channels 12 to 15 find no slot.
            DisplaySettingHelper.AddNewTagToDisplaySetting(setting, provider, 4, tagNumPerGroup: 3);

            Assert.Equal(new long[] { 3, 7, 8 }, Channels(setting.groups[1], 3));
            Assert.Equal(new long[] { 9, 10, 11 }, Channels(setting.groups[2], 3));
            Assert.True(setting.groups[2].use);
            Assert.Equal("Group 03", setting.groups[2].groupName);
            Assert.True(setting.groups[1].waves[1].use);
            // Channel 7 ranges over ±17.
            Assert.Equal(17, setting.groups[1].waves[1].scaleMax);

            var full = new DisplaySetting(2, 3);
            DisplaySettingHelper.ConstructDisplaySetting(full, new TestProvider(5), tagNumPerGroup: 3);
            // Only one slot is left (group 1, slot 2): tag 5 fills it and tag 6 is dropped.
            DisplaySettingHelper.AddNewTagToDisplaySetting(full, new TestProvider(7), 5, tagNumPerGroup: 3);
            Assert.Equal(new long[] { 3, 4, 5 }, Channels(full.groups[1], 3));
        }

        [Fact]
        public void AddNewTagToDisplaySetting_StartsTheNextGroupWhenTheLastIsFull()
        {
            var setting = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(50));

            // Fifty tags fill group 0, so tags 50 and 51 open group 1, which is expected to be
            // named, used and set to zoneMode 1.
            DisplaySettingHelper.AddNewTagToDisplaySetting(setting, new TestProvider(52), 50);

            Assert.True(setting.groups[1].use);
            Assert.Equal("Group 02", setting.groups[1].groupName);
            Assert.Equal(1, setting.groups[1].zoneMode);
            Assert.Equal(new long[] { 50, 51, -1 }, Channels(setting.groups[1], 3));

            var pairs = new DisplaySetting(2, 3);
            DisplaySettingHelper.ConstructDisplaySetting(pairs, new TestProvider(2), tagNumPerGroup: 2);
            // tagNumPerGroup, not the slot count, decides when a group is full: each group here
            // has 3 slots but takes 2 tags.
            DisplaySettingHelper.AddNewTagToDisplaySetting(pairs, new TestProvider(4), 2, tagNumPerGroup: 2);
            Assert.Equal(new long[] { 0, 1, -1 }, Channels(pairs.groups[0], 3));
            Assert.Equal(new long[] { 2, 3, -1 }, Channels(pairs.groups[1], 3));
        }

        [Fact]
        public void AppendingWithNoRegisteredWave_StartsAtTheFirstGroup()
        {
            var setting = new DisplaySetting(2, 3);

            // With no wave registered, appending starts at group 0 slot 0, and the fourth tag
            // (channel 3) spills into group 1.
            DisplaySettingHelper.AddNewTagToDisplaySetting(setting, new TestProvider(4), 0, tagNumPerGroup: 3);

            Assert.True(setting.groups[0].use);
            Assert.Equal("Group 01", setting.groups[0].groupName);
            Assert.Equal(new long[] { 0, 1, 2 }, Channels(setting.groups[0], 3));
            Assert.Equal(3, setting.groups[1].waves[0].logicalChNo);

            // Channels 0 to 3 belong to neither provider and are expected to disappear. The two
            // tags beyond the old provider's four, 104 and 105, then start again at group 0.
            DisplaySettingHelper.ReconstructDisplaySetting(setting, new TestProvider(6, 100), new TestProvider(4, 100), tagNumPerGroup: 3);

            Assert.Equal(new long[] { 104, 105, -1 }, Channels(setting.groups[0], 3));
            Assert.Equal(-1, setting.groups[1].waves[0].logicalChNo);
        }

        [Fact]
        public void ReconstructDisplaySetting_HidesTheFirstNewChannels()
        {
            var oldProvider = new TestProvider(4);
            var setting = new DisplaySetting(3, 3);
            DisplaySettingHelper.ConstructDisplaySetting(setting, oldProvider, tagNumPerGroup: 3);

            // The setting holds {0,1,2} and {3}; the eight new channels 4 to 11 follow channel 3,
            // and hideChNum 2 leaves the first two of them, 4 and 5, unused.
            DisplaySettingHelper.ReconstructDisplaySetting(setting, new TestProvider(12), oldProvider, hideChNum: 2, tagNumPerGroup: 3);

            Assert.Equal(new long[] { 3, 4, 5 }, Channels(setting.groups[1], 3));
            Assert.Equal(new[] { true, false, false }, Uses(setting.groups[1], 3));
            // Hidden channel 5 is expected to get palette colour 1, and channel 6, the first of
            // group 2, palette colour 0.
            Assert.Equal(Argb(GroupSetting.GetColor(1)), Argb(setting.groups[1].waves[2].color));
            Assert.Equal(new long[] { 6, 7, 8 }, Channels(setting.groups[2], 3));
            Assert.Equal(Argb(GroupSetting.GetColor(0)), Argb(setting.groups[2].waves[0].color));

            var full = new DisplaySetting(2, 3);
            DisplaySettingHelper.ConstructDisplaySetting(full, new TestProvider(5), tagNumPerGroup: 3);
            DisplaySettingHelper.ReconstructDisplaySetting(full, new TestProvider(6), new TestProvider(5), tagNumPerGroup: 3);
            Assert.Equal(new long[] { 3, 4, 5 }, Channels(full.groups[1], 3));

            var pairs = new DisplaySetting(2, 3);
            DisplaySettingHelper.ConstructDisplaySetting(pairs, new TestProvider(2), tagNumPerGroup: 2);
            DisplaySettingHelper.ReconstructDisplaySetting(pairs, new TestProvider(4), new TestProvider(2), tagNumPerGroup: 2);
            Assert.Equal(new long[] { 0, 1, -1 }, Channels(pairs.groups[0], 3));
            Assert.Equal(new long[] { 2, 3, -1 }, Channels(pairs.groups[1], 3));
        }

        [Fact]
        public void ExtractAndMergeDisplaySetting_SplitAndJoinBySource()
        {
            var first = new TestProvider(2);
            var second = new TestProvider(2, 100);
            // With the default group size all four channels, 0, 1, 100 and 101, share group 0.
            var whole = DisplaySettingHelper.ConstructDisplaySetting(new List<IDataProvider> { first, second });

            var firstPart = DisplaySettingHelper.ExtractDisplaySetting(first, whole);
            var secondPart = DisplaySettingHelper.ExtractDisplaySetting(second, whole);
            Assert.Equal(new[] { false, false, true, true }, Uses(secondPart.groups[0], 4));
            Assert.Equal(new long[] { 0, 1, 100, 101 }, Channels(secondPart.groups[0], 4));

            firstPart.groups[0].use = false;
            // Merging combines the parts' use flags: every wave and the group are used again, even
            // though firstPart's group was switched off.
            var merged = DisplaySettingHelper.MergeDisplaySetting(new List<DisplaySetting> { firstPart, secondPart });
            Assert.True(merged.groups[0].use);
            Assert.Equal(new[] { true, true, true, true }, Uses(merged.groups[0], 4));
            // The merged setting has its own waves: changing it leaves secondPart's channel 101 at
            // its maximum of 111.
            merged.groups[0].waves[3].scaleMax = 1;
            Assert.Equal(111, secondPart.groups[0].waves[3].scaleMax);
            Assert.Null(DisplaySettingHelper.MergeDisplaySetting(new List<DisplaySetting>()));
        }

        [Fact]
        public void Clone_GivesACopyThatChangesAlone()
        {
            var source = DisplaySettingHelper.ConstructDisplaySetting(new TestProvider(3));
            source.AddMark(new DataMark { no = 1 });
            source.nextMarkNo = 2;
            source.isLink = true;

            // The changes below reach group names, wave colours, trip colour and value arrays and
            // the mark dictionary, and each must leave the source as it was.
            var copy = DisplaySettingHelper.Clone(source);
            Assert.Equal(2, copy.nextMarkNo);
            Assert.True(copy.isLink);
            Assert.True(copy.dataMarks.ContainsKey(1));
            Assert.Equal(new long[] { 0, 1, 2 }, Channels(copy.groups[0], 3));

            copy.groups[0].groupName = "Changed";
            copy.groups[0].waves[0].color.R = 1;
            copy.groups[0].waves[0].yAxis.tripColor[0].G = 1;
            copy.groups[0].waves[0].yAxis.tripValue[0] = 99;
            copy.AddMark(new DataMark { no = 2 });

            Assert.Equal("Group 01", source.groups[0].groupName);
            Assert.Equal(Argb(GroupSetting.GetColor(0)), Argb(source.groups[0].waves[0].color));
            Assert.Equal(Argb(GroupSetting.GetColor(0)), Argb(source.groups[0].waves[0].yAxis.tripColor[0]));
            Assert.Equal(10, source.groups[0].waves[0].yAxis.tripValue[0]);
            Assert.Single(source.dataMarks);
        }

        [Fact]
        public void CheckGroupChannels_NeedsAUsedWaveOnAProviderChannel()
        {
            var provider = new TestProvider(2);
            // One tag per group: group 0 holds channel 0 and group 1 holds channel 1, whose only
            // wave is switched off next.
            var setting = DisplaySettingHelper.ConstructDisplaySetting(provider, tagNumPerGroup: 1);
            setting.groups[1].waves[0].use = false;

            Assert.True(DisplaySettingHelper.CheckGroupChannels(provider, setting, 0));
            Assert.False(DisplaySettingHelper.CheckGroupChannels(provider, setting, 1));
            // Channel 0 is not among this provider's tags (channel 9 only), so group 0 fails the
            // check.
            Assert.False(DisplaySettingHelper.CheckGroupChannels(new TestProvider(1, 9), setting, 0));
        }

        [Fact]
        public void Names_AreOneBasedAndZeroPadded()
        {
            // Tag indexes are shown one-based with four digits, and group numbers one-based with
            // two.
            Assert.Equal("Tag0001", DisplaySettingHelper.MakeTagIndexString(0));
            Assert.Equal("Tag0013", DisplaySettingHelper.MakeTagIndexString(12));
            Assert.Equal("Group 01", DisplaySettingHelper.MakeGroupNameString(0));
            Assert.Equal("Group 10", DisplaySettingHelper.MakeGroupNameString(9));
        }
    }
}
