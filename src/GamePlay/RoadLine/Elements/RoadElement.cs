/*
 * Base for pooled runtime road elements. InstanceInitialize collects every IResettable in the
 * hierarchy, inactive ones included, and saves their state; each Resurrect restores those saved
 * states and then lets the subclass apply its data through OnResurrect, usually via
 * ApplyTransformData. Sleep either deactivates the element and pushes it back into its
 * RoadElementsPool or destroys it, depending on backToPoolWhenSleep.
 */
using GALDETRO.GamePlay.ArealActivation;
using GALDETRO.Pooling;
using GALDETRO.Pooling.Resetter;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements
{
    // RoadElement.cs

    // How it works?
    // * Khi dong xuat phat (hay spawn) 1 element thi truoc tien
    // goi chuc nang tai sinh Resurrect cua no,
    // Chuc nang tai sinh nay goi Reset tat ca cac component chua cac gia tri thiet lap ban dau, sau do Resurrect cac thiet lap moi


    [RequireComponent(typeof(LocalPositionResetter))]
    [RequireComponent(typeof(ArealActivationObject))]
    [RequireComponent(typeof(SelfActivationResetter))]
    [RequireComponent(typeof(ComponentsActivationResetter))]
    public abstract class RoadElement : MonoBehaviour
    {
        [SerializeField] private int elementId;
        [SerializeField] private ArealActivationObject arealActivationObject;

        /// <summary>
        /// Serialized but hidden; it is assigned through the RoadElementsPool property and is
        /// needed when the element returns to the pool.
        /// </summary>
        [HideInInspector] [SerializeField] private RoadElementsPool roadElementsPool;

        /// <summary>
        /// Decides what Sleep does: true returns the element to its pool, false destroys its
        /// GameObject.
        /// </summary>
        [Header("Pooling option")]
        [SerializeField] private bool backToPoolWhenSleep;
        /// <summary>
        /// Filled only by InstanceInitialize, which must run before the first Resurrect.
        /// </summary>
        private IResettable[] resettableComponents;


        protected RoadElement() { }

        public int ElementId 
        { 
            get 
            { 
                return elementId; 
            } 
        }

        public RoadElementsPool RoadElementsPool
        {
            get
            {
                return roadElementsPool;
            }

            set
            {
                roadElementsPool = value;
            }
        }

        public ArealActivationObject ArealActivationObject
        {
            get { return arealActivationObject; }
            private set { arealActivationObject = value; }
        }

        /// <summary>
        /// Only forwards to the OnInitialize hook; resettable components are not touched here.
        /// </summary>
        public void Initialize()
        {
            OnInitialize();
        }

        /// <summary>
        /// Order matters: components are found before their state is saved, and saving happens
        /// before the subclass hook, so changes made by OnInstanceInitialize are not part of the
        /// baseline Resurrect restores.
        /// </summary>
        public void InstanceInitialize()
        {
            FindResettableObjects();
            SaveAllResettableObjectsState();

            OnInstanceInitialize();
        }

        private void FindResettableObjects()
        {
            // includeInactive makes children that are switched off at this moment also get saved
            // and reset.
            resettableComponents = GetComponentsInChildren<IResettable>(includeInactive: true);
        }

        private void SaveAllResettableObjectsState()
        {
            for (int i = 0; i < resettableComponents.Length; i++)
            {
                resettableComponents[i].SaveCurrentState();
            }
        }

        private void ResetAllResettableObjectsState()
        {
            for (int i = 0; i < resettableComponents.Length; i++)
            {
                resettableComponents[i].ResetToLastSavedState();
            }
        }


        // Phuong thuc nay de khi tai sinh 1 RoadElement, thi ta lay nhung RoadElement dang bi khoa ra va thiet lap lai he thong cua no
        public void Resurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            // Resetting first returns every child to its saved baseline, so the values OnResurrect
            // sets are not overwritten by the reset.
            ResetAllResettableObjectsState();
            OnResurrect(data, roadSegmentPosition);
        }

        private void ReturnToPool()
        {
            // Deactivation and the OnReturningToPool hook both happen before the push, so the pool
            // receives an inactive element.
            gameObject.SetActive(false);
            OnReturningToPool();

            RoadElementsPool.PushBack(this);
        }

        public void Sleep()
        {
            if (backToPoolWhenSleep == true)
            {
                ReturnToPool();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        protected abstract void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition);


        protected virtual void OnInitialize() { }
        protected virtual void OnInstanceInitialize() { }

        protected virtual void OnReturningToPool() { }


        /// <summary>
        /// Each flag selects one part: position adds the data offset to the segment position and
        /// keeps the current z; rotation replaces the whole rotation with data.Rotation degrees
        /// about z; scale sets x and y and keeps z. Example: a segment at (50, 1) with data
        /// position (3, 2) puts the element at (53, 3).
        /// </summary>
        protected void ApplyTransformData
        (
            RoadElementData data,
            Vector2 roadSegmentPosition, 
            bool position = true, bool rotation = true, bool scale = true
        )
        {
            if (position == true)
            {
                var newPosition = transform.position;
                newPosition.x = roadSegmentPosition.x + data.Position.x;
                newPosition.y = roadSegmentPosition.y + data.Position.y;
                transform.position = newPosition;
            }

            if (rotation == true)
            {
                transform.rotation = Quaternion.Euler(0, 0, data.Rotation);
            }

            if (scale == true)
            {
                var localScale = transform.localScale;
                localScale.x = data.Scale.x;
                localScale.y = data.Scale.y;
                transform.localScale = localScale;
            }
        }

        private void GetRequiredComponents()
        {
            ArealActivationObject = GetComponent<ArealActivationObject>();
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset, which fills
        /// arealActivationObject from this GameObject.
        /// </summary>
        public virtual void Reset()
        {
            GetRequiredComponents();
            SetAsFirstComponentInInspector();
        }

        /// <summary>
        /// A magenta vertical line four units long marks the element's origin in the scene view.
        /// </summary>
        public void OnDrawGizmos()
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine(transform.position + Vector3.up * 2, transform.position + Vector3.down * 2);
        }

        private void SetAsFirstComponentInInspector()
        {
        }
    }
}
