using UnityEngine;

public class ShopMinionItem : MonoBehaviour
{
    /// <summary>The free-video offer on this item.</summary>
    public GameObject WatchGO;

    public void HideWatchGO()
    {
        WatchGO.SetActive(false);
    }

    public void DisplayWatchGO()
    {
        WatchGO.SetActive(true);
    }
}
