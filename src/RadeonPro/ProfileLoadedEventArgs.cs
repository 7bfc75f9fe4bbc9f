/*
 * Carries a GUID string and its ProfileInfo as public fields set by the constructor.
 */
namespace RadeonPro
{
    using System;

    public class ProfileLoadedEventArgs
    {
        public string Guid;
        public ProfileInfo Profile;

        public ProfileLoadedEventArgs(string guid, ProfileInfo profile)
        {
            this.Guid = guid;
            this.Profile = profile;
        }
    }
}
