using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The boxes' sort panel, tagged "SortPanel": one button for each sort type the box adds. A
    /// tap sorts through that button's callback and closes the panel.
    /// </summary>
    public class MonoSortPanel : MonoBehaviour
    {
        private List<GeneralShortFunctionButton> _buttons = new List<GeneralShortFunctionButton>();

        public void AddSortPanelButton(Transform button, Action sortCallBack)
        {
            this._buttons.Add(new GeneralShortFunctionButton(button, delegate
            {
                this.Destroy();
                if (sortCallBack != null)
                {
                    sortCallBack();
                }
            }));
        }

        public void Update()
        {
            for (int i = 0; i < this._buttons.Count; i++)
            {
                this._buttons[i].Update();
            }
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
