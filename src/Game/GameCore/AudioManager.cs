/*
 * Plays a sound from a URL on one shared AudioSource, so starting a new sound replaces the clip of
 * the one playing.
 */
using UnityEngine;

namespace Game.GameCore
{
    /// <summary>
    /// Plays sounds by URL through one AudioSource.
    /// </summary>
    public class AudioManager
    {
        private static AudioManager instance;
        private AudioSource source;

        public static AudioManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AudioManager();
                }
                return instance;
            }
        }

        public void playAudioUrl(string url)
        {
            if (source == null)
            {
                // Made on the first play and reused afterwards, so all sounds share one
                // GameObject.
                source = new GameObject("AudioManager").AddComponent<AudioSource>();
            }
            source.clip = new WWW(url).GetAudioClip();
            source.Play();
        }
    }
}
