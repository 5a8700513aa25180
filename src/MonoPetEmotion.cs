/*
 * Replays the object's TweenScale from its start whenever the tween is not enabled, checking again
 * after a random 5 to 10 seconds each time, in an endless loop.
 */
using UnityEngine;
using System.Collections;

namespace QuavaVan
{
    public class MonoPetEmotion : MonoBehaviour
    {
        void Start()
        {
            // The loop lasts as long as the coroutine, which Unity stops when the object is
            // destroyed or deactivated.
            Coroutine id = StartCoroutine(PlayPetEmotion());
        }

        public IEnumerator PlayPetEmotion()
        {
            TweenScale tween = GetComponent<TweenScale>();
            while (true)
            {
                if (tween != null)
                {
                    if (!tween.enabled)
                    {
                        tween.ResetToBeginning();
                        tween.PlayForward();
                    }
                }
                yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 10f));
            }
        }
    }
}
