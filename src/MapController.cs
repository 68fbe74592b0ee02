using System.Collections;

/// <summary>
/// Карта локации: сетка блоков земли, которая строится по кадрам после загрузки сцены.
/// Клетка (i, j): столбец i, ряд j сверху вниз от поверхности.
/// </summary>
public class MapController : Singleton<MapController>
{
    public static int MAP_WIDTH
    {
        get { return LevelController.currentLevelData.Width; }
    }

    public static int MAP_HEIGTH
    {
        get { return LevelController.currentLevelData.Height; }
    }

    /// <summary>
    /// Рядов за кадр.
    /// </summary>
    private const int ROWS_PER_FRAME = 10;

    /// <summary>
    /// Прогресс генерации, проценты от 50 до 96.
    /// </summary>
    public float loadingProgress = 50;

    private static FilledBlockController[,] blocks;

    public MapController()
    {
        Instance = this;
    }

    [ExEvent.ExEventHandler(typeof(ApplicationEvents.OnLoad))]
    public void OnLoad(ApplicationEvents.OnLoad e)
    {
        StartCoroutine(Generate());
    }

    private IEnumerator Generate()
    {
        int width = MAP_WIDTH;
        int height = MAP_HEIGTH;
        blocks = new FilledBlockController[width, height];
        for (int j = 0; j < height; j++)
        {
            for (int i = 0; i < width; i++)
            {
                blocks[i, j] = new FilledBlockController();
            }
            if (j % ROWS_PER_FRAME == ROWS_PER_FRAME - 1)
            {
                loadingProgress = 50 + 40f * (j + 1) / height;
                yield return null;
            }
        }
        loadingProgress = 90;
        PreCreatedLocationData preCreated = LevelController.currentLevelData as PreCreatedLocationData;
        if (preCreated != null && preCreated.template != null)
        {
            foreach (GenerateTemplate.Entry entry in preCreated.template.entries)
            {
                entry.item.Spawn(entry.i, entry.j, entry.spawnParam);
            }
        }
        yield return null;
        if (AdminWallController.Instance != null)
        {
            AdminWallController.Instance.SpawnWalls();
        }
        loadingProgress = 96;
        LoadingScreen.loadedMap = true;
    }

    /// <summary>
    /// Блок в клетке; null вне карты.
    /// </summary>
    public static FilledBlockController getBC(int i, int j)
    {
        if (blocks == null || i < 0 || j < 0 || i >= blocks.GetLength(0) || j >= blocks.GetLength(1))
        {
            return null;
        }
        return blocks[i, j];
    }
}
