using UnityEngine;

/// <summary>
/// Keeps this water object near the helicopter and sinks its mavi child further as the helicopter
/// climbs.
/// </summary>
public class SuScript : MonoBehaviour
{
    public GameObject heli;
    public Transform mavi;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector2 dist = new Vector2(transform.position.x - heli.transform.position.x, transform.position.z - heli.transform.position.z);
        // Recentres only when the horizontal distance exceeds 1000 units, and keeps its own y;
        // smaller drifts are left alone.
        if (dist.magnitude > 1000)
        {
            transform.position = new Vector3
            {
                x = heli.transform.position.x,
                y = transform.position.y,
                z = heli.transform.position.z
            };
        }

        if (heli.transform.position.y > 4)
        {
            // At y = 100, siddet is about -0.73, and it approaches -1.1 as height grows; at or
            // below height 4 the last value stays.
            float siddet = -0.1f - (1 - Mathf.Exp(-heli.transform.position.y * 0.01f));
            mavi.localPosition = new Vector3
            {
                x = mavi.localPosition.x,
                y = siddet,
                z = mavi.localPosition.z
            };
        }
    }
}
