/*
 * Spawns patlama where this particle system's particles hit, turned to face the helicopter, and
 * records the hit point and a code (51 in game 11, else 52) in stt.
 */
using UnityEngine;


public class CarpHelMermisi : MonoBehaviour
{    
    public GameObject patlama;
    //physics
    ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[1];
    
    void OnParticleCollision(GameObject other)
    {

        // The buffer holds one event, so only the first contact of each call is used.
        particleSystem.GetCollisionEvents(other, collisionEvents);
        Vector3 intersection = collisionEvents[0].intersection;
        Instantiate(patlama, intersection, Quaternion.LookRotation(stt.heliPos - intersection));
        stt.carpmaNok = collisionEvents[0].intersection;
        if (stt.oyunNo==11) stt.carpBil = 51; else stt.carpBil = 52;
   }
}
