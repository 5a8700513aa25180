/*
 * An owned emblem: its id in a SafeInt and a new flag that starts false. The methods that take
 * vipLevel pass the id and that level to EmblemGeneralLogic or EmblemGeneralLogicData.
 */
using UnityEngine;

namespace QuavaVan
{
    public class EmblemItem
    {
        private SafeInt emblemId;
        private bool isNew;

        public EmblemItem(int id)
        {
            this.emblemId = new SafeInt(id);
            this.isNew = false;
        }

        public int yor()
        {
            return this.emblemId.value;
        }

        public string yor(int vipLevel)
        {
            return EmblemGeneralLogic.ypa(this.emblemId.value, vipLevel);
        }

        public int apzq(int vipLevel)
        {
            return EmblemGeneralLogic.ypd(this.emblemId.value, vipLevel);
        }

        public int yos(int vipLevel)
        {
            return EmblemGeneralLogic.ypf(this.emblemId.value, vipLevel);
        }

        /// <summary>
        /// EmblemGeneralLogic sets this when the box is replaced and clears it through
        /// yoz(EmblemItem).
        /// </summary>
        public void yor(bool isNew)
        {
            this.isNew = isNew;
        }

        public bool CheckEmblemIsNew()
        {
            return this.isNew;
        }

        // The names the emblem box, detail dialog and frame use for the members above.
        public int GetId() { return this.yor(); }
        public string GetDesc(int vipLevel) { return this.yor(vipLevel); }
        public string GetEmblemTitle(int vipLevel) { return this.yor(vipLevel); }
        public int GetEmblemIconIndex(int vipLevel) { return EmblemGeneralLogicData.GetEmblemIconIndex(this.emblemId.value, vipLevel); }
    }
}
