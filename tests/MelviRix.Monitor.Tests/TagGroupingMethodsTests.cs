/*
 * Tests for TagGroupingMethods.GetTagGroupingFunc, which maps a device name to a function that
 * takes a tag number and comment and returns a group name. It returns null when the name has no
 * grouping.
 */
using Xunit;

namespace MelviRix.Monitor.Tests
{
    public class TagGroupingMethodsTests
    {
        [Fact]
        public void Simulator_GroupsByChannelBand()
        {
            var grouping = TagGroupingMethods.GetTagGroupingFunc("Simulator");

            // The simulator groups by the channel number in the tag number: 5 is still sine, 6 is
            // square, 12 triangle, 20 logarithmic and 21 output. A number that cannot be parsed
            // falls back to sine.
            Assert.Equal("Sine wave channels", grouping("CH05", "Sine 5"));
            Assert.Equal("Square wave channels", grouping("CH06", ""));
            Assert.Equal("Triangle wave channels", grouping("CH12", ""));
            Assert.Equal("Logarithmic wave channels", grouping("CH20", ""));
            Assert.Equal("Output channels", grouping("CH21", ""));
            Assert.Equal("Sine wave channels", grouping("CHxx", ""));
        }

        [Fact]
        public void UnknownDevice_HasNoGrouping()
        {
            Assert.Null(TagGroupingMethods.GetTagGroupingFunc("Recorder"));
            // The lookup is case-sensitive, so lower-case simulator gets no function.
            Assert.Null(TagGroupingMethods.GetTagGroupingFunc("simulator"));
        }

        [Fact]
        public void IPQAnalyzer_GroupsByCommentForm()
        {
            var grouping = TagGroupingMethods.GetTagGroupingFunc("TalbeVan-iPQAnalyzer");

            // The analyzer groups by the element before the colon. H_ and IH_ prefixes append
            // their marker and, for some suffixes, a number or label after the element. Comments
            // without the expected form give an empty or partial name, as H1 does by yielding _H.
            Assert.Equal("E1", grouping("T1", "E1:Vrms"));
            Assert.Equal("Sigma3", grouping("T2", "Sigma3:P"));
            Assert.Equal("E1_H_Total", grouping("T3", "H_E1:3_Total"));
            Assert.Equal("E1_H_3%", grouping("T4", "H_E1:3_%"));
            Assert.Equal("E1_H_Full", grouping("T5", "H_E1:3_Full"));
            Assert.Equal("E1_H_3", grouping("T6", "H_E1:3_V"));
            Assert.Equal("E1_H_Fnd", grouping("T7", "H_E1:fnd"));
            Assert.Equal("E1_H", grouping("T8", "H_E1:V"));
            Assert.Equal("E1_IH_2_5Hz%", grouping("T9", "IH_E1:2_Hz%"));
            Assert.Equal("E1_IH_2", grouping("T10", "IH_E1:2_V"));
            Assert.Equal("", grouping("T11", ""));
            Assert.Equal("", grouping("T12", "Volt"));
            Assert.Equal("_H", grouping("T13", "H1:3_V"));
            Assert.Equal("", grouping("T14", "IH:3_V"));
        }
    }
}
