/// <summary>
/// 统计事件id
/// </summary>
public class WritePoint
{
	/// <summary>
	/// payLabel is the odd one out: every other constant's value is its own name, but payLabel's is
	/// "pay".
	/// </summary>
	public const string payLabel = "pay";
	/// <summary>
	/// czLB, thGold, thSilver and energyLB match TuisongData's czLBBought, thGoldBought,
	/// thSilverBought and energyLBBought flags by name.
	/// </summary>
	public const string czLB = "czLB";
	public const string cjDJLB = "cjDJLB";
	public const string buyGold6 = "buyGold6";
	public const string buyGold10 = "buyGold10";
	public const string buyGold15 = "buyGold15";
	public const string buyGold30 = "buyGold30";
	public const string buyEnergy6 = "buyEnergy6";
	public const string buyEnergy10 = "buyEnergy10";
	public const string buyEnergy15 = "buyEnergy15";
	public const string buyEnergy30 = "buyEnergy30";
	public const string thGold = "thGold";
	public const string thSilver = "thSilver";
	public const string energyLB = "energyLB";
}
