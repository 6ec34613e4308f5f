/*
 * Shows a modal, resizable dialog that holds a WDBTagSelectPanel and returns the rows the user
 * selects. It returns null when the dialog ends without a true result. One panel is cached in a
 * static field. When reused is true and a panel is cached, the same panel is shown again and only
 * its selection changes, so the provider and grouping function from its first Setup stay in place.
 * The two entry methods differ only in the panel's point wording and the dialog title; mode and
 * groupNo are not read.
 */
using System.Collections.Generic;

using System.Windows;
using MelviRix.Data.Core;
using MelviRix.Monitor;
using CustomWindow;

namespace MelviRix.Monitor
{
    public class TagSelectMethods
    {
        //WDB -> DataGrid
        static WDBTagSelectPanel selectPanel;
        /// <summary>
        /// Clears the cache, so the next call builds and sets up a fresh panel even if reused is
        /// true.
        /// </summary>
        public static void ResetSelectPanel()
        {
            selectPanel = null;
        }

        static public List<TagInfo> SelectTagByDataGrid(List<IDataProvider> providers, TagInfo selectedTag, LabelMode mode, int groupNo = 0, GetTagGroupNameHandler getTagGroupNameFunc = null, bool reused = false)
        {
            WDBTagSelectPanel panel = null;
            // On this path the providers and getTagGroupNameFunc arguments are ignored.
            if (reused && selectPanel != null)
            {
                panel = selectPanel;
                panel.SetSelectedItem(selectedTag);
            }
            else
            {
                panel = new WDBTagSelectPanel();
                // Only the first provider is shown; an empty list throws on providers[0].
                panel.Setup(providers[0], selectedTag, getTagGroupNameFunc);
                // A new panel always replaces the cached one, even when reused is false.
                selectPanel = panel;
            }

            //Grid dialog to select tag
            List<TagInfo> tags = new List<TagInfo>();

            CustomResizableDialog dialog = new CustomResizableDialog(Application.Current.MainWindow, Resource.IDS_TagSelect, true, panel);
            dialog.Width = 475;
            dialog.Height = 530;
            // Only an explicit true result counts. Cancel or close returns null, while confirming
            // with no rows selected returns an empty list.
            bool? result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                tags = panel.GetSelectedTags();
            }
            else
            {
                tags = null;
            }

            return tags;
        }

        static public List<TagInfo> SelectPointByDataGrid(List<IDataProvider> providers, TagInfo selectedTag, LabelMode mode, int groupNo = 0, GetTagGroupNameHandler getTagGroupNameFunc = null, bool reused = false)
        {
            WDBTagSelectPanel panel = null;
            if (reused && selectPanel != null)
            {
                panel = selectPanel;
                panel.SetSelectedItem(selectedTag);
            }
            else
            {
                // true makes the panel use point wording for its column headers.
                panel = new WDBTagSelectPanel(true);
                panel.Setup(providers[0], selectedTag, getTagGroupNameFunc);
                selectPanel = panel;
            }

            //Grid dialog to select tag
            List<TagInfo> tags = new List<TagInfo>();

            CustomResizableDialog dialog = new CustomResizableDialog(Application.Current.MainWindow, Resource.IDS_PointSelect, true, panel);
            dialog.Width = 475;
            dialog.Height = 530;
            bool? result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                tags = panel.GetSelectedTags();
            }
            else
            {
                tags = null;
            }

            return tags;
        }
    }
}
