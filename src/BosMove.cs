/*
 * Holds only a speed value, which nothing here reads.
 */
using UnityEngine;

public class BosMove : MonoBehaviour
{
    public float speed;
}
