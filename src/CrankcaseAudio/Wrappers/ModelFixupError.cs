/*
 * Error codes for model fixup: a null model, an incompatible version or an invalid header.
 */
namespace CrankcaseAudio.Wrappers
{
    public enum ModelFixupError
    {
        ModelFixupError_NullModel = 0,
        ModelFixupError_VersionIncompatible = 1,
        ModelFixupError_HeaderInvalid = 2,
    }
}
