/*
 * Delegate signature that maps an unsigned 32-bit chNo to a string.
 */
using System;

namespace MelviRix.Monitor
{
    public delegate String ChannelNoConvertorHandler(UInt32 chNo);
}
