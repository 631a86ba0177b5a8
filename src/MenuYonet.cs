/*
 * Builds and runs the NGUI heads-up display and menus over a helicopter level: gauges, map,
 * mission briefing, pause, game-over, level-complete and a step-by-step tutorial. Start finds the
 * shared objects, then sets up either trailer mode or game mode. Each frame, Update reads static
 * stt fields. Numeric codes left in stt.gorNoA and stt.gorNoB are run by gorevlerA and gorevlerB
 * and then reset to 0. Progress, settings and scores are kept in PlayerPrefs through kaydet and
 * oku. The fields obj, bt, lb, str, xx, yy and gn are scratch values passed between helpers, so
 * the order of calls matters.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MenuYonet : MonoBehaviour
{
    /// <summary>
    /// Countdown that makes the vertical-speed arrows blink. gostergeGuncelle lowers it by 8 per
    /// second and reloads it once it falls below 0; the arrows show only while it is at least inb.
    /// </summary>
    private float inis;
    /// <summary>
    /// Half of the last value inis was reloaded with; the point where the arrows switch from shown
    /// to hidden.
    /// </summary>
    private float inb;
    /// <summary>
    /// Map scale from world units to map pixels, set per island in acilisSet; 0.0675 stays in force
    /// if stt.adaNo is not 1, 2 or 3.
    /// </summary>
    private float oran;
    /// <summary>
    /// Map pixel offsets added after scaling in haritaGuncelle; xKay applies to X and yKay to Z.
    /// </summary>
    private float xKay;
    private float yKay;
    private float canBen;
    /// <summary>
    /// Number of asterisks hedefSayisiYukle draws when stt.oyunNo is 6 or more; acilisSet sets it
    /// to 0.
    /// </summary>
    private int canTer;
    /// <summary>
    /// Current level, 1 to 30, read from slot 10 and kept inside the current island's range of ten
    /// by oyunNoBul.
    /// </summary>
    private int blmNo;
    /// <summary>
    /// Shared scratch integer. After gorevlerA it holds the code being handled, and bilgiSunA reads
    /// it to tell 201 (back) from 202 (next). Other methods reuse it for trailer counts, gauge
    /// modes and score multipliers.
    /// </summary>
    private int gn;
    /// <summary>
    /// Shared scratch string. goster1, goster2, bilgiSun, gorevA and the briefing builders write
    /// into it, and their callers read it back.
    /// </summary>
    private string str;

    /// <summary>
    /// The "AnalogGos" object; gosModSet shows it only in gauge mode 11.
    /// </summary>
    private GameObject gosTum;

    /// <summary>
    /// Score from skorBul. It is shown on the level-complete panel, saved to slot 24 and sent by
    /// puanGonder.
    /// </summary>
    private int skor;

    /// <summary>
    /// Frame countdown from 500 used by gerekYoksaEkranDisina to slide the HUD away; menuGorunsun
    /// resets it.
    /// </summary>
    private int bord;

    /// <summary>
    /// Prefab that every menu root (mn0 to mn8, mn12) is instantiated from.
    /// </summary>
    public Transform panel;

    public Transform sprite;

    public Transform butClc;

    public Transform butPrs;

    public Transform txtN;

    public Transform bar;

    public Transform animOk;

    public AudioClip ac;

    public AudioClip vakvak;

    /// <summary>
    /// Label prefabs picked by index: 0 tutorial text, 1 to 3 result and briefing text, 4 ammo
    /// count, 5 and 6 gauge text, 7 briefing header.
    /// </summary>
    public Transform[] lab;

    /// <summary>
    /// Textures for resimBoxEkle: 0 loading screen, 1 to 3 island maps picked by stt.adaNo, 4 and 5
    /// map markers, 6 and 7 gauge strips, higher entries panel backgrounds.
    /// </summary>
    public Texture2D[] hRes;

    /// <summary>
    /// Button textures. Sound toggles use index 24 plus the stored setting for that sound.
    /// </summary>
    public Texture2D[] bRes;

    /// <summary>
    /// The "Anchor" object found in Start; menuSet parents every menu to it.
    /// </summary>
    private Transform anaPnl;

    /// <summary>
    /// Bottom button row from oyunMenusuOlustur, moved off screen by gerekYoksaEkranDisina and
    /// brought back by menuGorunsun.
    /// </summary>
    private Transform mn0;

    /// <summary>
    /// Weapon button panel from artikilAtesMenusuOlustur; it exists only in levels whose stt.oyunNo
    /// is 6 or more.
    /// </summary>
    private Transform mn1;

    /// <summary>
    /// Target-count panel; every use checks it first.
    /// </summary>
    private Transform mn2;

    /// <summary>
    /// Gauge panel from gostergeleriOlustur. Update draws the ladders only while it exists.
    /// </summary>
    private Transform mn3;

    /// <summary>
    /// Pause menu from pauseMenusuOlustur.
    /// </summary>
    private Transform mn4;

    /// <summary>
    /// Game-over panel from gameOverMenusuOlustur.
    /// </summary>
    private Transform mn5;

    /// <summary>
    /// Level-complete panel from bolumTamamlandiMenusuOlustur; loadingEkraniOlustur hides it.
    /// </summary>
    private Transform mn6;

    /// <summary>
    /// Map panel from haritaMenusuOlustur.
    /// </summary>
    private Transform mn7;

    /// <summary>
    /// Mission briefing panel from mn8Olustur.
    /// </summary>
    private Transform mn8;

    /// <summary>
    /// Tutorial panel from ogreticiMenusuOlustur, positioned by penXY.
    /// </summary>
    private Transform mn12;

    /// <summary>
    /// Helicopter marker on the map, placed by haritaGuncelle.
    /// </summary>
    private Transform heliSmg;

    /// <summary>
    /// Target marker on the map, placed by haritaGuncelle.
    /// </summary>
    private Transform hblgSmg;

    /// <summary>
    /// Direction arrow turned to stt.hedefAci each frame. Its height is 560 in trailer mode and 290
    /// in game mode.
    /// </summary>
    private Transform yonGoster;

    private Transform bar1;

    /// <summary>
    /// Ammo label under the fire button, filled by mermiSayisiGoster.
    /// </summary>
    private Transform labMermiSay;

    /// <summary>
    /// Tutorial text label that bilgiSun writes into.
    /// </summary>
    private Transform labTest;

    /// <summary>
    /// Altitude ladder text. It is moved vertically each frame so the tick marks scroll.
    /// </summary>
    private Transform labYks;

    /// <summary>
    /// Speed ladder text, scrolled like labYks.
    /// </summary>
    private Transform labHiz;

    /// <summary>
    /// Red descent arrows. They are parked at x -800 when hidden and moved to x -615 when shown.
    /// </summary>
    private Transform labAsa;

    /// <summary>
    /// Climb arrows. They are parked at x -800 when hidden and moved to x -604 when shown.
    /// </summary>
    private Transform labYuk;

    /// <summary>
    /// Target-count label; gerekYoksaEkranDisina slides it upward.
    /// </summary>
    private Transform labHdfSay;

    private Transform merSay;

    /// <summary>
    /// The wide eighth button of the bottom row.
    /// </summary>
    private Transform butGorun;

    /// <summary>
    /// Tutorial pointer arrow. okSet aims it and bilgiAnimasyonu eases it toward its target.
    /// </summary>
    private Transform animasOk;

    /// <summary>
    /// The four sound toggle buttons of the pause menu, filled by pauseMenusuOlustur and retextured
    /// by sesAcKapa.
    /// </summary>
    private Transform[] butSes;

    /// <summary>
    /// The object the last builder created. Callers adjust obj straight after each builder call,
    /// before the next call replaces it.
    /// </summary>
    private Transform obj;

    /// <summary>
    /// The last button found by ubt; buttonRs callers rotate it afterwards.
    /// </summary>
    private UIButton bt;

    private UILabel lb;

    /// <summary>
    /// Gauge mode, 11 to 14, saved to slot 1 by gosModSet.
    /// </summary>
    private int gosMod;

    /// <summary>
    /// Tutorial step; 0 means no tutorial. Steps 1 to 25 form the main walk-through, and 101, 102,
    /// 111 and 112 are side tips for the pause and map menus.
    /// </summary>
    private int ipucu;

    /// <summary>
    /// Pending X target for the tutorial arrow; 5000 means none. ipy does the same for Y.
    /// </summary>
    private int ipx;

    private int ipy;

    /// <summary>
    /// Scratch floats. After goster1 or goster2, yy holds the ladder's sub-step offset, which
    /// gostergeGuncelle turns into a label height.
    /// </summary>
    private float xx;

    private float yy;

    public MenuYonet()
    {
        // inis and inb start at 1, so the first frames of gostergeGuncelle count down from 1
        // before the first reload.
        inis = 1f;
        inb = 1f;
        oran = 0.0675f;
        str = string.Empty;
        // Starting the countdown at 500 gives about 250 frames before the HUD starts to slide.
        bord = 500;
        // 5000 is the "no pending move" value that bilgiAnimasyonu checks for.
        ipx = 5000;
        ipy = 5000;
    }

    /// <summary>
    /// Setup order matters. gosTum and anaPnl are found first, because menuSet parents to anaPnl
    /// and gosModSet calls gosTum.SetActive without checking it for null. So the scene needs
    /// objects named "AnalogGos" and "Anchor".
    /// </summary>
    public virtual void Start()
    {
        // Allocated before any pause menu can be built, since pauseMenusuOlustur writes into it.
        butSes = new Transform[4];
        str = "AnalogGos";
        if (GameObject.Find(str))
            gosTum = GameObject.Find(str);
        str = "Anchor";
        if (GameObject.Find(str))
            anaPnl = GameObject.Find(str).transform;
        // acilisSet runs oyunNoBul, which fixes blmNo and stt.oyunNo before the game-mode builders
        // read them.
        puanBolumMenusuOlustur();
        acilisSet();
        // Screen number 20 means trailer mode; anything else starts normal play.
        if (stt.ekranNo == 20)
            trailerOlarakSet();
        else
            oyunOlarakSet();
    }

    /// <summary>
    /// Counts how often the trailer has been watched for this island in slot 40+adaNo and logs it.
    /// Example: adaNo 2 with slot 42 holding 3 gives gn 4, stores 4 and logs "Trailer2: 4  -
    /// Geçilen Bl: " followed by slot 11. Only the first showing of island 1 logs "Trailer ilk".
    /// </summary>
    public virtual void trailerOlarakSet()
    {
        yonGoster.localPosition = new Vector3(0f, 560f, 0f);
        // Mode 12 builds the altitude ladder, so trailer mode shows the gauges as well.
        gosModSet(12);
        gn = oku(40 + stt.adaNo) + 1;
        kaydet(40 + stt.adaNo, gn);
        if (gn == 1 && stt.adaNo == 1)
            str = "Trailer ilk";
        else
            str = "Trailer" + stt.adaNo + ": " + gn + "  -  Geçilen Bl: " + oku(11);
        analitikMesaji(str);
    }

    /// <summary>
    /// Sends a screen name to the analytics object only when an instance exists; otherwise it does
    /// nothing.
    /// </summary>
    public virtual void analitikMesaji(string m)
    {
        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen(m);
    }

    /// <summary>
    /// Builds the play HUD. The menus are built before gosModSet, and the briefing is built hidden
    /// so that it exists for later calls.
    /// </summary>
    public virtual void oyunOlarakSet()
    {
        analitikMesaji("Bölüm: " + oku(10));
        yonGoster.localPosition = new Vector3(0f, 290f, 0f);
        bannerGizle();
        oyunMenusuOlustur();
        artikilAtesMenusuOlustur();
        gorevTalimatiOlustur(false);
        // The saved gauge mode comes from slot 1. Values below 11, including the 0 of a first run,
        // fall back to 12.
        gn = oku(1);
        if (gn < 11)
            gn = 12;
        gosModSet(gn);
        stt.ekranNo = 11;
        // && binds tighter than ||, so the tutorial starts when stt.ogrMod is 1, or when slots 11
        // and 49 are both still below 1, as on a first play.
        if (stt.ogrMod == 1 || oku(11) < 1 && oku(49) < 1)
        {
            // The weapon panel is hidden at the start of the tutorial; step 14 shows it again.
            if (mn1)
                mn1.gameObject.SetActive(false);
            ogreticiMenusuOlustur();
            // buttoPasif runs 0.02 seconds later. It finds ogret1 and the oyun buttons by name,
            // which needs them to be active.
            Invoke("buttoPasif", 0.02f);
        }
        else
            Invoke("gorevTalimati", 0.3f);
    }

    /// <summary>
    /// Sets slot 49 so the first-play check in oyunOlarakSet stops starting the tutorial. It also
    /// disables the tutorial back button and every oyun1 to oyun6 button until the steps enable
    /// them.
    /// </summary>
    public virtual void buttoPasif()
    {
        kaydet(49, 1);
        buttonAc("ogret1", false);
        aktifButon(0);
    }

    /// <summary>
    /// The one-time flag for each level is kept in slot 100+blmNo; level 12, for example, uses slot
    /// 112. When the flag is still 0, it is set and the briefing is shown.
    /// </summary>
    public virtual void gorevTalimati()
    {
        int i = 100 + blmNo;
        if (oku(i) < 1)
        {
            kaydet(i, 1);
            gorevTalimatiOlustur(true);
        }
    }

    public virtual void bannerGoster()
    {
        // Places the banner at the bottom centre before showing it.
        AdmobAd.Instance().RepositionBannerAd(
            AdmobAd.AdLayout.Bottom_Center, 0, 0
        );
        AdmobAd.Instance().ShowBannerAd();
    }

    public virtual void bannerYenileGizle()
    {
        // Hides the banner and asks for a new one. Callers run this 0.5 seconds after bannerGizle.
        AdmobAd.Instance().HideBannerAd();
        AdmobAd.Instance().RefreshBannerAd();
    }

    public virtual void bannerGizle()
    {
        AdmobAd.Instance().HideBannerAd();
    }

    /// <summary>
    /// Loads an interstitial with true passed, at most seven times in total, counted in
    /// stt.reklamSay.
    /// </summary>
    public virtual void reklamGoster()
    {
        if (stt.reklamSay < 7)
        {
            AdmobAd.Instance().LoadInterstitialAd(true);
            stt.reklamSay++;
        }
    }

    public virtual void Update()
    {
        // The gauge ladders update only after gostergeleriOlustur has created mn3.
        hedefBilgisi();
        if (mn3)
            gostergeGuncelle();
        if (stt.ekranNo == 20)
        {
            // In trailer mode the only codes acted on are 171 to 179 and 77 to 79, all of which
            // leave the trailer. Every other code is dropped, because gorNoA is cleared right
            // after.
            gn = stt.gorNoA;
            if (gn > 170 && gn < 180)
                gn = 1000;
            else if (gn == 77)
                gn = 1000;
            else if (gn == 78)
                gn = 1000;
            else if (gn == 79)
                gn = 1000;
            if (gn == 1000)
                trailerdenCikis();
            stt.gorNoA = 0;
        } // trailer
        else
        {
            // Normal play: the arrow follows the target, the HUD may slide away, then queued codes
            // run. gorevlerB and the ammo label run only while stt.oyunModu is below 3.
            yonGosterYenile();
            gerekYoksaEkranDisina();
            gorevlerA();
            if (stt.oyunModu < 3)
            {
                gorevlerB();
                mermiSayisiGoster();
            }
            // The map markers move only while the map screen (13) is open.
            if (stt.ekranNo == 13 && mn7)
                haritaGuncelle();
            // The tutorial arrow animates only while a tutorial step is active.
            if (ipucu != 0)
                bilgiAnimasyonu();
        }
        // Escape, which is also the Android back key in Unity, goes through the same code path as
        // the on-screen buttons.
        if (Input.GetKeyDown(KeyCode.Escape))
            geriButonGorevi();
    }

    /// <summary>
    /// Back is ignored during the tutorial. Otherwise it either queues a code that gorevlerA runs
    /// next frame (2 opens pause, 73 resumes) or closes the map, briefing or trailer at once.
    /// </summary>
    public virtual void geriButonGorevi()
    {
        if (stt.ogrMod > 0)
            return;
        if (stt.ekranNo == 11 && stt.oyunModu == 1)
            stt.gorNoA = 2;
        else if (stt.ekranNo == 12)
            stt.gorNoA = 73;
        else if (stt.ekranNo == 13)
            hrtMnkapat();
        else if (stt.ekranNo == 14)
            grvMnkapat();
        else if (stt.ekranNo == 20)
            trailerdenCikis();
    }

    public virtual void trailerdenCikis()
    {
        // Slot 40+adaNo holds the trailer view count set in trailerOlarakSet. From the fourth
        // viewing on, leaving the trailer shows an interstitial, then scene 0 loads.
        gn = oku(40 + stt.adaNo);
        if (gn > 3)
            reklamGoster();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Runs while stt.durum is 5. bord drops by one per frame from 500 and stops at 0. Once it is
    /// below 250, the target label rises 2 units per frame, 250 frames in all, which is 500 units.
    /// </summary>
    public virtual void gerekYoksaEkranDisina()
    {
        if (stt.durum == 5 && bord != 0)
        {
            bord--;
            if (bord < 250)
            {
                labHdfSay.transform.localPosition =
                    new Vector3(
                        labHdfSay.transform.localPosition.x,
                        labHdfSay.transform.localPosition.y + 2f,
                        labHdfSay.transform.localPosition.z
                    );
                // bord is above 248 and below 250 only when it is 249, so the bottom row jumps to
                // -2000 once, 251 frames after a reset.
                if (stt.ekranNo != 20 && bord > 248)
                    mn0.transform.localPosition =
                        new Vector3(
                            mn0.transform.localPosition.x,
                            -2000f,
                            mn0.transform.localPosition.z
                        );
            }
        }
    }

    public virtual void acilisSet()
    {
        // Fixes the level and game type before the map constants are chosen.
        oyunNoBul();
        canBen = 10f;
        canTer = 0;
        if (stt.adaNo == 1)
        {
            // Per-island map calibration; the three islands share the same offsets. Example:
            // island 1 with heliPos.x 1000 gives 1000 × 0.0794 − 322 = −242.6 on the map.
            oran = 0.0794f;
            xKay = -322f;
            yKay = -278f;
        }
        else if (stt.adaNo == 2)
        {
            oran = 0.079f;
            xKay = -322f;
            yKay = -278f;
        }
        else if (stt.adaNo == 3)
        {
            oran = 0.0774f;
            xKay = -322f;
            yKay = -278f;
        }
    }

    /// <summary>
    /// Keeps blmNo inside the current island's ten levels. Island 2, for example, allows 11 to 20.
    /// A saved value outside that range is reset to the island's first level and saved back.
    /// </summary>
    public virtual void oyunNoBul()
    {
        blmNo = oku(10);
        if (blmNo > (stt.adaNo - 1) * 10 + 10 ||
            blmNo < (stt.adaNo - 1) * 10 + 1
        )
        {
            blmNo = (stt.adaNo - 1) * 10 + 1;
            kaydet(10, blmNo);
        }
        // Maps the level to a game type. The first three levels of each island give types 1 to 3,
        // level 4 gives 11, levels 7, 18 and 29 give 5, and all others give 12. Example: blmNo 14
        // fails every earlier test and reaches blmNo < 21, so it gets 12.
        if (blmNo < 4)
            stt.oyunNo = blmNo;
        else if (blmNo == 4)
            stt.oyunNo = 11;
        else if (blmNo == 7)
            stt.oyunNo = 5;
        else if (blmNo < 11)
            stt.oyunNo = 12;
        else if (blmNo < 14)
            stt.oyunNo = blmNo - 10;
        else if (blmNo == 18)
            stt.oyunNo = 5;
        else if (blmNo < 21)
            stt.oyunNo = 12;
        else if (blmNo < 24)
            stt.oyunNo = blmNo - 20;
        else if (blmNo == 29)
            stt.oyunNo = 5;
        else
            stt.oyunNo = 12;
    }

    /// <summary>
    /// Projects the helicopter and target world X/Z positions onto the map image using the island's
    /// scale oran and offsets. Only the helicopter marker is clamped to the image bounds. While
    /// atesHatti is 1, the target marker swings by ±25°.
    /// </summary>
    public virtual void haritaGuncelle()
    {
        // Example: island 1 with heliPos.x 8000 gives 8000 × 0.0794 − 322 = 313.2, which the next
        // test clamps to 220. The allowed ranges are −308 to 220 on X and −270 to 270 on Y.
        xx = stt.heliPos.x * oran + xKay;
        yy = stt.heliPos.z * oran + yKay;
        // The tests are negated, so a NaN position fails the first test and is clamped to 220 (or
        // 270 for Y).
        if (!(xx <= 220f))
            xx = 220f;
        else if (!(xx >= - 308f))
            xx = -308f;
        if (!(yy <= 270f))
            yy = 270f;
        else if (!(yy >= - 270f))
            yy = -270f;
        heliSmg.localPosition = new Vector3(xx, yy, 0f);
        // The map's z angle is the negative of stt.heliRot, so the icon turns opposite to the
        // world heading value.
        heliSmg.eulerAngles =
            new Vector3(
                heliSmg.eulerAngles.x,
                heliSmg.eulerAngles.y,
                -stt.heliRot
            );
        // The target marker uses the same projection but is not clamped, so it can sit outside the
        // map image.
        xx = stt.hedefPos.x * oran + xKay;
        yy = stt.hedefPos.z * oran + yKay;
        hblgSmg.localPosition = new Vector3(xx, yy, 0f);
        if (stt.atesHatti == 1)
            hblgSmg.eulerAngles =
                new Vector3(
                    hblgSmg.eulerAngles.x,
                    hblgSmg.eulerAngles.y,
                    Mathf.Sin(
                        Time.time
                    ) * 25f
                );
    }

    /// <summary>
    /// Only modes 12 (height from stt.ghd) and 13 (height from stt.heliPos.y) draw the ladders.
    /// Mode 11 uses the analog object instead, and mode 14 shows no gauges.
    /// </summary>
    public virtual void gostergeGuncelle()
    {
        if (gosMod < 12)
            return;
        if (gosMod > 13)
            return;
        if (gosMod == 12)
        {
            // goster1 leaves the ladder text in str and the sub-step offset in yy. Setting the
            // label height to 350 − yy makes the ladder scroll smoothly between the 10-unit steps.
            goster1(stt.ghd);
            ((UILabel) labYks.GetComponent(typeof(UILabel))).text = str;
            labYks.localPosition =
                new Vector3(
                    labYks.localPosition.x,
                    350f - yy,
                    labYks.localPosition.z
                );
        }
        else if (gosMod == 13)
        {
            goster1(stt.heliPos.y);
            ((UILabel) labYks.GetComponent(typeof(UILabel))).text = str;
            labYks.localPosition =
                new Vector3(
                    labYks.localPosition.x,
                    350f - yy,
                    labYks.localPosition.z
                );
        }
        // The speed ladder always draws, in both modes.
        goster2(stt.heliHiz);
        ((UILabel) labHiz.GetComponent(typeof(UILabel))).text = str;
        labHiz.localPosition =
            new Vector3(
                labHiz.localPosition.x,
                350f - yy,
                labHiz.localPosition.z
            );
        // xx now holds the vertical speed and yy the ground height. Speeds between −0.04 and 0.04
        // count as level flight.
        xx = stt.dikHiz;
        yy = stt.ghd;
        // The arrows are reloaded only after inis has fallen below 0. Level flight reloads
        // nothing, so inis keeps falling and the arrows stay hidden.
        if (!(inis >= 0f))
            if (!(xx >= - 0.04f))
            {
                // Descending: the blink period grows with height. Example: ghd 100 gives 2 + 2 ×
                // ln 100 ≈ 11.2 and inb 5.6, so at 8 per second the arrows show for about 0.7 s,
                // then stay hidden for about 0.7 s.
                inis = 2f + 2f * Mathf.Log(yy);
                // Heights up to 1 give values of 2 or less. A height of 0 gives a Log of −Infinity
                // and a negative height gives NaN; the negated test sends all of them to the
                // minimum of 2.
                if (!(inis >= 2f))
                    inis = 2f;
                inb = 0.5f * inis;
            }
            else if (!(xx <= 0.04f))
            {
                // Climbing always reloads 20: the arrows show for 1.25 s, then stay hidden for
                // 1.25 s.
                inis = 20f;
                inb = 0.5f * inis;
            }
        inis -= 8f * Time.deltaTime;
        // In the second half of each countdown, inb is above inis, so both arrow sets are parked
        // at x −800.
        if (!(inb <= inis))
        {
            labYuk.localPosition =
                new Vector3(
                    - 800f,
                    labYuk.localPosition.y,
                    labYuk.localPosition.z
                );
            labAsa.localPosition =
                new Vector3(
                    - 800f,
                    labAsa.localPosition.y,
                    labAsa.localPosition.z
                );
        }
        else if (!(xx >= - 0.04f))
        {
            labYuk.localPosition =
                new Vector3(
                    - 800f,
                    labYuk.localPosition.y,
                    labYuk.localPosition.z
                );
            labAsa.localPosition =
                new Vector3(
                    - 615f,
                    labAsa.localPosition.y,
                    labAsa.localPosition.z
                );
        }
        else if (!(xx <= 0.04f))
        {
            labYuk.localPosition =
                new Vector3(
                    - 604f,
                    labYuk.localPosition.y,
                    labYuk.localPosition.z
                );
            labAsa.localPosition =
                new Vector3(
                    - 800f,
                    labAsa.localPosition.y,
                    labAsa.localPosition.z
                );
        }
        else
        {
            labYuk.localPosition =
                new Vector3(
                    - 800f,
                    labYuk.localPosition.y,
                    labYuk.localPosition.z
                );
            labAsa.localPosition =
                new Vector3(
                    - 800f,
                    labAsa.localPosition.y,
                    labAsa.localPosition.z
                );
        }
    }

    /// <summary>
    /// Converts a percentage to pixels on a 1280 × 800 reference layout; yH(43.7) is 349.6.
    /// </summary>
    public virtual float yW(float d)
    {
        return 1280f * d / 100f;
    }

    public virtual float yH(float d)
    {
        return 800f * d / 100f;
    }

    /// <summary>
    /// Builds a seven-value vertical scale. The top value is d + 30 rounded down to a multiple of
    /// 10, and yy is how far d sits past that, scaled so 10 units equal 48 pixels. Example: d 57
    /// gives 87, so the values run from 80 down to 20, and yy is 7 × 4.8 = 33.6.
    /// </summary>
    public virtual void goster1(float d)
    {
        str = "-\n- ";
        xx = d + 30f;
        yy = xx;
        // FloorToInt rounds toward negative infinity. So d + 30 = −3 gives −10 with yy 7 × 4.8 =
        // 33.6, and Abs then prints values below zero without a minus sign.
        xx = Mathf.FloorToInt(xx / 10f) * 10f;
        yy -= xx;
        yy = 48f * yy / 10f;
        for (int i = 0; i < 7; i++)
            str = str + Mathf.Abs(xx - 10f * i) + "\n-\n- ";
    }

    /// <summary>
    /// Same as goster1, but each value comes before its dash, for the speed ladder on the right
    /// side.
    /// </summary>
    public virtual void goster2(float d)
    {
        str = "-\n";
        xx = d + 30f;
        yy = xx;
        xx = Mathf.FloorToInt(xx / 10f) * 10f;
        yy -= xx;
        yy = 48f * yy / 10f;
        for (int i = 0; i < 7; i++)
            str = str + Mathf.Abs(xx - 10f * i) + " -\n-\n";
    }

    /// <summary>
    /// Only game types 6 and up have weapons. Weapon mode 1 shows the bullet count and mode 2 the
    /// rocket count.
    /// </summary>
    public virtual void mermiSayisiGoster()
    {
        if (stt.oyunNo > 5)
        {
            if (stt.slhMod == 1)
                str = stt.mermiSayisi.ToString();
            if (stt.slhMod == 2)
                str = stt.roketSayisi.ToString();
            ((UILabel) labMermiSay.GetComponent(typeof(UILabel))).text = str;
        }
    }

    /// <summary>
    /// Turns the arrow so its z angle in degrees equals stt.hedefAci.
    /// </summary>
    public virtual void yonGosterYenile()
    {
        yonGoster.eulerAngles =
            new Vector3(
                yonGoster.eulerAngles.x,
                yonGoster.eulerAngles.y,
                stt.hedefAci
            );
    }

    /// <summary>
    /// Game types below 6 show alive/total, such as "3/5". Combat types show one asterisk per
    /// canTer, which is empty when it is 0.
    /// </summary>
    public virtual void hedefSayisiYukle()
    {
        if (mn2)
        {
            str = string.Empty;
            if (stt.oyunNo < 6)
                str = stt.canliHedef + "/" + stt.toplamHedef;
            else
            {
                for (int i = 0; i < canTer; i++)
                    str = str + "*";
            }
            ((UILabel) labHdfSay.GetComponent(typeof(UILabel))).text = str;
        }
    }

    /// <summary>
    /// Main dispatcher for codes in stt.gorNoA. Codes 171 to 179 return before the reset, so they
    /// stay in the field.
    /// </summary>
    public virtual void gorevlerA()
    {
        if (stt.gorNoA > 170 && stt.gorNoA < 180)
            return;
        // Codes 85 and 86 only swap the ates2 texture (9 or 10); gn is not updated from them.
        if (stt.gorNoA == 85)
            buttonRs("ates2", 9);
        else if (stt.gorNoA == 86)
            buttonRs("ates2", 10);
        else
            gn = stt.gorNoA;
        stt.gorNoA = 0;
        if (gn == 0)
            return;
        // During the tutorial, the codes that close panels or leave the level (62, 64, 71, 72, 73)
        // are ignored.
        if (ipucu != 0)
        {
            if (gn == 62)
                return;
            if (gn == 64)
                return;
            if (gn == 71)
                return;
            if (gn == 72)
                return;
            if (gn == 73)
                return;
        }
        // Any code brings the bottom row and target label back and restarts the hide countdown.
        menuGorunsun();
        // During the tutorial, opening pause or the map first jumps to the matching side tip (101
        // or 111). The menu itself still opens below.
        if (gn == 2 && ipucu > 0)
            bilgiSunA(101);
        else if (gn == 3 && ipucu > 0)
            bilgiSunA(111);
        // The remaining codes: 2 pause; 3 and 63 map; 11 to 14 gauge mode; 21 to 24 sound toggles;
        // 61 briefing; 62 and 64 close map or briefing; 71 and 91 main menu; 72 and 92 replay; 73
        // resume; 77 delayed game over; 78 and 79 game over; 90 level complete; 93 next level; 94
        // submit score; 201 and 202 tutorial back and next.
        if (gn == 2)
            pauseMenusuOlustur();
        else if (gn == 3)
            haritaMenusuOlustur();
        else if (gn == 11)
            gosModSet(gn);
        else if (gn == 12)
            gosModSet(gn);
        else if (gn == 13)
            gosModSet(gn);
        else if (gn == 14)
            gosModSet(gn);
        else if (gn == 21)
            sesAcKapa(1);
        else if (gn == 22)
            sesAcKapa(2);
        else if (gn == 23)
            sesAcKapa(3);
        else if (gn == 24)
            sesAcKapa(4);
        else if (gn == 61)
            gorevTalimatiOlustur(true);
        else if (gn == 62)
            hrtMnkapat();
        else if (gn == 63)
            haritaMenusuOlustur();
        else if (gn == 64)
            grvMnkapat();
        else if (gn == 71)
            anaMenuyeGit();
        else if (gn == 72)
            yenidenOyna();
        else if (gn == 73)
            oyunaGeriDon();
        else if (gn == 77)
            gameOverOnisler();
        else if (gn == 78)
            gameOver();
        else if (gn == 79)
            gameOver();
        else if (gn == 90)
            bolumTamamlandi();
        else if (gn == 91)
            anaMenuyeGit();
        else if (gn == 92)
            yenidenOyna();
        else if (gn == 93)
            sonrakiBolumeGec();
        else if (gn == 94)
            puanGonder();
        else if (gn == 201)
            bilgiSunA(- 1);
        else if (gn == 202)
            bilgiSunA(1);
    }

    public virtual void puanGonder()
    {
        // Sends the current level and score to the analytics object, with 1 as the first argument.
        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.highScoreIslemleri(1, blmNo, skor);
    }

    /// <summary>
    /// Arguments below 2 step through the tutorial (−1 back, +1 next), and larger ones jump to that
    /// step. Results below 1 become 1.
    /// </summary>
    public virtual void bilgiSunA(int i)
    {
        if (i < 2)
            ipucu += i;
        else
            ipucu = i;
        if (ipucu < 1)
            ipucu = 1;
        // Side-tip exits: back from 101 (which gives 100) returns to step 8; next from 102 (103)
        // and back from 111 (110) go to step 9. Next from 111 (112) goes to step 10 and closes the
        // map and briefing.
        if (gn == 201 && ipucu == 100)
            ipucu = 8;
        if (gn == 202 && ipucu == 103)
            ipucu = 9;
        if (gn == 201 && ipucu == 110)
            ipucu = 9;
        if (gn == 202 && ipucu == 112)
        {
            ipucu = 10;
            hrtMnkapat();
            grvMnkapat();
        }
        // Going back from the completion step 24 reaches 23, which restarts at step 1.
        if (ipucu == 23)
            ipucu = 1;
        // Step 1 places the panel and points both ogret buttons the same way, with back rotated
        // 180°. Back is disabled until step 2.
        if (ipucu == 1)
        {
            penXY(- 500, 50);
            ((UILabel) labTest.GetComponent(typeof(UILabel))).fontSize = 24;
            buttonRs("ogret1", 16);
            bt.transform.eulerAngles =
                new Vector3(
                    bt.transform.eulerAngles.x,
                    bt.transform.eulerAngles.y,
                    180f
                );
            buttonRs("ogret2", 16);
            buttonAc("ogret1", false);
        }
        else if (ipucu == 3)
            penXY(- 500, 50);
        else if (ipucu == 2)
            buttonAc("ogret1", true);
        else if (ipucu > 9 && ipucu < 14)
            stt.gorNoA = 10;
        else if (ipucu == 111)
            haritaMenusuOlustur();
        else if (ipucu == 112)
            gorevTalimatiOlustur(true);
        // Step 13 hides the weapon panel. Step 14 calls the builder, which rebuilds the panel or
        // reactivates it through mevcutsa, and moves the text panel higher.
        if (ipucu == 13 && mn1)
            mn1.gameObject.SetActive(false);
        else if (ipucu == 14)
        {
            penXY(- 500, 250);
            artikilAtesMenusuOlustur();
        }
        else if (ipucu == 18)
        {
            ipucu = 24;
            animasOk.localPosition =
                new Vector3(
                    animasOk.localPosition.x,
                    - 1200f,
                    animasOk.localPosition.z
                );
            if (mn1)
                mn1.gameObject.SetActive(false);
            penXY(0, 0);
            buttonRs("ogret1", 14);
            bt.transform.eulerAngles =
                new Vector3(
                    bt.transform.eulerAngles.x,
                    bt.transform.eulerAngles.y,
                    0f
                );
            buttonRs("ogret2", 12);
        }
        bilgiSun();
        // Steps 8 and 9 close every menu and queue 73, so the game resumes next frame while the
        // tip points at the bottom buttons.
        if (ipucu > 7 && ipucu < 10)
        {
            stt.oyunModu = 1;
            stt.ekranNo = 11;
            if (mn0)
                mn0.gameObject.SetActive(true);
            if (mn2)
                mn2.gameObject.SetActive(true);
            if (mn4)
                mn4.gameObject.SetActive(false);
            if (mn7)
                mn7.gameObject.SetActive(false);
            if (mn8)
                mn8.gameObject.SetActive(false);
            gosModSet(12);
            stt.gorNoA = 73;
        }
        // Steps 8 to 13 enable one bottom button each: step 8 enables oyun1 and step 13 enables
        // oyun6. Steps 7 and 14 disable them all.
        if (ipucu > 7 && ipucu < 14)
            aktifButon(ipucu - 7);
        else if (ipucu == 7)
            aktifButon(0);
        else if (ipucu == 14)
            aktifButon(0);
        else if (ipucu == 25)
        {
            stt.ogrMod = 0;
            if (oku(11) < 1)
                kaydet(11, 1);
            kaydet(9, 2);
            Application.LoadLevel(0);
        }
    }

    /// <summary>
    /// An a from 1 to 6 enables only that button, 9 enables all six, and any other value (0, for
    /// example) disables them all. The buttons are found by name, so they must be active.
    /// </summary>
    public virtual void aktifButon(int a)
    {
        for (int i = 1; i < 7; i++)
            if (i == a)
                buttonAc("oyun" + i, true);
            else if (a == 9)
                buttonAc("oyun" + i, true);
            else
                buttonAc("oyun" + i, false);
    }

    /// <summary>
    /// Moves the tutorial panel, X first and then Y.
    /// </summary>
    public virtual void penXY(int x, int y)
    {
        mn12.localPosition =
            new Vector3(
                x,
                mn12.localPosition.y,
                mn12.localPosition.z
            );
        mn12.localPosition =
            new Vector3(
                mn12.localPosition.x,
                y,
                mn12.localPosition.z
            );
    }

    /// <summary>
    /// Sets the tutorial text and aims the arrow for the current step. Colours use NGUI tags:
    /// [rrggbb] starts a colour and [-] ends it. A step with no branch leaves only the opening
    /// colour tag, so the label shows nothing.
    /// </summary>
    public virtual void bilgiSun()
    {
        str = "[00ffff]";
        string lf = " [00ff00]";
        string pp = "\n[ffffff]Please press the button[-]";

        if (ipucu == 1)
        {
            okSet(- 430, - 180, 315);
            str += "Joystick Left[-]\n\n" + lf + "Up[-]: Throttle Up\n" + lf +
                   "Down[-]: Throttle Down\n" + lf + "Right[-]: Roll Right\n" + lf +
                   "Left[-]: Roll Left\n";
        }
        else if (ipucu == 2)
        {
            okSet(430, - 180, 45);
            str += "Joystick Right[-]\n\n" + lf + "Up[-]: Tilt Down\n" + lf +
                   "Down[-]: Tilt Up\n" + lf + "Right[-]: Pan Right\n" + lf +
                   "Left[-]: Pan Left\n";
        }
        else if (ipucu == 3)
        {
            okSet(- 550, 350, 315);
            str += "Gauge 1 (Altimeter)[-]\n\n" + "Shows the altitude of the helicopter";
        }
        else if (ipucu == 4)
        {
            okSet(550, 350, 45);
            str += "Gauge 2 (Speedometer)[-]\n\n" + "Shows the horizantal speed of the helicopter";
        }
        else if (ipucu == 5)
        {
            okSet(200, 344, 180);
            str += "Health Bar[-]\n\n" + "Decreases when you receive damage";
        }
        else if (ipucu == 6)
        {
            okSet(60, 304, 225);
            str += "Target Information[-]\n\n" +
                   "Shows the number of targets left/ \ntotal number of targets";
        }
        else if (ipucu == 7)
        {
            okSet(44, 252, 225);
            str += "Guiding Arrow[-]\n\n" + "Shows the direction to the next target";
        }
        else if (ipucu == 8)
        {
            okSet(- 234, - 270, 0);
            str += "Menu Button[-]\n\n" +
                   "You can see/change the settings or navigate to other menus" + pp +
                   " to see the menu";
        }
        else if (ipucu == 9)
        {
            okSet(- 117, - 270, 0);
            str += "Map-Mission Button[-]\n\n" +
                   "You can see the map and the current mission details\n" + pp +
                   " to see the menu";
        }
        else if (ipucu == 10)
        {
            okSet(0, - 270, 0);
            str += "Start/Stop Button[-]\n\n" + "You can start and stop the engine\n\n" + pp +
                   " to test";
        }
        else if (ipucu == 11)
        {
            okSet(117, - 270, 0);
            str += "Cockpit View[-]\n\n" + "Switch between Cockpit/Front views\n\n" +
                   "Zoom button will be visible if you press this button";
        }
        else if (ipucu == 12)
        {
            okSet(234, - 270, 0);
            str += "Top View Button[-]\n\n" +
                   "You can switch between 2 different angles from the top view\n" + pp +
                   " to test";
        }
        else if (ipucu == 13)
        {
            okSet(351, - 270, 0);
            str += "Chase View[-]\n\n" +
                   "Press this button to switch between 3 different distance levels.\n" +
                   "Adjust the camera angle by " + "dragging your finger on the screen";
        }
        else if (ipucu == 14)
        {
            okSet(566, 60, 225);
            str += "Switch Weapon[-]\n\n" + "Switch between machinegun and missile\n" + pp +
                   " to test";
        }
        else if (ipucu == 15)
        {
            okSet(566, - 34, 225);
            str += "Weapon Tilt (Up)[-]\n\n" + "It moves the crosshair upwards\n" + pp +
                   " to test";
        }
        else if (ipucu == 16)
        {
            okSet(566, - 128, 225);
            str += "Weapon Tilt (Down)[-]\n\n" + "It moves the crosshair downwards\n" + pp +
                   " to test";
        }
        else if (ipucu == 17)
        {
            okSet(- 432, - 42, 225);
            str += "Fire Button[-]\n\n" + "Fire your weapon\n" + pp + " to test";
        }
        else if (ipucu == 24)
        {
            // Aims at y −1200, well below the panel, so on the completion step the arrow eases off
            // screen.
            okSet(0, - 1200, 0);
            str += "Training Completed![-]\n\n" +
                   "Functions of the game buttons are introduced.\n\n" +
                   "You can restart the training or continue to the next level!";
        }
        else if (ipucu == 101)
        {
            okSet(400, 26, 270);
            str += "Display Settings[-]\n\n" + "4 alternatives for displaying the gauges\n\n" +
                   "Please press the buttons to test";
        }
        else if (ipucu == 102)
        {
            okSet(400, - 110, 270);
            str += "Audio Settings[-]\n\n" + "You can enable/disable spesific sounds";
        }
        else if (ipucu == 111)
        {
            okSet(364, - 180, 250);
            str += "Map/Mission Button[-]\n\n" +
                   "Your and your target's location are shown on the map\n\n" +
                   "See the details of your current mission from here";
        }
        ((UILabel) labTest.GetComponent(typeof(UILabel))).text = str;
    }

    /// <summary>
    /// Stores the arrow's target for bilgiAnimasyonu to ease toward and sets the angle at once.
    /// </summary>
    public virtual void okSet(int x, int y, int a)
    {
        ipx = x;
        ipy = y;
        animasOk.eulerAngles =
            new Vector3(
                animasOk.eulerAngles.x, animasOk.eulerAngles.y, a
            );
    }

    /// <summary>
    /// Each frame the arrow moves 10% of the remaining distance on each axis. Within 1 unit it
    /// snaps and clears the target back to 5000. Example: from y 1600 to 50, the first frame moves
    /// 155 units, and it takes about 70 frames to get within 1.
    /// </summary>
    public virtual void bilgiAnimasyonu()
    {
        if (ipx < 5000)
        {
            float fark = ipx - animasOk.localPosition.x;
            // A distance over 5000 resets the target to 0, so the next frames ease toward the
            // centre instead.
            if (!(Mathf.Abs(fark) <= 5000f))
                ipx = 0;
            if (!(Mathf.Abs(fark) <= 1f))
                animasOk.localPosition =
                    new Vector3(
                        animasOk.localPosition.x + fark * 0.1f,
                        animasOk.localPosition.y,
                        animasOk.localPosition.z
                    );
            else
            {
                animasOk.localPosition =
                    new Vector3(
                        ipx,
                        animasOk.localPosition.y,
                        animasOk.localPosition.z
                    );
                ipx = 5000;
            }
        }
        if (ipy < 5000)
        {
            float fark = ipy - animasOk.localPosition.y;
            if (!(Mathf.Abs(fark) <= 5000f))
                ipy = 0;
            if (!(Mathf.Abs(fark) <= 1f))
                animasOk.localPosition =
                    new Vector3(
                        animasOk.localPosition.x,
                        animasOk.localPosition.y + fark * 0.1f,
                        animasOk.localPosition.z
                    );
            else
            {
                animasOk.localPosition =
                    new Vector3(
                        animasOk.localPosition.x,
                        ipy,
                        animasOk.localPosition.z
                    );
                ipy = 5000;
            }
        }
    }

    /// <summary>
    /// Puts the target label and the bottom row back at ±yH(43.7) = ±349.6 and restarts the
    /// 500-frame countdown.
    /// </summary>
    public virtual void menuGorunsun()
    {
        bord = 500;
        labHdfSay.localPosition =
            new Vector3(
                labHdfSay.localPosition.x,
                yH(43.7f),
                labHdfSay.localPosition.z
            );
        mn0.localPosition =
            new Vector3(
                mn0.localPosition.x,
                -yH(43.7f),
                mn0.localPosition.z
            );
    }

    /// <summary>
    /// Stores the mode at once so it is restored next level. Mode 11 shows the analog object and
    /// hides the ladders. Modes 12 and 13 build or re-caption the ladder panel, which mevcutsa
    /// reactivates. Mode 14 hides both.
    /// </summary>
    public virtual void gosModSet(int gm)
    {
        gosMod = gm;
        kaydet(1, gm);
        if (gosMod == 11)
        {
            gosTum.SetActive(true);
            if (mn3)
                mn3.gameObject.SetActive(false);
        }
        else
            gosTum.SetActive(false);
        if (gosMod == 12)
            gostergeleriOlustur("Elevation(m)");
        if (gosMod == 13)
            gostergeleriOlustur("Altitude(m)");
        if (gosMod == 14)
            if (mn3)
                mn3.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the replay markers in slots 29 and 30 so no score cut carries over, sets slot 9 to 1
    /// and loads scene 0. An interstitial is requested only when stt.oyunModu is 2.
    /// </summary>
    public virtual void anaMenuyeGit()
    {
        kaydet(29, 0);
        kaydet(30, 0);
        kaydet(9, 1);
        bannerGizle();
        Invoke("bannerYenileGizle", 0.5f);
        if (stt.oyunModu == 2)
            reklamGoster();
        Application.LoadLevel(0);
    }

    public virtual void sonrakiBolumeGec()
    {
        // Level 30 is the last one, so "next" there goes to the main menu.
        if (blmNo == 30)
        {
            anaMenuyeGit();
        }
        else
        {
            bannerGizle();
            Invoke("bannerYenileGizle", 0.5f);
            blmNo++;
            kaydet(10, blmNo);
            // Integer division maps levels to islands: 10 gives 1, 11 gives 2 and 21 gives 3.
            // Crossing to a new island shows the loading image first and loads scene 2 or 3.
            // Otherwise the scene index equals the island number.
            stt.adaNo = (blmNo + 9) / 10;
            if (blmNo == 11 || blmNo == 21)
                loadingEkraniOlustur();
            if (blmNo == 11)
                Application.LoadLevel(2);
            else if (blmNo == 21)
                Application.LoadLevel(3);
            else
                Application.LoadLevel(stt.adaNo);
        }
    }

    /// <summary>
    /// For game types 2 to 5, slot 30 is set to this level. If slot 29 is also non-zero, skorBul
    /// then cuts the next score by 30%.
    /// </summary>
    public virtual void yenidenOyna()
    {
        bannerGizle();
        Invoke("bannerYenileGizle", 0.5f);
        if (stt.oyunModu == 2)
            reklamGoster();
        if (stt.oyunNo > 1 && stt.oyunNo < 6)
            kaydet(30, blmNo);
        Application.LoadLevel(stt.adaNo);
    }

    /// <summary>
    /// Codes 15 and 16 return before the reset, so they stay in stt.gorNoB. Codes 1 and 2 retexture
    /// oyun3; 3 to 6 move oyun3 or oyun0 between y 0 and −300.
    /// </summary>
    public virtual void gorevlerB()
    {
        if (stt.gorNoB == 0)
            return;
        if (stt.gorNoB == 15)
            return;
        if (stt.gorNoB == 16)
            return;
        if (stt.gorNoB == 1)
            buttonRs("oyun3", 3);
        else if (stt.gorNoB == 2)
            buttonRs("oyun3", 21);
        else if (stt.gorNoB == 3)
            buttonY("oyun3", 0);
        else if (stt.gorNoB == 4)
            buttonY("oyun3", - 300);
        else if (stt.gorNoB == 5)
            buttonY("oyun0", 0);
        else if (stt.gorNoB == 6)
            buttonY("oyun0", - 300);
        stt.gorNoB = 0;
    }

    /// <summary>
    /// Toggle v (1 to 4) shows texture 24 plus slot v+2, so the four sound settings live in slots 3
    /// to 6, the same slots pauseMenusuOlustur reads.
    /// </summary>
    public virtual void sesAcKapa(int v)
    {
        ((UITexture) butSes[v - 1].GetComponentInChildren(typeof(UITexture))).mainTexture =
            bRes[oku(v + 2) + 24];
    }

    public virtual void oyunMenusuOlustur()
    {
        // mevcutsa reactivates an existing row instead of building a second one.
        if (mevcutsa(mn0))
            return;
        mn0 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuSet(mn0);
        mn0.localPosition = new Vector3(0f, - yH(43.7f), 0f);
        // Eight buttons with codes 1 to 8 and textures 0 to 7. Buttons 0 to 6 sit 117 units apart,
        // from −351 to 351.
        for (int i = 0; i < 8; i++)
        {
            butClcEkle(mn0, 100f, i + 1, i);
            obj.localPosition =
                new Vector3(
                    - 351 + i * 117,
                    0f,
                    0f
                );
            obj.name = "oyun" + i;
            // oyun0 starts 300 units down, out of view; codes 5 and 6 in gorevlerB move it.
            if (i == 0)
                obj.localPosition =
                    new Vector3(
                        obj.localPosition.x,
                        -300f,
                        obj.localPosition.z
                    );
            // The eighth button is a wide 800 × 32 bar near the top: 2000 − 349.6 = 1650.4 units
            // above the row, which itself sits at −349.6.
            if (i == 7)
            {
                obj.localPosition =
                    new Vector3(
                        0f,
                        2000f - yH(43.7f),
                        0f
                    );
                ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).width = 800;
                ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).height = 32;
                ((BoxCollider) obj.GetComponent(typeof(BoxCollider))).size =
                    new Vector3(720f, 90f, 0f);
                butGorun = obj;
            }
        }
    }

    /// <summary>
    /// Only combat types (6 and up) get weapon buttons.
    /// </summary>
    public virtual void artikilAtesMenusuOlustur()
    {
        if (stt.oyunNo < 6)
            return;
        if (mevcutsa(mn1))
            return;
        mn1 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuSet(mn1);
        float x = 504f;
        float y = 18f;
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                // ates1 is a click button with code 81, placed above the tilt buttons; it is
                // hidden in type 11.
                butClcEkle(mn1, 90f, i + 81, 8);
                obj.localPosition = new Vector3(x, y + 90f, 0f);
                if (stt.oyunNo == 11)
                    obj.gameObject.SetActive(false);
            }
            else if (i == 1)
            {
                // ates2 is the large 120-pixel hold button with code 82, on the left side. Codes
                // 85 and 86 in gorevlerA retexture it.
                butPrsEkle(mn1, 120f, i + 81, 9);
                obj.localPosition = new Vector3(- x, y, 0f);
            }
            else
            {
                // ates3 (code 83) and ates4 (code 84) are hold buttons stacked 90 apart on the
                // right. ates4 is rotated 180° to point the other way.
                butPrsEkle(mn1, 90f, i + 81, 11);
                obj.localPosition = new Vector3(x, y - (i - 2) * 90f, 0f);
                if (i == 3)
                {
                    obj.eulerAngles =
                        new Vector3(
                            obj.eulerAngles.x,
                            obj.eulerAngles.y,
                            180f
                        );
                }
            }
            obj.name = "ates" + (i + 1);
        }
        // The ammo count sits just under the left fire button.
        labMermiSay =
            Instantiate(lab[4], Vector3.zero, Quaternion.identity) as Transform;
        labSet(labMermiSay, mn1, - 505, - 60);
    }

    /// <summary>
    /// Builds the tutorial panel with a back button (code 201, rotated) and a next button (code
    /// 202), a text label and the pointer arrow. There is no mevcutsa check, so each call creates a
    /// new panel.
    /// </summary>
    public virtual void ogreticiMenusuOlustur()
    {
        mn12 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuTabaniYap(mn12, 0, 0, 0.5f, 0.5f, 11);
        for (int i = 1; i < 3; i++)
        {
            butClcEkle(mn12, 60f, 200 + i, 16);
            obj.localPosition =
                new Vector3(
                    - 180 + i * 120,
                    - 126f,
                    0f
                );
            ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).fontSize = 20;
            Transform labTr = ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).transform;
            // Raises the caption 40 units above each ogret button.
            labTr.localPosition = new Vector3(labTr.localPosition.x, 40f, labTr.localPosition.z);
            if (i == 1)
            {
                obj.eulerAngles =
                    new Vector3(
                        obj.eulerAngles.x,
                        obj.eulerAngles.y,
                        180f
                    );
            }
            obj.name = "ogret" + i;
        }
        str = "[ffffff]Let's learn about the controls before we begin![-]";
        labTest =
            Instantiate(lab[0], Vector3.zero, Quaternion.identity) as Transform;
        // labSet clears the text, so font, colour, width and text are set afterwards.
        labSet(labTest, mn12, 0, 16);
        ((UILabel) labTest.GetComponent(typeof(UILabel))).fontSize = 26;
        ((UILabel) labTest.GetComponent(typeof(UILabel))).trueTypeFont =
            Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as
                Font;
        ((UILabel) labTest.GetComponent(typeof(UILabel))).text = str;
        ((UIWidget) labTest.GetComponent(typeof(UILabel))).color = Color.white;
        ((UIWidget) labTest.GetComponent(typeof(UILabel))).width = 240;
        animasOk =
            Instantiate(animOk, Vector3.zero, Quaternion.identity) as Transform;
        // The arrow is parented to the anchor rather than the panel, so penXY moves the panel
        // without dragging the arrow.
        animasOk.parent = anaPnl;
        animasOk.localPosition = Vector3.zero;
        // Starts at y 1600, off screen; the first okSet eases it in from there.
        animasOk.localPosition =
            new Vector3(
                0f, 1600f, 0f
            );
        animasOk.localScale = Vector3.one * 0.4f;
    }

    /// <summary>
    /// On later calls only the "yukselti" caption changes. It is found by name, which works because
    /// mevcutsa has just reactivated the panel. The first call builds the whole gauge panel at
    /// depth −3.
    /// </summary>
    public virtual void gostergeleriOlustur(string sss)
    {
        if (mevcutsa(mn3))
        {
            lb = ulb("yukselti");
            lb.text = sss;
        }
        else
        {
            mn3 =
                Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
            menuSet(mn3);
            // Layout anchors: the ladders sit at x ±590 with their top at 350. gostergeGuncelle
            // overwrites xx and yy each frame.
            xx = 590f;
            yy = 350f;
            ((UIPanel) mn3.GetComponent(typeof(UIPanel))).depth = - 3;
            obj = Instantiate(lab[6], Vector3.zero, Quaternion.identity) as Transform;
            labSet(obj, mn3, (int) (- xx - 30), (int) (yy - 130));
            ((UILabel) obj.GetComponent(typeof(UILabel))).text = sss;
            Quaternion quaternion = obj.transform.rotation;
            // Setting the z component of the caption's rotation quaternion to 1 turns it about z;
            // the speed unit caption below gets the same turn.
            quaternion.z = 1f;
            obj.transform.rotation = quaternion;
            obj.name = "yukselti";
            obj = Instantiate(lab[6], Vector3.zero, Quaternion.identity) as Transform;
            labSet(obj, mn3, (int) (xx + 6), (int) (yy - 60));
            ((UILabel) obj.GetComponent(typeof(UILabel))).text = "Km/H";
            quaternion = obj.transform.rotation;
            quaternion.z = 1f;
            obj.transform.rotation = quaternion;
            labYks =
                Instantiate(lab[6], Vector3.zero, Quaternion.identity) as Transform;
            labSet(labYks, mn3, (int) (- xx), (int) yy);
            labHiz = Instantiate(lab[5], Vector3.zero, Quaternion.identity) as Transform;
            labSet(labHiz, mn3, (int) (xx - 3), (int) yy);
            // Two short strips and two tall strips frame the speed ladder (right) and the height
            // ladder (left).
            resimBoxEkle(mn3, (int) (xx + 10), (int) (yy - 183), 0.03f, 0.005f, 7);
            resimBoxEkle(mn3, (int) (- xx - 17), (int) (yy - 183), 0.05f,
                0.005f, 7);
            resimBoxEkle(mn3, (int) xx, (int) (yy - 200), 0.006f, 0.72f, 6);
            resimBoxEkle(mn3, (int) (- xx - 3), (int) (yy - 200), 0.006f,
                0.72f, 6);
            labYuk =
                Instantiate(lab[6], Vector3.zero, Quaternion.identity) as Transform;
            labSet(labYuk, mn3, (int) xx, (int) (yy - 232));
            ((UILabel) labYuk.GetComponent(typeof(UILabel))).text = "V\nV\nV\nV";
            ((UILabel) labYuk.GetComponentInChildren(typeof(UILabel))).fontSize =
                24;
            // Turned 180°, so the V marks point up for climbing; the red labAsa set keeps them
            // pointing down for descent.
            labYuk.transform.eulerAngles =
                new Vector3(
                    labYuk.transform.eulerAngles.x,
                    labYuk.transform.eulerAngles.y,
                    180f
                );
            labAsa =
                Instantiate(lab[6], Vector3.zero, Quaternion.identity) as Transform;
            labSet(labAsa, mn3, (int) xx, (int) (yy - 136));
            ((UILabel) labAsa.GetComponent(typeof(UILabel))).text = "V\nV\nV\nV";
            ((UILabel) labAsa.GetComponentInChildren(typeof(UILabel))).fontSize =
                24;
            ((UIWidget) labAsa.GetComponent(typeof(UILabel))).color = Color.red;
        }
    }

    /// <summary>
    /// Hides the play menus but not the gauges or the analog object; the banner appears 0.5 s
    /// later.
    /// </summary>
    public virtual void pauseMenusuOlustur()
    {
        Invoke("bannerGoster", 0.5f);
        stt.ekranNo = 12;
        menulerPause();
        if (!mevcutsa(mn4))
        {
            mn4 =
                Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
            menuTabaniYap(mn4, 0, 0, 1.3f, 0.72f, 8);
            // Top row: codes 71 (main menu), 72 (replay) and 73 (resume), with no click delay.
            for (int i = 0; i < 3; i++)
            {
                butClcEkle(mn4, 100f, i + 71, i + 13);
                obj.localPosition =
                    new Vector3(
                        - 225 + i * 225,
                        193.5f,
                        0
                    );
                ((ButtonClick) obj.GetComponentInChildren(typeof(ButtonClick))).gecikme = 0;
            }
            // Middle row: gauge modes 11 to 14. Mode 11 is greyed out when SistemYonet.bakMod is
            // 3.
            for (int i = 0; i < 4; i++)
            {
                butClcEkle(mn4, 70f, i + 11, i + 17);
                obj.localPosition =
                    new Vector3(
                        - 270 + i * 180,
                        30f,
                        0
                    );
                if (i == 0)
                    if (SistemYonet.bakMod == 3)
                        ((UIButton) obj.GetComponent(typeof(UIButton))).isEnabled = false;
            }
            // Bottom row: sound toggles 21 to 24. Their textures show slots 3 to 6, matching
            // sesAcKapa.
            for (int i = 0; i < 4; i++)
            {
                butClcEkle(mn4, 70f, i + 21, 24);
                obj.localPosition =
                    new Vector3(
                        - 270 + i * 180,
                        - 108f,
                        0
                    );
                ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).mainTexture =
                    bRes[24 + oku(i + 3)];
                Transform labTr = ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).transform;
                labTr.localPosition =
                    new Vector3(
                        labTr.localPosition.x,
                        -48f,
                        labTr.localPosition.z
                    );
                ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).fontSize = 24;
                if (i == 0)
                    str = "Helicopter";
                else if (i == 1)
                    str = "Weapons";
                else if (i == 2)
                    str = "Buttons";
                else if (i == 3)
                    str = "Win/Lose";
                ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).text = str;
                butSes[i] = obj;
            }
        }
    }

    /// <summary>
    /// The ad, banner and losing sound run on every call. The panel is built only once, with a
    /// title and two buttons: 71 (main menu) and 72 (replay).
    /// </summary>
    public virtual void gameOverMenusuOlustur()
    {
        reklamGoster();
        Invoke("bannerGoster", 0.5f);
        // Slot 6, the fourth sound setting, mutes this sound when it is 1 or more.
        if (oku(6) < 1)
            NGUITools.PlaySound(vakvak, 1f, 1f);
        if (mevcutsa(mn5))
            return;
        mn5 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuTabaniYap(mn5, 0, 0, 1.2f, 0.32f, 9);
        obj =
            Instantiate(lab[3], Vector3.zero, Quaternion.identity) as Transform;
        ((UILabel) obj.GetComponent(typeof(UILabel))).fontSize = 80;
        labSet(obj, mn5, 0, 10);
        ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).text =
            "[ff0000]Game Over";
        for (int i = 0; i < 2; i++)
        {
            butClcEkle(mn5, 100f, i + 71, i + 13);
            obj.localPosition =
                new Vector3(
                    140 + i * 110,
                    84f,
                    0
                );
        }
    }

    /// <summary>
    /// Builds the results panel: a title, three columns of level numbers, three columns of best
    /// scores and the current score. Then come four buttons: 91 main menu, 92 replay, 93 next and
    /// 94 submit. The columns sit at x −310, −70 and 170.
    /// </summary>
    public virtual void bolumTamamlandiMenusuOlustur()
    {
        mn6 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuTabaniYap(mn6, 0, 0, 1.32f, 1f, 8);
        xx = 240f;
        yy = 54f;
        gn = 70;
        for (int i = 1; i < 9; i++)
        {
            if (i < 2)
                obj = Instantiate(lab[3], Vector3.zero, Quaternion.identity) as Transform;
            else if (i < 5)
                obj = Instantiate(lab[1], Vector3.zero, Quaternion.identity) as Transform;
            else if (i < 8)
                obj = Instantiate(lab[2], Vector3.zero, Quaternion.identity) as Transform;
            else
                obj = Instantiate(lab[3], Vector3.zero, Quaternion.identity) as Transform;
            ((UILabel) obj.GetComponent(typeof(UILabel))).fontSize = 24;
            // labSet positions at 0,0; labKonTxt, bolumYaz and skorYaz then set the real position
            // and text.
            labSet(obj, mn6, 0, 0);
            if (i == 1)
            {
                labKonTxt(0, (int) (yy + 92),
                    "[ff0000]Level " + blmNo.ToString() + " Completed![-]\n\n\nBest Scores");
                ((UILabel) obj.GetComponent(typeof(UILabel))).fontSize = 42;
            }
            else if (i == 2)
                bolumYaz(1, (int) (- xx - gn), (int) yy, "[0000ff]Sandy Island[-]");
            else if (i == 3)
                bolumYaz(11, - gn, (int) yy, "[0000ff]Hurricane Island[-]");
            else if (i == 4)
                bolumYaz(21, (int) (xx - gn), (int) yy, "[0000ff]Caretta Island[-]");
            else if (i == 5)
                skorYaz(201, (int) (- xx - gn), yy);
            else if (i == 6)
                skorYaz(211, - gn, yy);
            else if (i == 7)
                skorYaz(221, (int) (xx - gn), yy);
            else if (i == 8)
            {
                // Slots 23 and 24 hold the last finished level and its score. They are read here,
                // before oynananiKaydet overwrites them, so a replay shows the previous score.
                // "### ###" puts a space before the last three digits: 1234567 becomes "1234 567".
                if (oku(23) == blmNo)
                    str = "[007000]Score   : " + skor.ToString("### ###") + "\nPrevious: " +
                          oku(24).ToString("### ###");
                else
                    str = "[007000]Score   : " + skor.ToString("### ###");
                labKonTxt(0, (int) (yy + 90), str);
            }
        }
        oynananiKaydet();
        for (int i = 0; i < 4; i++)
        {
            int a = i + 13;
            if (i == 2)
                a = 16;
            else if (i == 3)
                a = 26;
            butClcEkle(mn6, 100f, i + 91, a);
            obj.localPosition = new Vector3(- 270 + 180 * i, 276f, 0);
            // obj is the next-level button at this point, so adaGecisleriDenetle can disable it.
            if (i == 2)
                adaGecisleriDenetle();
        }
    }

    /// <summary>
    /// The next button is disabled on level 30. It is also disabled on an island's last level (10
    /// or 20) when the island total in slot 61 or 62 is below the threshold in slot 51 or 52, and
    /// slot 11 is then pinned to that level. Once a total reaches its threshold, slot 11 is raised
    /// to the next island's first level.
    /// </summary>
    public virtual void adaGecisleriDenetle()
    {
        str = "a";
        if (blmNo == 30)
            str = "k";
        if (blmNo == 10 && oku(61) < oku(51))
        {
            str = "k";
            kaydet(11, 10);
        }
        if (blmNo == 20 && oku(62) < oku(52))
        {
            str = "k";
            kaydet(11, 20);
        }
        if (str == "k")
            ((UIButton) obj.GetComponent(typeof(UIButton))).isEnabled = false;

        if (blmNo < 11 && oku(11) < 11 && oku(61) >= oku(51))
            kaydet(11, 11);
        else if (blmNo < 21 && oku(11) < 21 && oku(62) >= oku(52))
            kaydet(11, 21);
    }

    /// <summary>
    /// Lists the ten level numbers starting at b, two digits each, with the current level in green.
    /// Example: b 11 lists 11 to 20. The list ends with a "Tot:" row for the totals column beside
    /// it.
    /// </summary>
    public virtual void bolumYaz(int b, int x, int y, string s)
    {
        str = s + '\n';
        for (int i = b; i < b + 10; i++)
            if (i == blmNo)
                str = str + "[007000] " + i.ToString("00") + ":[-]\n";
            else
                str = str + " " + i.ToString("00") + ":\n";
        str = str + "[0000ff]Tot:";
        labKonTxt(x, y, str);
    }

    /// <summary>
    /// Shows the best scores in slots b to b+9 (200 plus the level number) and "---" for levels not
    /// yet scored. The row for the current level is green. The sum of the positive entries is shown
    /// last and stored as the island total in slot 61, 62 or 63.
    /// </summary>
    public virtual void skorYaz(int b, int x, float y)
    {
        str = "   \n";
        for (int i = b; i < b + 10; i++)
            if (oku(i) > 0)
                if (i - 200 == blmNo)
                    str = str + "[007000]" + oku(i).ToString("### ###") + "[-]\n";
                else
                    str = str + oku(i).ToString("### ###") + '\n';
            else
                str = str + "---\n";
        int o = 0;
        for (int i = b; i < b + 10; i++)
            if (oku(i) > 0)
                o = o + oku(i);
        str = str + "[0000ff]" + o.ToString("### ###");
        labKonTxt(x + 132, (int) y, str);
        if (b == 201)
            kaydet(61, o);
        if (b == 211)
            kaydet(62, o);
        if (b == 221)
            kaydet(63, o);
    }

    /// <summary>
    /// Acts on obj, so it must be called right after the label it belongs to is created.
    /// </summary>
    public virtual void labKonTxt(int x, int y, string s)
    {
        ((UILabel) obj.GetComponentInChildren(typeof(UILabel))).text = s;
        obj.localPosition = new Vector3(x, y, 0f);
    }

    /// <summary>
    /// Screen 13 makes Update call haritaGuncelle. The briefing is hidden first, since both panels
    /// share the same area.
    /// </summary>
    public virtual void haritaMenusuOlustur()
    {
        if (mn8)
            mn8.gameObject.SetActive(false);
        stt.ekranNo = 13;
        if (mevcutsa(mn7))
            return;
        mn7 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuTabaniYap(mn7, 0, 0, 1.2f, 1.07f, 8);
        // Island picture hRes[adaNo]; then the two markers (textures 4 and 5), kept in heliSmg and
        // hblgSmg.
        resimBoxEkle(mn7, - 44, 1, 1f,
            1f, stt.adaNo);
        resimBoxEkle(mn7, 0, 0, 0.06f, 0.06f, 4);
        heliSmg = obj;
        resimBoxEkle(mn7, 0, 0, 0.06f, 0.06f, 5);
        hblgSmg = obj;
        // Buttons 61 (open briefing) and 62 (close), stacked on the right.
        for (int i = 0; i < 2; i++)
        {
            butClcEkle(mn7, 70, i + 61, i + 22);
            obj.localPosition =
                new Vector3(
                    282f,
                    - 150 - i * 90,
                    0
                );
            obj.name = "hrtBut" + (i + 1);
        }
    }

    /// <summary>
    /// Closing the map sets screen 11, which is then replaced by 14. The panel has to be active
    /// while gorevYukle finds its labels by name, so it is activated first. a then decides whether
    /// it stays visible.
    /// </summary>
    public virtual void gorevTalimatiOlustur(bool a)
    {
        hrtMnkapat();
        stt.ekranNo = 14;
        if (!mevcutsa(mn8))
            mn8Olustur();
        gorevYukle();
        mn8.gameObject.SetActive(a);
    }

    public virtual void mn8Olustur()
    {
        mn8 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuTabaniYap(mn8, 0, 0, 1.2f, 1.07f, 8);
        // Buttons 63 (open map) and 64 (close); the second one uses texture 23.
        for (int i = 0; i < 2; i++)
        {
            butClcEkle(mn8, 70, i + 63, i + 2);
            obj.localPosition =
                new Vector3(
                    282f,
                    - 150 - i * 90,
                    0
                );
            if (i == 1)
                ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).mainTexture =
                    bRes[23];
            obj.name = "grvBut" + (i + 1);
        }
        int x = - 300;
        // Five labels, gorLab1 to gorLab5: 1 header, 2 failure warning near the bottom, 3 field
        // names, 4 field values 240 units to the right, 5 the 600-wide mission text.
        for (int i = 1; i < 6; i++)
        {
            if (i == 1)
                obj = Instantiate(lab[7], Vector3.zero, Quaternion.identity) as Transform;
            else if (i < 3)
                obj = Instantiate(lab[i - 1], Vector3.zero, Quaternion.identity) as Transform;
            else
                obj = Instantiate(lab[1], Vector3.zero, Quaternion.identity) as Transform;
            obj.parent = mn8;
            if (i == 1)
            {
                obj.localPosition = new Vector3(0f, 244f, 0f);
                ((UILabel) obj.GetComponent(typeof(UILabel))).fontSize = 26;
            }
            if (i == 3)
                obj.localPosition = new Vector3(x, 200f, 0);
            if (i == 4)
                obj.localPosition =
                    new Vector3(
                        x + 240,
                        200f,
                        0
                    );
            if (i == 5)
            {
                obj.localPosition = new Vector3(x, 40f, 0);
                ((UIWidget) obj.GetComponent(typeof(UILabel))).width = 600;
            }
            if (i == 2)
                obj.localPosition = new Vector3(x, - 254f, 0f);
            obj.localScale = Vector3.one;
            obj.name = "gorLab" + i;
        }
    }

    /// <summary>
    /// Fills the briefing. Each branch writes the field values (gorLab4) and the details (gorLab5);
    /// oyunNoBul only produces types 1, 2, 3, 5, 11 and 12.
    /// </summary>
    public virtual void gorevYukle()
    {
        str = "[0000ff]SOUTH ISLANDS MILITARY HEADQUARTERS\n" +
              "- OPERATION ORDER -";
        labYukle(1);
        str =
            "ORDER NO\nORDER DATE\nMISSION TYPE\nMISSION COORDINATES\nHELICOPTER TYPE\nWEAPONS AVAILABLE";
        labYukle(3);
        if (stt.oyunNo == 1)
            gemidenUsseGit();
        else if (stt.oyunNo == 2)
            kesifKontrol();
        else if (stt.oyunNo == 3)
            erzakDagit();
        else if (stt.oyunNo == 5)
            yaraliGetir();
        else if (stt.oyunNo == 11)
            teroristYakin();
        else if (stt.oyunNo == 12)
            teroristAvi();
        // Slot 150+blmNo counts losses and is reset to 0 when the level is finished. The warning
        // appears from a stored 2 on: a stored 3 reads "failed 2 times".
        int i = oku(blmNo + 150) - 1;
        if (i > 0)
        {
            str = "Warning: You failed the mission [ff0000]" + i + "[-] times before";
            labYukle(2);
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so the briefing panel must be active when this
    /// runs.
    /// </summary>
    public virtual void labYukle(int la)
    {
        lb = ulb("gorLab" + la);
        lb.text = str;
    }

    public virtual void gemidenUsseGit()
    {
        gorevA("Heading to the Base", "None");
        labYukle(4);
        string s = "Sandy Island";
        if (stt.adaNo == 2)
            s = "Hurricane Island";
        if (stt.adaNo == 3)
            s = "Caretta Island";
        str = "MISSION DETAILS:" + "\nYour helicopter has been sent to " + s +
              " on a ship to support the military forces in the island. " +
              "Your first task is to fly the helicopter from the ship to the military base." + gorevZ();
        labYukle(5);
    }

    public virtual void kesifKontrol()
    {
        gorevA("Border Surveillance", "None");
        labYukle(4);
        str = "MISSION DETAILS:" +
              "\nDetecting and preventing any unauthorized intrusions is crucial for the island's security. " +
              "For this reason, you are going to check [ff0000]" + (oku(27) - 1) +
              "[-] points around the island's coast and" +
              " come back to the base. Red circles on the map will guide you." + gorevZ();
        labYukle(5);
    }

    public virtual void erzakDagit()
    {
        gorevA("Supply Delivery", "None");
        labYukle(4);
        str = "MISSION DETAILS:" + "\nYou are going to deliver food and weapons to " +
              "[ff0000]5[-] stations located in different parts of the island. After the delivery, " +
              "you need to come back to the base." + gorevZ();
        labYukle(5);
    }

    public virtual void yaraliGetir()
    {
        gorevA("Rescue", "None");
        labYukle(4);
        str = "MISSION DETAILS:" +
              "\nIt is reported that a soldier has been badly-injured by a terrorist attack. You need to " +
              "take him from the place of incident to the ship as quickly as possible." + gorevZ();
        labYukle(5);
    }

    public virtual void teroristYakin()
    {
        gorevA("Terrorist Extermination", "Machine Gun");
        labYukle(4);
        str = "MISSION DETAILS:" + "\nA group of [ff0000]" + oku(27) +
              "[-] terrorists who are prepared for sabotage " +
              " has been detected. You must find and destroy the group as soon as possible. They have " +
              "low-impact weapons, so you can shoot them from a close distance." + gorevZ();
        labYukle(5);
    }

    public virtual void teroristAvi()
    {
        gorevA("Terrorist Extermination", "Machine Gun & Rocket");
        labYukle(4);
        str = "MISSION DETAILS:" + "\nA group of [ff0000]" + oku(27) +
              "[-] terrorists who are prepared for sabotage " +
              " has been detected. Their weapons have a range of [ff0000]" + oku(28) + "[-] meters." +
              " You must find and destroy the group as soon as possible." + gorevZ();
        labYukle(5);
    }

    public virtual string gorevZ()
    {
        return "\n\nGood Luck!";
    }

    /// <summary>
    /// One value per field name in gorLab3: order number from slot 20, current UTC time, mission
    /// type, coordinates, "T 129" and weapons. Example: island 1 with hedefPos.x 1234.4 gives "E:
    /// 41 12 34"; "00 00" rounds and spaces the digits.
    /// </summary>
    public virtual void gorevA(string s1, string s2)
    {
        str = ": " + oku(20) + "\n: " + DateTime.UtcNow.ToString("dd.MMMM.yyyy  HH:mm") + "\n: " + s1 +
              "\n: E: 4" + stt.adaNo + " " + stt.hedefPos.x.ToString("00 00") + "  S: 1" +
              (6 + stt.adaNo) + " " + stt.hedefPos.z.ToString("00 00") + "\n: T 129 \n: " + s2;
    }

    /// <summary>
    /// z is whole seconds since stt.startTime and t is slot 21. In type 2, t / z is integer
    /// division done before the halving: t 600 and z 45 give 13, then 6.
    /// </summary>
    public virtual void skorBul()
    {
        int z = (int) (Time.realtimeSinceStartup - stt.startTime);
        int t = oku(21);
        if (stt.oyunNo == 2)
        {
            skor = (int) (t / z * 0.5f);
        }
        else if (stt.oyunNo < 6)
        {
            skor = t / z;
        }
        else
        {
            // Efficiency from ammo use, counted as rockets below 18 and bullets below 800, capped
            // at 1. Example: slot 27 = 10, 4 rockets and 200 bullets used: 10 / (2 + 20) ≈ 0.45.
            float mp = oku(27) / (0.5f * (18 - stt.roketSayisi) + 0.1f * (800 - stt.mermiSayisi));
            if (!(mp <= 1f))
                mp = 1f;
            // Time measured against the value in slot 22. A difference of 0 or less falls back to
            // the raw elapsed time, so the division on the next line never divides by 0.
            gn = z - oku(22);
            if (gn <= 0)
                gn = z;
            // Example: slot 27 = 10, slot 28 = 300, efficiency 0.45, gn 150: 10 × 300 × 0.45 / 450
            // = 3. When slot 22 and t are positive, 20% of the score is replaced by t / slot 22,
            // computed in integer division.
            skor = (int) (oku(27) * oku(28) * mp / (3 * gn));
            if (oku(22) > 0)
                if (t > 0)
                    skor = (int) (skor * 0.8f + 0.2f * (t / oku(22)));
        }
        // Health factor: stt.canDegeri 100 gives about 3.7 and 0 gives 0.7. Then a level
        // multiplier of 180, 190 or 210 per island.
        skor = (int) (skor * (stt.canDegeri / 33.3f + 0.7f));
        if (blmNo < 11)
            gn = 180;
        else if (blmNo < 21)
            gn = 190;
        else if (blmNo < 31)
            gn = 210;
        skor *= gn;
        // Soft cap at 11% of slot 50+adaNo: only the square root of the excess counts, times 4.
        // Example: cap 1000 and score 1900 give 1000 + 4 × 30 = 1120.
        t = (int) (oku(50 + stt.adaNo) * 0.11f);
        if (skor > t)
            skor = (int) (t + Mathf.Pow(skor - t, 0.5f) * 4);
        // A score still above 1.3 times the cap becomes a random value between 1.2 and 1.3 times
        // the cap, rounded down to a multiple of 10.
        if (!(skor <= t * 1.3f))
        {
            skor = (int) (UnityEngine.Random.Range(t * 1.2f, t * 1.3f) / 10);
            skor *= 10;
        }
        // Replay cut: 30% off when slot 29 is set and slot 30 names this level. The markers are
        // cleared afterwards, so the cut applies once.
        if (oku(29) != 0)
            if (oku(30) == blmNo)
                skor = (int) (skor * 0.7f);
        // Only a new best is written to slot 200+blmNo.
        if (skor > oku(200 + blmNo))
            kaydet(200 + blmNo, skor);
        kaydet(29, 0);
        kaydet(30, 0);
    }

    public virtual void oynananiKaydet()
    {
        // bolumTamamlandiMenusuOlustur reads these two slots before calling this.
        kaydet(23, blmNo);
        kaydet(24, skor);
    }

    /// <summary>
    /// Both tests for a menu and re-shows it. The Unity bool conversion treats a destroyed object
    /// as missing, so the builder runs again.
    /// </summary>
    public virtual bool mevcutsa(Transform mn)
    {
        bool mevcut;
        if (mn)
        {
            mn.gameObject.SetActive(true);
            mevcut = true;
        }
        else
            mevcut = false;
        return mevcut;
    }

    public virtual void loadingEkraniOlustur()
    {
        // Hides the results panel, which must exist. A full-screen image is sized by aspect ratio:
        // on a 1280 × 800 screen the width scale is 1.44 × 1.6 = 2.304.
        mn6.gameObject.SetActive(false);
        resimBoxEkle(anaPnl, 0, 0, 1.44f * Screen.width / Screen.height, 1.44f,
            0);
    }

    public virtual void gameOver()
    {
        // stt.durum above 7 (8 finished, 9 lost) means the level already ended. bolumKaybedildi
        // sets 9, so repeated codes are ignored.
        if (stt.durum > 7)
            return;
        bolumKaybedildi();
        gameOverMenusuOlustur();
    }

    /// <summary>
    /// The loss is recorded at once and the game-over panel follows 3 seconds later.
    /// </summary>
    public virtual void gameOverOnisler()
    {
        if (stt.durum > 7)
            return;
        bolumKaybedildi();
        Invoke("gameOverMenusuOlustur", 3f);
    }

    public virtual void bolumTamamlandi()
    {
        // The ad, banner and sound come before the durum check, so they run even when the level
        // has already ended.
        reklamGoster();
        Invoke("bannerGoster", 0.5f);
        if (oku(6) < 1)
            NGUITools.PlaySound(ac, 0.7f, 1f);
        // Read before skorBul can write a new best. A 0 means the island's last level has never
        // been scored.
        int es = oku(200 + 10 * stt.adaNo);
        if (stt.durum > 7)
            return;
        skorBul();
        // The first clear of an island's last level logs the island total plus this score, rounded
        // down to 500: slot total 12340 plus 2100 gives 14000.
        if (blmNo == 10 * stt.adaNo && es == 0)
        {
            analitikMesaji("Ada: " + stt.adaNo + " - Puan: " +
                           500 * ((oku(60 + stt.adaNo) + skor) / 500));
        }
        // Slot 11 moves up only when this level was the furthest reached, so replaying old levels
        // unlocks nothing.
        if (oku(11) == blmNo)
            kaydet(11, oku(11) + 1);
        // Failure count reset, so the briefing warning disappears.
        kaydet(150 + blmNo, 0);
        stt.durum = 8;
        menulerPasif();
        bolumTamamlandiMenusuOlustur();
        // Type 3 levels switch slot 30+adaNo between 2 and 1 on each completion; any other stored
        // value becomes 2.
        if (stt.oyunNo == 3)
            if (oku(30 + stt.adaNo) == 2)
                kaydet(30 + stt.adaNo, 1);
            else
                kaydet(30 + stt.adaNo, 2);
    }

    /// <summary>
    /// Screen 11 stops map updates and makes Back open pause again.
    /// </summary>
    public virtual void hrtMnkapat()
    {
        if (mn7)
            mn7.gameObject.SetActive(false);
        stt.ekranNo = 11;
    }

    public virtual void grvMnkapat()
    {
        if (mn8)
            mn8.gameObject.SetActive(false);
        stt.ekranNo = 11;
    }

    /// <summary>
    /// Hides the banner, switches to play mode and screen 11, and shows the play menus again. The
    /// gauges and the analog object were never hidden by menulerPause, so they are not touched
    /// here.
    /// </summary>
    public virtual void oyunaGeriDon()
    {
        bannerGizle();
        Invoke("bannerYenileGizle", 0.5f);
        stt.oyunModu = 1;
        stt.ekranNo = 11;
        if (mn0)
            mn0.gameObject.SetActive(true);
        if (mn1)
            mn1.gameObject.SetActive(true);
        if (mn2)
            mn2.gameObject.SetActive(true);
        if (mn4)
            mn4.gameObject.SetActive(false);
    }

    /// <summary>
    /// Setting stt.durum to 9 first makes later gameOver calls return early.
    /// </summary>
    public virtual void bolumKaybedildi()
    {
        stt.durum = 9;
        gameOverSayisiniBirArtir();
        menulerPasif();
    }

    public virtual void gameOverSayisiniBirArtir()
    {
        // Adds one to the loss counter for this level.
        kaydet(blmNo + 150, oku(blmNo + 150) + 1);
        // For types 2 to 5 with some targets already cleared, the remaining count and the level
        // are kept, so replaying this level earns the 30% cut.
        if (stt.toplamHedef > stt.canliHedef && stt.oyunNo > 1 &&
            stt.oyunNo < 6)
        {
            kaydet(29, stt.canliHedef);
            kaydet(30, blmNo);
        }
    }

    /// <summary>
    /// Hides every panel and the analog gauge object, for end-of-level screens.
    /// </summary>
    public virtual void menulerPasif()
    {
        if (mn0)
            mn0.gameObject.SetActive(false);
        if (mn1)
            mn1.gameObject.SetActive(false);
        if (mn2)
            mn2.gameObject.SetActive(false);
        if (mn3)
            mn3.gameObject.SetActive(false);
        if (mn4)
            mn4.gameObject.SetActive(false);
        if (mn5)
            mn5.gameObject.SetActive(false);
        if (mn6)
            mn6.gameObject.SetActive(false);
        if (mn7)
            mn7.gameObject.SetActive(false);
        if (mn8)
            mn8.gameObject.SetActive(false);
        gosTum.SetActive(false);
    }

    /// <summary>
    /// Like menulerPasif, but leaves the gauges and the analog object showing under the pause menu.
    /// </summary>
    public virtual void menulerPause()
    {
        if (mn0)
            mn0.gameObject.SetActive(false);
        if (mn1)
            mn1.gameObject.SetActive(false);
        if (mn2)
            mn2.gameObject.SetActive(false);
        if (mn4)
            mn4.gameObject.SetActive(false);
        if (mn5)
            mn5.gameObject.SetActive(false);
        if (mn6)
            mn6.gameObject.SetActive(false);
        if (mn7)
            mn7.gameObject.SetActive(false);
        if (mn8)
            mn8.gameObject.SetActive(false);
    }

    /// <summary>
    /// Parents a panel to the anchor and adds a background picture hRes[r], placed at x,y and
    /// scaled w,h.
    /// </summary>
    public virtual void menuTabaniYap(Transform mn, int x, int y, float w, float h,
        int r)
    {
        menuSet(mn);
        resimBoxEkle(mn, x, y, w, h, r);
    }

    public virtual void menuSet(Transform mn)
    {
        mn.parent = anaPnl;
        mn.localPosition = Vector3.zero;
        mn.localScale = Vector3.one;
    }

    /// <summary>
    /// Parents and places a label and clears its text; callers set the text afterwards.
    /// </summary>
    public virtual void labSet(Transform lbb, Transform mn, int x, int y)
    {
        lbb.parent = mn;
        lbb.localPosition = Vector3.zero;
        lbb.localScale = Vector3.one;
        lbb.localPosition = new Vector3(x, y, 0f);
        ((UILabel) lbb.GetComponentInChildren(typeof(UILabel))).text =
            string.Empty;
    }

    /// <summary>
    /// Creates a sprite under mn with scale sx, sy and leaves it in obj.
    /// </summary>
    public virtual void spriteEkle(Transform mn, float sx, float sy)
    {
        obj =
            Instantiate(sprite, Vector3.zero, Quaternion.identity) as Transform;
        obj.parent = mn;
        obj.localPosition = Vector3.zero;
        obj.localScale = new Vector3(sx, obj.localScale.y, obj.localScale.z);
        obj.localScale = new Vector3(obj.localScale.x, sy, obj.localScale.z);
    }

    /// <summary>
    /// Adds an image hRes[r] under mn at x,y, scaled w,h with z scale 0, and leaves it in obj.
    /// </summary>
    public virtual void resimBoxEkle(Transform mn, int x, int y, float w, float h,
        int r)
    {
        obj = Instantiate(txtN, Vector3.zero, Quaternion.identity) as Transform;
        obj.parent = mn;
        obj.localPosition = new Vector3(x, y, 0f);
        obj.localScale = new Vector3(w, h, 0f);
        ((UITexture) obj.GetComponent(typeof(UITexture))).mainTexture = hRes[r];
    }

    /// <summary>
    /// Hold-type button: a ButtonPress component gets code g. Picture and collider are b × b, and
    /// the texture is bRes[r].
    /// </summary>
    public virtual void butPrsEkle(Transform prn, float b, int g, int r)
    {
        obj = Instantiate(butPrs, Vector3.zero, Quaternion.identity) as Transform;
        obj.parent = prn;
        obj.localScale = Vector3.one;
        ((UIWidget) obj.GetComponentInChildren(typeof(UITexture))).width = (int) b;
        ((UIWidget) obj.GetComponentInChildren(typeof(UITexture))).height = (int) b;
        ((BoxCollider) obj.GetComponent(typeof(BoxCollider))).size = new Vector3(b, b, 0f);
        ((ButtonPress) obj.GetComponent(typeof(ButtonPress))).grvNo = g;
        ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[r];
    }

    /// <summary>
    /// Click-type button: like butPrsEkle, but a ButtonClick component gets code g.
    /// </summary>
    public virtual void butClcEkle(Transform prn, float b, int g, int r)
    {
        obj =
            Instantiate(butClc, Vector3.zero, Quaternion.identity) as Transform;
        obj.parent = prn;
        obj.localScale = Vector3.one;
        ((UIWidget) obj.GetComponentInChildren(typeof(UITexture))).width = (int) b;
        ((UIWidget) obj.GetComponentInChildren(typeof(UITexture))).height = (int) b;
        ((BoxCollider) obj.GetComponent(typeof(BoxCollider))).size =
            new Vector3(b, b, 0f);
        ((ButtonClick) obj.GetComponent(typeof(ButtonClick))).grvNo = g;
        ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).mainTexture =
            bRes[r];
    }

    /// <summary>
    /// Same as butClcEkle but with separate width and height.
    /// </summary>
    public virtual void butClcEkleWH(Transform prn, float w, float h, int g, int r)
    {
        obj =
            Instantiate(butClc, Vector3.zero, Quaternion.identity) as Transform;
        obj.parent = prn;
        obj.localScale = Vector3.one;
        ((UIWidget) obj.GetComponentInChildren(typeof(UITexture))).width = (int) w;
        ((UIWidget) obj.GetComponentInChildren(typeof(UITexture))).height = (int) h;
        ((BoxCollider) obj.GetComponent(typeof(BoxCollider))).size =
            new Vector3(w, h, 0f);
        ((ButtonClick) obj.GetComponent(typeof(ButtonClick))).grvNo = g;
        ((UITexture) obj.GetComponentInChildren(typeof(UITexture))).mainTexture =
            bRes[r];
    }

    public virtual void buttonTx(string n, string t)
    {
        bt = ubt(n);
        ((UILabel) bt.GetComponentInChildren(typeof(UILabel))).text = t;
    }

    public virtual void buttonRs(string n, int r)
    {
        bt = ubt(n);
        ((UITexture) bt.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[r];
    }

    public virtual void buttonY(string n, int y)
    {
        bt = ubt(n);
        bt.transform.localPosition =
            new Vector3(
                bt.transform.localPosition.x,
                y,
                bt.transform.localPosition.z
            );
    }

    public virtual void buttonAc(string n, bool a)
    {
        bt = ubt(n);
        ((UIButton) bt.GetComponent(typeof(UIButton))).isEnabled = a;
    }

    /// <summary>
    /// The button is found by name. The object must be active and the name unique, since Find
    /// returns only one match.
    /// </summary>
    public virtual UIButton ubt(string s)
    {
        return (UIButton) GameObject.Find(s).GetComponent(typeof(UIButton));
    }

    public virtual UILabel ulb(string s)
    {
        return (UILabel) GameObject.Find(s).GetComponent(typeof(UILabel));
    }

    /// <summary>
    /// Each write calls Save, so progress is stored at once.
    /// </summary>
    public virtual void kaydet(int n, int z)
    {
        PlayerPrefs.SetInt("Kyt" + n, z);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Missing keys read as 0. The many "&lt; 1" tests treat this as "not yet set" on a first run.
    /// </summary>
    public virtual int oku(int n)
    {
        return PlayerPrefs.GetInt("Kyt" + n);
    }
}
