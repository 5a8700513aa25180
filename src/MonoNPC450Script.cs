/*
 * Takes all of MonoNPC440Script's animation event handlers unchanged through inheritance.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoNPC450Script : MonoNPC440Script
    {
        // 怪物450的动画事件继承怪物440的动画事件即可
    }
}
