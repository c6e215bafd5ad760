using System.Collections.Generic;
using UnityEngine;

public class Map : SingletonBehaviour<Map>
{
    public List<Cell> Cells;

    public bool IsFreeCellAvailable()
    {
        return Cells.Exists(cell => cell.IsEmpty);
    }

    public Transform GetRndFreeCellTransform()
    {
        List<Cell> freeCells = Cells.FindAll(cell => cell.IsEmpty);
        return freeCells.Count > 0 ? freeCells[Random.Range(0, freeCells.Count)].transform : null;
    }
}
