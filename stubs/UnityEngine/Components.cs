// Stand-in for the Unity engine and the Unity packages that the scripts import, so that the game's
// scripts build and run here: sound, light, particles, the camera, the player's controller and the
// user interface. They keep their values; nothing is drawn or heard. It is not the engine's code and
// holds only what the scripts and the start use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float pitch = 1f, volume = 1f;

        public void Play() => System.Console.WriteLine("Play: " + gameObject.name + " (pitch " + pitch.ToString("0.00") + ", volume " + volume.ToString("0.00") + ")");
    }

    /// <summary>
    /// Moves its transform, whose position stands for the controller's feet. A move down stops on the
    /// top of a shown BoxCollider that the feet are over, and only such a move is grounded; there is
    /// no other physics.
    /// </summary>
    public class CharacterController : Component
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position, to = from + motion;
            isGrounded = false;
            foreach (BoxCollider box in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null))
            {
                Vector3 center = box.transform.position;
                float top = center.y + box.size.y / 2f;
                if (motion.y < 0f && from.y >= top && to.y <= top && System.MathF.Abs(to.x - center.x) <= box.size.x / 2f && System.MathF.Abs(to.z - center.z) <= box.size.z / 2f)
                {
                    to.y = top;
                    isGrounded = true;
                }
            }
            transform.position = to;
        }
    }

    /// <summary>
    /// A box of the given size around its object's position, for a CharacterController to stand on.
    /// </summary>
    public class BoxCollider : Component
    {
        public Vector3 size;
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
