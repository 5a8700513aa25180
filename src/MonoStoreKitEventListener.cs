/*
 * Declares an empty MonoBehaviour component that adds no fields or behaviour.
 */
using UnityEngine;

namespace QuavaVan {

	public class MonoStoreKitEventListener : MonoBehaviour {}
}
