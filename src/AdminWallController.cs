/*
 * Builds the level's boundary walls by cloning three template walls. The left and right walls are
 * stacked downward along the map height, and the bottom wall is tiled rightward along the map
 * width. Every clone is parented to this controller.
 */
using UnityEngine;

/// <summary>
/// Граничные стены уровня.
/// </summary>
public class AdminWallController : Singleton<AdminWallController>
{
    /// <summary>
    /// Стена слева.
    /// </summary>
    public GameObject LeftWall;

    /// <summary>
    /// Стена справа.
    /// </summary>
    public GameObject RightWall;

    /// <summary>
    /// Стена снизу.
    /// </summary>
    public GameObject downWall;

    public AdminWallController()
    {
        Singleton<AdminWallController>.Instance = this;
    }


    public void SpawnWalls()
    {
        // There is one copy per five map rows: a height of 100 gives 20, and the loop makes 21
        // copies per side.
        int heightCopies = MapController.MAP_HEIGTH / 5;

        var tempPos = RightWall.transform.position;
        // The right wall is moved before cloning so that its copies inherit the shifted x.
        tempPos.x += MapController.MAP_WIDTH - 52;
        RightWall.transform.position = tempPos;

        for (int i = 0; i < heightCopies + 1; i++)
        {
            SpawnWall(LeftWall, i);
            SpawnWall(RightWall, i);
        }

        int widthCopies = MapController.MAP_WIDTH / 5;
        // The bottom wall is placed below the bottom stones, lowered by half its own height and
        // raised by 0.8.
        downWall.transform.position = new Vector3(downWall.transform.position.x, -LevelController.currentLevelData.DownStonesHeight - downWall.GetComponent<Renderer>().bounds.size.y / 2 + 0.8f);
        for (int i = 0; i < widthCopies + 1; i++)
        {
            SpawnDownWall(downWall, i);
        }
    }

    public void SpawnDownWall(GameObject original, int j)
    {
        GameObject newWall = Instantiate(original);
        newWall.transform.parent = transform;
        newWall.transform.position = new Vector3(original.transform.position.x + (original.GetComponent<Renderer>().bounds.size.x * (j + 1)), original.transform.position.y, 0);
    }

    private void SpawnWall(GameObject original, int i)
    {
        GameObject newWall = Instantiate(original);
        newWall.transform.parent = this.transform;
        // Copy i sits i+1 renderer heights below the original, so the copies touch edge to edge.
        newWall.transform.position = new Vector3(original.transform.position.x, original.transform.position.y - (original.GetComponent<Renderer>().bounds.size.y * (i + 1)), 0);
    }
}
