/*
 * A bullet whose player hit first runs the base damage, then either adds damageValue through
 * HealthController for POISON or applies a timed FREEZE buff; Move sets velocity from the move
 * vector.
 */
using UnityEngine;

public class PoisonBullet : Bullet
{

    public float timeActive;

    public int damageValue;

    public BulletType bulletType;

    protected override void PlayerDamage(PlayerController player)
    {
        base.PlayerDamage(player);
        // Every non-POISON type falls to the freeze branch, which uses timeActive as the duration
        // and damageValue as the buff amount.
        if (bulletType == BulletType.POISON)
        {
            Singleton<HealthController>.Instance.AddHealth(damageValue);
        }
        else
        {
            Singleton<BuffController>.Instance.AddTempBuff(BuffType.FREEZE, timeActive, damageValue);
        }
    }
    protected override void Move()
    {
        base.Move();
        rb.velocity = GetMoveVector() * speedMove;
    }
}
