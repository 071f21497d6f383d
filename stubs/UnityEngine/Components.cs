// Stand-in for the Unity engine (not Unity itself): renderers, animator, sound and UI text hold what they are
// given; a sound played is printed by its clip's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
        public bool flipX;
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Animator : Component
    {
        internal Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetInteger(string name, int value)
        {
            values[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value ? 1f : 0f;
        }

        public int GetInteger(string name) => values.TryGetValue(name, out float value) ? (int)value : 0;

        public bool GetBool(string name) => GetInteger(name) != 0;

        // A copy keeps its own parameters.
        internal override Component Clone(GameObject owner)
        {
            Animator copy = (Animator)base.Clone(owner);
            copy.values = new Dictionary<string, float>(values);
            return copy;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip?.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
