// Stand-in for the Unity engine's ParticleSystem: no particles are drawn; each Play is counted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int playCount;

        public float time;

        // Moves the effect on by t seconds, as if it had played that long.
        public void Simulate(float t)
        {
            time += t;
        }

        public void Play()
        {
            isPlaying = true;
            playCount++;
        }
    }
}
