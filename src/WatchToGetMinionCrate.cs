/*
 * Turns a watch-reward crate into its minion in the same cell on click, then plays a fusion effect
 * and removes the crate.
 */
using UnityEngine;

public class WatchToGetMinionCrate : MonoBehaviour
{

    public int MinionIndex;

    public void OnClick_Unlock()
    {

        MinionsManager.Instance.SpawnMinionExecute(transform.parent.GetComponent<Cell>(), null, MinionIndex, 0.25f, false);
        //Create fusion Animation
        GameObject effect = Instantiate(CratesManager.Instance.FusionPrefab);
        // The effect is parented to the cell, not to the crate, so destroying the crate leaves the
        // effect in place.
        effect.transform.SetParent(transform.parent);
        effect.GetComponent<RectTransform>().anchoredPosition = new Vector2(1, 10);
        SoundManager.Instance.PlaySound(Sounds.ButtonClick);


        Destroy(gameObject);
    }
}
