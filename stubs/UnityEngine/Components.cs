// Stand-in for the Unity engine and the Unity packages that the scripts import, so that the game's
// scripts build and run here: sound, light, particles, the camera, the player's controller and the
// user interface. They keep their values; nothing is drawn or heard. It is not the engine's code and
// holds only what the scripts and the start use.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float pitch = 1f, volume = 1f;

        public void Play() => System.Console.WriteLine("Play: " + gameObject.name + " (pitch " + pitch.ToString("0.00") + ", volume " + volume.ToString("0.00") + ")");
    }

    /// <summary>
    /// Moves its transform; there is no physics.
    /// </summary>
    public class CharacterController : Component
    {
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour { }

    public class Camera : Behaviour { }

    public class Sprite : Object { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public AudioMixer(string name)
        {
            this.name = name;
        }

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// Tite_Menu_Manager imports this namespace and calls nothing in it.
    /// </summary>
    public class UnityEvent { }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessLayer : Behaviour { }

    public class PostProcessVolume : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;

        public void SetValueWithoutNotify(float input) => value = input;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;

        public void SetIsOnWithoutNotify(bool value) => isOn = value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public List<string> options = new List<string>();
        public int value;

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> options) => this.options.AddRange(options);
        public void SetValueWithoutNotify(int input) => value = input;

        /// <summary>
        /// Nothing is drawn: the shown option is read from value.
        /// </summary>
        public void RefreshShownValue() { }
    }
}
