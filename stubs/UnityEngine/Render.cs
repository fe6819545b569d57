// Stand-in for the Unity engine, written for this project; not Unity's code.
// Nothing is drawn or heard: output devices report on the console what they are asked to do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// The screen size is fixed here; in Unity it comes from the camera's render target.
        /// </summary>
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float aspect => (float)pixelWidth / pixelHeight;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3((position.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (position.y - p.y) / (2f * orthographicSize) + 0.5f, position.z - p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var p = transform.position;
            return new Ray { origin = new Vector3(p.x + (position.x / pixelWidth - 0.5f) * 2f * orthographicSize * aspect, p.y + (position.y / pixelHeight - 0.5f) * 2f * orthographicSize, p.z) };
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.GetValueOrDefault(name);

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        /// <summary>
        /// The trigger stays set until SetBool clears it; Unity resets a trigger once a transition
        /// uses it.
        /// </summary>
        public void SetTrigger(string name) => bools[name] = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
