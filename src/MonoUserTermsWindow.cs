using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoUserTermsWindow : MonoDialogBase
    {
    }
}
