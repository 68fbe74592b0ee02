using System;

/// <summary>
/// Покупаемый предмет.
/// </summary>
public interface IBuyAble
{
    Guid ItemGUID { get; }

    string ItemGUIDString { get; }

    void OnBuy(bool b);
}
