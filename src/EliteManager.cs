using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The elites of one NPC, made from the elite ids it was created with and kept by id. Each is
    /// set up on its first update (after the level has given it its start range) and updated each
    /// frame unless its id is paused; a sheep or time stop pauses ids and resumes the same ids.
    /// Also the elite types and their effects.
    /// </summary>
    public class EliteManager
    {
        private readonly Dictionary<int, BaseElite> elites = new Dictionary<int, BaseElite>();
        private readonly List<int> ids = new List<int>();
        private readonly List<int> paused = new List<int>();
        private readonly List<BaseElite> started = new List<BaseElite>();

        public EliteManager(BaseNPC npc, List<int> eliteIds)
        {
            foreach (int id in eliteIds)
            {
                if (elites.ContainsKey(id))
                    continue;
                BaseElite elite = Create(npc, id);
                if (elite == null)
                    continue;
                elites[id] = elite;
                ids.Add(id);
            }
        }

        /// <summary>The elite of each id that has one written (the ids its class sets as _Type).</summary>
        private static BaseElite Create(BaseNPC npc, int id)
        {
            switch (id)
            {
                case 13: return new ThrowElite(npc);
                case 15: return new UniqueElite(npc, id);
                case 26: return new WhiteProtectCoverElite(npc);
                case 44: return new TimeRecoverElite(npc);
                default: return null;
            }
        }

        /// <summary>The ids of the elites held.</summary>
        public List<int> aplf()
        {
            return new List<int>(ids);
        }

        /// <summary>The elite of an id, or null.</summary>
        public BaseElite qfi(int id)
        {
            BaseElite elite;
            return elites.TryGetValue(id, out elite) ? elite : null;
        }

        /// <summary>Pauses the elites of the ids.</summary>
        public void qfj(int[] pauseIds)
        {
            paused.AddRange(pauseIds);
        }

        /// <summary>Resumes the elites of the ids paused with qfj.</summary>
        public void qfi(int[] resumeIds)
        {
            foreach (int id in resumeIds)
                paused.Remove(id);
        }

        public void Update()
        {
            foreach (int id in ids)
            {
                if (paused.Contains(id))
                    continue;
                BaseElite elite = elites[id];
                if (!started.Contains(elite))
                {
                    started.Add(elite);
                    elite.InitState();
                }
                elite.Update();
            }
        }

        /// <summary>Takes back each started elite's changes.</summary>
        public void Destroy()
        {
            foreach (BaseElite elite in started)
                elite.Destroy();
            started.Clear();
        }

        /// <summary>The number of the effect shown for an elite type (Effect/Elite/EliteNNN).</summary>
        public static int aplg(int eliteType)
        {
            return eliteType;
        }
    }
}
