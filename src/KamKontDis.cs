using UnityEngine;

/// <summary>
/// Chase camera for the object named kto: the heading plus yonelti and the height are eased toward
/// the target's each frame, the camera is placed distance units behind along that heading, then it
/// looks at the target. When takip is not 1, the position is frozen but the camera still aims at
/// the target.
/// </summary>
public class KamKontDis : MonoBehaviour
{
	public static float distance = 15f;
    public static float height = 8f;
    public static float yonelti = 0;
    public static int takip = 1;

	Transform target;
	public static float heightDamping = 1.0f;
	float rotationDamping = 1.0f;
	
	void LateUpdate ()
	{	
		// Until kto is found, the camera does nothing, and the name search repeats every late
		// update.
		if (!target)
		{
        if (GameObject.Find("kto")) target = GameObject.Find("kto").transform;
        }

        else
        {  

        
        if (takip == 1)
        {
	    float wantedRotationAngle = target.eulerAngles.y + yonelti;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
	
		
		// damp actual rotation and height
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Each frame closes heightDamping × deltaTime of the gap: 1 × 0.02 moves it 2% closer.
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
 
		// wanted rotation as quaternion
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Starting from the target and stepping back along a yaw-only rotation keeps the offset
		// horizontal; the height is then set separately.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// apply the height
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		}
		// focus on target
		transform.LookAt (target);
		}

	}

}
