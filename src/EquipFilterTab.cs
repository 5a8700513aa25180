/*
 * One tab of a filter tab bar. The constructor sizes it through SingleTabBase, labels its off and
 * on states from a static filter-to-text table, and stores a callback. When the base class opens
 * the tab, OnOpenFunc passes this tab's filter type to that callback, while close and switch do
 * nothing.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class EquipFilterTab : SingleTabBase
    {
        private const int TAB_WIDTH = 110;
        private const int TAB_HEIGHT = 65;
        private MonoEquipmentBoxPageManager.FILTER_TYPE _filterType;
        private Action<MonoEquipmentBoxPageManager.FILTER_TYPE?> _callback;
        /// <summary>
        /// Maps each of the six filter types to a text id. A type missing here makes the
        /// constructor's lookup throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<MonoEquipmentBoxPageManager.FILTER_TYPE, int> FilterTextIds;

        static EquipFilterTab()
        {
            Dictionary<MonoEquipmentBoxPageManager.FILTER_TYPE, int> dictionary1 = new Dictionary<MonoEquipmentBoxPageManager.FILTER_TYPE, int>();
            dictionary1.Add(MonoEquipmentBoxPageManager.FILTER_TYPE.ALL_EQUIPMENT_FILTER, 0x2ae2);
            dictionary1.Add(MonoEquipmentBoxPageManager.FILTER_TYPE.WEAPON_FILTER, 0x2ae3);
            dictionary1.Add(MonoEquipmentBoxPageManager.FILTER_TYPE.COSTUME_FILTER, 0x2ae4);
            dictionary1.Add(MonoEquipmentBoxPageManager.FILTER_TYPE.SKILL_FILTER, 0x2ae5);
            dictionary1.Add(MonoEquipmentBoxPageManager.FILTER_TYPE.PET_FILTER, 0x2ae6);
            dictionary1.Add(MonoEquipmentBoxPageManager.FILTER_TYPE.MATERIAL_FILTER, 0x2ae7);
            FilterTextIds = dictionary1;
        }

        /// <summary>
        /// 110 and 0x41 (65) match TAB_WIDTH and TAB_HEIGHT.
        /// </summary>
        public EquipFilterTab(MonoEquipmentBoxPageManager.FILTER_TYPE type, Action<MonoEquipmentBoxPageManager.FILTER_TYPE?> callback, Transform normalTransform, Transform clickedTransform, int tabIndex, TabManagerBase tabManager) : base(normalTransform, clickedTransform, 110, 0x41, tabIndex, tabManager, 0.1f, -0.1f)
        {
            _filterType = type;
            _callback = callback;
            // Both tab states are reset to unit scale before their labels are set.
            m_offTab.localScale = Vector3.one;
            m_onTab.localScale = Vector3.one;
            // The off and on states show the same text id and differ only in the style argument,
            // jjp versus jjs.
            CommonMenuUIData.jkq(m_offTab.Find("Name"), FilterTextIds[type], CommonMenuUIData.jjp, true, new object[0]);
            CommonMenuUIData.jkq(m_onTab.Find("Name"), FilterTextIds[type], CommonMenuUIData.jjs, true, new object[0]);
        }
        protected override void OnOpenFunc()
        {
            // The type is passed as a nullable whose value is always set here. A null _callback
            // would throw NullReferenceException.
            _callback(_filterType);
        }

        protected override void OnCloseFunc()
        {
        }

        protected override void OnSwitchFunc()
        {
        }
    }
}
