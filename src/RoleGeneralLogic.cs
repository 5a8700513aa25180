namespace QuavaVan
{
    /// <summary>What a role adds to the player: HP and experience, from RoleGeneralLogicData.</summary>
    public class RoleGeneralLogic
    {
        /// <summary>The HP a role adds, by its role id or its item's meta id (4001 up), as the team editor gives it.</summary>
        public static float aqre(int roleId)
        {
            return RoleGeneralLogicData.hpBonus[EquipmentGeneralLogic._TransfromToExcelSuitId(roleId)];
        }

        public static float GetExpBonus(int roleId)
        {
            return RoleGeneralLogicData.expBonus[roleId];
        }

        /// <summary>True for another existing role than the one leading the team (the saved RoleIID).</summary>
        public static bool CheckIf1RoleIsInAnyTeamButNotOnVanguard(int roleId)
        {
            return roleId >= 1 && roleId <= RoleGeneralLogicData.xov && roleId != LanraRaGameDataV2.acqd().arep("RoleIID");
        }

        // The names callers use for the members above.
        public static float aaet(int roleId) { return aqre(roleId); }
        public static int GetRoleBaseHPIncrease(int roleId) { return (int)aqre(roleId); }
        public static int GetRoleRandomPlusMaXHP(int roleId) { return (int)aqre(roleId); }
    }
}
