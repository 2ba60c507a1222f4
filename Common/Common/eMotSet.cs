/*
 * Declares option enums whose alias names share values with primary members.
 */
namespace Common
{
    public enum eMotSet
    {
        Inline, FoldBack,
        /// <summary>
        /// GE and STD equal Inline; GL and Inverse equal FoldBack.
        /// </summary>
        GE = Inline, GL = FoldBack, STD = Inline, Inverse = FoldBack
    }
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
        Standard, P4,
        StandardType = Standard, UVResistantType_P4 = P4, STD = Standard, SC = P4
    }
}
