/*
 * At start, sets this camera to sort transparent objects by distance along its view direction.
 */
using UnityEngine;

public class KamKontCpit : MonoBehaviour
{
    float rotationDamping = 3.0f;

    
    // Use this for initialization
    void Start()
    {
      camera.transparencySortMode = TransparencySortMode.Orthographic;
    }
}
