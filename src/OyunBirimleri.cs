/*
 * Builds the playable island scene at start-up: it picks an island layout from stt.adaNo, places a
 * fenced base of tiles, buildings and walls under one parent object, spawns a ship whose spot
 * depends on the current UTC hour, adds ten watch towers and moves the helicopter to a starting
 * point. The methods share the static yapPos array: adaSet allocates it and fills slots 1 to 10
 * with tower spots, usYap writes 0 (runway) and 13, gemiEkle writes 11 and 12, and
 * gozetlemeKuleleri and heliSahneye only read it. Start therefore has to call them in this order.
 */
using System;
using UnityEngine;

[Serializable]
public class OyunBirimleri : MonoBehaviour
{
    public GameObject kule;
    public GameObject bina;
    public GameObject hangar;
    public GameObject kulube;
    public GameObject heliPark;
    public GameObject jeep;
    public GameObject koseDirek;
    public GameObject duvar;
    public GameObject direk;
    public GameObject cit;
    public GameObject pist;
    public GameObject zemin;
    public GameObject gemi;
    public GameObject gozKule;
    private GameObject obj;
    private GameObject adaus;
    /// <summary>
    /// Base anchor in world space; the parent object of every base piece sits here, so piece
    /// offsets are relative to it.
    /// </summary>
    private Vector3 usMrk;
    [NonSerialized]
    public static Vector3[] yapPos;
    private Vector3 opos;
    private int obNo;
    public virtual void Start()
    {
        adaSet();
        usYap();
        gemiEkle();
        gozetlemeKuleleri();
        heliSahneye();
    }
    
    /// <summary>
    /// Allocates yapPos and, for island 1, 2 or 3, sets the base anchor and fills slots 1 to 10
    /// from that island's table. For any other island number, usMrk keeps its default zero vector
    /// and the tower slots stay at zero.
    /// </summary>
    public virtual void  adaSet()
    {
        int i = 0;
        yapPos = new Vector3[14];
        if (stt.adaNo == 1)
        {
            usMrk = new Vector3(1270, 028, 4260);
            i = 1;
            while (i < 11)
            {
                yapPos[i] = kulePos1(i);
                i++;
            }
        }
        else
        {
            if (stt.adaNo == 2)
            {
                usMrk = new Vector3(3661, 566.6f, 1576);
                i = 1;
                while (i < 11)
                {
                    yapPos[i] = kulePos2(i);
                    i++;
                }
            }
            else
            {
                if (stt.adaNo == 3)
                {
                    usMrk = new Vector3(1574, 031.5f, 5438);
                    i = 1;
                    while (i < 11)
                    {
                        yapPos[i] = kulePos3(i);
                        i++;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Puts the ship on a circle of radius 4200 around (3500, 3500), turning 30 degrees per UTC
    /// hour, so hours h and h+12 give the same spot. For example, hour 3 gives 90 degrees, so x =
    /// 1*4200+3500 = 7700, which limitBak clamps to 6800, and z = 3500.
    /// </summary>
    public virtual void  gemiEkle()
    {
        string st = DateTime.UtcNow.ToString("HH");
        int hh = int.Parse(st) * 30;
        float new_px = Mathf.Sin(hh * Mathf.Deg2Rad) * 4200 + 3500;
        float new_pz = Mathf.Cos(hh * Mathf.Deg2Rad) * 4200 + 3500;
        new_px = limitBak((int)new_px);
        new_pz = limitBak((int)new_pz);
        opos = new Vector3(new_px, 3.8f, new_pz);
        obj = (GameObject)GameObject.Instantiate(gemi, opos, Quaternion.identity);
        Quaternion rot = obj.transform.rotation;
        Vector3 euler = rot.eulerAngles;
        // Turns the heading 90 degrees past the angle from the centre, so the ship faces along the
        // circle rather than outward.
        euler.y = hh + 90;
        rot.eulerAngles = euler;
        obj.transform.rotation = rot;
        opos = obj.transform.position;
        yapPos[11] = opos;
        // The point 66.8 units behind the ship and 3.5 up is stored as a helicopter spawn point
        // for heliSahneye.
        yapPos[12] = opos - 66.8f * obj.transform.forward + new Vector3(0, 3.5f, 0);
        obj.name = isimVer();
    }
    
    /// <summary>
    /// Clamps a coordinate into 200..6800, so 7700 becomes 6800 and 100 becomes 200.
    /// </summary>
    public virtual int limitBak(int d)
    {
        return d >= 200 ? d <= 6800 ? d : 6800 : 200;
    }
    
    /// <summary>
    /// Reads slots 1 to 10, so it must run after adaSet. Towers on an unrecognised island all land
    /// at the origin.
    /// </summary>
    public virtual void  gozetlemeKuleleri()
    {
        int i = 1;
        while (i < 11)
        {
            obj = (GameObject)GameObject.Instantiate(gozKule, yapPos[i], Quaternion.identity);
            obj.name = isimVer();
            i++;
        }
    }
    
    /// <summary>
    /// Lays out the base in local coordinates under the AdaUs parent: a y by x grid of ground tiles
    /// (sip apart in z, tas apart in x), the main tower, one building per island number, hangar and
    /// runway, four corner huts, then walls with fences around a rectangle of duy by dua segments
    /// of size bdk. Island 1 narrows the base to 6 tiles and 8 segments, and island 2 shortens it
    /// to 5 rows and 9 segments.
    /// </summary>
    public virtual void  usYap()
    {
        float sip = 17.42f;
        float tas = 12.97f;
        int y = 6;
        int x = 8;
        float bdk = 8.7f;
        int duy = 11;
        int dua = 11;
        if (stt.adaNo == 1)
        {
            x = 6;
            duy = 8;
        }
        if (stt.adaNo == 2)
        {
            y = 5;
            dua = 9;
        }
        float d = 0.4f;
        adaus = new GameObject();
        adaus.name = "AdaUs";
        adaus.transform.position = usMrk;
        int i = 0;
        int j;
        while (i < y)
        {
            j = 0;
            while (j < x)
            {
                usObjesi(zemin, new Vector3(-0.2f * tas + j * tas, 0, i * sip), 0, false);
                j++;
            }
            i++;
        }
        d = 6.3f;
        if (stt.adaNo == 1)
        {
            d = 4.3f;
        }
        usObjesi(kule, new Vector3(d * tas, 0, 0.5f * tas), 0, true);
        // obj here is the tower just created by usObjesi, which always sets that shared field
        // last.
        yapPos[13] = obj.transform.position + new Vector3(12, 0, 5);
        if (stt.adaNo == 1)
        {
            usObjesi(jeep, new Vector3(3 * tas, 1.3f, 1.1f * tas), 90, true);
        }
        i = 0;
        while (i < stt.adaNo)
        {
            usObjesi(bina, new Vector3((x - 1.5f) * tas, 2, tas * 2 + i * 2 * tas), 0, true);
            i++;
        }
        d = 2.2f * tas;
        usObjesi(hangar, new Vector3(1.4f * tas, 2, 0.6f * tas), 90, true);
        usObjesi(pist, new Vector3(1.4f * tas, 0, 3.2f * tas), 90, false);
        // obj is the runway at this point. Adding its local offset to the anchor gives its world
        // spot, because the parent sits at usMrk with no rotation.
        yapPos[0] = usMrk + obj.transform.localPosition;
        if (stt.adaNo == 3)
        {
            usObjesi(heliPark, new Vector3(1.4f * tas + d, 2, 0.8f * tas), 0, false);
            usObjesi(hangar, new Vector3(1.4f * tas + d, 2, 0.6f * tas), 90, true);
            usObjesi(pist, new Vector3(1.4f * tas + d, 0, 3.2f * tas), 90, false);
        }
        i = 0;
        while (i < 2)
        {
            j = 0;
            while (j < 2)
            {
                d = 0.3f;
                // Places the pieces at -d*bdk for index 0 and (n-1+d)*bdk for index 1. With duy
                // 11, bdk 8.7 and d 0.3, the x values are -2.61 and 89.61.
                usObjesi(kulube, new Vector3(j * duy * bdk - d * bdk - j * (bdk - 2 * d * bdk), 2.4f, i * dua * bdk - d * bdk - i * (bdk - 2 * d * bdk)), 0, true);
                d = 0.4976f;
                usObjesi(koseDirek, new Vector3(j * duy * bdk - d * bdk - j * (bdk - 2 * d * bdk), 1.4f, i * dua * bdk - d * bdk - i * (bdk - 2 * d * bdk)), 0, false);
                j++;
            }
            i++;
        }
        i = 0;
        while (i < dua)
        {
            // Left and right sides run along z, half a segment outside the grid. Posts are left
            // out at i = 0, where the corner post already stands.
            d = -0.5f * bdk;
            usObjesi(duvar, new Vector3(d, 0.2f, i * bdk), 0, false);
            usObjesi(cit, new Vector3(d, 1.4f, i * bdk), 0, false);
            if (i > 0)
            {
                usObjesi(direk, new Vector3(d, 1.5f, i * bdk), 0, false);
            }
            d = (duy - 1) * bdk + 0.5f * bdk;
            usObjesi(duvar, new Vector3(d, 0.2f, i * bdk), 0, false);
            usObjesi(cit, new Vector3(d, 1.4f, i * bdk), 0, false);
            if (i > 0)
            {
                usObjesi(direk, new Vector3(d, 1.5f, i * bdk), 0, false);
            }
            i++;
        }
        int k = 0;
        if (stt.adaNo == 1)
        {
            k = -1;
        }
        i = 0;
        while (i < duy)
        {
            d = -0.5f * bdk;
            usObjesi(duvar, new Vector3(i * bdk, 0.2f, d), 90, false);
            usObjesi(cit, new Vector3(i * bdk, 1.4f, d), 90, false);
            if (i > 0)
            {
                usObjesi(direk, new Vector3(i * bdk, 1.5f, d), 0, false);
            }
            d = (dua - 1) * bdk + 0.5f * bdk;
            // One segment of the far side is replaced by two corner posts that leave an opening.
            // It is segment 4, or segment 3 on island 1, where k is -1.
            if (i == 4 + k)
            {
                usObjesi(koseDirek, new Vector3(i * bdk - 0.5f * bdk, 1.4f, d), 0, false);
                usObjesi(koseDirek, new Vector3(i * bdk + 0.5f * bdk, 1.4f, d), 0, false);
            }
            else
            {
                d = (dua - 1) * bdk + 0.5f * bdk;
                usObjesi(duvar, new Vector3(i * bdk, 0.2f, d), 90, false);
                usObjesi(cit, new Vector3(i * bdk, 1.4f, d), 90, false);
                if (i > 0)
                {
                    usObjesi(direk, new Vector3(i * bdk, 1.5f, d), 0, false);
                }
            }
            i++;
        }
    }
    
    /// <summary>
    /// Spawns a prefab at the origin, parents it to AdaUs and then sets its local position, so pz
    /// is an offset from usMrk. The y angle a is applied as a world rotation. The new instance is
    /// left in the shared obj field for callers to read. When ad is true, the prefab name is
    /// replaced with a unique name.
    /// </summary>
    public virtual void  usObjesi(GameObject ob, Vector3 pz, int a, bool ad)
    {
        obj = (GameObject)GameObject.Instantiate(ob, Vector3.zero, Quaternion.identity);
        obj.transform.parent = adaus.transform;
        obj.transform.localPosition = pz;
        Quaternion rot = obj.transform.rotation;
        Vector3 euler = rot.eulerAngles;
        euler.y = a;
        rot.eulerAngles = euler;
        obj.transform.rotation = rot;
        obj.name = ob.name;
        if (ad)
        {
            obj.name = isimVer();
        }
    }
    
    /// <summary>
    /// Pre-increments a counter shared by every named object of this component, so the first name
    /// is AryObj1, then AryObj2, and so on.
    /// </summary>
    public virtual string isimVer()
    {
        obNo++;
        return "AryObj" + obNo.ToString();
    }
    
    /// <summary>
    /// Shifts p by 9 so that callers' indices 1 to 10 select cases 10 to 19. Any other index
    /// returns Vector3.zero.
    /// </summary>
    public virtual Vector3 kulePos1(int p)
    {
        p += 9;
        switch (p)
        {
        case 10:
            return new Vector3(2622.3f, 767.3f, 5119.6f);
        case 11:
            return new Vector3(3126.3f, 939f, 5521f);
        case 12:
            return new Vector3(4736.4f, 848.5f, 4946f);
        case 13:
            return new Vector3(5860.1f, 509.2f, 5145f);
        case 14:
            return new Vector3(5921.7f, 647.4f, 3354.8f);
        case 15:
            return new Vector3(4304f, 618.3f, 1333.2f);
        case 16:
            return new Vector3(1044.6f, 899.2f, 1255.2f);
        case 17:
            return new Vector3(1318.6f, 775.7f, 3102.5f);
        case 18:
            return new Vector3(3477.1f, 418f, 3146.8f);
        case 19:
            return new Vector3(4587.2f, 782.7f, 4205.1f);
        default:
            return Vector3.zero;
        }
    }
    
    public virtual Vector3 kulePos2(int p)
    {
        p += 9;
        switch (p)
        {
        case 10:
            return new Vector3(2532.4f, 290.5f, 1064.5f);
        case 11:
            return new Vector3(1336.5f, 481.6f, 2119.7f);
        case 12:
            return new Vector3(1562.1f, 779.7f, 3707.6f);
        case 13:
            return new Vector3(3409f, 739.9f, 5777.5f);
        case 14:
            return new Vector3(2578.2f, 736.8f, 4840f);
        case 15:
            return new Vector3(6033.1f, 243.8f, 5777.5f);
        case 16:
            return new Vector3(5413.8f, 495.5f, 3296.6f);
        case 17:
            return new Vector3(3598.4f, 548.3f, 3404.7f);
        case 18:
            return new Vector3(5823.9f, 477.8f, 1945.8f);
        case 19:
            return new Vector3(4009.6f, 704.1f, 1881.2f);
        default:
            return Vector3.zero;
        }
    }
    
    public virtual Vector3 kulePos3(int p)
    {
        // This table is keyed 12 to 21, so the shift is 11, which still maps indices 1 to 10.
        p += 11;
        switch (p)
        {
        case 12:
            return new Vector3(1605f, 594.9f, 3253.6f);
        case 13:
            return new Vector3(1289.3f, 295.5f, 2481.1f);
        case 14:
            return new Vector3(3588.2f, 366.1f, 2063f);
        case 15:
            return new Vector3(5697f, 517.4f, 2288.4f);
        case 16:
            return new Vector3(4071.1f, 431.6f, 2019.5f);
        case 17:
            return new Vector3(3566.4f, 257.2f, 3184.6f);
        case 18:
            return new Vector3(4674f, 523.6f, 3684.4f);
        case 19:
            return new Vector3(5849.8f, 329.8f, 3124.9f);
        case 20:
            return new Vector3(4981.7f, 324.1f, 5795.7f);
        case 21:
            return new Vector3(4567.7f, 202.8f, 5092.7f);
        default:
            return Vector3.zero;
        }
    }
    
    /// <summary>
    /// Does nothing if no HeliAtak object exists. When stt.ogrMod is positive, it puts the
    /// helicopter beside tower slot 4 with a fixed heading. Otherwise, saved value 10 chooses the
    /// start: 1, 11 or 21 start behind the ship, and anything else starts 2 units above the runway
    /// with a random heading.
    /// </summary>
    public virtual void  heliSahneye()
    {
        if (GameObject.Find("HeliAtak"))
        {
            obj = GameObject.Find("HeliAtak");
            if (stt.ogrMod > 0)
            {
                obj.transform.position = yapPos[4] + new Vector3(-6, 2, -6);
                int princ = 240;
                Quaternion rot = obj.transform.rotation;
                Vector3 euler = rot.eulerAngles;
                euler.y = princ;
                rot.eulerAngles = euler;
                obj.transform.rotation = rot;
            }
            else
            {
                int zz = oku(10);
                switch (zz)
                {
                case 1:
                case 11:
                case 21:
                    obj.transform.position = yapPos[12];
                    break;
                default:
                    obj.transform.position = yapPos[0] + new Vector3(0, 2, 0);
                    break;
                }
                // The integer overload of Random.Range excludes its maximum, so the heading is 0
                // to 358.
                int princ = UnityEngine.Random.Range(0, 359);
                Quaternion rot = obj.transform.rotation;
                Vector3 euler = rot.eulerAngles;
                euler.y = princ;
                rot.eulerAngles = euler;
                obj.transform.rotation = rot;
            }
        }
    }
    
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key.
    /// </summary>
    public virtual int oku(int n)
    {
        return PlayerPrefs.GetInt("Kyt" + n);
    }
    public virtual void Main()
    {
    }
}
