// Stand-in for Unity's UI package: the members that the game's scripts and the console host call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// Reads only the flag, whereas Unity also returns false when a parent CanvasGroup blocks
        /// interaction.
        /// </summary>
        public bool IsInteractable() => interactable;

        public class ButtonClickedEvent
        {
            readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action call)
            {
                _listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in _listeners)
                {
                    call();
                }
            }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
