using System.Collections.Generic;
using MelviRix.Data.Core;

namespace MelviRix.Monitor.Tests
{
    /// <summary>
    /// The tests' own provider: count tags on channels firstChNo, firstChNo + 1, ..., named
    /// CH{no:00}, each with the range -(10 + no) to 10 + no.
    /// </summary>
    class TestProvider : IDataProvider
    {
        public List<TagInfo> Tags { get; } = new List<TagInfo>();
        public int TagNum { get { return Tags.Count; } }

        public TestProvider(int count, long firstChNo = 0)
        {
            for (long no = firstChNo; no < firstChNo + count; no++)
            {
                TagInfo tag = new TagInfo { tagNo = string.Format("CH{0:00}", no), tagComment = "Comment " + no };
                tag.channelInfo = new ChannelInfo { no = no, min = -10 - no, max = 10 + no, decimalPoint = 1 };
                Tags.Add(tag);
            }
        }
    }
}
