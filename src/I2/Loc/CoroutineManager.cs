/*
 * Lazily created singleton. The first read of pInstance makes a GameObject that is hidden in the
 * hierarchy and not saved with scenes, then adds this component to it. Later reads return that
 * same component.
 */
using UnityEngine;

namespace I2.Loc
{
    public class CoroutineManager : MonoBehaviour
    {
        private static CoroutineManager mInstance;

        public static CoroutineManager pInstance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject("GoogleTranslation");
                    go.hideFlags |= HideFlags.HideAndDontSave;
                    mInstance = go.AddComponent<CoroutineManager>();
                }
                return mInstance;
            }
        }
    }
}
