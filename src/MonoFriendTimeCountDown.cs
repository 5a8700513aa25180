/*
 * Floats a countdown label above a player, in a plain or VIP look, and removes its own object when
 * the time runs out. Awake hides the label at zero scale and sets up shaders and render queues.
 * SetTime makes it visible and must be called before the first Update, because Update reads the
 * player it stores. Each Update moves the label with the player, then counts down only while the
 * level is started and not paused.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoFriendTimeCountDown : MonoBehaviour
    {
        #region Field
        private float _countDownTime;
        private int _friend_vip_level;
        /// <summary>
        /// Horizontal shift added to the time text when the VIP badge is shown beside it.
        /// </summary>
        private int timeGap=25;
        private BasicPlayer _playerMotor;
        private Color _color;
        #endregion

        #region Mono
        public void Awake()
        {
            transform.localScale = Vector3.zero;
            transform.Find("BG").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit");
            transform.Find("VIPBG").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit");

            // Queue 3100 lies in Unity's transparent range (3000 and up), so the texts draw after
            // opaque geometry.
            transform.Find("TimeText").renderer.materials[0].renderQueue = 3100;
            transform.Find("TimeText").renderer.materials[0].shader = Shader.Find("lanraRa/Textured Text Shader With Color Effect");
            transform.Find("VIPLevelText").renderer.materials[0].renderQueue = 3100;
            transform.Find("VIPLevelText").renderer.materials[0].shader = Shader.Find("lanraRa/Textured Text Shader With Color Effect");
        }

        public void SetTime(float time, BasicPlayer player, int friend_vip_level)
        {
            _countDownTime = time;
            _playerMotor = player;
            _friend_vip_level = friend_vip_level;
            transform.localScale = Vector3.one;
            _color = CommonMenuUIData.SMALL_BUFF_FONT_COLOR;
            if (_friend_vip_level > 0)
            {
                _color = CommonMenuUIData.SMALL_ORANGE_FONT_COLOR;
                transform.Find("BG").localScale = Vector3.zero;
                transform.Find("VIPBG").localScale = Vector3.one;
                // The VIP badge shows the level number in orange, and the time text switches to a
                // different font.
                transform.Find("VIPLevelText").localScale = new Vector3(7, 7, 7);
                CommonMenuUIData.setText(transform.Find("VIPLevelText"),
                                  string.Empty + _friend_vip_level,
                                  _color);
                TextMesh nameText = transform.Find("TimeText").GetComponent("TextMesh") as TextMesh;
                nameText.font = AssetBundleManager.getInstance().getLocalAssetObjByName("FontsV2/Helvetica_40px_Dark_Purple_Font") as Font;
                // Assigning the font's material replaces the material set up in Awake, so the
                // render queue and shader are applied again below.
                transform.Find("TimeText").renderer.material = nameText.font.material;
                transform.Find("TimeText").AddPositionX((float)timeGap);
                transform.Find("TimeText").renderer.materials[0].renderQueue = 3100;
                transform.Find("TimeText").renderer.materials[0].shader = Shader.Find("lanraRa/Textured Text Shader With Color Effect");
                
            }
            else
            {
                transform.Find("BG").localScale = Vector3.one;
                transform.Find("VIPBG").localScale =Vector3.zero;
                transform.Find("VIPLevelText").localScale = Vector3.zero;
            }
        }

        public void Update()
        {
            // Placed 230 above the player and before the pause check, so the label keeps following
            // the player while the countdown is frozen.
            transform.position = new Vector3(0f, 230f, -1f) + _playerMotor.getPosition();
            // The countdown stops while the level is paused or not running.
            if (MonoBasicLevel.levelManager.isPaused()
                || !MonoBasicLevel.levelManager.isStarted()) 
            {
                return;
            }
            // A time of zero or less never counts down, so such a label stays until it is
            // destroyed from outside.
            if (_countDownTime > 0f)
            {
                _countDownTime -= Time.deltaTime;
                if (_countDownTime <= 0f)
                {
                    Destroy();
                }
                else
                {
                    // Shows seconds and tenths: 12.37 gives 12 and (int)(123.7 % 10) = 3,
                    // displayed as "12:3".
                    int tickTimes = (int)(_countDownTime);
                    int tickRest = (int)(_countDownTime * 10 % 10);
                    CommonMenuUIData.setText(transform.Find("TimeText"), tickTimes + ":" + tickRest, _color);
                }
            }
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
        #endregion
    }
}
