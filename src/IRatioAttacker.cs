namespace QuavaVan {
    /// <summary>
    /// CreateRatioAttack builds the AttackData that IRatioAttackee.ReceiveRatioAttack consumes.
    /// </summary>
    public interface IRatioAttacker {
        AttackData CreateRatioAttack(float ratio, ICollision collision);
        float GetAttackRatio();
    }
}
