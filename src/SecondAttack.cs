using UnityEngine;

/// <summary>
/// Has no logic, since Start and Update do nothing.
/// </summary>
public class SecondAttack : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
