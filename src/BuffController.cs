using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Временные эффекты на собаке; каждый кончается через своё время (игровое).
/// </summary>
public class BuffController : Singleton<BuffController>
{
    [Serializable]
    public class TempBuff
    {
        public BuffType type;

        public float value;

        public float timeLeft;
    }

    public List<TempBuff> buffs = new List<TempBuff>();

    public BuffController()
    {
        Instance = this;
    }

    /// <summary>
    /// Ставит эффект на seconds секунд; тот же эффект заменяется.
    /// </summary>
    public void AddTempBuff(BuffType type, float seconds, float value)
    {
        buffs.RemoveAll(buff => buff.type == type);
        buffs.Add(new TempBuff { type = type, value = value, timeLeft = seconds });
    }

    public bool IsBuffActive(BuffType type)
    {
        return buffs.Exists(buff => buff.type == type);
    }

    private void Update()
    {
        for (int i = buffs.Count - 1; i >= 0; i--)
        {
            buffs[i].timeLeft -= Time.deltaTime;
            if (buffs[i].timeLeft <= 0f)
            {
                buffs.RemoveAt(i);
            }
        }
    }
}
