/*
 * A component with no fields or methods; it adds no behaviour of its own.
 */
using UnityEngine;

namespace GALDETRO.GamePlay {
    public class GameModeSpecificInitializer : MonoBehaviour {
    }
}
