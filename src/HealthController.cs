/*
 * Keeps the dog's health as an integer clamped between 0 and maxHealth.
 */
using UnityEngine;

/// <summary>
/// Здоровье собаки от 0 до maxHealth.
/// </summary>
public class HealthController : Singleton<HealthController>
{
    public int maxHealth = 100;

    public int health = 100;

    public HealthController()
    {
        Instance = this;
    }

    public void AddHealth(int value)
    {
        // For example, 90 plus 30 gives 100.
        health = Mathf.Clamp(health + value, 0, maxHealth);
    }
}
