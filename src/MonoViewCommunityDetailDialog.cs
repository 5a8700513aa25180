/*
 * Shows a popup with one community's level, name, ID, member counts, contribution, declaration and
 * join permission type, then sets up join and back buttons according to where it was opened from.
 * Init fills every label and picks the layout, Update polls the created buttons unless another
 * dialog or a request is pending, and both callbacks close the popup through Destroy, which also
 * hides the shared GeneralFG backdrop that Init showed. Joining sends a join packet for the
 * community's ID unless CommunityGeneralLogic reports the direct-refuse case, which only shows a
 * notice.
 */
using UnityEngine;
using System.Text.RegularExpressions;

namespace QuavaVan
{
    public class MonoViewCommunityDetailDialog : MonoBehaviour
    {
        /// <summary>
        /// Values for scanior; a value matching neither leaves both buttons null, so the popup
        /// shows but ignores all input.
        /// </summary>
        public const int FROM_SEARCH_JOIN_COMMUNITY        = 1;
        public const int FROM_VIEW_COMMUNITY_RANKING = 2;

        private const int TID_LEVEL      = 10024;
        private const int TID_CID        = 10462;
        private const int TID_MEMBERS    = 10458;
        private const int TID_MEMBERFULL = 10497;
        private const int TID_CMNT       = 10498;
        private const int TID_JOIN       = 10457;
        private const int TID_BACK       = 10012;
        private const int TID_TYPE       = 10581;
        private const int TID_INFORM     = 10460;
        private const int TID_APPLY      = 10461;
        private const int TID_DENY       = 10551;
        private const int TID_SUCCESS    = 10529;
        private const int TID_FAIL       = 10582;

        private int         fromWhere;

        /// <summary>
        /// Update skips null buttons, so a layout that hides a button simply leaves its field null.
        /// </summary>
        private GeneralShortFunctionButton     joinButton;
        private GeneralShortFunctionButton     backButton2;

        private CommunityItem       community;

        
        public void Awake()
        {
        }

        public void Init(CommunityItem community,int scanior)
        {
            //scanior: which layout does this part stand

            GameObject blackBG = GameObject.Find("GeneralFG");
            blackBG.transform.localScale = CommonMenuUIData.REGULAR_ITEM_SCALE;
            
            this.community = community;
            fromWhere = scanior;

            // Localized templates carry "#1" and "#2" placeholders, and each Replace swaps every
            // match. Example: a member template containing both, with 12 current and 30 max
            // members, renders 12 in place of "#1" and 30 in place of "#2". A template lacking a
            // placeholder is shown unchanged.
            Regex regex = new Regex("#1");
            Regex regex2 = new Regex("#2");

            CommonMenuUIData.SetLabel(transform.Find("LevelText"), LocalizationGeneralLogicData.GetContentById(TID_LEVEL) + community.GetLv(), CommonMenuUIData.L_POPUP_ITEM, true);
            CommonMenuUIData.SetLabel(transform.Find("NameText"), community.GetCommunityName(), CommonMenuUIData.L_POPUP_ITEM, true);
            string s = LocalizationGeneralLogicData.GetContentById(TID_CID);
            if (regex.IsMatch(s)) s = regex.Replace(s, string.Empty + community.GetCid());
            CommonMenuUIData.SetLabel(transform.Find("IDText"), s, CommonMenuUIData.L_POPUP_ITEM, true);
            string s2 = LocalizationGeneralLogicData.GetContentById(TID_MEMBERS);
            if (regex.IsMatch(s2)) s2 = regex.Replace(s2, string.Empty + community.GetCurrentMember());
            if (regex2.IsMatch(s2)) s2 = regex2.Replace(s2, string.Empty + community.GetMaxMember());
            CommonMenuUIData.SetLabel(transform.Find("MemberText"), s2, CommonMenuUIData.L_POPUP_ITEM, true);
            string s3 = LocalizationGeneralLogicData.GetContentById(TID_MEMBERFULL);
            if (regex.IsMatch(s3)) s3 = regex.Replace(s3, string.Empty + community.GetContribution());
            CommonMenuUIData.SetLabel(transform.Find("ContributionText"), s3, CommonMenuUIData.L_POPUP_ITEM, true);

            CommonMenuUIData.SetLabel(transform.Find("DeclarationText"), TID_CMNT, CommonMenuUIData.L_POPUP_ITEM, true);

            // The signature gets a "#!ALB(30)" prefix and is passed through GetContentByString
            // instead of being shown as raw text.
            CommonMenuUIData.SetLabel(transform.Find("DeclarationDetailText"), 
                LocalizationGeneralLogicData.GetContentByString("#!ALB(30)" + community.GetSignature()), CommonMenuUIData.L_POPUP_ITEM, true);

            string sTemp = LocalizationGeneralLogicData.GetContentById(TID_TYPE);
            // Permission types 0, 1 and 2 append the deny, inform and apply texts; any other value
            // leaves only the TID_TYPE prefix.
            switch (community.GetPYT())
            {
                case (0):
                    {
                        sTemp = sTemp + LocalizationGeneralLogicData.GetContentById(TID_DENY);
                        break;
                    }
                case (1):
                    {
                        sTemp = sTemp + LocalizationGeneralLogicData.GetContentById(TID_INFORM);
                        break;
                    }
                case (2):
                    {
                        sTemp = sTemp + LocalizationGeneralLogicData.GetContentById(TID_APPLY);
                        break;
                    }
            }
            CommonMenuUIData.SetLabel(transform.Find("PermissionTypeText"),
                   sTemp, CommonMenuUIData.L_POPUP_ITEM, true);

            switch (fromWhere)
            {
                // From search both join and back are active, each with its own label.
                case (FROM_SEARCH_JOIN_COMMUNITY):
                    {
                        joinButton = new GeneralShortFunctionButton(
                            transform.Find("JoinButton"),
                            JoinCallBack);
                        CommonMenuUIData.SetLabel(transform.Find("JoinButton/ButtonText"),
                              TID_JOIN, CommonMenuUIData.L_POPUP_ITEM, true);

                        backButton2 = new GeneralShortFunctionButton(
                           transform.Find("BackButton"),
                           BackCallBack);
                        CommonMenuUIData.SetLabel(transform.Find("BackButton/ButtonText"),
                            TID_BACK, CommonMenuUIData.L_POPUP_ITEM, true);

                    }
                    break;
                // From the ranking, joining is hidden by zero scale and the back button is moved
                // to x = 0 to sit alone in the middle.
                case (FROM_VIEW_COMMUNITY_RANKING):
                    {
                        joinButton = null;
                        transform.Find("JoinButton").localScale = Vector3.zero;
                        backButton2 = new GeneralShortFunctionButton(
                           transform.Find("BackButton"),
                           BackCallBack);
                        TransformExtension.SetX(transform.Find("BackButton"), 0f);
                        CommonMenuUIData.SetLabel(transform.Find("BackButton/ButtonText"),
                            TID_BACK, CommonMenuUIData.L_POPUP_ITEM, true);
                    }
                    break;
            }


            SetIcon(community.GetIALC());

        }

        
        public void SetIcon(int iconID)
        {
            int width = transform.Find("Icon").renderer.material.mainTexture.width;
            int height = transform.Find("Icon").renderer.material.mainTexture.height;

            transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv =
                CommunityGeneralLogicData.GetUVFromIconID(iconID, width, height);
        }
        

        /// <summary>
        /// Input is skipped while any blocking dialog exists or a request is in flight; unlike the
        /// badge popup, no specific request status is checked.
        /// </summary>
        public void Update()
        {
            //do not trigger any button if it is showing some error message
            if (GameObject.FindWithTag("ConnectionDialog") != null
                || GameObject.FindWithTag("ErrorDialog") != null
                || GameObject.FindWithTag("ExceptionAlertDialog") != null
                || GameObject.FindWithTag("GeneralSingleButtonDialog") != null
                || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null
                || RequestStatusManager.GetSendOrReceiveDataChangeByBool())
            {
                return;
            }

            if (joinButton != null)
            {
                joinButton.HandleInput();
            }
            if (backButton2 != null)
            {
                backButton2.HandleInput();
            }
            
        }

        /// <summary>
        /// Object.Destroy is deferred to the end of the frame, so code after a call to this still
        /// runs, while the backdrop is hidden at once.
        /// </summary>
        public void Destroy()
        {
            Destroy(gameObject);

            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// In the direct-refuse case only a notice dialog appears and this popup stays open;
        /// otherwise the popup closes and a join packet carrying the community ID, cast to int, is
        /// sent.
        /// </summary>
        public void JoinCallBack()
        {
            if (CommunityGeneralLogic.IsJoinDirectRefuse())
            {
                //if join direct refuse type, show a dialog to remind user
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject obj =
                        Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                    // The name differs from the tag checked above; the duplicate guard relies on
                    // the prefab's tag, not on this name.
                    obj.name = "FailDialog";

                    obj.GetComponent<MonoGeneralSingleButtonDialog>()
                        .Init(TID_SUCCESS, TID_FAIL, null);
                }
            }
            else
            {
                // This call comes before Destroy, which sets GeneralFG's scale to zero.
                CommunityGeneralLogic.EnableGeneralFunctionDialogFG();
                Destroy();

                //join request packet
                JoinCommunityWritePacket wPacket = new JoinCommunityWritePacket((int)community.GetCid());
                MonoNetworkManagerV2.GetInstance().SendPack(wPacket);

            }
            
        }
        public void BackCallBack()
        {
            Destroy();
        }

        
    }

}
