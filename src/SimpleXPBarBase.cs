/*
 * Shows a fill ratio by stretching one bar along x, relative to the width the bar had when built.
 */
using UnityEngine;
using QuavaVan;

namespace QuavaVan
{
    public class SimpleXPBarBase
    {
        protected Transform _steadyBar = null;
        protected Transform _dynamicBar = null;
        protected Transform _background = null;

        protected float _dynamicBarOriginScaleX = 0.0f;

        public SimpleXPBarBase(Transform steadyBar, Transform dynamicBar, Transform background)
        {
            this._steadyBar = steadyBar;
            this._dynamicBar = dynamicBar;
            this._background = background;

            // The starting x scale counts as a full bar.
            this._dynamicBarOriginScaleX = this._dynamicBar.localScale.x;
        }

        public void SetXPBar(float percent)
        {
            // The scale is the original times percent, with no clamping: an original of 2 at 0.25
            // gives 0.5, and a percent of 1.5 would draw past full.
            this._dynamicBar.SetLocalScaleXKeepY(this._dynamicBarOriginScaleX * percent);
        }
    }
}
