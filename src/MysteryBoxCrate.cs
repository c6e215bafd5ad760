/*
 * Holds the panel title for a dropped mystery crate. On unboxing, it opens MysteryBox's reward
 * panel, frees its cell and counts toward an achievement.
 */
using UnityEngine;

public class MysteryBoxCrate : MonoBehaviour

{
    string _titleText;

    public void OnClick_Unbox()
    {
        MysteryBox.Instance.ShowRewardPanel(_titleText);

        // Frees the cell that MysteryBox.DropBox marked occupied.
        transform.parent.GetComponent<Cell>().IsEmpty = true;

        SoundManager.Instance.PlaySound(Sounds.OpenGiftPanel);

        Achievements.Instance.Increase(AchievementsEnum.MysteryHero);
        Destroy(gameObject);
    }

    public void OnClick_SetTitleText(string t)
    {
        _titleText = t;
    }

    public string GetTitleText()
    {
        return _titleText;
    }
}
