/*
 * Binary file kinds numbered 1 to 12, plus Unsupported as -1. No member is 0, so
 * default(BinaryFileType) matches no named kind.
 */
namespace RENNOTIA.Foundation
{
    public enum BinaryFileType
    {
        Unsupported                         = -1,
        PhantomParticleSystemDef			= 1,
        TexturePackerJsonModel              = 2,
        PaylineConfigDataDef                = 3,
        CoordLoader                         = 4,
        MathLoader                          = 5,
        AnimatingAECompositionDef           = 6,
        Gradient                            = 7,
        AnimatingAECompositionInstructionDef= 8,
        AnimationSequenceInterpreterDef     = 9,
        SymbolLoader                        = 10,
        ReelSetBuilderDef                   = 11,
        PredeterminedMathLoader             = 12
    }
}
