/*
 * Drives the cockpit needles each frame from this object's transform and rigidbody: a gyro horizon
 * (only when icDis is 0), horizontal and vertical speed, rotor speed from Helikopter.anaPerHizi,
 * two altimeter hands and a compass. Each needle keeps its local x and y angles, and only z is
 * rewritten as a calibration factor times the measured value.
 */
using UnityEngine;

public class CockpitGostergeleri : MonoBehaviour
{
    /// <summary>
    /// Only the value 0 enables the gyro; any other value leaves the gyro object unread and
    /// untouched, so it may be left unassigned.
    /// </summary>
    public int icDis;

    public GameObject gyro;
    public GameObject hizIbre;
    public GameObject dikeyHizIbre;
    public GameObject rpmIbre;
    public GameObject altIbre1;
    public GameObject altIbre2;

    public GameObject pusula;

    /// <summary>
    /// Rest height of the gyro, the baseline that pitch offsets are added to.
    /// </summary>
    float initialGyroPos;

    /// <summary>
    /// Degrees of needle per unit of value; e.g. 10 m/s of horizontal speed turns the speed needle
    /// to -44°, and vertical speed is ignored by it.
    /// </summary>
    float hizIbreKalibrasyonu = 4.4f;
    float dikeyHizIbreKalibrasyonu = 15f;
    float drpmIbreKalibrasyonu = 320;
    float altIbreKalibrasyonu = 0.11799f;

    void Start()
    {
        if (icDis == 0)
            initialGyroPos = gyro.transform.localPosition.y;
    }

    void Update()
    {
        // Roll in [0,360) is folded to a signed angle, and half of it in radians goes straight
        // into the quaternion's z: 20° gives -0.1745 and 340° gives +0.1745.
        if (icDis == 0)
        {
            //GyroScope
            if (transform.eulerAngles.z < 180)
                gyro.transform.localRotation = new Quaternion { x = gyro.transform.localRotation.x, y = gyro.transform.localRotation.y, z = -transform.eulerAngles.z * Mathf.Deg2Rad / 2, w = gyro.transform.localRotation.w };
            else
                gyro.transform.localRotation = new Quaternion { x = gyro.transform.localRotation.x, y = gyro.transform.localRotation.y, z = (360 - transform.eulerAngles.z) * Mathf.Deg2Rad / 2, w = gyro.transform.localRotation.w };

            // Pitch below 30° lifts the gyro 0.0004 per degree (10° → +0.004), and above 330° it
            // lowers it by the same rate; between 30° and 330° the gyro keeps its last position.
            if (transform.eulerAngles.x < 30)
                gyro.transform.localPosition = new Vector3 { x = gyro.transform.localPosition.x, y = initialGyroPos + 0.0004f * transform.eulerAngles.x, z = gyro.transform.localPosition.z };
            else if (transform.eulerAngles.x > 330)
                gyro.transform.localPosition = new Vector3 { x = gyro.transform.localPosition.x, y = initialGyroPos - 0.0004f * (360 - transform.eulerAngles.x), z = gyro.transform.localPosition.z };
        }


        //HizIbresi

        hizIbre.transform.localEulerAngles = new Vector3 { x = hizIbre.transform.localEulerAngles.x, y = hizIbre.transform.localEulerAngles.y,
            z = -hizIbreKalibrasyonu * (new Vector2(rigidbody.velocity.x, rigidbody.velocity.z)).magnitude };

        // Level flight points the needle at 90°; climbing at 2 m/s moves it to 60°.
        dikeyHizIbre.transform.localEulerAngles = new Vector3
        {
            x = dikeyHizIbre.transform.localEulerAngles.x,
            y = dikeyHizIbre.transform.localEulerAngles.y,
            z = 90 - dikeyHizIbreKalibrasyonu * (rigidbody.velocity.y)
        };

        // The needle angle is linear in rotor speed: 1.0 gives -320°.
        rpmIbre.transform.localEulerAngles = new Vector3
        {
            x = rpmIbre.transform.localEulerAngles.x,
            y = rpmIbre.transform.localEulerAngles.y,
            z = -drpmIbreKalibrasyonu *  Helikopter.anaPerHizi
        };

        //altimetreIbresi
        altIbre1.transform.localEulerAngles = new Vector3
        {
            x = altIbre1.transform.localEulerAngles.x,
            y = altIbre1.transform.localEulerAngles.y,
            z = -altIbreKalibrasyonu * (7 + transform.position.y)
        };


        // Turns ten times faster than the first hand; at y = 93 the first hand is at about -11.8°
        // and this one at about -118°.
        altIbre2.transform.localEulerAngles = new Vector3
        {
            x = altIbre2.transform.localEulerAngles.x,
            y = altIbre2.transform.localEulerAngles.y,
             z = -10 * altIbreKalibrasyonu * (7 + transform.position.y)
        };

        //pusulaAbi
        pusula.transform.localEulerAngles = new Vector3
        {
            x = pusula.transform.localEulerAngles.x,
            y = pusula.transform.localEulerAngles.y,
            z = transform.eulerAngles.y
        };

    }
}
