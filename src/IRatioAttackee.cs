namespace QuavaVan {
    /// <summary>
    /// ReceiveRatioAttack returns a bool result to the caller; ClearRatioAttack resets the received
    /// ratio attack.
    /// </summary>
    public interface IRatioAttackee {
        bool ReceiveRatioAttack(ICollision collision, AttackData attackData);
        float GetHpRatio();
        bool IsRatioAttackable();
        void ClearRatioAttack();
    }
}
