using System;
using UnityEngine;

/// <summary>
/// Постоянный GUID объекта, заданный в инспекторе.
/// </summary>
public class GuidForObject : MonoBehaviour
{
    /// <summary>
    /// GUID строкой.
    /// </summary>
    public string guid;

    public string ItemGUIDString
    {
        get { return guid; }
    }

    public Guid ItemGUID
    {
        get { return new Guid(guid); }
    }
}
