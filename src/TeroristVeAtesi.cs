/*
 * Runs one terrorist unless stt.oyunModu is above 1. Each frame it turns its parent toward the
 * helicopter, sets stt.atesHatti and calls teroristAktiviteleri while within stt.atesMenzili, dies
 * if stt.carpmaNok is within the kill radius, and eases its parent toward a point 1 unit above its
 * starting position. Its particles cost the helicopter health on contact, scaled by distance.
 */
using UnityEngine;

public partial class TeroristVeAtesi : MonoBehaviour
{
    public GameObject namAleviA;
    public GameObject namAleviB;
    public int idn;
    int syc;
    float mesafe;
    Vector3 newPos;
    //physics
    ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[1];
    
    void Start()
    {
        syc = Random.Range(0, 1000);
        // Both operands are ints, so the lifetime is whole seconds: 1000 gives 2, and 300 gives 0.
        particleSystem.startLifetime = stt.atesMenzili / 400;
        newPos = transform.parent.transform.position;
    }

    void Update()
    {
        if (stt.oyunModu > 1) return;
        namAleviA.particleEmitter.emit = false;
        namAleviB.particleEmitter.emit = false;
        transform.parent.rotation = Quaternion.LookRotation(stt.heliPos - transform.parent.position);

        // stt.atesHatti is one shared flag, so with several terrorists the last one updated
        // decides its value.
        mesafe = Vector3.Distance(stt.heliPos, transform.position);
        if (mesafe < stt.atesMenzili)
        {
            stt.atesHatti = 1;
            teroristAktiviteleri();
        }
        else stt.atesHatti = 0;
        
        // Distance is taken from the nearer of this position and one unit below it, so a hit near
        // the feet also counts.
        mesafe = Vector3.Distance(transform.position, stt.carpmaNok);
        if (mesafe > Vector3.Distance(transform.position + new Vector3(0, -1, 0), stt.carpmaNok)) mesafe = Vector3.Distance(transform.position + new Vector3(0, -1, 0), stt.carpmaNok);
        // With etkiCapi 5 and zorluk 1, a hit within 5 units kills; a parent below y 2 also dies.
        if (mesafe < stt.etkiCapi * stt.zorluk) teroristVuruldu();
        else if (transform.parent.transform.position.y < 2) teroristVuruldu();
        
        // Moves the parent 4% of the remaining gap per frame; from 1 unit away the step is 0.04.
        transform.parent.transform.position = transform.parent.transform.position + 0.04f * (newPos+new Vector3(0,1,0)-transform.parent.transform.position);
    }

    public void teroristVuruldu()
    {
       // Parks this target's slot at (-10,-10,-10) and decrements the live count; only this object
       // is destroyed, and its parent remains.
       HedefYonet.hdfNok[idn] = new Vector3(-10,-10,-10);
       stt.canliHedef--;
       Destroy(gameObject);
    }

    void OnParticleCollision(GameObject other)
    {
    
        particleSystem.GetCollisionEvents(other, collisionEvents);
        if (stt.oyunNo!=11)
        {
            stt.merCrpNok = collisionEvents[0].intersection;
            stt.mermiCarpti = true;
        }
        if ((other.name == "HeliAtak"))
        {            
            mesafe=(transform.position - collisionEvents[0].intersection).magnitude;
            // In game 11, damage is 1/(6·d) (d = 10 gives 0.0167); otherwise it is
            // 0.16·atesMenzili/d (range 300 at d = 30 gives 1.6).
            if (stt.oyunNo == 11) stt.canDegeri -= 1/(mesafe * 6); else stt.canDegeri -= 0.16f * stt.atesMenzili / mesafe;
        }
    }
}
