/*
 * Exposes one float and one Vector3, both from parameterless members, with Vector3 taken from
 * UnityEngine.
 */
using UnityEngine;

namespace QuavaVan {
    public interface IThunderee {
        float __naf2c6f1512d1cabedeaf129e();
        Vector3 __nbd4fc42a21f1f860a1030e6e();
    }
}
