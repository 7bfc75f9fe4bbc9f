/*
 * Parses a pipe-separated list of api:mode:0xid specs into DeviceEntry objects and formats an
 * entry back into that spec. A segment is added only if it has exactly three colon-separated
 * parts, a 0x-prefixed id and an API name that parses.
 */
using System;

namespace RadeonPro
{
  public sealed class DeviceEntry
  {
    public RPSSD_API Api;
    public int Mode;
    public int DeviceId;

    /// <summary>
    /// Unknown and -1 mark fields that have not been parsed yet.
    /// </summary>
    public DeviceEntry()
    {
      Api = RPSSD_API.Unknown;
      Mode = -1;
      DeviceId = -1;
    }

    public static DeviceEntry[] Parse(string apis)
    {
      AppConfig.Log(string.Format("Parse APIs string: {0}", apis));

      var entries = new System.Collections.Generic.List<DeviceEntry>();

      string[] eachApis = apis.Split(new char[]
      {
          '|'
      });
      foreach (string text in eachApis)
      {
        AppConfig.Log(string.Format("Processing API: {0}", text));

        DeviceEntry entry = new DeviceEntry();
        string[] parts = text.Split(new char[]
        {
          ':'
        });
        // The 0x check ignores case, so "0X1A" also passes.
        if (parts.Length == 3 && parts[2].StartsWith("0x", true, BaseForm.EnUS))
        {
          AppConfig.Log(string.Format("Parsing API: {0} {1} {2}", new object[] { parts[0], parts[1], parts[2] }));
          try
          {
            // Enum.Parse ignores case. An unknown name throws, the catch below logs it, and the
            // segment is skipped.
            entry.Api = (RPSSD_API)Enum.Parse(typeof(RPSSD_API), parts[0], true);
            if (parts[1].IndexOf(',') != -1)
            {
              string[] modeParts = parts[1].Split(new char[]
              {
                ','
              });
              // A pair "a,b" is packed into one int. Equal values keep a, a larger first gives
              // a*256+b, and a larger second gives the negated packing, so "3,1" gives 769 and
              // "1,3" gives -769. Halves that do not parse count as 0.
              int first = 0;
              int second = 0;
              int.TryParse(modeParts[0].Trim(), out first);
              int.TryParse(modeParts[1].Trim(), out second);
              if (first == second)
              {
                entry.Mode = first;
              }
              else
              {
                entry.Mode = ((first > second) ? (first * 256 + second) : (-1 * (second * 256 + first)));
              }
            }
            else
            {
              int.TryParse(parts[1], out entry.Mode);
            }
            // Substring(2) strips the prefix because AllowHexSpecifier does not accept it; "0x1A"
            // gives 26.
            int.TryParse(parts[2].Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier, BaseForm.EnUS, out entry.DeviceId);

            if (entry.DeviceId != -1)
            {
              AppConfig.Log(string.Format("Parsed API: {0} {1} {2}", new object[] { entry.Api.ToString(), entry.Mode, entry.DeviceId }));
              entries.Add(entry);
            }
          }
          catch (Exception ex)
          {
            AppConfig.Log(string.Format("Exception: {0}", ex.Message));
          }
        }
      }
      return entries.ToArray();
    }

    public string FormatSpec()
    {
      // Modes above 255 are split back into "high,low", so 769 prints as "3,1". Smaller and
      // negative modes print as a single number, and the id prints as uppercase hex.
      return string.Format("{0}:{1}:{2}", new object[]
      {
            this.Api.ToString().ToLower(),
            (this.Mode > 255) ? (this.Mode / 256) + "," + (this.Mode % 256) : this.Mode.ToString(),
            "0x" + this.DeviceId.ToString("X")
      });
    }

    public override string ToString()
    {
      return this.Api.ToString();
    }
  }
}
