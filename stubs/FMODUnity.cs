// Stand-in for FMOD's Unity integration (FMODUnity): not FMOD. The emitter keeps its state and makes no
// sound.
using System.Collections.Generic;
using UnityEngine;

namespace FMODUnity
{
    public class StudioEventEmitter : MonoBehaviour
    {
        private bool playing;

        // Host: each parameter's last value, as the sound bank would read it.
        public readonly Dictionary<string, float> Parameters = new Dictionary<string, float>();

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }

        public bool IsPlaying()
        {
            return playing;
        }

        public void SetParameter(string name, float value)
        {
            Parameters[name] = value;
        }
    }
}
