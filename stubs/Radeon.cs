// Stand-in for the graphics card and its driver: the card's facts and capabilities are read from
// a small settings file, radeon.xml beside this assembly, or the file that RADEON_STUB_FILE names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// Loads the settings document once, when constructed, and answers each query from the matching
    /// element under the Radeon root: a missing element reads as empty text, and a flag holds only
    /// when its trimmed text is "true", in any case.
    /// </summary>
    public class Radeon
    {
        private readonly XmlDocument _settings = new XmlDocument();

        public Radeon()
        {
            string path = Environment.GetEnvironmentVariable("RADEON_STUB_FILE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(typeof(Radeon).Assembly.Location), "radeon.xml");
            _settings.Load(path);
        }

        public bool SupportEQAA
        {
            get { return Flag("SupportEQAA"); }
        }

        public bool SupportMLAA
        {
            get { return Flag("SupportMLAA"); }
        }

        public bool SupportSuperSampling
        {
            get { return Flag("SupportSuperSampling"); }
        }

        public bool SupportSurfaceFormatOptimization
        {
            get { return Flag("SupportSurfaceFormatOptimization"); }
        }

        /// <summary>
        /// The supported capabilities as a comma-separated list of names, for the update statistics.
        /// </summary>
        public string GetDriverCaps()
        {
            var caps = new List<string>();
            foreach (string name in new string[] { "EQAA", "MLAA", "SuperSampling", "SurfaceFormatOptimization" })
            {
                if (Flag("Support" + name))
                    caps.Add(name);
            }
            return string.Join(",", caps.ToArray());
        }

        public string GetDeviceInformationString()
        {
            var text = new StringBuilder();
            text.AppendFormat("Adapter: {0}\r\n", Value("Adapter"));
            text.AppendFormat("Driver version: {0}\r\n", Value("DriverVersion"));
            text.AppendFormat("Memory: {0} MB\r\n", Value("MemorySize"));
            text.AppendFormat("Capabilities: {0}\r\n", GetDriverCaps());
            return text.ToString();
        }

        private string Value(string name)
        {
            XmlNode node = _settings.SelectSingleNode("/Radeon/" + name);
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        private bool Flag(string name)
        {
            return string.Equals(Value(name), "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
