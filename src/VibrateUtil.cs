/*
 * Vibrates through SoundManager.instance, either once or in an endless coroutine loop. The loop
 * runs on a behaviour taken from the object passed to Init, so Init must come before Vibrate_1.
 * Only one loop runs at a time: Vibrate_1 stops the current one before starting again, and
 * CancelVibrate stops it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 震动：单次震动，或按挡位持续震动（挡位越高越快）
/// </summary>
public static class VibrateUtil
{
    private static MonoBehaviour runner;
    private static Coroutine vibrateCoroutine;

    public static void Init(GameObject obj)
    {
        runner = obj.GetComponent<MonoBehaviour>();
    }

    public static void VibrateOnce(int type)
    {
        SoundManager.instance.Vibrate();
    }

    /// <summary>
    /// 持续震动，替换正在进行的震动
    /// </summary>
    public static void Vibrate_1(int level)
    {
        CancelVibrate();
        vibrateCoroutine = runner.StartCoroutine(VibrateLoop(level));
    }

    public static void CancelVibrate()
    {
        if (vibrateCoroutine != null && runner)
        {
            runner.StopCoroutine(vibrateCoroutine);
        }
        vibrateCoroutine = null;
    }

    private static IEnumerator VibrateLoop(int level)
    {
        while (true)
        {
            VibrateOnce(0);
            // The pause is 0.5 s divided by level + 1: level 0 gives 0.5 s, level 1 gives 0.25 s
            // and level 3 gives 0.125 s.
            yield return new WaitForSeconds(0.5f / (level + 1));
        }
    }
}
