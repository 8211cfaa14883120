/*
 * Takes the pet off over exitTime by moving it with MoveBetween while Scaler shrinks it from 1 to
 * scaleTo. The move's callback advances the state machine.
 */
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.Pet
{
    public class ExitStateController : PetStateController
    {
        [SerializeField]
        private float exitTime = 3;

        [SerializeField]
        private float scaleTo = 0.3f;

        public override void OnActive()
        {
            GetComponent<MoveBetween>().StartMoving(PetGameObject.transform, exitTime, () =>
            {
                NextState();
            });

            GetComponent<Scaler>().StartScaling(PetGameObject.transform, 1, scaleTo, exitTime);
        }
    }

}
