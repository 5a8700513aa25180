using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The offer to expand the equipment pack, named "ExpandPackDialog"; the tabs close it when
    /// they switch.
    /// </summary>
    public class MonoExpandPackDialog : MonoDialogBase
    {
    }
}
