/*
 * Unit tests for GroupSettingDataModel and its GroupSettingItem rows. Each test builds a fresh
 * model over one TestProvider's display setting, edits rows through their text properties or
 * SetTag, and then checks what lands in the shared DisplaySetting. The setters parse, clamp and
 * round their input before writing it, which keeps the scale, grid, trip and zone values
 * consistent with each other. Text that cannot be parsed leaves the old value in place.
 */
using System.Collections.Generic;
using System.Linq;
using MelviRix.Data.Core;
using Xunit;

namespace MelviRix.Monitor.Tests
{
    public class GroupSettingTests
    {
        // Group 0 holds channels 0 and 1 (ranges -10..10 and -11..11); the model shows 5 rows.
        static GroupSettingDataModel NewModel(out DisplaySetting setting, LabelMode mode = LabelMode.LogicalChNoTagName)
        {
            var provider = new TestProvider(3);
            setting = DisplaySettingHelper.ConstructDisplaySetting(provider, tagNumPerGroup: 2);
            return new GroupSettingDataModel(new List<IDataProvider> { provider }, setting, 0, mode, true, 5);
        }

        static GroupSettingItem Row(GroupSettingDataModel model, int index)
        {
            // Row index i is the item for setting.groups[0].waves[i], which the first test checks
            // with Assert.Same.
            return (GroupSettingItem)model.ItemListView[index];
        }

        [Fact]
        public void DataModel_ShowsOneRowPerWaveOfTheGroup()
        {
            var model = NewModel(out var setting);
            string reported = null;
            model.GroupNameChangedEvent += (sender, name) => reported = name;

            // Setting GroupName writes through to groups[0].groupName and raises
            // GroupNameChangedEvent with the new name.
            model.GroupName = "Pumps";

            Assert.Equal(5, model.ItemListView.Count);
            Assert.Same(setting.groups[0].waves[1], Row(model, 1).Wave);
            Assert.Equal("W02", Row(model, 1).WaveNoStr);
            // The default LogicalChNoTagName mode shows the logical channel number padded to three
            // digits, then the tag number. Row 2 has no channel, so it shows the placeholder text
            // instead.
            Assert.Equal("CH001 CH01", Row(model, 1).TagShowString);
            Assert.Equal("なし", Row(model, 2).TagShowString);
            Assert.Equal("Pumps", setting.groups[0].groupName);
            Assert.Equal("Pumps", reported);
        }

        [Fact]
        public void DataModel_GroupUseFollowsRowsWithAChannel()
        {
            var model = NewModel(out var setting);

            // Row 1 still holds channel 1 and stays switched on, so the group stays in use.
            Row(model, 0).WaveUsed = false;
            Assert.True(setting.groups[0].use);

            Row(model, 0).SetTag(null);
            Row(model, 1).SetTag(null);
            Row(model, 1).WaveUsed = false;
            // Once no row holds both a channel and a switched-on wave, use drops to false.
            Assert.False(setting.groups[0].use);

            Row(model, 3).SetTag(new TestProvider(1, 5).Tags[0]);
            // Giving an empty row channel 5 and switching it on puts the group back in use.
            Row(model, 3).WaveUsed = true;
            Assert.True(setting.groups[0].use);
        }

        [Fact]
        public void LabelMode_SelectsTheTitles()
        {
            // Combined flags join their column titles with a comma. Name mode reuses the tag
            // comment title and shows only the comment.
            Assert.Equal("チャンネル番号,Tag Comment", NewModel(out _, LabelMode.ChannelNo | LabelMode.TagComment).TagColumnTitle);
            Assert.Equal("Tag No", NewModel(out _, LabelMode.TagNo).TagColumnTitle);
            Assert.Equal("Tag Comment", NewModel(out _, LabelMode.Name).TagColumnTitle);

            Assert.Equal("CH01 Comment 1", Row(NewModel(out _, LabelMode.TagNo | LabelMode.TagComment), 1).TagShowString);
            Assert.Equal("Comment 1", Row(NewModel(out _, LabelMode.Name), 1).TagShowString);
        }

        [Fact]
        public void ScaleText_KeepsTheSpanNonzero()
        {
            var row = Row(NewModel(out _), 0);

            // The span is -10..10. A min of 10 would equal the max, so the max moves to 11, one
            // above.
            row.ScaleMinStr = "10";
            Assert.Equal(10, row.Wave.scaleMin);
            Assert.Equal(11, row.Wave.scaleMax);

            // Now a max of 10 meets the min of 10, so the min moves down to 9. The text shows the
            // channel's one decimal place.
            row.ScaleMaxStr = "10";
            Assert.Equal(9, row.Wave.scaleMin);
            Assert.Equal(10, row.Wave.scaleMax);
            Assert.Equal("9.0", row.ScaleMinStr);
        }

        [Fact]
        public void GridText_RoundsToAStepAndIsCappedByTheSpan()
        {
            var row = Row(NewModel(out _), 0);

            // On the 20-wide span, entries round down to a step: 3 gives 2, 9 gives 5 and 0.8
            // gives 0.5. An entry of 40 also ends at 5.
            row.GridValueStr = "3";
            Assert.Equal(2, row.Wave.yAxis.gridValue);
            row.GridValueStr = "9";
            Assert.Equal(5, row.Wave.yAxis.gridValue);
            row.GridValueStr = "0.8";
            Assert.Equal(0.5, row.Wave.yAxis.gridValue, 9);
            row.GridValueStr = "40";
            Assert.Equal(5, row.Wave.yAxis.gridValue);
        }

        [Fact]
        public void TripText_IsClampedIntoTheScale()
        {
            var row = Row(NewModel(out _), 0);

            // Trips outside the -10..10 scale clamp to its ends. Shrinking the scale max to 5
            // later pulls the upper trip down with it.
            row.Trip01ValueStr = "50";
            row.Trip02ValueStr = "-50";
            Assert.Equal(10, row.Wave.yAxis.tripValue[0]);
            Assert.Equal(-10, row.Wave.yAxis.tripValue[1]);

            row.ScaleMaxStr = "5";
            Assert.Equal(5, row.Wave.yAxis.tripValue[0]);
        }

        [Fact]
        public void ZoneText_KeepsMinBelowMax()
        {
            var row = Row(NewModel(out _), 0);

            // A zone min of 120 lands at 99, one below the max of 100. A max of -5 then lands at
            // 100, one above that min.
            row.ZoneMinStr = "120";
            Assert.Equal(99, row.Wave.zoneMin);
            row.ZoneMaxStr = "-5";
            Assert.Equal(100, row.Wave.zoneMax);
        }

        [Fact]
        public void InvalidText_KeepsTheOldValue()
        {
            var row = Row(NewModel(out _), 0);

            // Unparsable and empty text are ignored and do not zero the value.
            row.ScaleMinStr = "abc";
            row.Trip01ValueStr = "";

            Assert.Equal(-10, row.Wave.scaleMin);
            Assert.Equal(10, row.Wave.yAxis.tripValue[0]);
        }

        [Fact]
        public void SetTag_TakesTheChannelsRangeAndNullUnassigns()
        {
            var row = Row(NewModel(out _), 0);
            var changed = new List<string>();
            row.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // SetTag replaces this grid value: channel 2 brings the range -12..12, a grid of 1.0
            // and trips of 12 and -12. It also raises PropertyChanged for TagShowString.
            row.GridValueStr = "5";

            row.SetTag(new TestProvider(1, 2).Tags[0]);

            Assert.Equal(2, row.Wave.logicalChNo);
            Assert.Equal(new[] { -12.0, 12.0, 1.0 }, new[] { row.Wave.scaleMin, row.Wave.scaleMax, row.Wave.yAxis.gridValue });
            Assert.Equal(new double[] { 12, -12 }, row.Wave.yAxis.tripValue.Take(2));
            Assert.Equal("CH002 CH02", row.TagShowString);
            Assert.Contains("TagShowString", changed);

            // Null unassigns the row: logicalChNo becomes -1 and the row shows the placeholder
            // text again.
            row.SetTag(null);
            Assert.Equal(-1, row.Wave.logicalChNo);
            Assert.Equal("なし", row.TagShowString);
        }
    }
}
