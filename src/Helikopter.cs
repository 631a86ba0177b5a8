/*
 * Simulates a helicopter by turning per-frame control inputs into rotor speed, attitude targets
 * and physics forces. Update reads altitude and speeds into shared stt fields, then, unless durum
 * is above 8, runs a fixed chain: start/stop toggling, drag, state classification, spool-up,
 * audio, altitude hold, descent, throttle, pitch, roll, yaw and random wobble, and finally clears
 * the four inputs. FixedUpdate uses what that chain produced (anaPerHizi, ileriGeri, ikiYana,
 * alcal, kuyPerHiziUyg) to push the Rigidbody and slerp its rotation. anaPerHizi and guc are
 * static, so every instance shares them. When durum is 9 the rotor winds down and, above 5 units
 * of ground clearance, heliDusmesi makes the craft tumble.
 */
using System;
using UnityEngine;

[Serializable]
public class Helikopter
	: MonoBehaviour
{
	/// <summary>
	/// Layer mask for the downward altitude raycast in ucusBazDegerleri.
	/// </summary>
	public LayerMask terLayer;

	/// <summary>
	/// Overwritten every frame by ucusBazDegerleri from the Rigidbody mass, so 23000 only holds
	/// until the first Update.
	/// </summary>
	private float anaPerKuvMax = 23000f;

	[NonSerialized]
	public static float anaPerHizi;

	private float anaPerDonus;

	private float kuyPerKuvMax = 15000f;

	private float kuyPerHiziMax = 4500f;

	/// <summary>
	/// Set in Update so that tail torque cancels main torque and leaves only the dondur yaw input
	/// (see FixedUpdate).
	/// </summary>
	private float kuyPerHiziUyg;

	private float kuyPerDonus;

	private float dondur;

	private float ileriGeri;

	private float ikiYana;

	private float ikiYanaB;

	private float ikiYanaA;

	private float gazileaci;

	private float onivme;

	private float ivme1;

	private float salin0;

	private float salin1;

	private float salin2;

	private float aciUp;

	private float aciFrw;

	private float yanSalinimTut;

	/// <summary>
	/// 0 means no roll recovery is in progress; 1 and 2 mean a swing back from a bank below or
	/// above 180 degrees.
	/// </summary>
	private int yatModu;

	private float yanalHiz;

	private float surtunme = 0.05f;

	private float topYuk;

	private float yukKuvOrani;

	[NonSerialized]
	public static float guc;

	private float yuk;

	private int rndSure;

	private int rndAlan;

	private Transform anaPer;

	private Transform kuyPer;

	private Transform heli;

	private string str = string.Empty;

	/// <summary>
	/// Scratch value that several methods reuse; it holds nothing between them.
	/// </summary>
	private float dd;

	/// <summary>
	/// Descent factor between 0 and 1; FixedUpdate subtracts alcal * 0.6 * anaPerKuvMax from the
	/// vertical force.
	/// </summary>
	private float alcal;

	public virtual void Start()
	{
		str = "HeliAtak";
		if (GameObject.Find(str))
		{
			heli = GameObject.Find(str).transform;
		}
		str = "AnaPervane";
		if (GameObject.Find(str))
		{
			anaPer = GameObject.Find(str).transform;
		}
		str = "KuyrukPervanesi";
		if (GameObject.Find(str))
		{
			kuyPer = GameObject.Find(str).transform;
		}
		stt.anaPerAktif = true;
		stt.kuyPerAktif = true;
		stt.heliPos = heli.position;
		// Preset 3 gives a mass of 5000 + yuk and sets guc to 2720.
		heliSec(3);
		heli.GetComponent<Rigidbody>().angularDrag = 1f;
		heli.GetComponent<Rigidbody>().drag = 0.1f;
		stt.durum = 0;
		stt.ghd = 0f;
		Helikopter.anaPerHizi = 0f;
		heli.GetComponent<Rigidbody>().isKinematic = false;
		((AudioSource)heli.GetComponent(typeof(AudioSource))).volume = 0f;
		anaPer.Rotate(new Vector3(0f, 45f, 0f));
	}

	public virtual void FixedUpdate()
	{
		Vector3 tork = Vector3.up * anaPerKuvMax * Helikopter.anaPerHizi;
		// Horizontal nose direction times its dot product with the rotor axis: pitching the nose
		// down tilts up forward and gives forward push, pitching it up gives a backward push, and
		// level flight gives none.
		Vector3 ileriItki = new Vector3(heli.transform.forward.x, 0f, heli.transform.forward.z) * Vector3.Dot(heli.transform.up, new Vector3(heli.transform.forward.x, 0f, heli.transform.forward.z)) * anaPerKuvMax * Helikopter.anaPerHizi;
		heli.GetComponent<Rigidbody>().AddForce(heli.transform.up * anaPerKuvMax * Helikopter.anaPerHizi - Vector3.up * alcal * anaPerKuvMax * 0.6f + ileriItki * 0.76f);
		// Eases toward pitch ileriGeri and roll ikiYana at a rate proportional to rotor speed, so
		// a stopped rotor applies no attitude correction.
		heli.rotation = Quaternion.Slerp(heli.rotation, Quaternion.Euler(ileriGeri, heli.rotation.eulerAngles.y, ikiYana), Helikopter.anaPerHizi * 0.06f);
		// Net torque is -kuyPerKuvMax * dondur about the local up axis, e.g. dondur 0.6 gives
		// -9000.
		tork -= Vector3.up * kuyPerKuvMax * kuyPerHiziUyg;
		heli.GetComponent<Rigidbody>().AddRelativeTorque(tork);
	}

	public virtual void Update()
	{
		// Wind-down: rotor speed loses 2% per frame and snaps to 0 below 0.002, and velocity loses
		// 4% per frame.
		if (stt.durum == 9)
		{
			heli.GetComponent<Rigidbody>().drag = 0.1f;
			heli.GetComponent<Rigidbody>().angularDrag = 0.1f;
			Helikopter.anaPerHizi *= 0.98f;
			if (!(Helikopter.anaPerHizi >= 0.002f))
			{
				Helikopter.anaPerHizi = 0f;
			}
			((AudioSource)heli.GetComponent(typeof(AudioSource))).pitch = Helikopter.anaPerHizi;
			((AudioSource)heli.GetComponent(typeof(AudioSource))).volume = Helikopter.anaPerHizi * 0.35f;
			heli.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity * 0.96f;
			if (!(stt.ghd <= 5f))
			{
				heliDusmesi();
			}
		}
		// Visual rotor step in degrees per frame: during spool-up 110 * speed (0.16 gives 17.6),
		// otherwise about 25.
		if (stt.durum < 3)
		{
			dd = 110 * Helikopter.anaPerHizi;
		}
		else
		{
			dd = 25 - Helikopter.anaPerHizi;
		}
		if (stt.durum == 9)
		{
			dd = Helikopter.anaPerHizi * 25;
		}
		if (stt.anaPerAktif)
		{
			anaPer.Rotate(new Vector3(0f, dd, 0f));
		}
		if (stt.kuyPerAktif)
		{
			kuyPer.Rotate(new Vector3(dd * 2.1f, 0f, 0f));
		}
		kuyPerHiziUyg = anaPerKuvMax * Helikopter.anaPerHizi / kuyPerKuvMax + dondur;
		ucusBazDegerleri();
		// Near the ground, oyunModu moves from 8 to 9 and velocity is damped by 2% per frame.
		if (!(stt.heliPos.y >= 2f))
		{
			if (stt.oyunModu == 8)
			{
				stt.oyunModu = 9;
			}
			heli.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity * 0.98f;
		}
		// In states above 8 the control chain is skipped, so kontrolDegSifirla is not reached
		// either.
		if (stt.durum > 8)
		{
			return;
		}
		hStartStop();
		surtunmeYonet();
		durumizle();
		startStopSonrasi();
		volumPitch();
		sabitYukseklik();
		alcalma();
		gazislem();
		gazileAciVer();
		oneArkayaYatir();
		ikiYanaYatir();
		sagaSolaDondur();
		ucusDengeSapmalari();
		kontrolDegSifirla();
	}

	public virtual void ucusBazDegerleri()
	{
		// ghd is refreshed only when the hit distance exceeds 0.5; otherwise the previous value is
		// kept.
		Physics.Raycast(heli.position, -Vector3.up, out stt.yukseklikHit, float.PositiveInfinity, terLayer);
		if (!(stt.yukseklikHit.distance <= 0.5f))
		{
			stt.ghd = stt.yukseklikHit.distance - 1f;
		}
		if (!(stt.ghd <= 0f))
		{
			stt.ghd -= 0.002f;
		}
		stt.heliPos = heli.position;
		stt.heliFwd = heli.forward;
		stt.heliRgh = heli.right;
		stt.heliRot = heli.eulerAngles.y;
		// Horizontal speed in m/s times 3.6, giving km/h.
		stt.heliHiz = new Vector2(heli.GetComponent<Rigidbody>().velocity.x, heli.GetComponent<Rigidbody>().velocity.z).magnitude * 3.6f;
		stt.dikHiz = heli.GetComponent<Rigidbody>().velocity.y;
		aciUp = Vector3.Angle(Vector3.up, heli.up);
		// Nose elevation above the horizon in degrees, positive when the nose is up.
		aciFrw = 90f - Vector3.Angle(Vector3.up, heli.forward);
		Vector3 hedefFark = stt.hedefPos - stt.heliPos;
		Vector2 hedefYon = new Vector2(hedefFark.x, hedefFark.z);
		stt.hedefAci = Vector2.Angle(hedefYon, new Vector2(stt.heliFwd.x, stt.heliFwd.z));
		// Vector2 converts to Vector3 with z = 0, so only the z of the cross product matters; its
		// sign decides which side the target lies on.
		Vector3 capraz = Vector3.Cross(hedefYon, new Vector2(stt.heliFwd.x, stt.heliFwd.z));
		if (!(capraz.z <= 0f))
		{
			stt.hedefAci = 0f - stt.hedefAci;
		}
		// While climbing the maximum lift shrinks. Example with mass 5000 and guc 2720: dikHiz 3
		// gives 3*5000/75/(2720-500) ≈ 0.09, so the maximum drops from 98100 to about 89300.
		if (!(stt.dikHiz <= 0f))
		{
			anaPerKuvMax = heli.GetComponent<Rigidbody>().mass * 9.81f * 2f * (1f - stt.dikHiz * heli.GetComponent<Rigidbody>().mass / 75f / (Helikopter.guc - 0.1f * heli.GetComponent<Rigidbody>().mass));
		}
		else
		{
			anaPerKuvMax = heli.GetComponent<Rigidbody>().mass * 9.81f * 2f;
		}
		topYuk = heli.GetComponent<Rigidbody>().mass * 9.81f;
		// With no climb this ratio is 0.5, the rotor speed at which lift equals weight.
		yukKuvOrani = topYuk / anaPerKuvMax;
	}

	public virtual void heliDusmesi()
	{
		dondur = 0.1f;
		ikiYana += 0.001f;
		ileriGeri = Mathf.Sin(Time.time) * 85f;
	}

	public virtual void durumizle()
	{
		// Clearance above 3 forces state 5; lower down, the rotor band picks 4 or 3, and any other
		// case leaves durum as it is.
		if (!(stt.ghd <= 3f))
		{
			stt.durum = 5;
		}
		else if (!(stt.ghd >= 1.5f) && !(Helikopter.anaPerHizi <= 0.2f) && !(Helikopter.anaPerHizi >= 0.4f))
		{
			stt.durum = 4;
		}
		else if (!(stt.ghd >= 1.5f) && !(Helikopter.anaPerHizi <= 0.15f) && !(Helikopter.anaPerHizi >= 0.2f))
		{
			stt.durum = 3;
		}
	}

	public virtual void surtunmeYonet()
	{
		// Forward input above 16 km/h uses the preset drag; slow flight with dikHiz under 2 uses
		// 0.4; any other case uses 0.1.
		if (stt.igrB > 0 && !(stt.heliHiz <= 16f))
		{
			dd = surtunme;
		}
		else if (!(stt.heliHiz >= 16f) && !(stt.dikHiz >= 2f))
		{
			dd = 0.4f;
		}
		else
		{
			dd = 0.1f;
		}
		heli.GetComponent<Rigidbody>().drag = dd;
	}

	public virtual void heliSec(int m)
	{
		// Values outside 1 to 6 leave mass, guc and drag unchanged.
		if (m == 1)
		{
			heliSet(1600f, 1f, 0.6f, 0.05f);
		}
		if (m == 2)
		{
			heliSet(2400f, 1.1f, 0.6f, 0.05f);
		}
		if (m == 3)
		{
			heliSet(5000f, 1.1f, 0.6f, 0.05f);
		}
		if (m == 4)
		{
			heliSet(6200f, 1.4f, 0.6f, 0.05f);
		}
		if (m == 5)
		{
			heliSet(7100f, 1.6f, 0.6f, 0.05f);
		}
		if (m == 6)
		{
			heliSet(8400f, 1.8f, 0.6f, 0.05f);
		}
	}

	public virtual void heliSet(float mas, float gk, float t, float sr)
	{
		heli.GetComponent<Rigidbody>().mass = mas + yuk;
		Helikopter.guc = 2720f;
		surtunme = sr;
	}

	public virtual void hStartStop()
	{
		if (stt.durum != 9)
		{
			// gorNoA 4 toggles between off (0) and spool-up (1), and also stops from state 3;
			// other states ignore it.
			if (stt.gorNoA == 4)
			{
				if (stt.durum == 0)
				{
					stt.durum = 1;
				}
				else if (stt.durum == 1)
				{
					stt.durum = 0;
				}
				else if (stt.durum == 3)
				{
					stt.durum = 0;
				}
			}
		}
	}

	public virtual void startStopSonrasi()
	{
		if (stt.durum == 1)
		{
			// At 0.0006 per frame, spool-up from 0 needs about 267 frames to pass 0.16 and enter
			// state 3.
			Helikopter.anaPerHizi += 0.0006f;
			if (!(Helikopter.anaPerHizi <= 0.16f))
			{
				stt.durum = 3;
			}
		}
		if (stt.durum == 0)
		{
			// Spin-down loses speed faster at high rotor speed, and the value snaps to 0 below
			// 0.0002.
			Helikopter.anaPerHizi -= 0.00005f + Helikopter.anaPerHizi * Helikopter.anaPerHizi * 0.001f;
			if (!(Helikopter.anaPerHizi >= 0.0002f))
			{
				Helikopter.anaPerHizi = 0f;
			}
		}
	}

	public virtual void volumPitch()
	{
		if (stt.durum == 1)
		{
			// Volume rises steeply during spool-up; e.g. speed 0.5 gives volume 0.95 and pitch 1 -
			// e^-1.5 ≈ 0.78.
			dd = 1f - Mathf.Exp(-12f * Helikopter.anaPerHizi);
		}
		else
		{
			dd = 1f - Mathf.Exp(-6f * Helikopter.anaPerHizi);
		}
		((AudioSource)heli.GetComponent(typeof(AudioSource))).volume = dd;
		dd = 1f - Mathf.Exp(-3f * Helikopter.anaPerHizi);
		((AudioSource)heli.GetComponent(typeof(AudioSource))).pitch = dd;
	}

	public virtual void sabitYukseklik()
	{
		// Altitude hold: throttle input moves the target height, and rotor speed is nudged toward
		// the thrust that balances weight.
		if (stt.otoMod > 10)
		{
			stt.ucusYuksekligi += stt.gazB * 0.5f;
			float dikeyItki = Mathf.Cos(aciUp * Mathf.Deg2Rad) * anaPerKuvMax * Helikopter.anaPerHizi;
			Helikopter.anaPerHizi += 0.01f * (1f - dikeyItki / topYuk);
			if (!(stt.ucusYuksekligi <= 0.1f))
			{
				if (!(stt.dikHiz <= 0.5f * (stt.ucusYuksekligi - stt.ghd)))
				{
					aph(-0.001f);
				}
				if (!(stt.ucusYuksekligi <= stt.ghd) && !(stt.dikHiz >= 0f) && !(dikeyItki <= topYuk))
				{
					aph(0.001f);
				}
				if (!(stt.ucusYuksekligi <= stt.ghd))
				{
					aph(0.0001f);
				}
				// Boosts when the target is far above compared with 12 times the stopping height
				// v²/19.62 and the rotor is slow; a gap of 10 allows up to 0.05*10^0.3 ≈ 0.1 above
				// yukKuvOrani.
				if (!(stt.ucusYuksekligi <= stt.ghd) && !(stt.ucusYuksekligi - stt.ghd <= 12f * (stt.dikHiz * stt.dikHiz) / 19.62f) && !(Helikopter.anaPerHizi >= yukKuvOrani + 0.05f * Mathf.Pow(stt.ucusYuksekligi - stt.ghd, 0.3f)))
				{
					aph(0.01f);
				}
				if (!(stt.dikHiz <= 0f) && !(1.2f * dikeyItki <= topYuk))
				{
					aph(-0.003f);
				}
				if (!(stt.dikHiz >= 0f) && !(dikeyItki >= topYuk) && !(Helikopter.anaPerHizi >= yukKuvOrani) && !(Mathf.Abs(stt.ucusYuksekligi - stt.ghd) >= 1f))
				{
					aph(0.01f);
				}
				if (!(stt.ghd <= 42f) && !(Helikopter.anaPerHizi >= 0.5f * yukKuvOrani))
				{
					aph(0.001f);
				}
				else if (!(Helikopter.anaPerHizi >= 0.8f * yukKuvOrani))
				{
					aph(0.001f);
				}
			}
			if (!(stt.ucusYuksekligi >= 0f))
			{
				stt.ucusYuksekligi = 0f;
			}
		}
	}

	/// <summary>
	/// No clamping happens here; gazislem, which runs later in the chain, applies the cap at 1 and
	/// the 0.15 floor.
	/// </summary>
	public virtual void aph(float d)
	{
		Helikopter.anaPerHizi += d;
	}

	public virtual void alcalma()
	{
		if (stt.gazB < 0)
		{
			// alcal rises by 0.2 per second while down input is held and otherwise loses 2% per
			// frame.
			alcal += 0.2f * Time.deltaTime;
		}
		else if (!(alcal <= 0f))
		{
			alcal *= 0.98f;
		}
		if (!(alcal <= 1f))
		{
			alcal = 1f;
		}
	}

	public virtual void gazislem()
	{
		// Manual throttle applies only when otoMod is below 10, so otoMod 10 leaves both this and
		// altitude hold idle.
		if (stt.otoMod < 10)
		{
			if (!(stt.ghd >= 3f) && stt.gazB < 0)
			{
				aph(-0.006f);
			}
			if (!(stt.dikHiz >= 0f) && stt.durum < 9)
			{
				Vector3 hiz = heli.GetComponent<Rigidbody>().velocity;
				// dikHiz is negative here, so this removes 0.5% of the sink rate each frame.
				hiz.y -= stt.dikHiz * 0.005f;
				heli.GetComponent<Rigidbody>().velocity = hiz;
			}
			if (stt.durum > 2 && stt.gazB > 0)
			{
				aph(0.005f);
			}
			if (stt.durum > 2 && stt.durum < 5 && stt.gazB == 0)
			{
				aph(-0.002f);
			}
			if (stt.gazB < 1 && stt.durum > 4 && stt.durum < 8)
			{
				// Closes the gap to the hover ratio at the fraction Time.deltaTime per frame,
				// minus a small bias.
				float askiOrani = heli.GetComponent<Rigidbody>().mass * Mathf.Abs(Physics.gravity.y) / anaPerKuvMax;
				Helikopter.anaPerHizi += (askiOrani - Helikopter.anaPerHizi) * Time.deltaTime - 0.0001f;
			}
		}
		if (!(Helikopter.anaPerHizi <= 1f))
		{
			Helikopter.anaPerHizi = 1f;
		}
		if (stt.durum > 2 && stt.durum < 8 && !(Helikopter.anaPerHizi >= 0.15f))
		{
			Helikopter.anaPerHizi = 0.15f;
		}
	}

	public virtual void gazileAciVer()
	{
		// Net +0.005 per frame with up input and -0.005 without, bounded to 0..1; it adds up to 1
		// degree to the pitch limit.
		gazileaci += stt.gazB * 0.01f;
		gazileaci -= 0.005f;
		if (!(gazileaci <= 1f))
		{
			gazileaci = 1f;
		}
		if (!(gazileaci >= 0f))
		{
			gazileaci = 0f;
		}
	}

	public virtual void oneArkayaYatir()
	{
		// While input is held, salin1 restarts at 100 and climbs to 140, so the pitch rate
		// igrB*(salin1-100) degrees per second ramps up from 0.
		if (stt.igrB != 0)
		{
			if (!(salin1 >= 99f))
			{
				salin1 = 100f;
			}
			dd = Mathf.Abs(aciFrw);
			if (!(dd <= 12f) && !(onivme >= 180f))
			{
				onivme += 1f;
			}
			dd = 0.3f;
			if (!(stt.heliHiz <= 20f))
			{
				// Above 20 km/h the ramp is faster, e.g. 100 km/h gives 0.5*100^0.3 ≈ 2.0 per
				// frame.
				dd = Mathf.Pow(stt.heliHiz, 0.3f) * 0.5f;
			}
			if (!(salin1 >= 140f))
			{
				salin1 += dd;
			}
			ileriGeri += stt.igrB * (salin1 - 100f) * Time.deltaTime;
		}
		else
		{
			if (!(onivme <= 90f))
			{
				// On release onivme is mirrored about 90 (150 becomes 30) and then counts down.
				onivme = 180f - onivme;
			}
			if (!(onivme <= 1f))
			{
				onivme -= 1f;
			}
			sifirla();
		}
		if (!(stt.heliHiz >= 270f))
		{
			// Extra pitch allowance that fades to 0 at 270 km/h; onivme 90 at a standstill raises
			// the limit to 67.
			dd = Mathf.Sin(onivme * Mathf.Deg2Rad) * (50f - 50f * Mathf.Sin(stt.heliHiz / 3f * Mathf.Deg2Rad));
		}
		else
		{
			dd = 0f;
		}
		if (!(dd >= 0f))
		{
			dd = 0f;
		}
		ileriGeri = limit(ileriGeri, 17f + gazileaci + dd);
		ileriGeri *= 0.98f;
	}

	public virtual void sagaSolaDondur()
	{
		if (stt.donB != 0)
		{
			// Yaw grows by 0.6 per second and is limited to ±0.6; without roll input it also
			// banks, at most 0.6*0.2*15 = 1.8 degrees when slow.
			dondur += stt.donB * 0.6f * Time.deltaTime;
			if (stt.yatB == 0)
			{
				if (!(ikiYanaA >= 0.2f))
				{
					ikiYanaA += 0.002f;
				}
				if (!(stt.heliHiz <= 16f))
				{
					ikiYana += dondur * ikiYanaA * Mathf.Pow(stt.heliHiz, 0.5f);
				}
				else
				{
					ikiYana = dondur * ikiYanaA * 15f;
				}
				yatirOrganizeEt();
			}
		}
		else if (stt.donB == 0 && stt.yatB == 0)
		{
			ikiYanaA = 0f;
			dondur = 0f;
		}
		dondur = limit(dondur, 0.6f);
	}

	public virtual void ikiYanaYatir()
	{
		if (stt.yatB != 0)
		{
			// Rolls at 70 degrees per second; above 2 km/h with no yaw input it also yaws 0.5 *
			// yatB to coordinate the turn.
			ikiYana += stt.yatB * 70 * Time.deltaTime;
			yatirOrganizeEt();
			if (stt.donB == 0 && !(stt.heliHiz <= 2f))
			{
				dondur = stt.yatB * 0.5f;
			}
		}
		else
		{
			if (stt.donB != 0)
			{
				return;
			}
			if (yatModu == 0)
			{
				if (!(ikiYanaB >= 180f))
				{
					yatModu = 1;
					// Overshoot is 30% of the bank, at most 16. E.g. bank 20 gives overshoot 6,
					// target angle 354 and total travel 26.
					salin2 = ikiYanaB * 0.3f;
					if (!(salin2 <= 16f))
					{
						salin2 = 16f;
					}
					yanSalinimTut = 360f - salin2;
					salin2 += ikiYanaB;
					if (!(heli.localEulerAngles.z >= ikiYanaB))
					{
						yanalHiz = 0f;
					}
					else
					{
						yanalHiz = 0.1f * salin2 * Time.deltaTime;
					}
				}
				else
				{
					yatModu = 2;
					salin2 = (360f - ikiYanaB) * 0.3f;
					if (!(salin2 <= 16f))
					{
						salin2 = 16f;
					}
					yanSalinimTut = salin2;
					salin2 += 360f - ikiYanaB;
					if (!(heli.localEulerAngles.z <= ikiYanaB))
					{
						yanalHiz = 0f;
					}
					else
					{
						yanalHiz = 0.1f * salin2 * Time.deltaTime;
					}
				}
			}
			if (!(salin2 <= 3f))
			{
				// The step grows by 0.2 per frame while it is below half the remaining travel
				// times deltaTime.
				if (!(yanalHiz >= 0.5f * salin2 * Time.deltaTime))
				{
					yanalHiz += 0.2f;
				}
				salin2 -= yanalHiz;
				if (yatModu == 1)
				{
					ikiYanaB -= yanalHiz;
				}
				if (yatModu == 2)
				{
					ikiYanaB += yanalHiz;
				}
				ikiYana = ikiYanaB;
			}
			else
			{
				if (!(Mathf.Abs(ikiYana) >= 4f))
				{
					ikiYana *= 0.9f;
				}
				else if (!(Mathf.Abs(yanSalinimTut - heli.localEulerAngles.z) >= 3f))
				{
					yatModu = 0;
					ikiYanaB = heli.localEulerAngles.z;
				}
				yanalHiz = 0f;
			}
		}
	}

	public virtual void yatirOrganizeEt()
	{
		yatModu = 0;
		// Wraps roll into 0..360, then pulls 4% toward level when it lies between 20 and 340; e.g.
		// 30 gives -1.2 and -30 (330) gives +1.2.
		ikiYanaB = ikiYana % 360f;
		if (!(ikiYanaB >= 0f))
		{
			ikiYanaB += 360f;
		}
		if (!(ikiYanaB <= 20f) && !(ikiYanaB >= 180f))
		{
			ikiYana -= ikiYanaB * 0.04f;
		}
		if (!(ikiYanaB <= 180f) && !(ikiYanaB >= 340f))
		{
			ikiYana += (360f - ikiYanaB) * 0.04f;
		}
	}

	public virtual void ucusDengeSapmalari()
	{
		// Random wobble runs only above 4 units of clearance.
		if (!(stt.ghd >= 4f))
		{
			return;
		}
		rndSure--;
		if (rndSure < 0)
		{
			// Range with ints excludes the maximum: the duration is 50..99 and the area 1..6.
			rndSure = UnityEngine.Random.Range(50, 100);
			rndAlan = UnityEngine.Random.Range(1, 7);
		}
		// Only frames counting above 50 apply wobble; a duration of 80 gives 30 wobbling frames
		// and then 51 quiet ones.
		if (rndSure > 50)
		{
			if (rndAlan == 1)
			{
				ileriGeri += 1f * Time.deltaTime;
			}
			else if (rndAlan == 2)
			{
				ileriGeri -= 1f * Time.deltaTime;
			}
			else if (rndAlan == 3)
			{
				ikiYana += 2f * Time.deltaTime;
			}
			else if (rndAlan == 4)
			{
				ikiYana -= 2f * Time.deltaTime;
			}
			else if (stt.donB == 0 && !(stt.heliHiz >= 3f))
			{
				if (rndAlan == 5)
				{
					dondur = 0.04f;
				}
				else if (rndAlan == 6)
				{
					dondur = -0.04f;
				}
			}
		}
	}

	public virtual void sifirla()
	{
		// Above 90, salin1 still holds the input ramp value, so the swing restarts at 20% of the
		// current nose angle.
		if (!(salin1 <= 90f))
		{
			salAcisi();
			return;
		}
		// ivme1 grows by 20 per second up to 80 * |salin1|. Each swing is capped at 1.3 * salin1,
		// and when the nose passes -salin1 a smaller swing starts, so the pitch settles as a
		// damped oscillation.
		float ivmeSiniri = 80f * Mathf.Abs(salin1);
		if (!(ivme1 >= ivmeSiniri))
		{
			ivme1 += 20f * Time.deltaTime;
		}
		if (!(ivme1 <= ivmeSiniri))
		{
			ivme1 = ivmeSiniri;
		}
		if (!(salin1 >= 0f))
		{
			ileriGeri = duzelt(-1);
			if (!(aciFrw <= 0f - salin1))
			{
				ileriGeri = salYonuDegis();
			}
		}
		if (!(salin1 <= 0f))
		{
			ileriGeri = duzelt(1);
			if (!(aciFrw >= 0f - salin1))
			{
				ileriGeri = salYonuDegis();
			}
		}
	}

	public virtual float duzelt(int y)
	{
		salin0 = ileriGeri + Mathf.Sign(salin1) * ivme1 * Time.deltaTime;
		if (!(y * salin0 <= y * salin1 * 1.3f))
		{
			return salin1 * 1.3f;
		}
		return salin0;
	}

	public virtual float salYonuDegis()
	{
		salin0 = salin1;
		salAcisi();
		return salin0;
	}

	public virtual void salAcisi()
	{
		ivme1 = 0f;
		salin1 = aciFrw * 0.2f;
	}

	public virtual float limit(float m, float lim)
	{
		// Clamps m to [-lim, lim].
		if (!(m >= 0f - lim))
		{
			return 0f - lim;
		}
		if (!(m <= lim))
		{
			return lim;
		}
		return m;
	}

	public virtual void kontrolDegSifirla()
	{
		// Inputs last only for the frame that set them, so this has to stay last in the chain.
		stt.yatB = 0;
		stt.gazB = 0;
		stt.igrB = 0;
		stt.donB = 0;
	}
}
