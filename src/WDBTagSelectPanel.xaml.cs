/*
 * Shows one provider's tags in a DataGrid that the user can filter with a text box and, if a
 * function is given, group by name. It returns the rows the user selects. Setup wraps each tag in
 * a TagViewItem inside a ListCollectionView, exposes it as TagItemView, and makes the panel its
 * own DataContext. Setup must run before SetSelectedItem, filtering or GetSelectedTags, because
 * the grid has no items until then. Header properties switch between tag and point wording, chosen
 * once in the constructor. TagViewItem works out GroupName again on every read by calling the
 * function.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using System.Windows.Controls.Primitives;
using System.ComponentModel;
using MelviRix.Data.Core;

namespace MelviRix.Monitor
{
    /// <summary>
    /// Interaction logic for WDBTagSelectPanel.xaml
    /// </summary>
    public partial class WDBTagSelectPanel : UserControl
    {
        //---------------------
        //value
        public ICollectionView TagItemView { get; set; }
        /// <summary>
        /// Fixed at construction; both header properties read it.
        /// </summary>
        bool _usePointTerm;

        public string TagNoHeader
        {
            get
            {
                if (_usePointTerm)
                {
                    return Resource.IDS_PointName;
                }
                else
                {
                    return Resource.IDS_TagNo;
                }
            }
        }

        public string TagCommentHeader
        {
            get
            {
                if (_usePointTerm)
                {
                    return Resource.IDS_PointComment;
                }
                else
                {
                    return Resource.IDS_TagComment;
                }
            }
        }

        //---------------------------
        //ct
        public WDBTagSelectPanel(bool usePointTerm = false)
        {
            _usePointTerm = usePointTerm;

            InitializeComponent();
        }

        public void Setup(IDataProvider provider, TagInfo selectedTag, GetTagGroupNameHandler getTagGroupNameFunc = null)
        {
            //TagView
            List<TagViewItem> itemList = new List<TagViewItem>();
            TagViewItem selectedItem = null;
            // Matches by reference; if the same instance appears twice, the last wrapper is
            // selected.
            provider.Tags.ForEach(tag => {
                TagViewItem tagViewItem = new TagViewItem(tag, getTagGroupNameFunc);
                itemList.Add(tagViewItem);
                if (tag == selectedTag)
                {
                    selectedItem = tagViewItem;
                }
            });
            TagItemView = new ListCollectionView(itemList);

            // FilterTag reads the filter box text each time the view refreshes, so typing only
            // needs a Refresh.
            TagItemView.Filter = new Predicate<object>(FilterTag);
            if (getTagGroupNameFunc != null)
            {
                // Grouping reads each item's GroupName, which calls the function once per item.
                TagItemView.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
            }

            // Set after TagItemView exists, so the grid's ItemsSource binding picks up the finished
            // view, and before the selection, which the grid drops while it holds no items.
            this.DataContext = this;

            // A null selectedItem clears any selection.
            this.dgTagList.SelectedItem = selectedItem;
            if (selectedItem != null)
            {
                this.dgTagList.ScrollIntoView(selectedItem);
            }
        }

        public void SetSelectedItem(TagInfo selectedTag)
        {
            TagViewItem selectedItem = null;
            // Items reflects the current filter, so a tag hidden by the filter is not found and
            // the selection is cleared.
            for (int i = 0; i < this.dgTagList.Items.Count; i++)
            {
                TagViewItem tagViewItem = dgTagList.Items[i] as TagViewItem;
                if (tagViewItem.Tag == selectedTag)
                {
                    selectedItem = tagViewItem;
                    break;
                }
            }

            this.dgTagList.SelectedItem = selectedItem;
            if (selectedItem != null)
            {
                // Queued on the dispatcher, so it runs after the work already waiting in its
                // queue.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    dgTagList.ScrollIntoView(selectedItem);
                }));
            }
        }

        public List<TagInfo> GetSelectedTags()
        {
            List<TagInfo> list = new List<TagInfo>();
            // SelectedItems can hold several rows, so this can return more than one tag.
            foreach (var item in this.dgTagList.SelectedItems)
            {
                TagViewItem tagViewItem = item as TagViewItem;
                list.Add(tagViewItem.Tag);
            }
            return list;
        }

        private void OnLoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show 1-based positions in the filtered view, e.g. index 0 shows 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void tbFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Re-runs FilterTag on every item, then scrolls to the first item that still passes.
            TagItemView.Refresh();
            if (!TagItemView.IsEmpty)
            {
                dgTagList.ScrollIntoView(((ListCollectionView)TagItemView).GetItemAt(0));
            }
        }

        private void OnUnselectItem(object sender, RoutedEventArgs e)
        {
            // Clears all selection, so GetSelectedTags then returns an empty list.
            this.dgTagList.UnselectAll();
        }

        private bool FilterTag(object o)
        {
            bool r = false;
            TagViewItem tvItem = o as TagViewItem;
            if (tvItem != null)
            {
                // An empty filter shows everything. Otherwise a row passes if TagNo or TagComment
                // contains the text, ignoring case, e.g. "ab" matches "XAB1". Objects that are not
                // TagViewItem never pass.
                if (tbFilter.Text.Length > 0)
                {
                    if ((tvItem.TagNo != null && tvItem.TagNo.IndexOf(tbFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0) || (tvItem.TagComment != null && tvItem.TagComment.IndexOf(tbFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        r = true;
                    }
                }
                else
                {
                    r = true;
                }
            }

            return r;
        }
    }

    /// <summary>
    /// Wraps a TagInfo with string properties the grid binds to and an optional group name
    /// function.
    /// </summary>
    public class TagViewItem
    {
        //------------------------------
        //value
        TagInfo tag;
        GetTagGroupNameHandler getTagGroupNameFunc;

        public string TagNo
        {
            get
            {
                // A null tag shows as an empty string and does not throw.
                if (tag == null)
                {
                    return "";
                }
                return tag.tagNo;
            }
        }

        public string TagComment
        {
            get
            {
                if (tag == null)
                {
                    return "";
                }
                return tag.tagComment;
            }
        }
        public TagInfo Tag
        {
            get { return tag; }
        }
        public string GroupName
        {
            get
            {
                String groupName = "";
                if (getTagGroupNameFunc != null)
                {
                    // Not cached: each read calls the function with the null-safe TagNo and
                    // TagComment.
                    groupName = getTagGroupNameFunc(this.TagNo, this.TagComment);
                }
                return groupName;
            }
        }

        //----------------------
        //ctor
        public TagViewItem(TagInfo tag, GetTagGroupNameHandler getTagGroupNameFunc = null)
        {
            this.tag = tag;
            this.getTagGroupNameFunc = getTagGroupNameFunc;
        }
    }
}
