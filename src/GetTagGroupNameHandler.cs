/*
 * Signature for functions, like those TagGroupingMethods returns, that map tagNo and tagComment to
 * a group name.
 */
namespace MelviRix.Monitor
{
    public delegate string GetTagGroupNameHandler(string tagNo, string tagComment);
}
