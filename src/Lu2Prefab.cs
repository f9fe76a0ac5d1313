using UnityEngine;

namespace LU2
{
    /// <summary>
    /// Marks a road segment.
    /// </summary>
    public class Lu2Prefab : MonoBehaviour
    {
    }
}
