/*
 * Event-style delegate signature that passes a sender object and a group name string.
 */
using System;

namespace MelviRix.Monitor
{
    public delegate void GroupNameChangedHandler(object sender, String groupName);
}
