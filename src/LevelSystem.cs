public class LevelSystem : SingletonBehaviour<LevelSystem>
{
    public int CurrentLevel;
}
