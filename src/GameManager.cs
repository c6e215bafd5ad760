public class GameManager : SingletonBehaviour<GameManager>
{
    public double CoinsSec;

    public double Coins;
}
