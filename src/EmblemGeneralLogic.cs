/*
 * Keeps the player's equipped emblem id and owned emblem list on the client. ypa checks the
 * equipped id against the VIP level and the owned list, and sends SetEquipedEmblemWritePacket only
 * when it resets the id to 0; apzu changes the id locally without sending. Name, text id and gold
 * lookups forward to EmblemGeneralLogicData with the current VIP level from VIPGeneralLogic.aqtw.
 * yoz(list) replaces the box while carrying each emblem's new flag across, and both it and apzu
 * refresh the emblem box page when an object with that tag is in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class EmblemGeneralLogic
    {
        public const int yot = 0;
        public const int you = 1;
        public const int yov = 2;
        /// <summary>
        /// Starts at 0 after yoz(); SafeInt wraps the stored value.
        /// </summary>
        private static SafeInt equipedEmblemId;
        private static List<EmblemItem> emblemList;
        private static int retryCount;

        public static void yoz()
        {
            EmblemGeneralLogicData.wpa();
            equipedEmblemId = new SafeInt(0);
            emblemList = null;
        }

        public static EmblemItem yoz(int id)
        {
            if (emblemList == null)
            {
                return null;
            }
            using (List<EmblemItem>.Enumerator enumerator = emblemList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EmblemItem emblem = enumerator.Current;
                    if (emblem.yor() == id)
                    {
                        return emblem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Id 1 is kept only while aqtw is nonzero; ids above 5000 (0x1388) must appear in the
        /// owned list. Other ids, and any id while the list is null, are left unchanged.
        /// </summary>
        public static void ypa()
        {
            bool isResetEmblem = false;
            if (equipedEmblemId.value == 1)
            {
                if (VIPGeneralLogic.aqtw() == 0)
                {
                    equipedEmblemId.value = 0;
                    isResetEmblem = true;
                }
            }
            else if ((equipedEmblemId.value > 0x1388) && (emblemList != null))
            {
                bool isExist = false;
                for (int i = 0; i < emblemList.Count; i++)
                {
                    if (equipedEmblemId.value == emblemList[i].yor())
                    {
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    equipedEmblemId.value = 0;
                    isResetEmblem = true;
                }
            }
            if (isResetEmblem)
            {
                // The reset value 0 is sent with retry 0; the local id is already 0 before the
                // send.
                SaveEmblemTemplateForCurPlayer(equipedEmblemId.value, 0);
            }
        }

        public static int GetCurEmblemId()
        {
            return equipedEmblemId.value;
        }

        /// <summary>
        /// Sets the id without sending anything; the page is refreshed only on a real change and
        /// only if an object tagged EmblemBoxPageManager exists.
        /// </summary>
        public static void apzu(int id)
        {
            bool isChange = equipedEmblemId.value != id;
            equipedEmblemId.value = id;
            if (isChange && (GameObject.FindWithTag("EmblemBoxPageManager") != null))
            {
                GameObject.FindWithTag("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager>().Refresh();
            }
        }

        /// <summary>
        /// Stores retry for ypg and sends the emblem id; equipedEmblemId is not changed here.
        /// </summary>
        public static void SaveEmblemTemplateForCurPlayer(int emblemID, int retry)
        {
            retryCount = retry;
            SetEquipedEmblemWritePacket pkt = new SetEquipedEmblemWritePacket(emblemID);
            MonoNetworkManagerV2.GetInstance().SendPack(pkt);
        }

        public static string apzs()
        {
            return ypa(equipedEmblemId.value, VIPGeneralLogic.aqtw());
        }

        public static string ypa(int id, int vipLevel)
        {
            return EmblemGeneralLogicData.GetEmblemName(id, vipLevel);
        }

        public static int apzv()
        {
            return GetEmblemId(equipedEmblemId.value, VIPGeneralLogic.aqtw());
        }

        public static int GetEmblemId(int id, int vipLevel)
        {
            return EmblemGeneralLogicData.GetEmblemNameTextId(id, vipLevel);
        }

        public static int ypc()
        {
            return ypd(equipedEmblemId.value, VIPGeneralLogic.aqtw());
        }

        public static int ypd(int id, int vipLevel)
        {
            return EmblemGeneralLogicData.wpc(id, vipLevel);
        }

        public static int ype()
        {
            return ypf(equipedEmblemId.value, VIPGeneralLogic.aqtw());
        }

        public static int ypf(int id, int vipLevel)
        {
            return EmblemGeneralLogicData.GetEmblemGold(id, vipLevel);
        }

        public static string apzx(int subPropType, int value)
        {
            return EmblemGeneralLogicData.GetEmblemDescription(subPropType, value);
        }

        /// <summary>
        /// Returns the live list, so the caller sees later flag changes; an empty new list before
        /// the first load.
        /// </summary>
        public static List<EmblemItem> GetEmblemBox()
        {
            if (emblemList == null)
            {
                return new List<EmblemItem>();
            }
            return emblemList;
        }

        /// <summary>
        /// On the first load every emblem is marked not new. Later loads keep the old flag for
        /// known ids and mark unknown ids new: old 5001 (not new) with incoming 5001 and 5002 gives
        /// 5001 not new and 5002 new. Ids in the old list must be unique, since Dictionary.Add
        /// throws on a repeat.
        /// </summary>
        public static void yoz(List<EmblemItem> list)
        {
            Dictionary<int, bool> oldList = null;
            if (emblemList != null)
            {
                oldList = new Dictionary<int, bool>();
                for (int i = 0; i < emblemList.Count; i++)
                {
                    oldList.Add(emblemList[i].yor(), emblemList[i].CheckEmblemIsNew());
                }
                // The old list object is emptied before it is replaced, so anyone holding it from
                // GetEmblemBox now sees no emblems.
                emblemList.Clear();
            }
            emblemList = new List<EmblemItem>();
            for (int j = 0; j < list.Count; j++)
            {
                if (oldList == null)
                {
                    list[j].yor(false);
                }
                else if (oldList.ContainsKey(list[j].yor()))
                {
                    list[j].yor(oldList[list[j].yor()]);
                }
                else
                {
                    list[j].yor(true);
                }
                // Incoming items are stored themselves, not copies, with their new flag set.
                emblemList.Add(list[j]);
            }
            if (GameObject.FindWithTag("EmblemBoxPageManager") != null)
            {
                GameObject.FindWithTag("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager>().Refresh();
            }
        }

        // The names the emblem box, detail dialog and frame use for the members above.
        public static EmblemItem GetEmblemItemByHash(int id) { return yoz(id); }
        public static EmblemItem GetEmblemItemInBoxWithId(int id) { return yoz(id); }
        public static void GetEmblemLogicFromLocalSave() { ypa(); }
        // A ranked player's emblem: its name (the sprite's path) and its name text id at the player's level.
        public static string GetEmblemPath(int id, int level) { return ypa(id, level); }
        /// <summary>
        /// showRule is passed where ypa expects the VIP level.
        /// </summary>
        public static string GetEmblemImage(int id, int showRule) { return ypa(id, showRule); }
        // A member's emblem as its row in the emblem table (a chapter emblem's row is its chapter).
        public static int GetEmblemLevel(int id, int showRule) { return EmblemGeneralLogicData.GetEmblemIconIndex(id, showRule); }

        public static int ypg()
        {
            return retryCount;
        }

        /// <summary>
        /// Counts emblems still marked new; 0 before the first load.
        /// </summary>
        public static int yph()
        {
            int num = 0;
            if (emblemList != null)
            {
                for (int i = 0; i < emblemList.Count; i++)
                {
                    if (emblemList[i].CheckEmblemIsNew())
                    {
                        num++;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Clears the new flag on entries with the same id, not only on the same object.
        /// </summary>
        public static void yoz(EmblemItem emblem)
        {
            if (emblemList != null)
            {
                for (int i = 0; i < emblemList.Count; i++)
                {
                    if (emblemList[i].yor() == emblem.yor())
                    {
                        emblemList[i].yor(false);
                    }
                }
            }
        }
    }
}
