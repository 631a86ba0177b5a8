/*
 * On collision in game mode 1, lowers stt.canDegeri by the vertical impact speed above 7 (10 costs
 * 3), and sets task 179 once it falls below zero.
 */
using UnityEngine;

public class HeliKiriciIndi : MonoBehaviour
{

    void OnCollisionEnter(Collision collision)
    {
        float carpmaHizi = collision.relativeVelocity.y;
        if ((stt.oyunModu == 1) && (carpmaHizi > 7)) stt.canDegeri -= (carpmaHizi - 7);
        if (stt.canDegeri < 0) stt.gorNoA = 179;
    }
}
