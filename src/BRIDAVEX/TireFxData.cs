/*
 * Plain per-tire record of the last skid-mark renderer and particle emitter used, plus timing
 * values.
 */
namespace BRIDAVEX
{
    public class TireFxData
    {
        public TireMarksRenderer lastRenderer;
        public int lastMarksIndex = -1;
        public float marksDelta;
        public TireParticleEmitter lastEmitter;
        public float lastParticleTime = -1.0f;
        public float slipTime;
    }
}
