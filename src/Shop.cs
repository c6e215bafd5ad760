using System.Collections.Generic;

public class Shop : SingletonBehaviour<Shop>
{
    /// <summary>One item a minion, at the minion's index.</summary>
    public List<ShopMinionItem> MinionItemsLst;
}
