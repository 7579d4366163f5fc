namespace UnitySystemConf
{
    /// <summary>
    /// A point of a unit where effects and bullets are placed (ObjectOption.PosDef2Transform);
    /// the skill table's fire and hit position columns hold these numbers
    /// (0 feet, 1 the model's mount point, 2 head).
    /// </summary>
    public enum PosEff
    {
        /// <summary>No point: the unit itself.</summary>
        NoEff = -1,
        Origin = 0,
        Hand = 1,
        Head = 2,
        Body = 3,
        LeftHand = 4,
        RightHand = 5,
        AttPos2 = 6,
        AttPos3 = 7,
        AttPos4 = 8,
        AttPos5 = 9,
        AttPos6 = 10,
        AttPos7 = 11,
        AttPos8 = 12,
        HeadBox = 13,
        /// <summary>One past the last point: the unit itself.</summary>
        PosEff_Off = 14,

        /// <summary>The first point a hit can land on.</summary>
        BeAttackBegin = Origin,
        /// <summary>Where hurt effects play.</summary>
        hurtEff = Body,
    }

    /// <summary>
    /// Parts of a unit, as PosEff points.
    /// </summary>
    public enum PARTPOS
    {
        Chest = PosEff.Body,
    }
}
