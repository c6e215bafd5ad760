using UnityEngine;

/// <summary>The coin shown on a reward panel; playing it credits the reward.</summary>
public class RewardEffect : MonoBehaviour
{
    public GameObject Coin;

    public void SetStartPositionAndDisplayCoinWithDelay(float seconds)
    {
        Coin.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Invoke("DisplayCoin", seconds);
    }

    void DisplayCoin()
    {
        Coin.SetActive(true);
    }

    public void PlayRewardEffect(double coins)
    {
        GameManager.Instance.Coins += coins;
        Coin.SetActive(false);
    }
}
