namespace QuavaVan
{
    /// <summary>
    /// The six part groups of a role's UV mapping, as keys of RoleUVGeneralLogic's mapping table.
    /// </summary>
    public enum UVRoleIndex
    {
        BASE = 0,
        HAIR = 1,
        EYE = 2,
        MUFFLER = 3,
        CHEST = 4,
        LEG = 5
    }
}
