using System;
using System.Collections.Generic;

/// <summary>
/// Шаблон генерации: объекты, которые ставятся в клетки карты.
/// </summary>
[Serializable]
public class GenerateTemplate
{
    /// <summary>
    /// Объект шаблона в клетке (i, j).
    /// </summary>
    [Serializable]
    public class Entry
    {
        public ICanBeInTemplate item;
        public float i;
        public float j;
        public List<KeyValuePairSer> spawnParam;
    }

    public List<Entry> entries = new List<Entry>();
}
