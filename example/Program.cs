/*
 * Builds 24 simulated tags and finds the display setting for a data file path: it loads the
 * setting saved for that path or, when loading fails, builds a new one from the tags in groups of
 * 8. It then shows that setting in a DisplaySettingPanel inside a window. The same DisplaySetting
 * object goes to the panel and to the window's Closed handler, so whatever the panel changed is
 * saved back for the same path when the window closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using MelviRix.Data.Core;

namespace MelviRix.Monitor.Example
{
    /// <summary>
    /// The caller's own provider: 24 simulator tags, CH01 to CH24.
    /// </summary>
    class SimulatorProvider : IDataProvider
    {
        public List<TagInfo> Tags { get; } = new List<TagInfo>();
        public int TagNum { get { return Tags.Count; } }

        public SimulatorProvider()
        {
            string[] waves = { "Sine", "Square", "Triangle", "Logarithmic", "Output" };
            for (int i = 1; i <= 24; i++)
            {
                TagInfo tag = new TagInfo();
                tag.tagNo = string.Format("CH{0:00}", i);
                // (i - 1) / 5 changes the wave name every five channels: i = 7 gives 6 / 5 = 1, so
                // the comment is "Square 7", and i = 21 to 24 give 4, "Output"; Math.Min keeps the
                // index inside the five names.
                tag.tagComment = string.Format("{0} {1}", waves[Math.Min((i - 1) / 5, 4)], i);
                tag.channelInfo.no = i;
                // The range grows with the channel, symmetric about zero: CH03 spans -30 to 30.
                tag.channelInfo.min = -10 * i;
                tag.channelInfo.max = 10 * i;
                tag.channelInfo.decimalPoint = 1;
                Tags.Add(tag);
            }
        }
    }

    /// <summary>
    /// Edits the display setting that belongs to a data file (the first argument, or
    /// simulator.dat here), and saves it beside the file when the window closes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WPF needs its UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application app = new Application();
            // The full path fixes where the setting file goes even if the working folder changes;
            // with no argument the name is taken relative to the current folder.
            string dataFilePath = Path.GetFullPath(args.Length > 0 ? args[0] : "simulator.dat");
            IDataProvider provider = new SimulatorProvider();
            List<IDataProvider> providers = new List<IDataProvider> { provider };

            // This 50-group setting is only the target for LoadDisplaySetting; when the load fails
            // it is replaced by a setting built from the provider, and the panel and the save
            // handler get whichever object results.
            DisplaySetting setting = new DisplaySetting(50, DataHelper.NUM_WavePerGroup);
            if (!DisplaySettingHelper.LoadDisplaySetting(setting, dataFilePath))
            {
                setting = DisplaySettingHelper.ConstructDisplaySetting(provider, tagNumPerGroup: 8);
            }

            DisplaySettingPanel panel = new DisplaySettingPanel();
            // The tag-selection callback ignores the grouping function and the last flag the panel
            // passes, and always groups by "Simulator" with true.
            panel.Setup(providers, setting, setting.labelMode, 0, true,
                (tagProviders, selectedTag, mode, groupNo, getTagGroupNameFunc, reused) =>
                    TagSelectMethods.SelectTagByDataGrid(tagProviders, selectedTag, mode, groupNo, TagGroupingMethods.GetTagGroupingFunc("Simulator"), true));

            Window window = new Window { Title = "Display setting: " + dataFilePath, Content = panel, Width = 1200, Height = 600 };
            // The lambda captures the setting variable after its final assignment, so it saves the
            // same object the panel edited, to the path it was loaded from.
            window.Closed += (sender, e) => DisplaySettingHelper.SaveDisplaySetting(setting, dataFilePath);
            app.Run(window);
        }
    }
}
