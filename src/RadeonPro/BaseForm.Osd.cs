using System;

namespace RadeonPro
{
    public partial class BaseForm
    {
        private RPSSD _rpssd;
        private RpssdStream _rpssdFile;
        private System.Timers.Timer _rpssdTimer;

        /// <summary>
        /// Opens the shared block with the saved corner and opacity, and polls it every second for
        /// changes the display side made.
        /// </summary>
        private void OpenRPSSD()
        {
            _rpssd = new RPSSD();
            _rpssd.iCorner = (CornerPosition)(int)RPConfig.GetConfigValue(StringTable.Get(-1860772889), (int)CornerPosition.TopLeft);
            _rpssd.iOpacity = (OpacityLevel)(int)RPConfig.GetConfigValue(StringTable.Get(-1860799126), (int)OpacityLevel.Opaque);
            _rpssdFile = RpssdStream.Open(RPSSD.BlockName, RPSSD.BlockSize);
            WriteRPSSD();

            _rpssdTimer = new System.Timers.Timer(1000);
            _rpssdTimer.Elapsed += (sender, e) => UpdateRPSSD();
            _rpssdTimer.Start();
        }

        /// <summary>
        /// Writes the given settings, or the current ones when null, into the block.
        /// </summary>
        private void WriteRPSSD(RPSSD settings, bool disableHook)
        {
            if (_rpssdFile == null) return;
            if (settings == null) settings = _rpssd;

            _rpssdFile.Write(0, BitConverter.GetBytes(disableHook ? 1 : 0));
            _rpssdFile.Write(4, BitConverter.GetBytes(settings.bChangedByAppProfiles));
            _rpssdFile.Write(552, BitConverter.GetBytes((int)settings.iCorner));
            _rpssdFile.Write(556, BitConverter.GetBytes((int)settings.iOpacity));
        }
    }
}
