using UnityEngine;

public class Achievements : SingletonBehaviour<Achievements>
{
    public void Increase(AchievementsEnum achievement)
    {
        PlayerPrefs.SetInt(achievement.ToString(), PlayerPrefs.GetInt(achievement.ToString()) + 1);
    }
}

public enum AchievementsEnum
{
    MysteryHero
}
