/*
 * Pulses this light at 5·sin(10·time) while Helikopter.anaPerHizi is above 0.12, and sets it to 0
 * otherwise.
 */
using UnityEngine;

public class KuyLmb : MonoBehaviour
{    
    void Update()
    {
        if (Helikopter.anaPerHizi>0.12f)
            light.intensity = Mathf.Sin(10*Time.time) * 5;
        else
            light.intensity = 0;
    }
}
