// Replaces the data core library: a small working stand-in written from its callers in src/.
using System.Collections.Generic;

namespace MelviRix.Data.Core
{
    /// <summary>
    /// One registered tag: its number (the tag's name), its comment and its channel.
    /// </summary>
    public class TagInfo
    {
        public ChannelInfo channelInfo = new ChannelInfo();
        public string tagNo;
        public string tagComment;
    }

    /// <summary>
    /// The logical channel behind a tag, with its range and the number of decimal places shown.
    /// </summary>
    public class ChannelInfo
    {
        public long no;
        public double min;
        public double max;
        public int decimalPoint;
    }

    /// <summary>
    /// Which parts of a tag its label shows. Name sets none of the three and shows the comment.
    /// </summary>
    [System.Flags]
    public enum LabelMode
    {
        Name = 0,
        ChannelNo = 1,
        TagNo = 2,
        TagComment = 4,
        LogicalChNoTagName = ChannelNo | TagNo,
    }

    public class TagInfoUtility
    {
        /// <summary>
        /// Joins the parts that the mode selects, in the order channel number, tag number and
        /// comment: ChannelNo|TagNo gives "CH007 CH07". Name gives the comment.
        /// </summary>
        public static string GetTagDisplayTitle(TagInfo tag, LabelMode mode)
        {
            var parts = new List<string>();
            if ((mode & LabelMode.ChannelNo) == LabelMode.ChannelNo)
            {
                parts.Add(string.Format("CH{0:000}", tag.channelInfo.no));
            }
            if ((mode & LabelMode.TagNo) == LabelMode.TagNo)
            {
                parts.Add(tag.tagNo);
            }
            if ((mode & LabelMode.TagComment) == LabelMode.TagComment || parts.Count == 0)
            {
                parts.Add(tag.tagComment);
            }

            return string.Join(" ", parts);
        }
    }
}
