using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The properties that belong to one role's skill set: a role-only property of a costume or
    /// passive takes effect only on the role it names. Roles are numbered as ROLE_TYPE, in the
    /// order of MiscData's voice lists.
    /// </summary>
    public class RoleSkillSetGeneralLogicV2
    {
        private static readonly Dictionary<string, int> roleOfProperty = new Dictionary<string, int>
        {
            { "killer_revive_kiana", (int)ROLE_TYPE.FIRST },
            { "lightning_block_mei", (int)ROLE_TYPE.SECOND },
            { "ranged_block_bronya", (int)ROLE_TYPE.THIRD },
        };

        /// <summary>Whether the property belongs to the skill set of the role.</summary>
        public static bool aaev(int roleId, string propName)
        {
            int role;
            return propName != null && roleOfProperty.TryGetValue(propName, out role) && role == roleId;
        }
    }
}
