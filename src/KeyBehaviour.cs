using UnityEngine;

/// <summary>
/// Ключ; его GUID берётся из GuidForObject на том же объекте.
/// </summary>
public class KeyBehaviour : MonoBehaviour
{
    public string ItemGUIDString
    {
        get { return GetComponent<GuidForObject>().ItemGUIDString; }
    }
}
