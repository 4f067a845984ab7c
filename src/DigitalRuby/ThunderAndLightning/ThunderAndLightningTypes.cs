/*
 * Shared lightning types: camera projection modes, a collision callback that receives particle
 * collision events plus a count, a quality source choice, and a three-stage custom transform
 * lifecycle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public enum CameraMode
    {
        Auto = 0,
        Perspective = 1,
        OrthographicXY = 2,
        OrthographicXZ = 3,
        Unknown = 4,
    }

    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, List<ParticleCollisionEvent> collision, int collisionCount);
    }

    public enum LightningBoltQualitySetting
    {
        UseScript = 0,
        LimitToQualitySetting = 1,
    }

    public enum LightningCustomTransformState
    {
        Started = 0,
        Executing = 1,
        Ended = 2,
    }
}
