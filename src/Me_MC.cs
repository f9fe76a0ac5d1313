/*
 * Emits collision particles at the hit point. OnCollisionBroud sets the rate to 100, and each
 * MyUpdate lowers it by 10, reaching 0 after ten calls. Init must run first.
 */
using UnityEngine;

public class Me_MC : MonoBehaviour
{
    public Transform MCEff;
    ParticleSystem MCSys;

    public void Init()
    {
        MCSys = MCEff.GetComponent<ParticleSystem>();
        MCSys.emissionRate = 0;
    }
    public void MyUpdate()
    {
        if (MC_ER > 0)
            MC_ER -= 10;
        else
            MC_ER = 0;
        MCSys.emissionRate = MC_ER;
    }

    float MC_ER;
    public void OnCollisionBroud(Vector3 pos) { MC_ER = 100; MCEff.transform.position = pos; }
}
