using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Small function button from the "MenusV2/General/SmallButton" prefab, labelled with a
    /// localized text; a tap runs the callback.
    /// </summary>
    public class SmallButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 60;

        public SmallButton(int textId, Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
            CommonMenuUIData.SetLabelText(tf.Find("ButtonText"), textId, CommonMenuUIData.FontTextButton, true);
        }

        public void aiag()
        {
            Destroy();
        }
    }
}
