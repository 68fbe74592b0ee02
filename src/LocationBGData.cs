/*
 * Holds background data for each location, set in the Inspector: cell arrays, package positions, a
 * scene name, extra background objects and a top ambient sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocationBGData : MonoBehaviour
{
    public int[] buildingsStonesArray;

    public int[] emptyCellsArray;

    public Vector2[] packagePositions;

    public string BGScene;

    public List<BgObjectEntry> SpecificBgObjectEntries;

    public AudioEntry topAmbientEntry;
}
