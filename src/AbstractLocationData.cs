using System;
using System.Collections.Generic;
using DiggyDog.Gates;
using UnityEngine;

/// <summary>
/// Данные уровня (для локации, секретной локации).
/// </summary>
[Serializable]
public class AbstractLocationData : MonoBehaviour
{
    /// <summary>
    /// Ширина уровня.
    /// </summary>
    public int Width;

    /// <summary>
    /// Высота уровня.
    /// </summary>
    public int Height;

    /// <summary>
    /// Высота нижних блоков.
    /// </summary>
    public int DownStonesHeight;

    /// <summary>
    /// Префаб (набор графических ресурсов) уровня.
    /// </summary>
    public LocationGraphicPack graphicPack;

    /// <summary>
    /// Название сцены, соответствующее уровню.
    /// </summary>
    public string SceneName;

    /// <summary>
    /// Позиции узора.
    /// </summary>
    public int[] colorPositions;

    /// <summary>
    /// Цвета узора.
    /// </summary>
    public Color[] levelColors = new Color[]
    {
        new Color(0xD7 / 255f, 0xA3 / 255f, 0x6B / 255f),
        new Color(0xBE / 255f, 0x88 / 255f, 0x55 / 255f),
        new Color(0x95 / 255f, 0x63 / 255f, 0x33 / 255f),
        new Color(0x95 / 255f, 0x63 / 255f, 0x33 / 255f)
    };

    /// <summary>
    /// Слои земли.
    /// </summary>
    public GroundLayer[] layers;

    /// <summary>
    /// Обстановка, разбросанная по уровню.
    /// </summary>
    public DinoData[] dinos;




    /// <summary>
    /// Идентификатор сохранения.
    /// </summary>
    public int SaveID;

    /// <summary>
    /// Усыплять собаку после генерации.
    /// </summary>
    public bool sleepAfterGenerate;

    /// <summary>
    /// Следующий уровень.
    /// </summary>
    public UniLocationData nextLocationData;

    /// <summary>
    /// Следующий уровень.
    /// </summary>
    public AbstractLocationData nextLocation
    {
        // When no next location is set, the object's name is logged as an error and null is
        // returned.
        get
        {
            if (nextLocationData == null)
            {
                Debug.LogError(gameObject.name);
                return null;
            }

            // The choice of version is left to UniLocationData.location.
            return nextLocationData.location;
        }
    }

    /// <summary>
    /// Текстура фона уровня.
    /// </summary>
    public LocationBGData bgData;

    /// <summary>
    /// Стартовая позиция.
    /// </summary>
    public Vector2 startPosition;

    /// <summary>
    /// Позиция в конуре.
    /// </summary>
    public Vector2 positionInKennel;

    /// <summary>
    /// Дополнительный уровень (сундук).
    /// </summary>
    public bool IsAdditiveLocation;

    /// <summary>
    /// Сундук в дополнительной локации.
    /// </summary>
    public ChestBehaviour additiveChest;

    /// <summary>
    /// Список полезных призов (частей от НЛО).
    /// </summary>
    public List<ItemBehaviour> partsPrefabs;

    /// <summary>
    /// Диапазон уровней для обнаружения ночью.
    /// LTRB.
    /// </summary>
    public Vector4 levelRange;

    /// <summary>
    /// В какую сторону будет падать страх.
    /// </summary>
    public float scareOffset;

    public bool SetScareValueForceForAllLocation;

    public int ScareValueForceForAllLocation;

    public GateBehaviour gatePrefab;
}
