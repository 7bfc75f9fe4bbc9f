/*
 * Holds a profile's name, executable and last-played time. Equality ignores case and the time. For
 * example, "Game" with "game.exe" equals "GAME" with "GAME.EXE", whatever their times.
 */
namespace RadeonPro
{
    using System;

    public class ProfileListInfoItem
    {
        public string Name;
        public string Executable;
        public DateTime LastPlayedTime;

        public ProfileListInfoItem()
        {
        }

        /// <summary>
        /// Without a time, the current time is used.
        /// </summary>
        public ProfileListInfoItem(string name, string executable) : this(name, executable, DateTime.Now)
        {
        }

        public ProfileListInfoItem(string name, string executable, DateTime lastPlayedTime)
        {
            this.Name = name;
            this.Executable = executable;
            this.LastPlayedTime = lastPlayedTime;
        }

        public override bool Equals(object obj)
        {
            if (obj is ProfileListInfoItem)
            {
                // A case-insensitive, culture-aware compare; two null names or executables count
                // as equal.
                return ((string.Compare(this.Name, ((ProfileListInfoItem) obj).Name, true) == 0) && (string.Compare(this.Executable, ((ProfileListInfoItem) obj).Executable, true) == 0));
            }
            // For anything that is not a ProfileListInfoItem, falls back to the default object
            // equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Case-insensitive hashes, as Equals compares.
            if (!string.IsNullOrEmpty(this.Name) && !string.IsNullOrEmpty(this.Executable))
            {
                return (StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Name) ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Executable));
            }
            // When the name or executable is null or empty, the default object hash is used
            // instead.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // A null name yields empty text rather than null.
            if (string.IsNullOrEmpty(this.Name))
            {
                return string.Empty;
            }
            return this.Name;
        }
    }
}
