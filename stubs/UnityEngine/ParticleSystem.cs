// Stand-in for the Unity engine's ParticleSystem: no particles are drawn; each Play is counted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int playCount;

        public void Play()
        {
            isPlaying = true;
            playCount++;
        }
    }
}
