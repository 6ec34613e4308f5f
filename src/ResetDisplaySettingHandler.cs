/*
 * Delegate signature that builds a DisplaySetting from a given IDataProvider.
 */
using MelviRix.Data.Core;

namespace MelviRix.Monitor
{
    public delegate DisplaySetting ResetDisplaySettingHandler(IDataProvider dataProvider);
}
