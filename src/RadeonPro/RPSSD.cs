namespace RadeonPro
{
    /// <summary>
    /// The on-screen display settings kept in the shared block "RPSSD" (RPSSD.BlockSize bytes,
    /// 4-byte fields): hook disabled at 0, changed-by-application-profiles at 4, corner at 552,
    /// opacity at 556, FPS overlay at 560 and crash test at 3628.
    /// </summary>
    public sealed class RPSSD
    {
        public const string BlockName = "RPSSD";
        public const int BlockSize = 4096;

        public CornerPosition iCorner;
        public OpacityLevel iOpacity;
        public int bChangedByAppProfiles;
    }
}
