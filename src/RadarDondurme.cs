/*
 * Spins this object about its local y axis at dondurmeHizi × 100 degrees per second, so the
 * default of 1 turns once every 3.6 s.
 */
using UnityEngine;

public class RadarDondurme : MonoBehaviour
{
    public float dondurmeHizi = 1f;

    void Start()
    {
        
    }


    void Update()
    {
        transform.Rotate(0, -dondurmeHizi * 100 * Time.deltaTime, 0);
    }
}
