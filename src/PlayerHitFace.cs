/*
 * Passes avatarId, 5, 4, 0.3f and PlayerData's HIT_IDLE data, length and path straight to
 * BasePlayerFace.
 */
using QuavaVan.Config;

namespace QuavaVan
{
public class PlayerHitFace : BasePlayerFace
{
    /* ========== constructor ========== */

    public PlayerHitFace(int avatarId) :
        base(
            avatarId,
            5, 4, 0.3f,
            PlayerData.HIT_IDLE_00, PlayerData.HIT_IDLE_LENGTH_00, PlayerData.HIT_IDLE_PATH_00)
    {
    }
}
}
