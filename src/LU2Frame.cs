using UnityEngine;

namespace LU2
{
    public class LU2Frame : MonoBehaviour
    {
        /// <summary>
        /// The segment's length.
        /// </summary>
        public float unityLength;
    }
}
