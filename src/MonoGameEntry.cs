/*
 * Boots the game from its entry scene: Awake sets up tracking, shared objects, the logo and screen
 * edges, then arms one of three start paths from the global flags. Two countdowns drive Update:
 * the first starts the bundle loader, whose success callback may arm the second, which starts the
 * resource package sync. Each sync callback either sets _canEnterIndex or re-arms its own
 * countdown for a retry after one second. Once _canEnterIndex is set, Update clears it and calls
 * EnterIndex.
 */
using System;
using UnityEngine;
using QuavaVan;

namespace QuavaVan
{
  public class MonoGameEntry : MonoBehaviour
  {
    /// <summary>
    /// Retry delay in seconds after a failed sync; divided by 10000 it gives 0.0001 s, so a
    /// countdown armed with that value expires on the next Update.
    /// </summary>
    private const float ENTY_SCENE_DELAY = 1;
    private float _lodingDelayTime = 0.0f;
    private float _assetBundleProgressDelayTime = 0.0f;
    /// <summary>
    /// Set once the start path is done; Update consumes it, so each set enters the index only once.
    /// </summary>
    private bool _canEnterIndex = false;
    /// <summary>
    /// Keeps SetForceUpdateAsetBundles to a single call when the resource sync is retried.
    /// </summary>
    private bool _setForceUpdateAsetBundles = false;

    public void Awake()
    {
      TheTalkingDataPlugin.Init();
      OpenMATTrace();

      // Lookup is by name, and each clone is renamed because Instantiate appends a clone suffix,
      // so a later Awake finds it and makes no second copy.
      if (!GameObject.Find("ExceptionCatcher"))
      {
        GameObject catcher = Instantiate(AssetBundleManager.getInstance().LoadResource("Common/ExceptionCatcher")) as GameObject;
        catcher.name = "ExceptionCatcher";
      }
      if (!GameObject.Find("AntiCheatManager"))
      {
        GameObject antiCheat = Instantiate(AssetBundleManager.getInstance().LoadResource("Common/AntiCheatManager")) as GameObject;
        antiCheat.name = "AntiCheatManager"; 
      }

      Application.targetFrameRate = 60;

      if (GlobalVars.IsInDebug)
      {
        SuperDebug.Log(SuperDebug.LogMask.GameEntry, "Mac:" + GlobalVars.GetMACAddress());
        SuperDebug.Log(SuperDebug.LogMask.GameEntry, "Screen Mode:" + GlobalVars.GetScreenShowMode());
      }
      //对于ipad的Logo做特殊处理。

      if (GlobalVars.GetScreenShowMode() == 2)
      {
        // Mode 2 shows the object named IndexLogoIPad; the other logo is hidden by zero scale
        // rather than destroyed.
        GameObject.Find("IndexLogoIPhone5").transform.localScale = Vector3.zero;
        GameObject.Find("IndexLogoIPad").transform.renderer.material.mainTexture = AssetBundleManager.getInstance().LoadResource("Splash/Logo_IPad") as Texture2D;
      }
      else
      {
        GameObject.Find("IndexLogoIPad").transform.localScale = Vector3.zero;
        GameObject.Find("IndexLogoIPhone5").transform.renderer.material.mainTexture = AssetBundleManager.getInstance().LoadResource("Splash/Logo_IPhone5") as Texture2D;
      }

      //设置游戏的初始化边框  
      InitScreenEdge();

      // Only one start path is armed: file mode arms the loader countdown, the release flags arm
      // the resource-sync countdown directly, and otherwise the index is entered on the first
      // Update.
      if (GlobalVars.USEFILE)
      {
        _lodingDelayTime = ENTY_SCENE_DELAY / 10000;
        _canEnterIndex = false;
      }
      // 资源管理类初始化
      else if (GlobalVars.RELEASEASSETBUNDLE || GlobalVars.RELEASEASSETBUNDLEBAK || GlobalVars.RELEASEASSETBUNDLENEW)
      {
        _assetBundleProgressDelayTime = ENTY_SCENE_DELAY / 10000;
        _canEnterIndex = false;
      }
      else
      {
        // No bundle sync here, so the text table is loaded now, as the sync's step would.
        LocalizationGeneralLogicData.LoadTextMap();
        _canEnterIndex = true;
      }
    }

    /// <summary>
    /// 资源初始化完成回调
    /// </summary>
    private void OnSyncAssetBundle(bool finish)
    {
      // With a release flag set, the resource sync still has to run, so its countdown is armed
      // instead of entering the index.
      if (finish)
      {
        SuperDebug.Log(SuperDebug.LogMask.GameEntry, "Finish");
        if (GameObject.FindWithTag("AssetBundleLoadingProcess") != null)
          Destroy(GameObject.FindWithTag("AssetBundleLoadingProcess"));
        if (GlobalVars.RELEASEASSETBUNDLEBAK || GlobalVars.RELEASEASSETBUNDLE || GlobalVars.RELEASEASSETBUNDLENEW)
        {
          _assetBundleProgressDelayTime = ENTY_SCENE_DELAY / 10000;
        }
        else
          _canEnterIndex = true;
      }
      else
      {
        SuperDebug.Log(SuperDebug.LogMask.GameEntry, "Fail");
        // Re-arms the loader countdown with the full second, so Update calls Init again.
        _lodingDelayTime = ENTY_SCENE_DELAY;
      }
    }

      private void OnSyncResourceAssetBundle(bool finish)
      {
          // Last step of the bundle path: success allows entering the index, failure schedules
          // another sync one second later.
          if (finish)
          {
              SuperDebug.Log(SuperDebug.LogMask.GameEntry,"Resources ASB Sync Complete");
              _canEnterIndex = true;
          }
          else
          {
              SuperDebug.Log(SuperDebug.LogMask.GameEntry, "Resources ASB Sync Failed");
              _assetBundleProgressDelayTime = ENTY_SCENE_DELAY;
          }
      }

    private void OnProgress(String text)
    {
      SuperDebug.Log(SuperDebug.LogMask.GameEntry, text);
      // The bar is created on the first message and then found by tag, so the prefab must carry
      // that tag; y = 20 - SCREEN_SIZE_Y / 2, e.g. -300 for a height of 640.
      if (GameObject.FindWithTag("AssetBundleLoadingProcess") == null)
      {
          GameObject assetBundleProgress = (GameObject)Instantiate(AssetBundleManager.getInstance().LoadResource("MenusV2/Index/AssetBundleLoadingProcess"));
          assetBundleProgress.name = "AssetBundleLoadingProcess";
          GameObject.FindWithTag("AssetBundleLoadingProcess").gameObject.transform.position = new Vector3(0, 20 - GlobalVars.SCREEN_SIZE_Y / 2, -2.5f);
      }
      CommonMenuUIData.SetText(GameObject.FindWithTag("AssetBundleLoadingProcess").gameObject.transform.Find("FrontText"), text, CommonMenuUIData.LoadPercentStr, true);
    }

    public void Update()
    {
      // The countdowns are exclusive: the sync countdown only runs while this one is zero, and
      // resetting each to 0 on expiry keeps its action to one call.
      if (_lodingDelayTime > 0)
      {
        _lodingDelayTime -= Time.deltaTime;
        if (_lodingDelayTime <= 0)
        {
          _lodingDelayTime = 0;
          //如果加载资源出错，则先中即显示UI作为加载资源的进度条
          MonoAssetBundleLoader.GetInstance().Init(new MonoAssetBundleLoader.OnProgressCallBack(OnProgress), new MonoAssetBundleLoader.OnCompleteCallBack(OnSyncAssetBundle));
        }
      }

      else if (_assetBundleProgressDelayTime > 0)
      {
        _assetBundleProgressDelayTime -= Time.deltaTime;
        if (_assetBundleProgressDelayTime <= 0)
        {
          _assetBundleProgressDelayTime = 0;
          if (!_setForceUpdateAsetBundles)
          {
            _setForceUpdateAsetBundles = true;
            LocalizationGeneralLogicData.SetForceUpdateAsetBundles();
          }
          ResourcePackageLoader.getInstance().Sync(new OnResourcePackageSyncComplete(this.OnSyncResourceAssetBundle));
        }
      }

      if (_canEnterIndex)
      {
        //为平台数据收集使用的ID
        _canEnterIndex = false;
        GeneralLogicManagerV2.InitUID();
        EnterIndex();
      }
    }

    static public void EnterIndex()
    {
      GeneralLogicManagerV2.InitLocalCustomUser();
      HandleMALog();

      string nextScene;
      // IndexMenu is always loaded; the real target is handed to MonoTheIndex first, and IsInCCU
      // redirects it to UpdatingAssets.
      if (SceneGeneralLogic.IsInCCU())
        nextScene = "UpdatingAssets";
      else
        nextScene = SceneGeneralLogicDataV2.NextScene;
      MonoTheIndex.SetNextScene(nextScene);
      Application.LoadLevel("IndexMenu");
    }

    private void InitScreenEdge()
    {
      // The edges survive scene loads, so a second Awake would duplicate them; both are created
      // together, so checking the left one is enough.
      if (GameObject.Find("ScreenLeftEdge") != null) // Edge已经存在
        return;

      GameObject ScreenEdgeLeft = Instantiate(AssetBundleManager.getInstance().LoadResource("MenusV2/ScreenEdge/ScreenLeftEdge")) as GameObject;
      GameObject ScreenEdgeRight = Instantiate(AssetBundleManager.getInstance().LoadResource("MenusV2/ScreenEdge/ScreenRightEdge")) as GameObject;
      
      ScreenEdgeLeft.name = "ScreenLeftEdge";
      ScreenEdgeRight.name = "ScreenRightEdge";

      DontDestroyOnLoad(ScreenEdgeLeft);
      DontDestroyOnLoad(ScreenEdgeRight);
      
      // Each edge sits half the screen width from the center, e.g. x = -480 and 480 for a width of
      // 960.
      ScreenEdgeLeft.transform.positionX(-GlobalVars.SCREEN_SIZE_X / 2);
      ScreenEdgeRight.transform.positionX(GlobalVars.SCREEN_SIZE_X / 2);
    }

    //打开广告监控
    private void OpenMATTrace()
    {
      TheMATPlugin.Start("YOUR_MAT_ADVERTISER_ID", "YOUR_MAT_CONVERSION_KEY", "YOUR_MAT_SITE_ID", "com.example.game");
      TheMATPlugin.MeasureSession();

      AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
      AppsFlyer.trackAppLaunch();
      AppsFlyer.setCurrencyCode("CNY");
    }

    private static void HandleMALog()
    {
    }
  }
}
