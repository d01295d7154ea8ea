/*
 * Animates a UILabel's number from one value to another over a set time, using a coroutine started
 * on the label itself.
 */
using System.Collections;
using UnityEngine;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 数字在一段时间内从旧值滚动到新值（战力、属性变化时的显示）
    /// </summary>
    public static class NumChangeTask
    {
        public static void NumChangeByTime(this UILabel label, float to, float time, float from, string format = "0")
        {
            if (label == null)
            {
                return;
            }
            label.text = from.ToString(format);
            // The coroutine runs on the label's MonoBehaviour, so it stops when the label's object
            // is deactivated or destroyed. Calling again while one is running starts a second
            // coroutine alongside it.
            label.StartCoroutine(Change(label, to, time, from, format));
        }

        static IEnumerator Change(UILabel label, float to, float time, float from, string format)
        {
            float passed = 0;
            while (passed < time)
            {
                yield return null;
                passed += Time.deltaTime;
                label.text = Mathf.Lerp(from, to, Mathf.Clamp01(passed / time)).ToString(format);
            }
            // The exact target is written after the loop. With time at 0 or below the loop is
            // skipped, and the label jumps straight to the target.
            label.text = to.ToString(format);
        }
    }
}
