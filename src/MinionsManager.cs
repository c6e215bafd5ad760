using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinionsManager : SingletonBehaviour<MinionsManager>
{
    public int LastUnlockedMinion;

    public List<string> Names;

    public List<Sprite> Sprites;

    public GameObject MinionPrefab;

    /// <summary>
    /// Puts the minion into the cell, which stays taken; nothing here merges, so the merge
    /// arguments are not used.
    /// </summary>
    public void SpawnMinionExecute(Cell cell, GameObject mergedMinion, int minionIndex, float appearTime, bool merged)
    {
        GameObject minion = Instantiate(MinionPrefab);
        minion.name = Names[minionIndex];
        minion.transform.SetParent(cell.transform);
        minion.GetComponent<Image>().sprite = Sprites[minionIndex];
        cell.IsEmpty = false;
    }
}
