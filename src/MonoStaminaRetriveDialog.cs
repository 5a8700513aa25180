using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The offer to refill stamina, tagged "StaminaRetriveDialog"; the tabs close it when they
    /// switch.
    /// </summary>
    public class MonoStaminaRetriveDialog : MonoDialogBase
    {
    }
}
