/*
 * Declares an internal class with no members in the global namespace.
 */
using UnityEngine;

class FindReferencesUtility {

}
