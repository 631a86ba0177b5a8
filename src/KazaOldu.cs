/*
 * On any trigger entry, sets task 177, clears stt.anaPerAktif when aksam is 1 or stt.kuyPerAktif
 * when it is 2, spawns patlama here and destroys this object.
 */
using UnityEngine;

public class KazaOldu : MonoBehaviour
{
	public int aksam;
	public GameObject patlama;
	
	void OnTriggerEnter()
    {
      	stt.gorNoA = 177;
		if (aksam == 1) stt.anaPerAktif = false;
		if (aksam == 2)  stt.kuyPerAktif = false;
		
		Instantiate(patlama, transform.position, transform.rotation);
		Destroy(gameObject);
    }
}
