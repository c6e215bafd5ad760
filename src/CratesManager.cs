using UnityEngine;

public class CratesManager : SingletonBehaviour<CratesManager>
{
    public GameObject FusionPrefab;

    public GameObject CratePrefab;

    /// <summary>
    /// Places a crate holding the minion on a random free cell; watchCrate takes the shop's
    /// free-video crate.
    /// </summary>
    public void SpawnCrate(int minionIndex, bool watchCrate)
    {
        GameObject crate = Instantiate(watchCrate ? WatchToGetMinionFromShop.Instance.WatchCratePrefab : CratePrefab);
        crate.GetComponent<WatchToGetMinionCrate>().MinionIndex = minionIndex;

        Transform freeTransform = Map.Instance.GetRndFreeCellTransform();
        crate.transform.SetParent(freeTransform);
        freeTransform.GetComponent<Cell>().IsEmpty = false;

        crate.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 10);
        float scale = MapSettings.Instance.GetCrateScale(LevelSystem.Instance.CurrentLevel);
        crate.transform.localScale = new Vector2(scale, scale);
    }
}
