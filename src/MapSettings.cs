using System.Collections.Generic;

public class MapSettings : SingletonBehaviour<MapSettings>
{
    public List<float> CrateScales;

    public float GetCrateScale(int level)
    {
        return CrateScales[level];
    }
}
