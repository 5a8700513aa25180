using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Base of every enemy (the NPC_* classes): its model, hit points, state, movement, attack
    /// timing, hits taken and death.
    /// </summary>
    public class BaseNPC : ICollision, IEntity, IAttackeeV2, IAttackerV2, IEvader
    {
    }
}
