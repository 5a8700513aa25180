/*
 * A fixed 200 by 200 button that hands its frame transform and tap callback straight to
 * GeneralFunctionButtonBase.
 */
using UnityEngine;

namespace QuavaVan {
    public class ExchangeButton : GeneralFunctionButtonBase {
        private const int EXCHANGE_WIDTH = 200;
        private const int EXCHANGE_HEIGHT = 200;

        public ExchangeButton(Transform frameTransform, System.Action callBack)
                : base(frameTransform, callBack, EXCHANGE_WIDTH, EXCHANGE_HEIGHT) { }
    }
}
