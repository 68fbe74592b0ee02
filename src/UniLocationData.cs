using UnityEngine;

/// <summary>
/// Унификация зоны (между версией для Google Play и AppStore).
/// </summary>
public class UniLocationData : MonoBehaviour
{
    /// <summary>
    /// Кэш.
    /// </summary>
    private AbstractLocationData _location;

    public AbstractLocationData location
    {
        // Returns the last entry whose version is at or below the game version, so entries must be
        // in ascending order. With versions 10 and 20 and a game version of 15, the first entry is
        // picked.
        get
        {
            // A null result is not cached, so the lookup runs again on the next call.
            if(_location != null) return _location;
            int version = DBController.Instance.GetGameVersion();
            for(int i = 0; i < locations.Length; i++)
            {
                if(version < locations[i].CurrentVesion)
                    break;
                _location = locations[i].location;
            }
            return _location;
        }
    }

    public LocationVersionEntry[] locations;
}
