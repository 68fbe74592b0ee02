using UnityEngine;
using System.Collections;

/// <summary>
/// Неисправность фонаря.
/// </summary>
public class LightFault : MonoBehaviour
{
    /// <summary>
    /// Фонарь, для которого возможна неисправность.
    /// </summary>
    private LighterBehaviour LightBehaviour;

    /// <summary>
    /// Запуск.
    /// </summary>
    /// <param name="lighterBehaviour">Фонарь, для которого возможна неисправность.</param>
    public void StartFault(LighterBehaviour lighterBehaviour)
    {
        LightBehaviour = lighterBehaviour;
        StartCoroutine(FaultEnumerator());
    }

    /// <summary>
    /// Корутина неисправности. Случайным образом гасит и снова зажигает куски огня.
    /// </summary>
    /// <returns></returns>
    private IEnumerator FaultEnumerator()
    {
        // The condition is checked only after a full fade-out and fade-in, so a light turned off
        // mid-flicker still finishes that cycle.
        while(LightBehaviour.IsLightActive())
        {
            // Waits a random 1.5 to 2.5 seconds of scaled time between flickers, so the flicker
            // pauses while Time.timeScale is 0.
            yield return new WaitForSeconds(Random.Range(1.5f, 2.5f));
            // The integer Random.Range excludes its upper bound, so any fireEffect index can be
            // chosen. An empty fireEffect list makes this throw.
            SpriteRenderer render = LightBehaviour.fireEffect[Random.Range(0, LightBehaviour.fireEffect.Count)].GetComponent<SpriteRenderer>();

            float t = 0;
            // Each fade, out and back in, takes about 0.4 seconds of scaled time.
            float time = 0.4f;

            while (t < 1)
            {
                t += Time.deltaTime / time;
                var color = render.color;
                // t can pass 1 on the last frame, but Mathf.Lerp clamps t, so alpha stays within 0
                // to 1.
                color.a = Mathf.Lerp(1, 0, t);
                render.color = color;
                yield return null;
            }

            t = 0;

            while (t < 1)
            {
                t += Time.deltaTime / time;
                var color = render.color;
                color.a = Mathf.Lerp(0, 1, t);
                render.color = color;
                yield return null;
            }
            
            yield return null;
        }
        yield break;
    }
}
