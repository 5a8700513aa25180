/*
 * Spawns a floating combat label (hit, critical, super critical, cure, MISS or BLOCK) that rises
 * for one second and then destroys its own object. Init must run first. It places the text above
 * the given point and picks the material, start scale and end scale for the type. It also builds
 * two Flashers, one for the text and one for the SuperCriticalEffect child. Update then raises the
 * text, runs the type's scale pop, drives both Flashers and counts down the remaining life.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoInLevelFlyText : MonoBehaviour
    {
        /// <summary>
        /// Type codes passed to Init; any other value makes Init throw InvalidStateException.
        /// </summary>
        public const int NORMAL_HURT = 0;
        public const int CRITICAL_HURT = 1;
        public const int SUPER_CRITICAL_HURT = 2;
        public const int CURE = 3;
        public const int MISS = 4;
        public const int BLOCK = 5;

        private const float SHOW_TIME = 1f;

        public const float FADE_FLASH_UP_TIME = 0.5f;

        public const float FADE_FLASH_HOLD_TIME = 1f;

        public const float FADE_FLASH_DOWN_TIME = 0f;

        public const int FADE_FLASH_TIMES = 1;

        public static readonly Color FADE_FLASH_COLOR = new Color(1f, 1f, 1f, 0f);
        #region Constant
        /// <summary>
        /// Lengths in seconds of the scale pop at the start of the label's life;
        /// SUPER_CRITICAL_APPEAR_TIME ends the shrink-back phase and is used for both critical
        /// types.
        /// </summary>
        private const float NORMAL_APPEAR_TIME = 0.05f;
        private const float CRITICAL_APPEAR_TIME = 0.05f;
        private const float SUPER_CRITICAL_APPEAR_TIME = 0.1f;
        private const float SHOW_RADIUS = 20;
        #endregion

        /// <summary>
        /// Rise per SHOW_TIME: Update adds deltaTime / 1 * 50, so the text climbs 50 units a
        /// second.
        /// </summary>
        private const float SHOW_SPEED = 50;

        #region Fields
        private int _type;
        private float _showTimeRemain;
        private Flasher _flasher;

        private Flasher _flasher2;
        /// <summary>
        /// Scale the pop settles at; both critical types first overshoot to twice this value.
        /// </summary>
        private float _endScale;

        #endregion

        #region Mono
        public void Init(string text, int type, Vector3 position)
        {
            Init(text, type, position, false);
        }

        public void Init(string text, int type, Vector3 position, bool fixedPosition)
        {
            _type = type;
            transform.position = position + new Vector3(0, 90f/* 高度90 */, -10);

            Vector2 adjust = Vector2.zero;
            // Unless fixedPosition is set, a random offset of up to 20 units in any direction
            // spreads apart labels spawned at the same point.
            if (!fixedPosition)
            {
                adjust = Random.insideUnitCircle * SHOW_RADIUS;
                transform.AddPositionX(adjust.x);
                transform.AddPositionY(adjust.y);
            }
            GetComponent<TextMesh>().text = text;
            _showTimeRemain = SHOW_TIME;

            switch (type)
            {
                case NORMAL_HURT:
                    transform.renderer.material = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelHurt_Normal_M") as Material;
                    transform.localScale = Vector3.one * 7.2f;
                    _endScale = 6f;
                    break;
                case CRITICAL_HURT:
                    transform.renderer.material = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelHurt_Critical_M") as Material;
                    // Critical types start at zero scale so that Update can grow them from
                    // nothing.
                    transform.localScale = Vector3.zero;
                    _endScale = 6.8f;
                    break;
                case SUPER_CRITICAL_HURT:
                    transform.renderer.material = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelHurt_SuperCritical_M") as Material;
                    transform.localScale = Vector3.zero;
                    _endScale = 8f;
                    // Only this type sets the effect child's scale, but the child is looked up for
                    // every type when the second Flasher is built, so the prefab needs it.
                    transform.Find("SuperCriticalEffect").localScale = Vector3.one * 0.065f;
                    break;
                case CURE:
                    transform.renderer.material = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelHurt_Cure_M") as Material;
                    transform.localScale = Vector3.one * 4.5f;
                    _endScale = 4.5f;
                    transform.AddPositionY(110f); // 治疗高度 110
                    break;
                case MISS:
                    // MISS and BLOCK ignore the passed text and show a fixed word in the bitmap
                    // font.
                    GetComponent<TextMesh>().font = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelBM") as Font;
                    GetComponent<TextMesh>().text = "MISS";
                    transform.renderer.material = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelBM_Grey_M") as Material;
                    transform.localScale = Vector3.one * 4.5f;
                    _endScale = 4.5f;
                    transform.AddPositionY(110f); // MISS高度 110
                    break;
                case BLOCK:
                    GetComponent<TextMesh>().font = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelBM") as Font;
                    GetComponent<TextMesh>().text = "BLOCK";
                    transform.renderer.material = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Singer Mears_InLevelBM_Grey_M") as Material;
                    transform.localScale = Vector3.one * 4.5f;
                    _endScale = 4.5f;
                    transform.AddPositionY(110f); // BLOCK高度 110
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }

            // Applied after the switch because each case assigns a new material, which carries
            // none of the earlier settings; 3101 is one above the 3100 used by the countdown
            // texts.
            transform.renderer.materials[0].renderQueue = 3101;
            transform.renderer.materials[0].shader = Shader.Find("lanraRa/Textured Text Shader With Color Effect");
            _flasher = new Flasher(GetComponent<MeshRenderer>(),
                                   FADE_FLASH_COLOR,
                                   FADE_FLASH_UP_TIME,
                                   FADE_FLASH_HOLD_TIME,
                                   FADE_FLASH_DOWN_TIME,
                                   2,
                                   new System.Nullable<Color>(),
                                   0f, true);

            _flasher2 = new Flasher(transform.Find("SuperCriticalEffect").GetComponent<MeshRenderer>(),
                                   FADE_FLASH_COLOR,
                                   FADE_FLASH_UP_TIME,
                                   FADE_FLASH_HOLD_TIME,
                                   FADE_FLASH_DOWN_TIME,
                                   2,
                                   new System.Nullable<Color>(),
                                   0f, true);
        }

        public void Update()
        {
            transform.AddPositionY(Time.deltaTime / SHOW_TIME * SHOW_SPEED);
            switch (_type)
            {
                case NORMAL_HURT:
                    // Elapsed time is measured before this frame's decrement, so the first frame
                    // has t = 0 and keeps the start scale. For example, at 0.025 s with scale 7.2,
                    // t = 0.5 gives 6.6; after 0.05 s the scale snaps to 6.
                    if (SHOW_TIME - _showTimeRemain <= NORMAL_APPEAR_TIME)
                    {
                        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.y, _endScale, (SHOW_TIME - _showTimeRemain) / NORMAL_APPEAR_TIME);
                    }
                    else
                    {
                        transform.localScale = Vector3.one * _endScale;
                    }
                    break;
                case CRITICAL_HURT:
                case SUPER_CRITICAL_HURT:
                    // Critical pop: for the first 0.05 s the scale grows toward twice the end
                    // scale (13.6 for a critical, 16 for a super critical). From 0.05 s to 0.1 s
                    // it shrinks back with t = (elapsed - 0.05) / 0.05, then holds at the end
                    // scale.
                    if (SHOW_TIME - _showTimeRemain <= CRITICAL_APPEAR_TIME)
                    {
                        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.y, _endScale * 2f, (SHOW_TIME - _showTimeRemain) / CRITICAL_APPEAR_TIME);
                    }
                    else if (SHOW_TIME - _showTimeRemain > CRITICAL_APPEAR_TIME && SHOW_TIME - _showTimeRemain <= SUPER_CRITICAL_APPEAR_TIME)
                    {
                        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.y, _endScale, (SHOW_TIME - _showTimeRemain - CRITICAL_APPEAR_TIME) / CRITICAL_APPEAR_TIME);
                    }
                    else
                    {
                        transform.localScale = Vector3.one * _endScale;
                    }
                    break;
                case CURE:
                case MISS:
                case BLOCK:
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // Both Flashers are updated every frame for every type, including the effect child of
            // labels that are not super critical.
            _flasher.update();
            _flasher2.update();
            _showTimeRemain -= Time.deltaTime;
            if (_showTimeRemain <= 0)
            {
                Destroy(gameObject);
            }
            else if (_showTimeRemain <= FADE_FLASH_UP_TIME && !_flasher.isIdle())
            {
                _flasher.reactivate(1);
                _flasher2.reactivate(1);
            }
        }
        #endregion
    }
}
