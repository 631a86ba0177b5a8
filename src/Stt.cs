/*
 * Global game state held in static fields and shared by the scripts: task numbers, mode and game
 * numbers, health in canDegeri, helicopter position and speed, target counts, and the last hit
 * point and its code. The class runs no code; components read and write the fields directly, so
 * values outlive frames and scene loads until some code resets them.
 */
using UnityEngine;

public class stt : MonoBehaviour
{
    [System.NonSerialized]
    public static string m = string.Empty;
    public static int reklamSay;
    [System.NonSerialized]
    public static RaycastHit hit;
    public static RaycastHit yukseklikHit;
    public static float zorluk = 1;
    /// <summary>
    /// Values written by shown scripts are grvNo from buttons, 177 on a trigger hit, 178 on a low
    /// collision and 179 when canDegeri goes below zero.
    /// </summary>
    public static int gorNoA;
    public static int gorNoB;
    public static int ekranNo;
    public static int startTime;
    public static int adaNo;
    public static int oyunModu;
    public static int oyunNo;
    public static int ogrMod;
    public static int roketSayisi;
    public static int mermiSayisi;
    public static int slhMod;
    public static float canDegeri;
    /// <summary>
    /// Above 1, zGostergeler takes ucusYuksekligi instead of ghd as the height.
    /// </summary>
    public static int otoMod = 1;
    public static int durum;
    public static int gazB;
    public static int igrB;
    public static int yatB;
    public static int donB;
    public static float ghd;
    public static float ucusYuksekligi;
    public static Vector3 hPosA;
    public static Vector3 hedefPos;
    public static float hedefAci;
    public static Vector3 heliPos;
    public static object heliRgh;
    public static Vector3 heliFwd;
    public static float heliRot, heliHiz, dikHiz;
    public static int atesMenzili;
    public static int toplamHedef;
    public static int canliHedef;
    public static int atesHatti;
    public static Vector3 merCrpNok;
    public static bool mermiCarpti;
    public static int etkiCapi;
    /// <summary>
    /// Any terrorist within etkiCapi × zorluk of this point dies on its next update.
    /// </summary>
    public static Vector3 carpmaNok;
    /// <summary>
    /// Set to 51 or 52 by particle hits (51 in game 11) and to 53 by rockets.
    /// </summary>
    public static int carpBil;
    public static int hedefMesafesi;
    public static bool bSes;
    public static bool anaPerAktif = true;
    public static bool kuyPerAktif = true;
}
