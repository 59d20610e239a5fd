// Stand-in for the standard asset AutoMoveAndRotate: spins its object about z at a set rate.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public float degreesPerSecond = 90;

        void Update() => transform.rotation = Quaternion.Euler(0, 0, Time.time * degreesPerSecond);
    }
}
