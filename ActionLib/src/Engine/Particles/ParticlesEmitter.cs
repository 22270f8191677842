namespace ActionLib.Engine.Particles
{
    public class ParticlesEmitter
    {
        /// <summary>
        /// Shared by every emitter; the engine sets it while it is paused.
        /// </summary>
        public static bool paused;
    }
}
