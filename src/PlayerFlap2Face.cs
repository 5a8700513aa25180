/*
 * Passes avatarId, 3, 2, 1.125f and PlayerData's FLAP2_IDLE data, length and path straight to
 * BasePlayerFace.
 */
using QuavaVan.Config;

namespace QuavaVan
{
public class PlayerFlap2Face : BasePlayerFace
{
    /* ========== constructor ========== */

    public PlayerFlap2Face(int avatarId) :
        base(
            avatarId,
            3, 2, 1.125f,
            PlayerData.FLAP2_IDLE_00, PlayerData.FLAP2_IDLE_LENGTH_00, PlayerData.FLAP2_IDLE_PATH_00)
    {
    }
}
}
