/*
 * Keeps a static registry of magnets that other code looks up by tutorial type and state. Each
 * magnet adds itself when enabled and leaves the list only when destroyed, so a disabled magnet
 * can still be found.
 */
using System.Collections.Generic;
using UnityEngine;

public class IngameTutorialArrowMagnet : MonoBehaviour
{
    private void OnEnable()
    {
        this.Register();
    }

    private void OnDestroy()
    {
        entries.Remove(this);
    }

    /// <summary>
    /// Scans the registry in order and returns the first magnet whose type and state both match, or
    /// null when none does; with two matches, the one registered earlier wins.
    /// </summary>
    public static IngameTutorialArrowMagnet GetMagnet(IngameTutorial.IngameTutorialTypes type, IngameTutorialState state)
    {
        for (var i = 0; i < entries.Count; i++)
        {
            if (entries[i].type == type && entries[i].state == state)
            {
                return entries[i];
            }
        }

        return null;
    }

    public void Register()
    {
        // OnEnable runs on every re-enable, so this check keeps the list free of duplicates.
        if (entries.Contains(this))
        {
            return;
        }
        entries.Add(this);
    }

    public IngameTutorial.IngameTutorialTypes type;

    public IngameTutorialState state;

    public Vector2 offset;

    public Vector2 scale = Vector2.one;

    private static List<IngameTutorialArrowMagnet> entries = new List<IngameTutorialArrowMagnet>();
}
