using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a button a moment after its panel opens, and hides a panel once its close animation has
/// played.
/// </summary>
public class DeactivateGOWithDelay : SingletonBehaviour<DeactivateGOWithDelay>
{
    public float ActivateDelay = 1f;

    public float DeactivateDelay = 0.5f;

    readonly Queue<GameObject> _toActivate = new Queue<GameObject>();

    readonly Queue<GameObject> _toDeactivate = new Queue<GameObject>();

    public void OnClick_Activate(GameObject go)
    {
        go.SetActive(false);
        _toActivate.Enqueue(go);
        Invoke("ActivateNext", ActivateDelay);
    }

    public void OnClick_Deactivate(GameObject go)
    {
        _toDeactivate.Enqueue(go);
        Invoke("DeactivateNext", DeactivateDelay);
    }

    void ActivateNext()
    {
        _toActivate.Dequeue().SetActive(true);
    }

    void DeactivateNext()
    {
        _toDeactivate.Dequeue().SetActive(false);
    }
}
