/*
 * Small data holders used as list entries and as state passed between steps: GPU core choices, a
 * profile paired with a name, driver and executable records, and executable-to-profile mappings.
 * Driver entries are equal by version alone, and executable-profile entries by name and executable
 * together, in both cases ignoring letter case, so lookups and duplicate checks in collections
 * ignore case.
 */
using System;
using System.Web;

namespace RadeonPro
{
    public class CoreItem
    {
        public string Text;
        public string Value;

        /// <summary>
        /// Example: gpu "0" and core 1 give Text "GPU 0 Core 1" and Value "1".
        /// </summary>
        public CoreItem(string gpu, int core)
        {
            this.Text = string.Format("GPU {0} Core {1}", gpu, core);
            this.Value = core.ToString();
        }

        public override string ToString()
        {
            return Text;
        }
    }

    internal class DelayedSaveState
    {
        public string Name;
        public ProfileInfo Data;

        public DelayedSaveState(ProfileInfo profile, string name)
        {
            this.Name = name;
            this.Data = profile;
        }
    }

    public class DriverItem
    {
        public string Version;
        public string Location;
        public bool UserDefined;

        public DriverItem()
        {
        }

        public DriverItem(string version, string location, bool userDefined)
        {
            this.Version = version;
            this.Location = location;
            this.UserDefined = userDefined;
        }

        public DriverItem(string version, string location)
        {
            this.Version = version;
            this.Location = location;
            // A driver added through this constructor is always marked user-defined.
            this.UserDefined = true;
        }

        public override string ToString()
        {
            // An incomplete entry, missing either version or location, shows as a blank line
            // instead of a partly filled format string.
            if (Version == null || Location == null)
            {
                return string.Empty;
            }

            return string.Format(Strings.DriverFormat, Version);
        }

        public override bool Equals(object obj)
        {
            // Location and UserDefined play no part, so "X.Y" at one path equals "x.y" at another;
            // two entries with null versions also compare equal.
            return obj is DriverItem && string.Compare(Version, ((DriverItem)obj).Version, true) == 0;
        }

        public override int GetHashCode()
        {
            // This uses the same current-culture, case-ignoring rule as Equals, so equal entries
            // get equal hashes; a null version hashes to 0.
            return Version == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(Version);
        }
    }

    public class ExeEntry
    {
        public string ExecutablePath;
        public string Name;
        public string WindowTitle;
        public bool Ignored;

        public ExeEntry(string executablePath, string name, string windowTitle, bool ignored)
        {
            this.ExecutablePath = executablePath;
            this.Name = name;
            this.WindowTitle = windowTitle;
            this.Ignored = ignored;
        }
    }

    public class ExeProfileEntry
    {
        public string Name;
        public string Exe;
        public bool Internal;

        public ExeProfileEntry(string name, string exe)
        {
            this.Name = name;
            this.Exe = exe;
            // Without the flag argument, an entry is marked internal.
            this.Internal = true;
        }

        public ExeProfileEntry(string name, string exe, bool isInternal)
        {
            this.Name = name;
            this.Exe = exe;
            this.Internal = isInternal;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // An entry missing its name or executable never equals anything, not even itself.
            if (obj == null || this.Name == null || this.Exe == null)
            {
                return false;
            }

            ExeProfileEntry e = obj as ExeProfileEntry;

            if (e == null)
            {
                return false;
            }

            return string.Compare(e.Name, this.Name, true) == 0 && string.Compare(e.Exe, this.Exe, true) == 0;
        }

        public override int GetHashCode()
        {
            if (this.Name == null || this.Exe == null)
            {
                // The fallback to the per-object hash matches Equals, which treats such entries as
                // unequal to all others.
                return base.GetHashCode();
            }

            // Case-insensitive hashes, as Equals compares.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Name) ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Exe);
        }

    }
}
