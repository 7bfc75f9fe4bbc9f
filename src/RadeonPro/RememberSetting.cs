namespace RadeonPro
{
    /// <summary>
    /// A remembered property value along with the position it was recorded at.
    /// </summary>
    internal class RememberSetting
    {
        public string Property;
        public string Value;
        public int Position;

        public RememberSetting(string p, string v, int pos)
        {
            this.Property = p;
            this.Value = v;
            this.Position = pos;
        }
    }
}
