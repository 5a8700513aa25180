/*
 * Holds mix-effect type and mode constants and three parallel tables, MIXEFFECT_PATHS, Type and
 * Mode, whose entries at the same index describe one effect.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
    public class MixEffectData
    {
        public const int TYPE_BUFF = 2;
        public const int TYPE_AWAKEN = 2;
        public const int MODE_SPAWN = 1;
        public const int MODE_DESTROY = 2;

        public static readonly string[] MIXEFFECT_PATHS = { "", "Effect/MixEffect/NPC420Teleport", "Effect/MixEffect/GhostStep/GhostStep" };
        public static readonly int[] Type = { 0, 1, 2 };
        public static readonly int[] Mode = { 0, 8, 5 };
    }
}
