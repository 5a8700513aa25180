/*
 * Passes avatarId and 4, 3, 0.1f to BasePlayerFace, taking its first data argument from the
 * RoleTexture's LoginFacePath, then PlayerData's login entries.
 */
using QuavaVan.Config;

namespace QuavaVan
{
public class PlayerSniperFace : BasePlayerFace
{
    /* ========== constructor ========== */

    public PlayerSniperFace(RoleTexture noob, int avatarId) :
        base(
            avatarId,
            4, 3, 0.1f,
            noob.LoginFacePath, PlayerData.LOGIN_IDLE_00, PlayerData.LOGIN_IDLE_PATH_00)
    {
    }
}
}
