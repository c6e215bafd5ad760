using UnityEngine;

public class Cell : MonoBehaviour
{
    public bool IsEmpty = true;
}
