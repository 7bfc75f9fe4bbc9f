/// <summary>
/// A patch group offered in the wizard's spoof list; ID is the group's number.
/// </summary>
public sealed class SpoofEntry
{
	public SpoofEntry(int id, string description) {
		this.ID = id;
		this.Description = description;
	}

	public int ID;
	public string Description;

	public override string ToString()
	{
		return Description;
	}
}
