using UnityEngine;

public class CarpHelRoket : MonoBehaviour
{
	public GameObject patlama;
    public float degisim = 0.2f * 3f;
    Vector3 hitp;
    Vector3 ilkPos;
    float mesafe;
    
    void Start()
    {
        hitp = stt.hPosA;
        ilkPos = transform.position;        
    }

    void Update()
    {
        mesafe = Vector3.Distance(transform.position, ilkPos);
        // After the first 3 units the rocket turns toward the stored target; the blend 1 - e^(-0.6
        // d) reaches about 0.83 at d = 3 and nears 1 further out.
        if (mesafe > 3) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(hitp - transform.position), 1 - 
           Mathf.Exp( -degisim * Vector3.Distance(transform.position, ilkPos) ) );
        // Speed grows with distance flown and is scaled by the fixed physics step, so it does not
        // change with the frame rate; it is only reset while below 600.
        if (rigidbody.velocity.magnitude < 600)  rigidbody.velocity = 60 * ( Mathf.Pow(mesafe,1.05f) + 16) * transform.forward * Time.fixedDeltaTime;
    }

   void OnCollisionEnter(Collision collision)
   {
       // Saved setting "Kyt4" above zero mutes the explosion sound.
       if (oku(4) > 0) patlama.audio.mute = true; else patlama.audio.mute = false; 
       // The blast is placed at the aimed point, not the contact point, so splash damage lands on
       // target.
       stt.carpmaNok = hitp;
       Instantiate(patlama, stt.carpmaNok, Quaternion.identity);       
       stt.carpBil = 53;
       Destroy(gameObject);
   }

   int oku(int n)
   {
       return PlayerPrefs.GetInt("Kyt" + n);
   }
}
