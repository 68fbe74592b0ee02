/// <summary>
/// Блок земли в клетке карты; может хранить предмет.
/// </summary>
public class FilledBlockController
{
    /// <summary>
    /// GUID предмета в блоке; null, если блок пуст.
    /// </summary>
    public string itemGUID;
}
