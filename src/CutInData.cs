/// <summary>
/// CutIn配置（储存于Data/CutInSettingData）
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON; //从json文件读取相关数据的库

namespace QuavaVan
{
    //===================配置信息类(存储相关参数)===================//
    public class CutInInfo
    {
        //cutIn的ID（是CutInInfo的唯一标识）
        public int CUT_IN_ID;
        //cutIn贴图的数组下标（对应着 cutIn_Empty，cutIn_01，cutIn_02等，是指定cutIn特写效果的，对应着cutIn文件名）
        public int CUT_IN_RESOURCE_ID;
        //是否左右镜像
        public bool USE_FLIP;
        //指定于某个角色播放（0则表示通用）CommonData中的ROLE_（）值
        public int LIMITED_ROLE;
        //暂停时间
        public float PAUSE_TIME;
        ////////////////SCENE_COLOR_CHANGE
        //Color值(3个的是RGB，4个的是RGBA)
        public Color COLOR;
        //变色渐变过度的时间
        public float CHANGE_TIME;
        ////////////////SHAKE_CAMERA
        //震摄摄像机的时间
        public float CAMERA_TIME;
        //震动摄像机的范围
        public float CAMERA_RANGE;
        ////////////////WAIT_TIME
        //颜色（在开始变化颜色后经过多少延迟时间）
        public float WAIT_TIME;
        ////////////////SCENE_COLOR_RECOVER
        //颜色回复渐变过度的时间
        public float RECOVER_TIME;
    }

    //===================配置信息读取类===================//
    public class CutInData
    {
        /// <summary>
        /// CutIn资源ID-类型值
        /// </summary>
        public const int CUC_IN_RERSOUECE_ID_TYPE_ONE = 1;
        /// <summary>
        /// TYPE_ONE to TYPE_EIGHT run from 1 to 8, the same numbers as the non-empty positions of
        /// CutInResources, so a type value can go straight to GetCutInResourcePath; TYPE_THREE, for
        /// example, selects "MenusV2/CutIn/CutIn_03/CutIn03".
        /// </summary>
        public const int CUC_IN_RERSOUECE_ID_TYPE_TWO = 2;
        public const int CUC_IN_RERSOUECE_ID_TYPE_THREE = 3;
        public const int CUC_IN_RERSOUECE_ID_TYPE_FOUR = 4;
        public const int CUC_IN_RERSOUECE_ID_TYPE_FIVE = 5;
        public const int CUC_IN_RERSOUECE_ID_TYPE_SIX = 6;
        public const int CUC_IN_RERSOUECE_ID_TYPE_SEVEN = 7;
        public const int CUC_IN_RERSOUECE_ID_TYPE_EIGHT = 8;

        /// <summary>
        /// CutIn公共角色资源目录
        /// </summary>
        public const string CUT_IN_COMMON_ROLE_DIR = "MenusV2/CutIn/CutIn_Common/CutInRole";

        /// <summary>
        /// 固定的CutIn资源路径值
        /// </summary>
        public static readonly string[] CutInResources = { "", "MenusV2/CutIn/CutIn_01/CutIn01", "MenusV2/CutIn/CutIn_02/CutIn02", "MenusV2/CutIn/CutIn_03/CutIn03", "MenusV2/CutIn/CutIn_04/CutIn04", "MenusV2/CutIn/CutIn_05/CutIn05", "MenusV2/CutIn/CutIn_06/CutIn06", "MenusV2/CutIn/CutIn_07/CutIn07", "MenusV2/CutIn/CutIn_08/CutIn08" };

        /// <summary>
        /// Reads the path by array position with no range check: IDs 0 to 8 return that entry, and
        /// any other ID throws IndexOutOfRangeException.
        /// </summary>
        public static string GetCutInResourcePath(int cut_in_res_ID)
        {
            return CutInResources[cut_in_res_ID];
        }

        //所有CutIn配置相关数据（以CUT_IN_ID为key）
        private static Dictionary<int, CutInInfo> cutIns;

        //初始化读取CutIn数据
        public static void Load()
        {
            //通过AssetBundleData读取CutInSettingData文本
            TextAsset byteData = AssetBundleData.Load("Data/CutInSettingData") as TextAsset; 
            // The asset is cast with as, so one that is not a TextAsset leaves byteData null and
            // reading .text throws before any parsing starts.
            JSONNode root = JSON.Parse(byteData.text);

            // The JSON root must hold a CUT_IN_S array; each element of it becomes one CutInInfo.
            int cutInCount = root["CUT_IN_S"].Count;
            // A new dictionary is built on every call, so a second Load discards earlier entries;
            // calling GetCutInInfo before the first Load finds cutIns null and throws.
            cutIns = new Dictionary<int, CutInInfo>();
            for (int i = 0; i < cutInCount; i++)
            {
                JSONNode currentNode = root["CUT_IN_S"][i];
                CutInInfo cutInInfo = new CutInInfo();
                cutInInfo.CUT_IN_ID = currentNode["CUT_IN_ID"].AsInt;
                cutInInfo.CUT_IN_RESOURCE_ID = currentNode["CUT_IN_RESOURCE_ID"].AsInt;
                cutInInfo.USE_FLIP = currentNode["USE_FLIP"].AsBool;
                cutInInfo.LIMITED_ROLE = currentNode["LIMITED_ROLE"].AsInt;
                cutInInfo.PAUSE_TIME = currentNode["PAUSE_TIME"].AsFloat;
                // COLOR may hold three or four numbers: [1, 0.5, 0] gives Color(1, 0.5, 0), whose
                // alpha Unity sets to 1, while [1, 0.5, 0, 0.3] keeps alpha 0.3; any other count
                // leaves COLOR at its default of all zeros.
                int k = currentNode["SCENE_COLOR_CHANGE"]["COLOR"].Count;
                if(k==3)
                    cutInInfo.COLOR = new Color(currentNode["SCENE_COLOR_CHANGE"]["COLOR"][0].AsFloat, currentNode["SCENE_COLOR_CHANGE"]["COLOR"][1].AsFloat, currentNode["SCENE_COLOR_CHANGE"]["COLOR"][2].AsFloat);
                else if(k==4)
                    cutInInfo.COLOR = new Color(currentNode["SCENE_COLOR_CHANGE"]["COLOR"][0].AsFloat, currentNode["SCENE_COLOR_CHANGE"]["COLOR"][1].AsFloat, currentNode["SCENE_COLOR_CHANGE"]["COLOR"][2].AsFloat,currentNode["SCENE_COLOR_CHANGE"]["COLOR"][3].AsFloat);
                // SCENE_COLOR_CHANGE, SHAKE_CAMERA and SCENE_COLOR_RECOVER are nested objects,
                // each read through its own TIME key, with SHAKE_CAMERA adding RANGE; WAIT_TIME
                // sits directly on the entry.
                cutInInfo.CHANGE_TIME = currentNode["SCENE_COLOR_CHANGE"]["TIME"].AsFloat;
                cutInInfo.CAMERA_TIME = currentNode["SHAKE_CAMERA"]["TIME"].AsFloat;
                cutInInfo.CAMERA_RANGE = currentNode["SHAKE_CAMERA"]["RANGE"].AsFloat;
                cutInInfo.WAIT_TIME = currentNode["WAIT_TIME"].AsFloat;
                cutInInfo.RECOVER_TIME = currentNode["SCENE_COLOR_RECOVER"]["TIME"].AsFloat;
                // Add throws ArgumentException on a repeated CUT_IN_ID, which ends the loop and
                // keeps only the entries read before it.
                cutIns.Add(cutInInfo.CUT_IN_ID, cutInInfo);
            }
        }

        //通过CutInID获取CutIn相关数据
        public static CutInInfo GetCutInInfo(int cutInID)
        {
            // An unknown ID returns null rather than throwing, so callers must check the result.
            if (cutIns.ContainsKey(cutInID))
                return cutIns[cutInID];
            else
                return null;
        }
    }
}
