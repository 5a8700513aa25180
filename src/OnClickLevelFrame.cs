/*
 * Callback type for a level frame click, where the level id is a short.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickLevelFrame(short levelId);
}
