/*
 * Lets a keyboard key stand in for a click on the Button on the same object: each frame it checks
 * the mapped key and invokes the button's click listeners.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.DevTool
{
    [RequireComponent(typeof(Button))]
    public class ButtonKey : MonoBehaviour
    {
        Button button;

        [SerializeField] KeyCode mappedKey = KeyCode.Q;
        /// <summary>
        /// When true, the click fires on release rather than on press, so holding the key gives one
        /// click.
        /// </summary>
        [SerializeField] bool triggerOnKeyUp = true;

        void Awake()
        {
            this.button = this.GetComponent<Button>();
        }

        void Update()
        {
            if (this.ShouldTrigger())
            {
                this.button.onClick.Invoke();
            }
        }

        bool ShouldTrigger()
        {
            if (this.triggerOnKeyUp)
            {
                return Input.GetKeyUp(this.mappedKey);
            }
            return Input.GetKeyDown(this.mappedKey);
        }
    }
}
