/*
 * Stores a powerup's display name, description and icon as an asset. The asset for a given kind is
 * loaded from Resources by that kind's enum name.
 */
using UnityEngine;


namespace GALDETRO.GamePlay.Powerup
{
    [CreateAssetMenu]
    public class PowerUpInformation:ScriptableObject 
    {
        /// <summary>
        /// Filled with PowerupKind.ToString(), so each asset must be named exactly after its kind
        /// under this subpath of a Resources folder.
        /// </summary>
        const string PowerUpInformatinPathPattern="ScriptableObjects/PowerUpInformation/{0}";
        [SerializeField]
        string powerupName;
        [SerializeField]
        string description;
        [SerializeField]
        Sprite iconSprite;

        public string Description
        {
            get
            {
                return description;
            }
        }
        public Sprite IconSprite
        {
            get
            {
                return iconSprite;
            }
        }
        public string PowerupName
        {
            get
            {
                return powerupName;
            }
        }
        static string GetPath(PowerupKind kind)
        {
            return string.Format(PowerUpInformatinPathPattern, kind.ToString());
        }
        public static PowerUpInformation GetPowerUpInformatinByKind(PowerupKind kind)
        {
            // Resources.Load returns null when no asset of this type exists at the path.
            return Resources.Load<PowerUpInformation> (GetPath (kind));
        }


    }
}
