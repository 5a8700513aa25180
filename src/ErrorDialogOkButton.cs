using System;
using UnityEngine;

namespace QuavaVan
{
    public class ErrorDialogOkButton : SimpleRectButtonBase
    {
    }
}
