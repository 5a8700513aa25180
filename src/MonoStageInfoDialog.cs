/*
 * Shows a chapter's stage-info entries one page at a time, with next and previous buttons. Init
 * chooses the entry list through MapGeneralLogicV2, sets the button and title labels and calls
 * ShowPage. ShowPage hides all four content panels, then shows and fills the one that matches the
 * entry's type. On intro pages, a drop list of up to six items is laid out in one row; a longer
 * list is split into two groups that a coroutine fades in and out in turn. Back, or a click on a
 * drop icon, closes the dialog with a scale tween and puts back the recorded GeneralFG scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public partial class MonoStageInfoDialog : MonoDialogBase
	{
		/// <summary>
		/// Number of star sprites in each stat row; SetStars walks Star01 to Star04, which matches
		/// this count.
		/// </summary>
		private const int MaxStars = 4;
		/// <summary>
		/// Drop icons per row and per group: ShowIntro lays out six or fewer statically, and
		/// PlayDropItemTweenAlpha splits longer lists at index 6.
		/// </summary>
		private const int DropItemsPerPage = 6;
		private const float DropShowSeconds = 3f;
		private const float DropFadeSeconds = 0.5f;
		/// <summary>
		/// These values match the second argument passed with description text in ShowEliteInfo
		/// (32), ShowNpcInfo (24) and ShowIntro (50).
		/// </summary>
		private const int EliteDescLineLength = 32;
		private const int NpcDescLineLength = 24;
		private const int IntroDescLineLength = 50;
		/// <summary>
		/// Localization ids; Init and the Show methods pass the same numbers as literals.
		/// </summary>
		private const int TextPrevPage = 70011;
		private const int TextNextPage = 70001;
		private const int TextBack = 70002;
		private const int TextTitle = 70003;
		private const int TextNpcNew = 70004;
		private const int TextHp = 70005;
		private const int TextAttack = 70006;
		private const int TextSpeed = 70007;
		private const int TextEliteNew = 70008;
		private const int TextIntroNew = 70009;
		private const int TextReward = 70010;
		/// <summary>
		/// Scenario values for Init. Only 1 makes Init record the GeneralFG scale that Destroy
		/// later restores.
		/// </summary>
		public const int FROM_MAP = 1;
		public const int FROM_OTHERS = 2;
		public GameObject _buttonBack;
		public GameObject _buttonPrevPage;
		public GameObject _buttonNextPage;
		public Transform _ruleContent;
		private int _scenario;
		private List<StageInfoDataItem> _pages;
		private int _currentPage;
		private StageInfoDataItem _currentItem;
		public Transform _npcContent;
		private GameObject _figure;
		public Transform _eliteContent;
		private Transform _eliteSlot1;
		private Transform _eliteSlot2;
		private GameObject _eliteEffect1;
		private GameObject _eliteEffect2;
		public Transform _introContent;
		private Transform _introSlot1;
		private Transform _introSlot2;
		public Transform _dropContent;
		/// <summary>
		/// This field is static, so Destroy restores the scale recorded by the latest scenario-1
		/// Init of any instance. If no such Init has run, it holds Vector3.zero.
		/// </summary>
		private static Vector3 _savedForegroundScale;
		private float _tweenDuration = 0.2f;
		/// <summary>
		/// Icons currently in the drop row. AddDropItem only appends, so ClearDropItems must run
		/// before each new set is built.
		/// </summary>
		private List<EquipmentOnlyIconFrame> _dropIcons = new List<EquipmentOnlyIconFrame>();
		private static readonly Vector3 IntroOffset = new Vector3(0f, 112f, 0f);
		private static readonly Vector3 DropItemSpacing = new Vector3(102f, 0f, 0f);
		/// <summary>
		/// Static, and replaced by each ShowIntro call. AddDropItem and ClickEquipmentCallBack
		/// index it by icon position, so it must match the icons on screen.
		/// </summary>
		private static int[] _dropItemIds = new int[5]{ 5001, 1011, 1012, 1013, 1013 };
		/// <summary>
		/// Starts the opening tween from zero to full scale and sets the scale to zero, so the
		/// dialog grows in. It also sets GeneralFG to CommonMenuUIData.jkp and hooks up the three
		/// buttons.
		/// </summary>
		public override void Start()
		{
			TweenScale tweenScale = TweenScale.Begin(base.gameObject, _tweenDuration, Vector3.zero);
			tweenScale.from = Vector3.zero;
			tweenScale.to = Vector3.one;
			base.transform.localScale = Vector3.zero;
			base.gameObject.name = "StageInfoDialog";
			GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.jkp;
			UIEventListener.Get(_buttonBack).onClick = BackCallBack;
			UIEventListener.Get(_buttonPrevPage).onClick = PrevPageCallBack;
			UIEventListener.Get(_buttonNextPage).onClick = NextPageCallBack;
		}

		/// <summary>
		/// page is 1-based. If neither map check is true, _pages keeps its earlier value.
		/// </summary>
		public void Init(int page = 1, int scanior = 1)
		{
			if (MapGeneralLogicV2.aqky())
			{
				_pages = StageInfoGeneralLogicData.GetStageInfoItemsWithChapter(MapGeneralLogicV2.GetCurMapIndex());
			}
			else if (MapGeneralLogicV2.aqlb())
			{
				_pages = StageInfoGeneralLogicData.GetStageInfoItemsWithChapter(MapGeneralLogicV2.GetMainWorldMapID());
			}
			_scenario = scanior;
			if (_scenario == 1)
			{
				// Other scenarios leave the static field as it is, so Destroy restores whatever an
				// earlier scenario-1 dialog recorded.
				_savedForegroundScale = GameObject.Find("GeneralFG").transform.localScale;
			}
			_buttonBack.transform.Find("Label").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70002);
			_buttonPrevPage.transform.Find("Label").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70011);
			_buttonNextPage.transform.Find("Label").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70001);
			base.transform.Find("Panel/LabelTitle").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70003);
			ShowPage(page);
		}

		/// <summary>
		/// Destroy is deferred by the tween length, so the closing animation can play and the
		/// fields can still be read by callers right after this call.
		/// </summary>
		public override void Destroy()
		{
			TweenScale tweenScale = TweenScale.Begin(base.gameObject, _tweenDuration, Vector3.zero);
			tweenScale.from = Vector3.one;
			tweenScale.to = Vector3.zero;
			GameObject.Find("GeneralFG").transform.localScale = _savedForegroundScale;
			Object.Destroy(base.gameObject, _tweenDuration);
		}

		/// <summary>
		/// page is 1-based. A value outside 1.._pages.Count updates only _currentPage and leaves
		/// the view unchanged. With 3 pages, page 1 hides Prev, page 3 hides Next, and page 2 shows
		/// both buttons.
		/// </summary>
		private void ShowPage(int page)
		{
			_currentPage = page;
			if (page - 1 >= 0 && page - 1 < _pages.Count)
			{
				StageInfoType type = (StageInfoType)_pages[page - 1].GetStageType();
				_currentItem = _pages[page - 1];
				_buttonPrevPage.SetActive(true);
				_buttonNextPage.SetActive(true);
				if (page - 2 < 0)
				{
					_buttonPrevPage.SetActive(false);
				}
				if (page >= _pages.Count)
				{
					_buttonNextPage.SetActive(false);
				}
				// All four panels are hidden first, so only the one for this entry's type stays
				// visible. A type outside the four cases leaves every panel hidden.
				_npcContent.gameObject.SetActive(false);
				_eliteContent.gameObject.SetActive(false);
				_ruleContent.gameObject.SetActive(false);
				_introContent.gameObject.SetActive(false);
				switch (type)
				{
				case StageInfoType.NpcInfo:
					_npcContent.gameObject.SetActive(true);
					ShowNpcInfo();
					break;
				case StageInfoType.EliteInfo:
					_eliteContent.gameObject.SetActive(true);
					ShowEliteInfo();
					break;
				case StageInfoType.Rule:
					_ruleContent.gameObject.SetActive(true);
					ShowRule();
					break;
				case StageInfoType.Intro:
					_introContent.gameObject.SetActive(true);
					ShowIntro();
					break;
				}
			}
		}

		/// <summary>
		/// Fills the NPC panel. apsa must return at least three values, which set the star counts
		/// for the HP, attack and speed rows in that order. The figure is loaded through ammh.
		/// </summary>
		private void ShowNpcInfo()
		{
			_npcContent.Find("LabelNew").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70004);
			_npcContent.Find("LabelHP").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70005);
			_npcContent.Find("LabelAttack").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70006);
			_npcContent.Find("LabelSpeed").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70007);
			int[] stats = _currentItem.apsa();
			string figureName = _currentItem.GetName();
			string text = LocalizationGeneralLogicData.wvb(_currentItem.GetDifficulty());
			string text2 = LocalizationGeneralLogicData.wvb(_currentItem.GetRewardCoin(), 24);
			SetStars(_npcContent.Find("LabelHP"), stats[0]);
			SetStars(_npcContent.Find("LabelAttack"), stats[1]);
			SetStars(_npcContent.Find("LabelSpeed"), stats[2]);
			ammh(figureName);
			_npcContent.Find("LabelName").GetComponent<UILabel>().text = text;
			_npcContent.Find("LabelContent").GetComponent<UIMultiLineLabel>().text = text2;
		}

		/// <summary>
		/// Shows the NPC's figure on the NPC page in place of the one shown before.
		/// </summary>
		private void ammh(string figureName)
		{
			// The earlier figure is destroyed first, so moving between NPC pages never stacks
			// figures.
			if (_figure != null)
			{
				Object.Destroy(_figure);
				_figure = null;
			}
			_figure = Object.Instantiate(AssetBundleManager.abl().apbh(figureName)) as GameObject;
			NGUIToolsEX.aofq(_npcContent.Find("Figure"), _figure.transform);
		}

		/// <summary>
		/// Effects from an earlier elite page are destroyed before new ones are made. The effect
		/// path pads the number from EliteManager.aplg to three digits: 7 gives
		/// "Effect/Elite/Elite007".
		/// </summary>
		private void ShowEliteInfo()
		{
			_eliteContent.Find("LabelNew").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70008);
			_eliteSlot1 = _eliteContent.Find("EliteContent01");
			_eliteSlot2 = _eliteContent.Find("EliteContent02");
			if (_eliteEffect1 != null)
			{
				Object.Destroy(_eliteEffect1);
				_eliteEffect1 = null;
			}
			if (_eliteEffect2 != null)
			{
				Object.Destroy(_eliteEffect2);
				_eliteEffect2 = null;
			}
			string text = LocalizationGeneralLogicData.wvb(_currentItem.GetDifficulty());
			string text2 = LocalizationGeneralLogicData.wvb(_currentItem.GetRewardCoin(), 32);
			_eliteSlot1.Find("LabelName").GetComponent<UILabel>().text = text;
			_eliteSlot1.Find("LabelDesp").GetComponent<UIMultiLineLabel>().text = text2;
			_eliteEffect1 = (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Elite/Elite" + EliteManager.aplg(_currentItem.wut()).ToString("000"))) as GameObject);
			Transform transform = NGUIToolsEX.aofq(_eliteSlot1.Find("Elite"), _eliteEffect1.transform);
			// The scale is reset because an earlier elite page may have hidden this slot.
			_eliteSlot2.localScale = Vector3.one;
			// When wuu() is zero, slot 2 is scaled to zero and the method returns before a second
			// effect is made, so _eliteEffect2 stays null.
			if (_currentItem.wuu() == 0)
			{
				_eliteSlot2.localScale = Vector3.zero;
				return;
			}
			string text3 = LocalizationGeneralLogicData.wvb(_currentItem.GetRequiredLevel());
			string text4 = LocalizationGeneralLogicData.wvb(_currentItem.GetSceneId(), 32);
			_eliteSlot2.Find("LabelName").GetComponent<UILabel>().text = text3;
			_eliteSlot2.Find("LabelDesp").GetComponent<UIMultiLineLabel>().text = text4;
			_eliteEffect2 = (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Elite/Elite" + EliteManager.aplg(_currentItem.wuu()).ToString("000"))) as GameObject);
			Transform transform2 = NGUIToolsEX.aofq(_eliteSlot2.Find("Elite"), _eliteEffect2.transform);
		}

		private void ShowRule()
		{
			string text = LocalizationGeneralLogicData.wvc(_currentItem.GetDifficulty());
			_ruleContent.Find("LabelContent").GetComponent<UIMultiLineLabel>().text = text;
		}

		/// <summary>
		/// Slot 1's scale and slot 2's position are reset because an earlier intro page may have
		/// hidden slot 1 and moved slot 2.
		/// </summary>
		private void ShowIntro()
		{
			_introSlot1 = _introContent.Find("IntroContent01");
			_introSlot2 = _introContent.Find("IntroContent02");
			_introSlot1.Find("LabelNew").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70009);
			_introSlot2.Find("LabelReward").GetComponent<UILabel>().text = LocalizationGeneralLogicData.wvb(70010);
			_introSlot1.localScale = Vector3.one;
			_introSlot2.localPosition = Vector3.zero;
			// Earlier icons are cleared and any running cycle is stopped before the new row is
			// built. Stopping by name only reaches coroutines started with the same string, which
			// the StartCoroutine call below uses.
			ClearDropItems();
			StopCoroutine("PlayDropItemTweenAlpha");
			// When the GetRewardCoin id is zero, slot 1 is hidden and slot 2 moves up by
			// IntroOffset (112 units) to fill its place.
			if (_currentItem.GetRewardCoin() != 0)
			{
				string text = LocalizationGeneralLogicData.wvb(_currentItem.GetRewardCoin(), 50);
				_introSlot1.Find("LabelDesp").GetComponent<UIMultiLineLabel>().text = text;
			}
			else
			{
				_introSlot1.localScale = Vector3.zero;
				_introSlot2.localPosition = IntroOffset;
			}
			string text2 = LocalizationGeneralLogicData.wvb(_currentItem.GetRequiredLevel());
			string text3 = LocalizationGeneralLogicData.wvb(_currentItem.GetSceneId(), 50);
			_introSlot2.Find("LabelName").GetComponent<UILabel>().text = text2;
			_introSlot2.Find("LabelDesp").GetComponent<UIMultiLineLabel>().text = text3;
			_dropItemIds = _currentItem.GetDropItemIds().ToArray();
			// Six or fewer ids are shown once in a single row. Seven or more start the alternating
			// cycle: with 8 ids, indexes 0 to 5 show first, then indexes 6 and 7.
			if (_dropItemIds.Length <= 6)
			{
				for (int i = 0; i < _dropItemIds.Length; i++)
				{
					AddDropItem(i);
				}
			}
			else
			{
				StartCoroutine("PlayDropItemTweenAlpha");
			}
		}

		/// <summary>
		/// Lights the first count stars: count 2 sets Star01 and Star02 to StarUp and Star03 and
		/// Star04 to StarDown. A count of 4 or more lights all four, and 0 or less lights none.
		/// </summary>
		private void SetStars(Transform label, int count)
		{
			for (int i = 0; i < 4; i++)
			{
				if (i < count)
				{
					label.Find("Star0" + (i + 1)).GetComponent<UISprite>().spriteName = "StarUp";
				}
				else
				{
					label.Find("Star0" + (i + 1)).GetComponent<UISprite>().spriteName = "StarDown";
				}
			}
		}

		/// <summary>
		/// The x offset uses index % 6, so index 7 sits 102 units in, the same spot as index 1 in
		/// the first group. The GameObject name is set to the index so that ClickEquipmentCallBack
		/// can read it back with int.Parse.
		/// </summary>
		private void AddDropItem(int index)
		{
			EquipmentOnlyIconFrame equipmentOnlyIconFrame = new EquipmentOnlyIconFrame(null, _dropItemIds[index]);
			equipmentOnlyIconFrame.__ndbc1b4c900ffe48d575b5da5().parent = _dropContent;
			equipmentOnlyIconFrame.__ndbc1b4c900ffe48d575b5da5().localPosition = Vector3.zero + DropItemSpacing * (index % 6);
			equipmentOnlyIconFrame.__ndbc1b4c900ffe48d575b5da5().localScale = Vector3.one * 0.93f;
			equipmentOnlyIconFrame.aizy();
			equipmentOnlyIconFrame.aizy("lanraRa/Both Side Vertex Lit With Color Effect");
			NGUIToolsEX.aofq(equipmentOnlyIconFrame.__ndbc1b4c900ffe48d575b5da5(), "Default");
			NGUIToolsEX.aofq(equipmentOnlyIconFrame.__ndbc1b4c900ffe48d575b5da5().gameObject, equipmentOnlyIconFrame.GetButtonWidth(), equipmentOnlyIconFrame.GetButtonHeight(), ClickEquipmentCallBack);
			equipmentOnlyIconFrame.__ndbc1b4c900ffe48d575b5da5().gameObject.name = index.ToString();
			_dropIcons.Add(equipmentOnlyIconFrame);
		}

		private void ClearDropItems()
		{
			for (int i = 0; i < _dropIcons.Count; i++)
			{
				_dropIcons[i].ajad();
			}
			_dropIcons.Clear();
		}

		/// <summary>
		/// Starts a 0.5 s alpha tween on the Icon child of each current icon; the length matches
		/// DropFadeSeconds.
		/// </summary>
		private void TweenDropItemsAlpha(float from, float to)
		{
			for (int i = 0; i < _dropIcons.Count; i++)
			{
				TweenMeshAlpha tweenMeshAlpha = UITweener.Begin<TweenMeshAlpha>(_dropIcons[i].__ndbc1b4c900ffe48d575b5da5().Find("Icon").gameObject, 0.5f);
				tweenMeshAlpha.from = from;
				tweenMeshAlpha.to = to;
			}
		}

		/// <summary>
		/// Runs until stopped. The first six ids fade in, stay for 3 s and fade out over 0.5 s,
		/// then ids from 6 onward do the same, so one full cycle takes 7 s. It only starts with
		/// more than six ids, so the second group always has at least one icon.
		/// </summary>
		public IEnumerator PlayDropItemTweenAlpha()
		{
			int num;
			while (true)
			{
				ClearDropItems();
				for (num = 0; num < 6; num++)
				{
					AddDropItem(num);
				}
				TweenDropItemsAlpha(0f, 1f);
				yield return new WaitForSeconds(3f);
				TweenDropItemsAlpha(1f, 0f);
				yield return new WaitForSeconds(0.5f);
				ClearDropItems();
				for (num = 6; num < _dropItemIds.Length; num++)
				{
					AddDropItem(num);
				}
				TweenDropItemsAlpha(0f, 1f);
				yield return new WaitForSeconds(3f);
				TweenDropItemsAlpha(1f, 0f);
				yield return new WaitForSeconds(0.5f);
			}
		}

		/// <summary>
		/// ShowPage does the range check, and this button is hidden on page 1.
		/// </summary>
		public void PrevPageCallBack(GameObject go)
		{
			ShowPage(_currentPage - 1);
		}

		public void NextPageCallBack(GameObject go)
		{
			ShowPage(_currentPage + 1);
		}

		public void BackCallBack(GameObject go)
		{
			Destroy();
		}

		/// <summary>
		/// Reads the icon index from the name set in AddDropItem, closes this dialog, then opens a
		/// detail view and passes it _currentPage through SetStageInfoPage. Because Destroy only
		/// schedules removal, the fields here can still be read afterwards.
		/// </summary>
		public void ClickEquipmentCallBack(GameObject go)
		{
			int index = int.Parse(go.name);
			EquipmentMetaBase equipmentMetaBase = EquipmentMetaBase.yql(_dropItemIds[index]);
			Destroy();
			// When yql() is 6, the emblem detail dialog is opened; any other value opens the
			// equipment detail page. Either one is created only if it is not already present.
			if (equipmentMetaBase.yql() == 6)
			{
				if (GameObject.FindWithTag("ViewEmblemDetailDialog") == null)
				{
					Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Emblem/ViewEmblemDetailDialog")).name = "ViewEmblemDetailDialog";
					GameObject.FindWithTag("ViewEmblemDetailDialog").GetComponent<MonoViewEmblemDetailDialog>().Init(equipmentMetaBase.GetId(), 6);
					GameObject.FindWithTag("ViewEmblemDetailDialog").GetComponent<MonoViewEmblemDetailDialog>().SetStageInfoPage(_currentPage);
				}
			}
			else
			{
				// In the equipment branch, an open map page manager is destroyed first.
				if ((bool)GameObject.FindWithTag("MapPageManager"))
				{
					GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
				}
				if (GameObject.Find("EquipmentDetailPageManager") == null)
				{
					Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
					GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentMetaBase, 41);
					GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetStageInfoPage(_currentPage);
				}
			}
		}
	}
}
