/*
 * Signature of TagSelectMethods' dialog methods: takes providers and a current tag, and returns
 * the chosen tags or null.
 */
using System.Collections.Generic;
using MelviRix.Data.Core;

namespace MelviRix.Monitor
{
    public delegate List<TagInfo> SelectTagEventHandler(List<IDataProvider> providers, TagInfo selectedTag, LabelMode mode, int groupNo = 0, GetTagGroupNameHandler getTagGroupNameFunc = null, bool reused = false);
}
