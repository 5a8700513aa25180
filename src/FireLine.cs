/*
 * Holds one fire line's state: a start position, an age that SetAge resets and AddAge counts down,
 * a hit counter, and a first-in, first-out list of character ids. Callers append ids with
 * AddCharacter, drop the earliest with RemoveOldestCharacter, and read every value back through
 * the getters.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class FireLine
    {
        public const float FIRELINE_COL_WIDTH = 800f;
        public const int FIRELINE_ROW_NUM = 10;
        public const float CLEAR_HEAT_PER_SEC = 150f;
        public const float MAX_HEAT_PER_CHECK_POINT = 2f;
        public const int MAX_STACK_LAYER_NUM = 2;
        private const float FIRE_AGE = 0.2f;
        private float _age;
        private float _x;
        private float _y;
        private int _hitCount;
        private List<int> _idUidList;
        private int _maxLayerNum;

        public FireLine(int x, int y, int maxLayerNum)
        {
            this._maxLayerNum = maxLayerNum;
            // The start x sits maxLayerNum column widths of 800 to the left of the given x, so x =
            // 2000 with maxLayerNum = 2 gives 2000 - 1600 = 400.
            this._x = x - 800f * this._maxLayerNum;
            this._y = y;
            this._age = 0f;
            this._hitCount = 0;
            this._idUidList = new List<int>();
        }

        public void AddCharacter(int id)
        {
            this._idUidList.Add(id);
        }

        public void AddAge(float time)
        {
            // Age counts down: each call lowers it by time, so after SetAge (0.2) four calls of
            // AddAge(0.05) bring it to about 0.
            this._age -= time;
        }

        public void SetAge()
        {
            // The literal 0.2 is the same value as FIRE_AGE.
            this._age = 0.2f;
        }

        public void AddHit()
        {
            this._hitCount++;
        }

        public void RemoveOldestCharacter()
        {
            // Index 0 is the earliest added id; on an empty list List.RemoveAt throws
            // ArgumentOutOfRangeException.
            this._idUidList.RemoveAt(0);
        }

        public float GetX()
        {
            return this._x;
        }

        public float GetY()
        {
            return this._y;
        }

        public float GetAge()
        {
            return this._age;
        }

        public int GetHitCount()
        {
            return this._hitCount;
        }

        public int GetCharacterIndex(int i)
        {
            // i counts in insertion order, with 0 the oldest id; an out-of-range i throws.
            return this._idUidList[i];
        }

        public int GetCharacterCount()
        {
            return this._idUidList.Count;
        }

        public int GetMaxLayerNum()
        {
            return this._maxLayerNum;
        }
    }
}
