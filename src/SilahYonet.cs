/*
 * Runs the helicopter weapons each frame: it turns command codes posted in stt.gorNoA into mode
 * switches, shots or gun-pitch steps, and it also fires while left Ctrl is held. Bullets use a
 * 0.15 s cooldown and rocket pairs a 1 s cooldown, both measured by the atisAraligi timer. The
 * script also plays out hit notices from stt and saves the seconds from game start to first
 * contact under key 22. Start resets the ammo counts in stt on every load.
 */
using System;
using UnityEngine;

[Serializable]
public class SilahYonet : MonoBehaviour
{
    public GameObject roket;
    public GameObject merCarpmasi;
    public AudioClip ac;
    /// <summary>
    /// Gun pitch in degrees, kept roughly between -20 and 45 by makAcisi.
    /// </summary>
    private float makinaliAcisi = 12;
    /// <summary>
    /// Seconds since the last shot, counted up to 4 at most.
    /// </summary>
    private float atisAraligi;
    private GameObject roketKopyasi;
    private GameObject mermiAlv;
    private GameObject namluAlv;
    private Transform heli;
    private Transform makinali;
    /// <summary>
    /// Set once the first-contact time has been saved, so it is saved only once.
    /// </summary>
    private bool ilkTemas;
    private string str = string.Empty;
    private float dd;
    public virtual void Start()
    {
        str = "HeliAtak";
        if (GameObject.Find(str))
        {
            heli = GameObject.Find(str).transform;
        }
        str = "Silah";
        if (GameObject.Find(str))
        {
            makinali = GameObject.Find(str).transform;
        }
        str = "MermiAlevi";
        if (GameObject.Find(str))
        {
            mermiAlv = GameObject.Find(str);
        }
        str = "NamluAlevi";
        if (GameObject.Find(str))
        {
            namluAlv = GameObject.Find(str);
        }
        stt.roketSayisi = 018;
        stt.mermiSayisi = 800;
        stt.slhMod = 1;
        stt.startTime = 0;
        silahSes();
        Quaternion rot = makinali.transform.localRotation;
        Vector3 euler = rot.eulerAngles;
        euler.x = makinaliAcisi;
        rot.eulerAngles = euler;
        makinali.transform.localRotation = rot;
    }
    
    public virtual void  Update()
    {
        if (stt.gorNoA == 22)
        {
            silahSes();
        }
        // The muzzle flash is switched off every frame and back on only in a frame where atesEt
        // fires a bullet, so it lasts one frame per shot.
        namluAlv.particleEmitter.emit = false;
        if (stt.gorNoA == 81)
        {
            silahModDegis();
        }
        else
        {
            if (stt.gorNoA == 82)
            {
                atesEt();
            }
            else
            {
                if (stt.gorNoA == 83)
                {
                    makAcisi(- 1);
                }
                else
                {
                    if (stt.gorNoA == 84)
                    {
                        makAcisi(1);
                    }
                }
            }
        }
        if (!(atisAraligi >= 4))
        {
            atisAraligi += Time.deltaTime;
        }
        if (Input.GetKey("left ctrl"))
        {
            atesEt();
        }
        carpmaDegerlendir();
        if (!ilkTemas)
        {
            temasCek();
        }
        // A start time below 1 means the game has not started yet.
        if (stt.startTime < 1)
        {
            oyunBasladiCek();
        }
    }
    
    public virtual void  temasCek()
    {
        if (stt.atesHatti == 1)
        {
            temasOldu();
        }
    }
    
    /// <summary>
    /// Stores the whole seconds since the game started. For example, 125.6 minus 40 rounds to 86,
    /// which is saved under key 22.
    /// </summary>
    public virtual void  temasOldu()
    {
        dd = Mathf.Round(Time.realtimeSinceStartup - stt.startTime);
        kaydet(22, (int)dd);
        ilkTemas = true;
    }
    
    /// <summary>
    /// Needs stt.durum 5 and any screen other than 20. The start sound plays only while saved value
    /// 6 is below 1.
    /// </summary>
    public virtual void  oyunBasladiCek()
    {
        if (stt.durum == 5 && stt.ekranNo != 20)
        {
            stt.startTime = (int)Time.realtimeSinceStartup;
            if (oku(6) < 1)
            {
                NGUITools.PlaySound(ac, 1f, 1f);
            }
        }
    }
    
    /// <summary>
    /// Codes 51, 52 and 53 set the effect radius to 2, 3 or 9. Any value above 50 then restarts a
    /// countdown at 6, which drops by one per frame. When it reaches 2, the hit point is cleared,
    /// and the countdown stops at 0.
    /// </summary>
    public virtual void  carpmaDegerlendir()
    {
        if (stt.mermiCarpti)
        {
            stt.mermiCarpti = false;
            GameObject.Instantiate(merCarpmasi, stt.merCrpNok, Quaternion.identity);
        }
        if (stt.carpBil > 50)
        {
            if (stt.carpBil == 51)
            {
                stt.etkiCapi = 2;
            }
            if (stt.carpBil == 52)
            {
                stt.etkiCapi = 3;
            }
            if (stt.carpBil == 53)
            {
                stt.etkiCapi = 9;
            }
            stt.carpBil = 6;
        }
        else
        {
            if (stt.carpBil != 0)
            {
                stt.carpBil--;
                if (stt.carpBil == 2)
                {
                    stt.carpmaNok = Vector3.zero;
                }
            }
        }
    }
    
    /// <summary>
    /// Saved value 4 at 0 means sound on. Muting the roket and merCarpmasi templates carries over
    /// to the copies instantiated from them later.
    /// </summary>
    public virtual void  silahSes()
    {
        int np = oku(4);
        if (np == 0)
        {
            roket.audio.mute = false;
            mermiAlv.audio.mute = false;
            merCarpmasi.audio.mute = false;
        }
        else
        {
            roket.audio.mute = true;
            mermiAlv.audio.mute = true;
            merCarpmasi.audio.mute = true;
        }
    }
    
    /// <summary>
    /// Rocket mode is chosen only when rockets remain and guns are currently selected. Any other
    /// case returns to guns.
    /// </summary>
    public virtual void  silahModDegis()
    {
        if (stt.roketSayisi != 0 && stt.slhMod == 1)
        {
            stt.slhMod = 2;
            stt.gorNoA = 86;
        }
        else
        {
            stt.slhMod = 1;
            stt.gorNoA = 85;
        }
    }
    
    /// <summary>
    /// Each call moves the pitch by 0.1 degree, but only while it is still inside the limit in that
    /// direction. When lowering, 360 is added to the Euler x value, so -5 is written as 355.
    /// Clearing gorNoA consumes the command.
    /// </summary>
    public virtual void  makAcisi(int i)
    {
        dd = 0;
        if (!(makinaliAcisi >= 45) && i > 0)
        {
            makinaliAcisi += i * 0.1f;
        }
        if (!(makinaliAcisi <= - 20) && i < 0)
        {
            makinaliAcisi += i * 0.1f;
            dd = 360;
        }
        Quaternion rot = makinali.transform.localRotation;
        Vector3 euler = rot.eulerAngles;
        euler.x = dd + makinaliAcisi;
        rot.eulerAngles = euler;
        makinali.transform.localRotation = rot;
        stt.gorNoA = 0;
    }
    
    /// <summary>
    /// Clears the command first, so one posted 82 gives at most one shot attempt.
    /// </summary>
    public virtual void  atesEt()
    {
        stt.gorNoA = 0;
        if (stt.slhMod == 1 && stt.mermiSayisi > 0 && !(atisAraligi <= 0.15f))
        {
            stt.mermiSayisi--;
            atisAraligi = 0;
            mermiAlv.audio.Play();
            mermiAlv.particleSystem.Emit(1);
            namluAlv.particleEmitter.emit = true;
        }
        else
        {
            if (stt.slhMod == 2 && stt.roketSayisi > 0 && !(atisAraligi <= 1))
            {
                // Each salvo uses two rockets, so the starting 18 gives nine salvos, after which
                // the mode switches back to guns.
                stt.roketSayisi -= 2;
                atisAraligi = 0;
                roketFirlat(1.6f);
                roketFirlat(- 1.55f);
                if (stt.roketSayisi < 1)
                {
                    silahModDegis();
                }
            }
        }
        if (!ilkTemas && stt.durum == 5)
        {
            temasOldu();
        }
    }
    
    /// <summary>
    /// Spawns a rocket offset l along the helicopter's right axis and 0.7 below it. The rocket
    /// takes the helicopter's rotation, and its velocity is the helicopter's velocity plus 1 unit
    /// forward.
    /// </summary>
    public virtual void  roketFirlat(float l)
    {
        roketKopyasi = (GameObject)GameObject.Instantiate(roket, heli.transform.position + l * heli.transform.right - 0.7f * heli.transform.up, Quaternion.identity);
        roketKopyasi.transform.rotation = heli.transform.rotation;
        roketKopyasi.rigidbody.velocity = heli.rigidbody.velocity + 1 * heli.transform.forward;
    }
    
    /// <summary>
    /// Saves are written to disk straight away.
    /// </summary>
    public virtual void  kaydet(int n, int z)
    {
        PlayerPrefs.SetInt("Kyt" + n, z);
        PlayerPrefs.Save();
    }
    
    public virtual int oku(int n)
    {
        return PlayerPrefs.GetInt("Kyt" + n);
    }
    public virtual void Main()
    {
    }
}
