using System.Collections.Generic;
using System.Globalization;

namespace QuavaVan
{
    /// <summary>
    /// The pet skill table (Data/PetSkillData), tab separated with a header row: the skill's id,
    /// then PetSkillDataItem's constructor values in order; the per-level values and the extra
    /// parameters are columns of comma-separated numbers. A skill is looked up by its id, which
    /// is also the id its generator is named by.
    /// </summary>
    public class PetSkillGeneralLogicData
    {
        public const string ASSET_NAME = "Data/PetSkillData";
        private static Dictionary<int, PetSkillDataItem> skills = new Dictionary<int, PetSkillDataItem>();

        public static void Load()
        {
            skills = new Dictionary<int, PetSkillDataItem>();
            foreach (string[] f in PetGeneralLogicData.ReadRows(ASSET_NAME))
            {
                skills[int.Parse(f[0])] = new PetSkillDataItem(int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), ParseFloats(f[4]), ParseFloats(f[5]), ParseFloats(f[6]), float.Parse(f[7], CultureInfo.InvariantCulture), float.Parse(f[8], CultureInfo.InvariantCulture), float.Parse(f[9], CultureInfo.InvariantCulture), PetGeneralLogicData.ParseIds(f[10]), f[11]);
            }
        }

        private static float[] ParseFloats(string column)
        {
            string[] parts = column.Split(',');
            float[] values = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
            }
            return values;
        }

        /// <summary>The skill of the id, or null when the table has none.</summary>
        public static PetSkillDataItem GetPetSkill(int petSkillId)
        {
            PetSkillDataItem skill;
            return skills.TryGetValue(petSkillId, out skill) ? skill : null;
        }

        public static PetSkillDataItem GetPetSkillGeneratorData(int generatorId)
        {
            return GetPetSkill(generatorId);
        }
    }
}
