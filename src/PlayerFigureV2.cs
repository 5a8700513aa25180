/*
 * Holds one player figure built from a role asset, plus an optional pet avatar. The constructor
 * clamps the role id, instantiates and scales the figure for the mode from GlobalVars.aut() and
 * computes a touch box as screen fractions. It then calls SetWeapons, which needs _figure to exist
 * already. The tick method __nbd4fc42a21f1f860a1030e6e checks touches, and a fresh tap inside the
 * box calls __nca358758f6d27e6cf4527293 to move to the next equipped weapon. The static boundary
 * fields are shared by all instances and rewritten by each constructor.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public partial class PlayerFigureV2
    {
        public const int BOUNDARY_POS_X = 350;
        public const int BOUNDARY_POS_X_33 = 480;
        public const int BOUNDARY_POS_X_40 = 350;
        public const int BOUNDARY_POS_X_56 = 480;
        public const int BOUNDARY_POS_X_576 = 280;
        public const int BOUNDARY_POS_X_64 = 420;
        /// <summary>
        /// Static, so every new figure overwrites these for all instances. Each figure's touch box
        /// keeps the values from its own construction.
        /// </summary>
        public static int BOUNDARY_POS_Y;
        public static int BOUNDARY_POS_Y_33;
        private static int BOUNDARY_POS_Y_33_NEW;
        private static int BOUNDARY_POS_Y_33_NEW_NEW;
        private GameObject _figure;
        private float _touchTop;
        private float _touchBottom;
        private float _touchLeft;
        private float _touchRight;
        private bool _touching;
        private CharacterFaceManager _faceManager;
        private int _weaponIndex;
        private RoleTexture _roleTexture;
        private int _roleId;
        private int[] _weapons;
        private int _weaponId;
        private BasePetAvatar _pet;
        // A figure shown alone, with no pet beside it.
        public PlayerFigureV2(int id, int[] weaponArr, int weaponId) : this(id, weaponArr, weaponId, null)
        {
        }

        public PlayerFigureV2(int id, int[] weaponArr, int weaponId, PetMeta petMeta)
        {
            _roleId = id;
            // Ids at or below 0 or above xov fall back to 1: with xov 10, both 0 and 11 become 1,
            // while 10 stays.
            if ((_roleId <= 0) || (_roleId >= (RoleGeneralLogicData.xov + 1)))
            {
                _roleId = 1;
            }
            _figure = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(RoleUVGeneralLogic.GetRoleUVPath(_roleId)) as GameObject) as GameObject;
            _figure.transform.position = new Vector3(-330f, -264f, 175f);
            TransformExtension.aoqs(_figure.transform, 180f);
            _figure.transform.localScale = Vector3.zero;
            // Modes 2 and 3 share the Y values but differ in scale, in the aopx value and in the
            // horizontal shift. Any other mode uses the last branch.
            if (GlobalVars.aut() == 2)
            {
                _figure.transform.localScale = Vector3.one * 2.2f;
                TransformExtension.aopx(_figure.transform, 40f);
                BOUNDARY_POS_Y_33_NEW = -70;
                BOUNDARY_POS_Y_33_NEW_NEW = -325;
                BOUNDARY_POS_Y_33 = 480;
                BOUNDARY_POS_Y = 350;
            }
            else if (GlobalVars.aut() == 3)
            {
                _figure.transform.localScale = Vector3.one * 2f;
                TransformExtension.aopx(_figure.transform, 36f);
                BOUNDARY_POS_Y_33_NEW = -70;
                BOUNDARY_POS_Y_33_NEW_NEW = -290;
                BOUNDARY_POS_Y_33 = 480;
                BOUNDARY_POS_Y = 350;
            }
            else
            {
                _figure.transform.localScale = Vector3.one * 2f;
                TransformExtension.aopx(_figure.transform, 36f);
                BOUNDARY_POS_Y_33_NEW = -100;
                BOUNDARY_POS_Y_33_NEW_NEW = -330;
                BOUNDARY_POS_Y_33 = 420;
                BOUNDARY_POS_Y = 280;
            }
            // Touch box edges as fractions of the screen: centre plus or minus half the box size,
            // shifted by the offset, divided by the screen size. Example with GetScreenHeight() = 640 in the
            // else branch: (320 + 210 - 100) / 640 = 0.672 for the top edge.
            _touchTop = (((((float) GlobalVars.GetScreenHeight()) / 2f) + (((float) BOUNDARY_POS_Y_33) / 2f)) + ((float) BOUNDARY_POS_Y_33_NEW)) / ((float) GlobalVars.GetScreenHeight());
            _touchBottom = (((((float) GlobalVars.GetScreenHeight()) / 2f) + (-((float) BOUNDARY_POS_Y_33) / 2f)) + ((float) BOUNDARY_POS_Y_33_NEW)) / ((float) GlobalVars.GetScreenHeight());
            // The width comes from BOUNDARY_POS_Y and the shift from BOUNDARY_POS_Y_33_NEW_NEW.
            // With a width of 960 in the else branch, left is (480 - 140 - 330) / 960 ≈ 0.0104 and
            // right is (480 + 140 - 330) / 960 ≈ 0.302.
            _touchLeft = (((((float) GlobalVars.GetScreenWidth()) / 2f) + (-((float) BOUNDARY_POS_Y) / 2f)) + ((float) BOUNDARY_POS_Y_33_NEW_NEW)) / ((float) GlobalVars.GetScreenWidth());
            _touchRight = (((((float) GlobalVars.GetScreenWidth()) / 2f) + (((float) BOUNDARY_POS_Y) / 2f)) + ((float) BOUNDARY_POS_Y_33_NEW_NEW)) / ((float) GlobalVars.GetScreenWidth());
            // Stretches the horizontal edges about the screen centre 0.5 by GetBgWidthToScreenWidthScale(), so an GetBgWidthToScreenWidthScale()
            // of 1 leaves them unchanged.
            _touchLeft = ((_touchLeft - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale()) + 0.5f;
            // With a scale of 1.2, left 0.0104 becomes about -0.088 and right 0.302 becomes about
            // 0.263, so an edge can fall outside 0 to 1.
            _touchRight = ((_touchRight - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale()) + 0.5f;
            // SetWeapons needs _figure and _roleId set, so it comes after both.
            SetWeapons(weaponArr, weaponId);
            (_figure.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
            // Moves the figure and all of its children to HUDLayer.
            NGUIToolsEX.ChangeLayersRecursively(_figure.transform, "HUDLayer");
            // petMeta is null when the three-argument constructor is used. Later code checks _pet
            // for null before using it.
            _pet = PetManager.ahfo(petMeta, new Vector3(130f, 0f, 0.5f), this);
        }

        /// <summary>
        /// Picks the first slot holding a positive weapon id. The array needs at least three
        /// entries; with no positive value (no weapon equipped) the figure holds no weapon.
        /// </summary>
        public void SetWeapons(int[] weaponArr, int weaponId)
        {
            _weapons = weaponArr;
            _weaponId = weaponId;
            _weaponIndex = 0;
            // Trace: {0, 0, 7} moves from 0 to 1 to 2 and stops on 7. With all three slots empty,
            // three tries wrap the index back to 0.
            for (int tries = 0; (tries < 3) && (_weapons[_weaponIndex] <= 0); tries++)
            {
                _weaponIndex = (_weaponIndex + 1) % 3;
            }
            Mesh sharedMesh = (_figure.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh;
            // Works on a copy of the shared mesh, so later changes through this renderer's
            // sharedMesh touch the copy and not the loaded asset. Each call makes a new copy.
            Mesh meshCopy = UnityEngine.Object.Instantiate(sharedMesh) as Mesh;
            (_figure.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh = meshCopy;
            // The texture is built once here and reused by __nca358758f6d27e6cf4527293 when
            // weapons switch.
            _roleTexture = RoleUVGeneralLogic.aawr(_roleId, _weapons, _weaponId, true, false);
            RoleUVGeneralLogic.aawr(_roleId, _roleTexture, _figure);
            if (_weapons[_weaponIndex] > 0)
            {
                RoleUVGeneralLogic.aawr(_roleId, _weapons[_weaponIndex], _figure, _roleTexture);
                // Only the aaqy clip plays here, while switching plays aaqx first.
                _figure.animation.Play(WeaponGeneralLogicV2.aaqy[_weapons[_weaponIndex]]);
            }
            List<BaseCharacterFace> list = new List<BaseCharacterFace>();
            list.Add(new PlayerNormalFace(_roleId));
            // The face manager gets the copied mesh, not the asset's mesh.
            _faceManager = new CharacterFaceManager(list, 1, (_figure.transform.Find("Player_Skin").renderer as SkinnedMeshRenderer).sharedMesh);
            _faceManager.kji(1);
        }

        public virtual void __nbd4fc42a21f1f860a1030e6e()
        {
            // Touch handling runs before the face and pet updates, so a weapon switch happens on
            // the same tick as the tap.
            CheckTouch();
            _faceManager.__nbd4fc42a21f1f860a1030e6e();
            if (_pet != null)
            {
                _pet.__nca358758f6d27e6cf4527293();
            }
        }

        public void Release()
        {
            UnityEngine.Object.Destroy(_figure);
            if (_pet != null)
            {
                _pet.DestroySelf();
                // Clearing the field makes later ticks and SetPositionZ skip the pet.
                _pet = null;
            }
        }

        public virtual void __nca358758f6d27e6cf4527293()
        {
            // Steps past the current slot first, so a single equipped weapon is found again after
            // a full wrap: {5, 0, 0} goes 0 to 1 to 2 to 0 and replays it. From {5, 0, 9} at index
            // 0, it lands on 9.
            _weaponIndex = (_weaponIndex + 1) % 3;
            for (int tries = 0; (tries < 3) && (_weapons[_weaponIndex] <= 0); tries++)
            {
                _weaponIndex = (_weaponIndex + 1) % 3;
            }
            // If no slot holds a weapon, the figure keeps its current texture and animation.
            if (_weapons[_weaponIndex] <= 0)
            {
                return;
            }
            RoleUVGeneralLogic.aawr(_roleId, _weapons[_weaponIndex], _figure, _roleTexture);
            _figure.animation.Play(WeaponGeneralLogicV2.aaqx[_weapons[_weaponIndex]]);
            // aaqy is queued to start once aaqx and any other playing clips finish.
            _figure.animation.PlayQueued(WeaponGeneralLogicV2.aaqy[_weapons[_weaponIndex]], QueueMode.CompleteOthers);
            if (GameObject.FindWithTag("MainMenuTab") != null)
            {
                // The sound plays only when an object tagged MainMenuTab exists.
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(4);
            }
        }

        /// <summary>
        /// Draws the touch box in world units for debugging. It reverses the fraction and GetBgWidthToScreenWidthScale()
        /// scaling from the constructor, and draws only while GlobalVars.aug is set.
        /// </summary>
        public void DrawTouchArea()
        {
            if (GlobalVars.aug)
            {
                Gizmos.color = Color.red;
                // The four lines are the top, bottom, left and right edges, and y is centred by
                // subtracting half the screen height.
                Gizmos.DrawLine(new Vector3(((_touchLeft * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchTop * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f), new Vector3(((_touchRight * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchTop * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f));
                Gizmos.DrawLine(new Vector3(((_touchLeft * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchBottom * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f), new Vector3(((_touchRight * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchBottom * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f));
                Gizmos.DrawLine(new Vector3(((_touchLeft * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchTop * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f), new Vector3(((_touchLeft * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchBottom * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f));
                Gizmos.DrawLine(new Vector3(((_touchRight * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchTop * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f), new Vector3(((_touchRight * GlobalVars.GetScreenWidth()) / GlobalVars.GetBgWidthToScreenWidthScale()) - ((GlobalVars.GetScreenWidth() / GlobalVars.GetBgWidthToScreenWidthScale()) / 2f), (_touchBottom * GlobalVars.GetScreenHeight()) - (GlobalVars.GetScreenHeight() / 2), 0f));
            }
        }

        private void CheckTouch()
        {
            if (Input.touchCount != 0)
            {
                // Reads the phase of the newest touch, but the position comes from
                // TutorialManager.GetValidTouchPosition().
                Touch touch = Input.GetTouch(Input.touchCount - 1);
                Vector2 touchPos = TutorialManager.GetValidTouchPosition();
                // Touch and box are both fractions from 0 to 1, and the bounds test below is
                // inclusive.
                float ratioX = touchPos.x / ((float) Screen.width);
                float ratioY = touchPos.y / ((float) Screen.height);
                if ((((ratioX <= _touchRight) && (ratioX >= _touchLeft)) && (ratioY <= _touchTop)) && (ratioY >= _touchBottom))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        // _touching limits one tap to one switch. A further Began does nothing
                        // until an Ended or Canceled inside the box, or any touch outside it,
                        // clears the flag, and with no touches the flag keeps its value.
                        if (!_touching)
                        {
                            _touching = true;
                            __nca358758f6d27e6cf4527293();
                        }
                    }
                    else if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
                    {
                        if (_touching)
                        {
                            _touching = false;
                        }
                    }
                }
                else
                {
                    _touching = false;
                }
            }
        }

        public Transform GetTransform()
        {
            return _figure.transform;
        }

        /// <summary>
        /// Returns the world z from before the move, and the pet, if any, gets
        /// __nca358758f6d27e6cf4527293 after the move.
        /// </summary>
        public float SetPositionZ(float z)
        {
            float oldZ = GetTransform().position.z;
            TransformExtension.aops(GetTransform(), z);
            if (this._pet != null)
            {
                this._pet.__nca358758f6d27e6cf4527293();
            }
            return oldZ;
        }

        public BasePetAvatar GetPet()
        {
            return this._pet;
        }
    }
}
