/*
 * Each late update writes stt.hedefMesafesi into the child UILabel, or "---" when the value is
 * exactly 5000.
 */
using UnityEngine;

public class HedefMesafesi : MonoBehaviour
{
    void LateUpdate()
    {
        if (stt.hedefMesafesi == 5000)
            ((UILabel)transform.GetComponentInChildren(typeof(UILabel))).text = "---";
        else
            ((UILabel)transform.GetComponentInChildren(typeof(UILabel))).text = "" + stt.hedefMesafesi;
    }
}
