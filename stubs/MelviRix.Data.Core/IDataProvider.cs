// Replaces the data core library: a small working stand-in written from its callers in src/.
using System.Collections.Generic;

namespace MelviRix.Data.Core
{
    /// <summary>
    /// A source of tags. The program that hosts the panels hands its providers in.
    /// </summary>
    public interface IDataProvider
    {
        int TagNum { get; }
        List<TagInfo> Tags { get; }
    }
}
