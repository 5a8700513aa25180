/*
 * Passes avatarId, 6, 5, 99999.0f and PlayerData's DIE_IDLE data, length and path straight to
 * BasePlayerFace.
 */
using QuavaVan.Config;

namespace QuavaVan
{
public class PlayerDieFace : BasePlayerFace
{
    /* ========== constructor ========== */

    public PlayerDieFace(int avatarId) :
        base(
            avatarId,
            6, 5, 99999.0f,
            PlayerData.DIE_IDLE_00, PlayerData.DIE_IDLE_LENGTH_00, PlayerData.DIE_IDLE_PATH_00)
    {
    }
}
}
