using UnityEngine;

namespace GALDETRO.GamePlay.Powerup
{
    /// <summary>
    /// Activation adds one immortality charge and an extension refills it if it was used, so the
    /// stone holds one charge that deactivation removes.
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
            InteractiveItem.PlayerInformation.DecreaseOneTimeImmortality ();
            InteractiveItem.PlayerInformation.AddOneTimeImmortality ();
        }
    }
}
