// Stand-in for the Unity engine API: the UI components Text and Button (nothing is drawn).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        [SerializeField] private string m_Text = "";

        public string text
        {
            get => m_Text;
            set => m_Text = value;
        }
    }

    public class Button : MonoBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => m_OnClick;
            set => m_OnClick = value;
        }
    }
}
