// Stand-in for Unity's UI: a Button that the host taps, a Text and an Image that the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke() => listeners.ForEach(l => l());
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Material material = new Material();
    }
}
