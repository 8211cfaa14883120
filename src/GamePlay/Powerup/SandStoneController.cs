using UnityEngine;

namespace GALDETRO.GamePlay.Powerup
{
    /// <summary>
    /// Each activation or extension adds one immortality charge, and deactivation removes only one,
    /// so an extended stone can leave extra charges behind.
    /// </summary>
    public class SandStoneController:PowerupController
    {
        protected override void OnActive ()
        {
            InteractiveItem.PlayerInformation.AddOneTimeImmortality ();
        }
        protected override void OnDeactive ()
        {
            InteractiveItem.PlayerInformation.DecreaseOneTimeImmortality ();
        }
        protected  override void  OnAddMoreTime ()
        {
            InteractiveItem.PlayerInformation.AddOneTimeImmortality ();
        }
    }
}
