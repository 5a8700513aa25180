/*
 * Callback type for a click on a frame, passing its int emblemID.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickEmblemFrame(int emblemID);
}
