using UnityEngine;

public partial class TeroristVeAtesi
{
    void teroristAktiviteleri()
    {
        syc++;
        // One bullet a second (50 frames); the two muzzle flashes take turns, so each lights every 100.
        if (syc % 50 == 0)
        {
            particleSystem.Emit(1);
            if (syc % 100 == 0) namAleviA.particleEmitter.emit = true;
            else namAleviB.particleEmitter.emit = true;
        }
    }
}
