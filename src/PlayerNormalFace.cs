/*
 * Passes avatarId, 1, 0, 0.1f, the same leading values as NPCNormalFace, plus PlayerData's
 * NORMAL_IDLE entries to BasePlayerFace.
 */
using QuavaVan.Config;

namespace QuavaVan
{
public class PlayerNormalFace : BasePlayerFace
{
    /* ========== constructor ========== */

    public PlayerNormalFace(int avatarId) :
        base(
            avatarId,
            1, 0, 0.1f,
            PlayerData.NORMAL_IDLE_00, PlayerData.NORMAL_IDLE_LENGTH_00, PlayerData.NORMAL_IDLE_PATH_00)
    {
    }
}
}
