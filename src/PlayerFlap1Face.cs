/*
 * Passes avatarId, 2, 1, 0.125f and PlayerData's FLAP1_IDLE data, length and path straight to
 * BasePlayerFace.
 */
using QuavaVan.Config;

namespace QuavaVan
{
public class PlayerFlap1Face : BasePlayerFace
{
    /* ========== constructor ========== */

    public PlayerFlap1Face(int avatarId) :
        base(
            avatarId,
            2, 1, 0.125f,
            PlayerData.FLAP1_IDLE_00, PlayerData.FLAP1_IDLE_LENGTH_00, PlayerData.FLAP1_IDLE_PATH_00)
    {
    }
}
}
