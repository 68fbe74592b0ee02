using System;

/// <summary>
/// Сохраняемый параметр: строка таблицы, найденная по (Id, Sub).
/// </summary>
public class DBParametrData
{
    public DBParametrData(int id, int sub)
    {
        Id = id;
        Sub = sub;
    }

    /// <summary>
    /// Номер строки в базе; -1, пока не сохранён.
    /// </summary>
    public long OID = -1;

    public int Id { get; private set; }

    public int Sub { get; private set; }

    public int IntValue;

    public bool BoolValue;

    public DateTime DateTimeValue;
}
