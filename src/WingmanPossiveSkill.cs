/*
 * Holds a player's wingmen by index and switches them between formation states when the player
 * stands still out of battle. Update reactivates hidden wingmen. With exactly three wingmen, it
 * tracks how long the player's position has been unchanged. After DelayTime seconds without
 * battle, CheckStatus picks a random state, and returns it to deactive after that state's extra
 * delay. Moving or battling also sets the state back to deactive. StatusChange writes the state to
 * every wingman and clears its next status.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    public class WingmanPossiveSkill {
        private BasicPlayer belongsTo;
        public Dictionary<int, BaseWingman> idleWingmen; // 初始都是空闲状态

        public bool isActiveWingman = true; // 开关是否开启
        public const float DelayTime = 20; // 僚机制度触发延迟
        private Vector3 lastPos = Vector3.zero;
        public float stillTime;
        private int exchangeStatus;

        public const int deactive = 0;
        public const int circle = 1;
        public const int infan = 2;
        public const int tact = 3;
        

        /// <summary>
        /// Extra still time per state, indexed by exchangeStatus: circle and infan last 10 seconds
        /// past DelayTime, tact lasts 8.
        /// </summary>
        private static readonly float[] statusChangeDelay = new float[] { 0, 10, 10 ,8}; // 状态切换延迟
        
        public WingmanPossiveSkill(BasicPlayer belongsTo) {
            this.belongsTo = belongsTo;
            this.idleWingmen = new Dictionary<int, BaseWingman>();
        }

        public void AddWingman(int wingmanIndex) {
            BaseWingman bw = MonoBasicLevel.levelManager.GetWingmanManager().GetNewWingman(wingmanIndex, belongsTo);
            // Dictionary.Add throws on a repeated index, so each wingman index can be added only
            // once.
            idleWingmen.Add(wingmanIndex, bw);
        }

        public int GetWingmanCount() {
            return idleWingmen.Count;
        }

        public BaseWingman GetWingman(int index) {
            if (idleWingmen.ContainsKey(index)) {
                return idleWingmen[index];
            }
            return null;
        }

        //隐藏
        public void HideWingmen() {
            isActiveWingman = false;
            // Looks wingmen up by keys 0 to Count-1, so these loops expect indexes added from 0
            // without gaps.
            for (int i = 0; i < idleWingmen.Count; i++) {
                idleWingmen[i].Hide();
            }
        }
        //激活
        public void ActiveWingmen() {
            isActiveWingman = true;
            for (int i = 0; i < idleWingmen.Count; i++) {
                idleWingmen[i].Active();
            }
        }
        //战斗
        public bool IsBattling() {
            isActiveWingman = true;
            for (int i = 0; i < idleWingmen.Count; i++) {
                if (idleWingmen[i].tarMonster != null) {
                    return true;
                }
            }
            return false;
        }

        public void Update() {
            if (!isActiveWingman) {
                ActiveWingmen();
            }
            if (idleWingmen.Count == 3) {
                if (belongsTo.GetPos() == lastPos) {
                    stillTime += Time.deltaTime;
                }
                else {
                    stillTime = 0;
                }
                lastPos = belongsTo.GetPos();
                if (stillTime > DelayTime && !IsBattling()) {
                    CheckStatus();
                }
                else {
                    if (exchangeStatus != deactive) {
                        StatusChange(0);
                    }
                }
            }
        }

        private void CheckStatus() {
            // Example: tact picked at 20 s of stillness is dropped once stillness passes 28 s.
            // stillTime then restarts at 0, and a new state is picked after another 20 s.
            if (exchangeStatus != deactive && stillTime > DelayTime + statusChangeDelay[exchangeStatus]) {
                stillTime = 0;
                StatusChange(deactive);
            } else if (exchangeStatus == deactive){
                // Random.Range with int bounds excludes the maximum, so this picks circle, infan
                // or tact.
                StatusChange(UnityEngine.Random.Range(1, 4));
            }
        }

        private void StatusChange(int targetIndex) {
            this.exchangeStatus = targetIndex;
            for (int i = 0; i < idleWingmen.Count; i++) {
                idleWingmen[i].avatarStatus = this.exchangeStatus;
                idleWingmen[i].nextWingmanStatus = 0;
            }
        }

        public float uql { get { return stillTime; } set { stillTime = value; } }
    }
}
