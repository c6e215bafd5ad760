// Stand-in for the app store: nothing is bought; only a test's own call may set a purchase.
public class Purchaser
{
    public static readonly Purchaser Instance = new Purchaser();

    public bool MysteryCherlockBought { get; internal set; }

    public bool KingRuleBought { get; internal set; }

    public bool MasterBundleBought { get; internal set; }
}
