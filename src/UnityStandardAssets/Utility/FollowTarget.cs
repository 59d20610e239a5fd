using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        public Transform target;                                               // The target object to follow
        public Vector3 offset = new Vector3(0f, 7.5f, 0f);                     // The offset from the target object

        public void Start() {
            // Replaces any Inspector target, and needs a LevelViewModel_Handler in the scene.
            target = FindObjectOfType<LevelViewModel_Handler>()._player.transform;
        }

        // Update is called once per frame
        void LateUpdate()
        {
            // Runs in LateUpdate, after Update has moved the target; a target at (3,0,5) puts this
            // at (3,7.5,5).
            transform.position = target.position + offset;
        }
    }
}
