/*
 * Implementers report a single float, their lightning block ratio, when asked.
 */
using UnityEngine;

namespace QuavaVan {
    public interface ILightningBlockee {
        float GetLightningBlockRatio();
    }
}
