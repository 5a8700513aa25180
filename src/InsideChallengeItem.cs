using System;

namespace QuavaVan
{
    /// <summary>
    /// One challenge of the inside world's table: what it asks for (its type, and the weapon type
    /// and number it is measured against), its reward and its description.
    /// </summary>
    public class InsideChallengeItem
    {
        private int _id;
        private int _reqType;
        private int _reqNum;
        private int _reward;
        private string _description;
        private int _reqWeaponType;

        public InsideChallengeItem(int id, int reqType, int reqNum, int reward, string description, int reqWeaponType)
        {
            this._id = id;
            this._reqType = reqType;
            this._reqNum = reqNum;
            this._reward = reward;
            this._description = description;
            this._reqWeaponType = reqWeaponType;
        }

        public int zbh()
        {
            return this._id;
        }

        public int GetReqType()
        {
            return this._reqType;
        }

        public int GetReqNum()
        {
            return this._reqNum;
        }

        public int GetReqWeaponType()
        {
            return this._reqWeaponType;
        }

        public string GetDescription()
        {
            return this._description;
        }
    }
}
