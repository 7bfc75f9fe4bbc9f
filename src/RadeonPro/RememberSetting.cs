/*
 * Records a property name, its value and an integer position, all set through the constructor.
 */
namespace RadeonPro
{
    internal class RememberSetting
    {
        public string Property;
        public string Value;
        public int Position;

        public RememberSetting(string property, string value, int pos)
        {
            this.Property = property;
            this.Value = value;
            this.Position = pos;
        }
    }
}
