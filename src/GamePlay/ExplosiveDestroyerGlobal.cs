/*
 * Removes a given object and plays an explosion effect of a chosen kind at a given point, drawing
 * particle systems from one pool per kind. Fire, Water and Common each map to their own pool.
 * Other components reach the most recently woken instance through Current.
 */
using UnityEngine;
using GALDETRO.Pooling;

namespace GALDETRO.GamePlay {
    public class ExplosiveDestroyerGlobal : MonoBehaviour {

        [SerializeField]
        private Pool FireExplosionPool;
        [SerializeField]
        private Pool WaterExplosionPool;
        [SerializeField]
        private Pool CommonExplosionPool;


        private static ExplosiveDestroyerGlobal current = null;
        public static ExplosiveDestroyerGlobal Current {
            get {
                return current;
            }
            private set {
                current = value;
            }
        }


        private void Awake() {
            // Each newly woken instance replaces the previous one as Current.
            Current = this;
        }


        public void Explode(ExplosionKind explosionKind, Vector3 explosionPosition, GameObject gameObjectToDestroy, bool sleepOnly = false) {
            // The object is removed before any effect is fetched, so it goes even when no particle
            // system is free; sleepOnly deactivates it instead of destroying it.
            if (sleepOnly == false) {
                Destroy(gameObjectToDestroy);
            } else {
                gameObjectToDestroy.SetActive(false);
            }

            RecyclableParticlesSystem particleSystem = GetParticleSystem(explosionKind);
            // An exhausted pool means the explosion plays no effect rather than creating a new
            // one.
            if (particleSystem == null) {
                return;
            }
            particleSystem.transform.position = explosionPosition;
            particleSystem.Play();
        }


        private RecyclableParticlesSystem GetParticleSystem(ExplosionKind explosionKind) {
            Pool pool = null;
            switch (explosionKind) {
                case ExplosionKind.Fire:
                    pool = FireExplosionPool;
                    break;
                case ExplosionKind.Water:
                    pool = WaterExplosionPool;
                    break;
                case ExplosionKind.Common:
                    pool = CommonExplosionPool;
                    break;
                default:
                    break;
            }

            // A system is taken only while the pool reports one available; otherwise the caller
            // gets null.
            if (pool.Available) {
                return pool.TakeOne<RecyclableParticlesSystem>();
            }

            return null;
        }
    }
}
