
/// <summary>
/// The icon a line pays for and the length of its run.
/// </summary>
public class PayoutInfo
{
    public int ID;
    public int amount;
}
