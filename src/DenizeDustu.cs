/*
 * On any collision while the helicopter is below height 2, sets task 178 in stt.gorNoA.
 */
using UnityEngine;

public class DenizeDustu : MonoBehaviour
{

    void OnCollisionEnter(Collision collision)
    {
        if (stt.heliPos.y < 2) stt.gorNoA = 178;
    }
}
