using UnityEngine;

/// <summary>
/// Спрайты уровня.
/// </summary>
public class LocationGraphicPack : MonoBehaviour
{
    /// <summary>
    /// Темные спрайты.
    /// </summary>
    public Sprite[] DarkSprites;

    /// <summary>
    /// Спрайт бордюра.
    /// </summary>
    public Sprite[] SideBorders;

    /// <summary>
    /// Цвет фона.
    /// </summary>
    public Color BgColor;

    /// <summary>
    /// Бордеры между слоями.
    /// </summary>
    public Sprite[] BordersBetweenLayers;

    /// <summary>
    /// Внутренние углы слева/справа.
    /// </summary>
    [Tooltip("Внутренние углы слева/справа")] public Sprite CornerLeft, CornerRight;

    /// <summary>
    /// Внешний угол, который связывает 2 SideBorders
    /// </summary>
    [Tooltip("Внешний угол, который связывает 2 SideBorders")] public Sprite CornerOut;

    /// <summary>
    /// Небольшой полукруглый выступ при копании
    /// </summary>
    [Tooltip("Небольшой полукруглый выступ при копании")] public Sprite CornerEnd;

    /// <summary>
    /// Круглые разбивающиеся камни.
    /// </summary>
    [Tooltip("Круглые разбивающиеся камни")] [Header("Stones")] public Sprite[] RoundStones;

    /// <summary>
    /// Неразрушающиеся после падения камни.
    /// </summary>
    [Tooltip("Неразрушающиеся после падения камни")] public Sprite[] UndestroyableDropStone;

    /// <summary>
    /// Простые квадратные камни.
    /// </summary>
    [Tooltip("Простые квадратные камни")] public Sprite[] SquareStones;

    /// <summary>
    /// Админ камни.
    /// </summary>
    [Tooltip("Админ камни")] public Sprite[] AdminStones;

    /// <summary>
    /// Мелкие камни под камнем.
    /// </summary>
    [Tooltip("Мелкие камни под камнем")] public Sprite[] DecorationForBlock;

    /// <summary>
    /// Трава над тайлом (упорядоченно).
    /// </summary>
    [Tooltip("Трава над тайлом (упорядоченно)")] [Header("TopBackground")] public Sprite[] TopGrassSprites;

    /// <summary>
    /// Hole sprites for the left, right, single and full variants, set in the inspector alongside
    /// the grass sprites below.
    /// </summary>
    public Sprite LeftHoleSprite, RightHoleSprite, SingleHoleSprite, FullHoleSprite;
    public Sprite leftDigGrass, rightDigGrass, leftHoleGrass, rightHoleGrass;

    public Sprite Thicket;
}
