using UnityEngine;

public partial class TeroristVeAtesi
{
    void teroristAktiviteleri()
    {
        syc++;
        // One bullet every 20 frames; the two muzzle flashes take turns, so each lights every 40.
        if (syc % 20 == 0)
        {
            particleSystem.Emit(1);
            if (syc % 40 == 0) namAleviA.particleEmitter.emit = true;
            else namAleviB.particleEmitter.emit = true;
        }
    }
}
