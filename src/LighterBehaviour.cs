using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Фонарь: горит, пока объект активен и компонент включён.
/// </summary>
public class LighterBehaviour : MonoBehaviour
{
    /// <summary>
    /// Куски огня.
    /// </summary>
    public List<GameObject> fireEffect;

    public bool IsLightActive()
    {
        return isActiveAndEnabled;
    }

    /// <summary>
    /// Фонарь зажёгся: запускает неисправность, если она есть на объекте.
    /// </summary>
    private void OnEnable()
    {
        LightFault fault = GetComponent<LightFault>();
        if (fault != null)
        {
            fault.StopAllCoroutines();
            fault.StartFault(this);
        }
    }
}
