/*
 * Stores one callback, and OnClick passes this label's GameObject to it, or does nothing when no
 * callback is set.
 */
using UnityEngine;

namespace QuavaVan {
    public class UIClickableLabel : MonoBehaviour {
        System.Action<GameObject> m_OnClick;

        public void SetOnClickCallback(System.Action<GameObject> callback) {
            m_OnClick = callback;
        }

        public void OnClick() {
            if (m_OnClick != null)
                m_OnClick(gameObject);
        }
    }
}
