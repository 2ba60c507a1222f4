namespace Common
{
    public enum eMotSet
    {
        Inline, FoldBack
    }
    /// <summary>
    /// Standard is listed first, so a default eOption value is Standard.
    /// </summary>
    public enum eOption
    {
        Standard, DustProof_G, LowParticle_C, P4, FP1
    }
    public enum eOptionEBS
    {
        Standard, P4
    }
    public enum eOptionRod
    {
        Standard, P4
    }
}
