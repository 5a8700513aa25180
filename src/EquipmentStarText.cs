/*
 * Runs an equipment property line made of a header and a rich-text value, optionally paired with a
 * second text object that shows the bonus. The six-argument ajbg sets a level range, and ajbg()
 * then counts from the start level to the end level one level per step, with steps slowing toward
 * the end. arta jumps straight to the end. After the end, the value line and the bonus text swap
 * by cross-fading every three seconds. The class is not a MonoBehaviour, so its owner must call
 * __nbd4fc42a21f1f860a1030e6e every frame to advance either phase.
 */
using QuavaVan;

namespace QuavaVan
{
    using MoleExceptions;
    using System;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class EquipmentStarText
    {
        public const int ajal = 10632;
        private const float FadeStartTime = 2.5f;
        private const float FadeEndTime = 3f;
        private const float MinStepInterval = 0.03f;
        private const float MaxStepInterval = 0.23f;
        private Transform _header;
        private GameObject _contentText;
        private GameObject _bonusText;
        /// <summary>
        /// Shared by both phases: it counts toward the next level step while animating and toward
        /// the fade window afterwards, so every switch between phases resets it to 0.
        /// </summary>
        private float _timer;

        private int _startLevel;
        private int _endLevel;
        private float _baseValue;
        private float _unitBonus;
        private string _propName;
        private string _unitName;
        private bool _isAnimating;
        private int _currentLevel;
        private bool _isUnsignedInt;
        /// <summary>
        /// Starts true so that ajbg(float) throws until the six-argument ajbg has cleared it; the
        /// flag is set again whenever the end level is reached.
        /// </summary>
        private bool _isCrossFading = true;

        /// <summary>
        /// Seconds to wait before the next level step; it is recomputed after every step, moving
        /// between _minStepInterval and 0.23.
        /// </summary>
        private float _stepInterval;
        private float _minStepInterval;

        public EquipmentStarText(Transform header, int initialPropValuePridection)
        {
            this._timer = 0f;
        }

        public void ajbg(Transform header, float upBonus)
        {
            Transform component = header.Find("ContentText");
            TextMesh textMesh = component.GetComponent<TextMesh>();
            _contentText = component.gameObject;
            Regex regex = new Regex(@"\s+");
            string[] list = regex.Split(textMesh.text);
            // The existing text must be exactly a name and a number separated by whitespace; any
            // other shape is logged and leaves the object without a bonus text. int.Parse throws
            // FormatException if the second token is not an integer.
            if (list.Length != 2)
            {
                SuperDebug.LogError(0x11, "bad split of " + textMesh.text);
            }
            else
            {
                string name = list[0];
                int value = int.Parse(list[1]);
                _propName = name;
                component.renderer.material.SetColor("_Color", Color.white);
                textMesh.richText = true;
                // The shown value is the parsed value raised by the bonus and floored, e.g. 120
                // with upBonus 0.25 gives floor(150) = "150".
                textMesh.text = string.Format("<color=#{0}>{1}</color> <color=#{2}>{3}</color>", new object[] { CommonMenuUIData.jkq(CommonMenuUIData.jjp), name, CommonMenuUIData.jkq(CommonMenuUIData.jjs), Mathf.Floor((float) (value * (1f + upBonus))).ToString("0.") });
                textMesh.anchor = TextAnchor.MiddleLeft;
                // The bonus copy is parented next to ContentText and aligned to its x, e.g.
                // "+25.0%" for upBonus 0.25.
                _bonusText = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentStarText")) as GameObject;
                TextMesh bonusMesh = _bonusText.GetComponent<TextMesh>();
                CommonMenuUIData.jkq(_bonusText.transform, string.Format("+{0:0.0}%", upBonus * 100f), CommonMenuUIData.jkb, true);
                bonusMesh.anchor = TextAnchor.MiddleLeft;
                _bonusText.transform.parent = component.parent;
                _bonusText.transform.localPosition = Vector3.zero;
                TransformExtension.aopz(_bonusText.transform, _contentText.transform.localPosition.x);
                TransformExtension.aoqb(_bonusText.transform, 0.1f);
                // Starts at 0, the end that the cross fade later raises toward 1 when this text
                // fades in.
                TransformExtension.aopq(_bonusText.renderer.material, 0f);
            }
        }

        public void ajbh(Transform header, string propName, string unitName, float rate)
        {
            Transform component = header.Find("ContentText");
            TextMesh textMesh = component.GetComponent<TextMesh>();
            _contentText = component.gameObject;
            _propName = propName;
            _unitName = unitName;
            component.renderer.material.SetColor("_Color", Color.white);
            textMesh.richText = true;
            // Percent units are scaled by 100 and shown with one decimal, e.g. rate 0.125 with "%"
            // gives "12.5%"; any other unit shows the rate as is.
            textMesh.text = string.Format("<color=#{0}>{1}</color> <color=#{2}>{3}</color><color=#{0}>{4}</color>", new object[] { CommonMenuUIData.jkq(CommonMenuUIData.jjp), propName, CommonMenuUIData.jkq(CommonMenuUIData.jjs), ((rate * (unitName != "%" ? 1 : 100)).ToString("0.0")), unitName });
            textMesh.anchor = TextAnchor.MiddleLeft;
            _propName = propName;
        }

        public void ajbg(float propValue)
        {
            // The value can only be set between configuring a level range and reaching its end,
            // because the fade swaps which object _contentText points to.
            if (_isCrossFading)
            {
                throw new InvalidStateException(": can't set prop value when doing cross fading.");
            }
            TextMesh mesh = _contentText.GetComponent<TextMesh>();
            // Floors after scaling, so 0.1234 with "%" shows "12", and a null unit prints as
            // empty.
            mesh.text = string.Format("<color=#{0}>{1}</color> <color=#{2}>{3}</color><color=#{0}>{4}</color>", new object[] { CommonMenuUIData.jkq(CommonMenuUIData.jjp), _propName, CommonMenuUIData.jkq(CommonMenuUIData.jjs), Mathf.Floor(propValue * (_unitName != "%" ? 1 : 100)).ToString("0."), (_unitName != null) ? _unitName : string.Empty });
        }

        public void ajbg(int initialPropIndex, int endPropIndex, float postUpBonus, float unitUpBonus, bool isUnsignedInt, Transform header)
        {
            this._header = header;
            // A start index of 0 or less is raised to 1; the span used below still comes from the
            // raw initialPropIndex.
            this._startLevel = this._currentLevel = (initialPropIndex <= 0) ? 1 : initialPropIndex;
            this._endLevel = endPropIndex;
            this._baseValue = postUpBonus;
            this._unitBonus = unitUpBonus;
            this._isCrossFading = false;
            this._isUnsignedInt = isUnsignedInt;
            // Wider spans get a faster minimum step. Mathf.Lerp clamps t, so a span of 100 or more
            // gives 0.03. Example: span 10 gives t = 0.9 and 0.03 + 0.2 × 0.9 = 0.21.
            this._minStepInterval = Mathf.Lerp(0.03f, 0.23f, 1f - ((endPropIndex - initialPropIndex) / 100f));
            // First step interval, just above the minimum: with span 10, t = 0.101 and the result
            // is 0.21 + 0.02 × 0.101 ≈ 0.212. A zero span makes t infinite, which Lerp clamps to
            // 0.23.
            this._stepInterval = Mathf.Lerp(this._minStepInterval, 0.23f, 1.01f / ((float) (endPropIndex - initialPropIndex)));
        }
        /// <summary>
        /// Requires the six-argument ajbg first, since it relies on _header and _startLevel.
        /// </summary>
        public void ajbg()
        {
            this._isAnimating = true;
            this.ShowLevel(this._startLevel);
        }

        private void ShowLevel(int textLevel)
        {
            CommonMenuUIData.jkq(this._header, LocalizationGeneralLogicData.wvb(0x2898) + " +" + textLevel, CommonMenuUIData.jjs, true);
            this._contentText.renderer.material.SetColor("_Color", Color.white);
            TextMesh mesh = this._contentText.GetComponent<TextMesh>();
            // In the default branch the value grows from the base by unitBonus per level and is
            // floored, e.g. base 200, bonus 0.05, level 4 gives floor(1.2 × 200) = 240. In the
            // unsigned branch the base is ignored and the result is unitBonus × level with one
            // decimal.
            string str = !this._isUnsignedInt ? (Mathf.Floor((1f + (this._unitBonus * textLevel)) * this._baseValue) * (this._unitName != "%" ? 1 : 100)).ToString("0") : ((this._unitBonus * textLevel) * (this._unitName != "%" ? 1 : 100)).ToString("0.0");
            mesh.text = string.Format("<color=#{0}>{1}</color> <color=#{2}>{3}</color><color=#{0}>{4}</color>", new object[] { CommonMenuUIData.jkq(CommonMenuUIData.jjp), this._propName, CommonMenuUIData.jkq(CommonMenuUIData.jjs), str, (this._unitName != null) ? this._unitName : string.Empty });
        }

        public bool arsz()
        {
            return this._isAnimating;
        }

        public bool ajbh()
        {
            // True once the count has reached or passed the end level, whether by stepping or
            // through arta.
            return (this._currentLevel >= this._endLevel);
        }

        /// <summary>
        /// Skips the count: it shows the end level, then runs UpdateLevelAnimation, whose end
        /// branch writes the final bonus text and restarts the fade timer.
        /// </summary>
        public void arta()
        {
            this._isAnimating = false;
            this._isCrossFading = true;
            this._timer = 0f;
            this._currentLevel = this._endLevel;
            this.ShowLevel(this._endLevel);
            this.UpdateLevelAnimation();
        }

        private void UpdateLevelAnimation()
        {
            // End branch: it stops counting and hands control to the cross fade from a fresh
            // timer.
            if (this._currentLevel >= this._endLevel)
            {
                this._isAnimating = false;
                this._isCrossFading = true;
                this._timer = 0f;
                if (_bonusText)
                {
                    if (this._isUnsignedInt)
                    {
                        // The final bonus is endLevel × unitBonus, e.g. end 10 and bonus 0.05
                        // gives "+50.0%", or "+0.5" in the unsigned form.
                        CommonMenuUIData.jkq(_bonusText.transform, string.Format("+{0:0.0}", this._endLevel * this._unitBonus), CommonMenuUIData.jjs, true);
                    }
                    else
                    {
                        CommonMenuUIData.jkq(_bonusText.transform, string.Format("+{0:0.0}%", (this._endLevel * this._unitBonus) * 100f), CommonMenuUIData.jjs, true);
                    }
                    // Hidden again so that the fade can bring the updated bonus text in.
                    TransformExtension.aopq(_bonusText.renderer.material, 0f);
                }
            }
            else
            {
                this._timer += Time.deltaTime;
                // At most one level is advanced per frame, however long the frame was.
                if (this._timer > this._stepInterval)
                {
                    this._timer = 0f;
                    this._currentLevel++;
                    // t is the progress through the range, squared so that the steps slow near the
                    // end. With start 1, end 11 and a minimum of 0.21, level 6 gives t ≈ 0.501 and
                    // an interval of about 0.215.
                    float t = (((this._currentLevel - this._startLevel) + 0.01f) / ((float) (this._endLevel - this._startLevel)));
                    this._stepInterval = Mathf.Lerp(this._minStepInterval, 0.23f, t * t);
                    this.ShowLevel(this._currentLevel);
                }
            }
        }

        private void UpdateCrossFade()
        {
            // Does nothing when no bonus text was created, or while counting is still running.
            if (_bonusText == null || !_isCrossFading)
            {
                return;
            }
            _timer += Time.deltaTime;
            // After the full 3 seconds the two objects swap roles, so the next cycle fades back
            // the other way; this repeats for as long as it is ticked.
            if (_timer > 3f)
            {
                GameObject previous = _bonusText;
                _bonusText = _contentText;
                _contentText = previous;
                _timer = 0f;
            }
            else if (_timer > 2.5f)
            {
                // t runs 0 to 1 over the last half second. The outgoing text fades during the
                // first half and the incoming text during the second, e.g. at timer 2.9, t = 0.8
                // and the incoming opacity is 0.6.
                float t = (_timer - 2.5f) / 0.5f;
                TransformExtension.aopq(_contentText.renderer.material, Mathf.Lerp(1f, 0f, Mathf.Clamp01(2f * t)));
                TransformExtension.aopq(_bonusText.renderer.material, Mathf.Lerp(0f, 1f, Mathf.Clamp01(2f * (t - 0.5f))));
            }
        }

        /// <summary>
        /// Per-frame entry point: it advances the level count while animating and the cross fade
        /// otherwise.
        /// </summary>
        public virtual void __nbd4fc42a21f1f860a1030e6e()
        {
            if (this._isAnimating)
            {
                this.UpdateLevelAnimation();
            }
            else
            {
                this.UpdateCrossFade();
            }
        }
    }
}
