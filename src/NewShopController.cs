using UnityEngine;

/// <summary>
/// Магазин; инициализируется в конце загрузки.
/// </summary>
public class NewShopController : MonoBehaviour
{
    public bool inited;

    public void Init()
    {
        inited = true;
    }
}
