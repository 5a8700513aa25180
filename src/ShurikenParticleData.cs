namespace QuavaVan
{
    /// <summary>
    /// The shuriken particle table, ids 1 to 107: the prefab path of each prefab slot (iss), the
    /// prefab slot of each particle id (ist) and the pool size of each particle id (isu).
    /// </summary>
    public static class ShurikenParticleData
    {
        public const int Count = 108;

        public static readonly string[] iss = Fill(i => "Effect/ShurikenParticle/ShurikenParticle" + i);
        public static readonly int[] ist = Fill(i => i);
        public static readonly int[] isu = Fill(i => 4);

        private static T[] Fill<T>(System.Func<int, T> value)
        {
            T[] table = new T[Count];
            for (int i = 0; i < table.Length; i++)
                table[i] = value(i);
            return table;
        }
    }
}
