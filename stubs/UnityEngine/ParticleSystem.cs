// Stand-in for the Unity engine's ParticleSystem: no particles are drawn; each Play is counted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public int playCount;

        // Would move the effect on by t seconds; nothing is drawn here.
        public void Simulate(float t)
        {
        }

        public void Play()
        {
            playCount++;
        }
    }
}
