/*
 * Builds a profile entry from a process name, appending ".exe" and tagging it "MicrosoftApp".
 */
using RadeonPro;

public sealed class ProfileListEntry : ProfileListInfo
{
    public ProfileListEntry(string procName)
        : base(procName + ".exe", "MicrosoftApp")
    {
    }
}
