/*
 * Runs a Unity main menu that builds its panels when first needed, switches between them and
 * starts game scenes, keeping progress in integer PlayerPrefs slots read by oku and written by
 * kaydet. Start picks the first panel from a saved slot. Update handles Escape and runs the action
 * code that a clicked button leaves in stt.gorNoA, clearing it so each click runs once. Each panel
 * is created once, kept in a field and later re-shown through mevcutsa, and showing one panel
 * deactivates the others. The button helpers hand back their new object through the shared obj
 * field, so callers position it straight after each call.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class BolumMap : MonoBehaviour
{
	public BolumMap()
	{
		str = string.Empty;
	}

	public virtual void Start()
	{
		// The root panel is looked up by name. If it is missing, anaPnl stays null and every panel
		// built later is parented to it through menuSet.
		str = "Anchor";
		if (GameObject.Find(str))
		{
			anaPnl = GameObject.Find(str).transform;
		}
		// Indices 0 to 9 hold the level buttons, 10 the island image button and 11 the extra
		// button, all filled in by bolMnOlustur.
		butAry = new Transform[12];
		// Must run before any panel is built, because the panels read the thresholds in slots 50
		// to 53 and the cached gecBolNo.
		gecilenBolumSet();
		// Slot 9 chooses the opening panel: 1 opens the island menu, 2 opens the level menu of the
		// island that slot 11 has reached, and anything else opens the entry menu with a banner
		// ad.
		nn = oku(9);
		if (nn == 1)
		{
			adalarMnOlustur();
		}
		else if (nn == 2)
		{
			// Example: a slot 11 value of 15 is above 10 but not above 20, so the level menu for
			// island 2 opens.
			int gecilenBolum = oku(11);
			if (gecilenBolum > 20)
			{
				bolMnOlustur(3);
			}
			else if (gecilenBolum > 10)
			{
				bolMnOlustur(2);
			}
			else
			{
				bolMnOlustur(1);
			}
		}
		else
		{
			AdmobAd.Instance().LoadBannerAd (AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.top, true);
			girisMnOlustur();
		}
		// Slots 9, 29 and 30 are reset right after they are read, so the chosen opening panel
		// applies to this Start only.
		kaydet(9, 0);
		kaydet(29, 0);
		kaydet(30, 0);
		
		// Drops any click code still pending, so Update does not act on it in the first frame.
		stt.gorNoA = 0;
		buttonSesleriSet();
		
		// A slot 41 value below 1 is logged as a new user. Otherwise the screen name carries the
		// slot 11 value.
		nn = oku(41);
		if (nn < 1)
		{
			str = "Yeni kullanıcı";
		}
		else
		{
			str = "Giriş - Geçilen Bl: " + oku(11);
		}
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(str);
		}
	}

	/// <summary>
	/// Writes the fixed thresholds into slots 50 to 53 on every start, then raises slot 11 to the
	/// first level of the next island when its unlock rules are met.
	/// </summary>
	public virtual void gecilenBolumSet()
	{
		kaydet(50, 1200);
		kaydet(51, 32000);
		kaydet(52, 40000);
		kaydet(53, 48000);
		// Island 2 opens when the slot shown for level 10 in the score table is above zero, slot
		// 11 is still below 11 and the island 1 total in slot 61 reaches the slot 51 threshold of
		// 32000. Island 3 follows the same rule with slots 220, 62 and 52.
		if (oku(210) > 0 && oku(11) < 11 && oku(61) >= oku(51))
		{
			kaydet(11, 11);
		}
		else if (oku(220) > 0 && oku(11) < 21 && oku(62) >= oku(52))
		{
			kaydet(11, 21);
		}
		// gecBolNo caches the highest playable level number. Level buttons and the Update dispatch
		// compare against it.
		gecBolNo = oku(11);
	}

	public virtual void Update()
	{
		// Escape goes back one step according to stt.ekranNo: the entry menu (1) quits, screens 2
		// and 3 return to the entry menu, and screens 4 to 6 return to the island menu.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (stt.ekranNo == 1)
			{
				Application.Quit();
			}
			else if (stt.ekranNo == 2)
			{
				girisMnOlustur();
			}
			else if (stt.ekranNo == 3)
			{
				girisMnOlustur();
			}
			else if (stt.ekranNo == 4)
			{
				adalarMnOlustur();
			}
			else if (stt.ekranNo == 5)
			{
				adalarMnOlustur();
			}
			else if (stt.ekranNo == 6)
			{
				adalarMnOlustur();
			}
		}
		// The code is read and cleared before dispatch, so a click is handled once even if the
		// handler opens another panel.
		int grvNo = stt.gorNoA;
		stt.gorNoA = 0;
		if (grvNo == 0)
		{
			return;
		}
		if (grvNo == 101)
		{
			howMnOlustur();
		}
		else if (grvNo == 102)
		{
			baslat();
		}
		else if (grvNo == 103)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrofen.attackhelicopter");
		}
		else if (grvNo == 104)
		{
			sesleriAcKapa();
		}
		else if (grvNo == 105)
		{
			trailerGoster(1);
		}
		else if (grvNo == 106)
		{
			trailerGoster(2);
		}
		else if (grvNo == 107)
		{
			trailerGoster(3);
		}
		else if (grvNo == 111)
		{
			oyunuResetYap();
		}
		else if (grvNo == 112)
		{
			adalarMnOlustur();
		}
		else if (grvNo == 121)
		{
			nasil();
		}
		else if (grvNo == 122)
		{
			girisMnOlustur();
		}
		else if (grvNo == 41)
		{
			adalarMnOlustur();
		}
		else if (grvNo == 51)
		{
			bolMnOlustur(1);
		}
		else if (grvNo == 52)
		{
			bolMnOlustur(2);
		}
		else if (grvNo == 53)
		{
			bolMnOlustur(3);
		}
		else if (grvNo == 55)
		{
			girisMnOlustur();
		}
		else if (grvNo == 56)
		{
			skorMnOlustur();
		}
		else if (grvNo == 57)
		{
			resetMnOlustur();
		}
		else if (grvNo == 61)
		{
			adalarMnOlustur();
		}
		else if (grvNo == 33)
		{
			stt.ogrMod = 1;
			stt.adaNo = 1;
			loadingVeAdayaGit(5);
		}
		else if (grvNo <= gecBolNo)
		{
			loadingVeAdayaGit(grvNo);
		}
		else if (grvNo > 200 && grvNo < 231)
		{
			highscoreGoster(grvNo - 200);
		}
	}

	public virtual void baslat()
	{
		// When slot 41 is not yet above zero, slot 9 is set to 1 before the first trailer plays,
		// so the next Start opens the island menu.
		if (oku(41) > 0)
		{
			adalarMnOlustur();
		}
		else
		{
			kaydet(9, 1);
			trailerGoster(1);
		}
	}

	public virtual void highscoreGoster(int blmNo)
	{
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.highScoreIslemleri(2, blmNo, 0);
		}
	}

	/// <summary>
	/// Sets stt.adaNo to t, which picks the scene that loadingVeAdayaGit loads, and passes the
	/// matching value 8, 16 or 26 through slot 10. Any other t passes 0.
	/// </summary>
	public virtual void trailerGoster(int t)
	{
		stt.adaNo = t;
		stt.ekranNo = 20;
		int b = 0;
		if (t == 1)
		{
			b = 8;
		}
		if (t == 2)
		{
			b = 16;
		}
		if (t == 3)
		{
			b = 26;
		}
		loadingVeAdayaGit(b);
	}

	public virtual void girisMnOlustur()
	{
		stt.ekranNo = 1;
		if (mnAda)
		{
			mnAda.active = false;
		}
		if (mnAd3)
		{
			mnAd3.active = false;
		}
		if (mnHig)
		{
			mnHig.active = false;
		}
		if (mnRst)
		{
			mnRst.active = false;
		}
		if (mnHow)
		{
			mnHow.active = false;
		}
		// When the panel already exists, only the sound button image is refreshed, since
		// sesleriAcKapa may have changed slot 2. A value of 0 or 1 selects bRes[14] or bRes[15].
		if (mevcutsa(mnGrs))
		{
			((UITexture)sesBt.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[14 + oku(2)];
		}
		else
		{
			mnGrs = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
			menuSet(mnGrs);
			resimBoxEkle(mnGrs, 0, 0, 1.44f * Screen.width / Screen.height, 1.44f, 0);
			nn = 350;
			int b = -520;
			Vector3 butPos = default(Vector3);
			// Builds up to seven buttons with action codes 101 to 107 and images bRes[11] to
			// bRes[17]. The checks below move i forward to skip buttons that are not yet earned.
			for (int i = 0; i < 7; i++)
			{
				// Only buttons 5 and 6 keep this x position. For example, i = 5 gives -210 and i =
				// 6 gives -120. Every other branch overwrites b with a width.
				b = -660 + i * 90;
				// While gecBolNo is below 6, index 2 is skipped and the loop goes on with index 3.
				if (i == 2 && gecBolNo < 6)
				{
					i = 3;
				}
				// Setting i to 7 here skips both index 5 and index 6, because the loop ends after
				// the continue below.
				if (i == 5 && oku(61) < 32000 && oku(41) < 4)
				{
					i = 7;
				}
				if (i == 6 && oku(62) < 40000 && oku(42) < 4)
				{
					i = 7;
				}
				if (i == 0)
				{
					butPos = new Vector3(460, -94, 0);
					b = 313;
				}
				else if (i == 1)
				{
					butPos = new Vector3(338, 0, 0);
					b = 188;
				}
				else if (i == 2)
				{
					butPos = new Vector3(-1.5f * nn, nn, 0);
					b = 157;
				}
				else if (i == 3)
				{
					butPos = new Vector3(1.6f * nn, nn, 0);
					b = 102;
				}
				else if (i == 4)
				{
					butPos = new Vector3(-1.2f * nn, -320, 0);
					b = 313;
				}
				else if (i == 5)
				{
					butPos = new Vector3(b, -320, 0);
					b = 85;
				}
				else if (i == 6)
				{
					butPos = new Vector3(b, -320, 0);
					b = 85;
				}
				if (i >= 7)
				{
					continue;
				}
				butClcEkle(mnGrs, b, 60, i + 101, 11 + i);
				obj.localPosition = butPos;
				// The button at index 1 gets a zero gecikme value on its ButtonClick.
				if (i == 1)
				{
					((ButtonClick)obj.GetComponentInChildren(typeof(ButtonClick))).gecikme = 0;
					continue;
				}
				if (i == 3)
				{
					((UITexture)obj.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[14 + oku(2)];
					// The sound button is kept so that sesleriAcKapa and later visits can swap its
					// image.
					sesBt = obj;
					continue;
				}
				if (i > 3)
				{
					((UITexture)obj.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[20 + i];
				}
			}
		}
	}

	/// <summary>
	/// Builds the seven-page help panel once. On later visits it resets the page counter and shows
	/// page 1 again through nasil.
	/// </summary>
	public virtual void howMnOlustur()
	{
		stt.ekranNo = 2;
		if (mevcutsa(mnHow))
		{
			how = 0;
			nasil();
			return;
		}
		mnHow = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
		menuSet(mnHow);
		mnHow.localPosition = new Vector3(-198f, 47f, 0f);
		resimBoxEkle(mnHow, 0, 0, 1.5f, 0.8f, 9);
		obj = (Transform)Object.Instantiate(lab[0], Vector3.zero, Quaternion.identity);
		((UILabel)obj.GetComponent(typeof(UILabel))).fontSize = 28;
		((UILabel)obj.GetComponent(typeof(UILabel))).width = 740;
		labSet(obj, mnHow, 0, 60);
		how = 0;
		howLb = obj;
		nn = 160;
		for (int i = 0; i < 2; i++)
		{
			butClcEkle(mnHow, 188, 60, i + 121, 16 + i);
			// The two buttons sit at x -160 and 160. The left one, code 121, becomes nexBt and
			// carries the page counter label. Code 122 returns to the entry menu.
			obj.localPosition = new Vector3(-nn + 2 * i * nn, -nn, 0);
			if (i == 0)
			{
				Vector3 labPos = ((UILabel)obj.GetComponentInChildren(typeof(UILabel))).transform.localPosition;
				labPos.x = 160;
				((UILabel)obj.GetComponentInChildren(typeof(UILabel))).transform.localPosition = labPos;
				nexBt = obj;
			}
		}
		nasil();
	}

	public virtual void adalarMnOlustur()
	{
		// Sets screen 3 and clears stt.adaNo, then shows the island panel before hiding the other
		// panels.
		stt.ekranNo = 3;
		stt.adaNo = 0;
		ada3MnOlustur();
		if (mnHig)
		{
			mnHig.active = false;
		}
		if (mnHow)
		{
			mnHow.active = false;
		}
		if (mnRst)
		{
			mnRst.active = false;
		}
		if (mnGrs)
		{
			mnGrs.active = false;
		}
		if (mnBol)
		{
			mnBol.active = false;
		}
		// The reset button is re-checked only when mnAda already exists. On the first visit
		// ada3MnOlustur schedules the check itself.
		if (mnAda)
		{
			rstButPasif();
		}
		if (mevcutsa(mnAda))
		{
			return;
		}
		mnAda = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
		menuSet(mnAda);
		resimBoxEkle(mnAda, 0, 0, 1.44f * Screen.width / Screen.height, 1.44f, 7);
		for (int i = 1; i < 4; i++)
		{
			// Medal steps use the slot 50 spacing (1200), measured from each island threshold in
			// slots 51 to 53.
			nn = oku(50);
			int madalya = oku(60 + i) - oku(50 + i);
			// The score minus the threshold maps to image 28 (below threshold), 29 (below one
			// step), 30 (below two steps) or 31. Example: 33000 against 32000 gives 1000, which is
			// under 1200, so 29. Image 28 is never placed.
			madalya = ((madalya >= 0) ? ((madalya >= nn) ? ((madalya >= nn * 2) ? 31 : 30) : 29) : 28);
			if (madalya > 28)
			{
				nn = 400;
				// Badges are parented to mnAd3 with code 0, which Update ignores, and their
				// collider is shrunk to a tenth of a unit.
				butClcEkle(mnAd3, 100, 169, 0, madalya);
				obj.localPosition = new Vector3(-2 * nn + i * nn + 124, 160, 0);
				((BoxCollider)obj.GetComponent(typeof(BoxCollider))).size = new Vector3(0.1f, 0.1f, 0);
			}
		}
	}

	public virtual void rstButPasif()
	{
		// The reset button is disabled while slot 201, the first island 1 score slot, is below 1.
		if (oku(201) < 1)
		{
			((UIButton)rstBt.GetComponent(typeof(UIButton))).isEnabled = false;
		}
	}

	public virtual void ada3MnOlustur()
	{
		if (mevcutsa(mnAd3))
		{
			return;
		}
		mnAd3 = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
		menuSet(mnAd3);
		nn = 400;
		// Three island buttons with codes 51 to 53 show their thresholds, for example "32 000
		// Points". Assigning 0.1 to the raw quaternion z component gives a small tilt, not a 0.1
		// degree angle.
		for (int b = 0; b < 3; b++)
		{
			butClcEkle(mnAd3, 360, 249, b + 51, b + 1);
			obj.localPosition = new Vector3(-nn + b * nn, 40, 0);
			Quaternion rotation = obj.rotation;
			rotation.z = 0.1f;
			obj.rotation = rotation;
			((UILabel)obj.GetComponentInChildren(typeof(UILabel))).text = oku(51 + b).ToString("### ###") + " Points";
			Vector3 labPos = ((UILabel)obj.GetComponentInChildren(typeof(UILabel))).transform.localPosition;
			labPos.y = -150;
			((UILabel)obj.GetComponentInChildren(typeof(UILabel))).transform.localPosition = labPos;
			// Islands 2 and 3 stay disabled, with a locked image from bRes[4] or bRes[5], until
			// gecBolNo reaches 11 or 21.
			if (b > 0 && gecBolNo < b * 10 + 1)
			{
				((UIButton)obj.GetComponent(typeof(UIButton))).isEnabled = false;
				((UITexture)obj.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[b + 3];
			}
		}
		nn = 220;
		for (int b = 0; b < 3; b++)
		{
			// Codes 55, 56 and 57 open the entry, score and reset screens. The third button is
			// kept as rstBt.
			butClcEkle(mnAd3, 188, 60, 55 + b, 19 + b);
			obj.localPosition = new Vector3(-nn + b * nn, -350, 0);
			if (b == 0)
			{
				((ButtonClick)obj.GetComponentInChildren(typeof(ButtonClick))).gecikme = 0;
			}
			if (b == 2)
			{
				rstBt = obj;
			}
		}
		// The reset button check is deferred by 0.01 seconds through Invoke, not called directly.
		Invoke("rstButPasif", 0.01f);
	}

	public virtual void skorMnOlustur()
	{
		stt.ekranNo = 4;
		if (mnRst)
		{
			mnRst.active = false;
		}
		if (mnAd3)
		{
			mnAd3.active = false;
		}
		if (mevcutsa(mnHig))
		{
			return;
		}
		mnHig = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
		menuSet(mnHig);
		butClcEkle(mnHig, 60, 60, 61, 27);
		obj.localPosition = new Vector3(570, 350, 0);
		// Three columns 400 units apart, shifted left by 130. Rows are 38 units apart starting at
		// y 280, and scores sit 90 units right of the level names.
		int sutunAra = 400;
		int ustY = 280;
		int xKay = 130;
		int skorKay = 90;
		int satirAra = 38;
		// Each label is created and parented first, so the following labKonTxt call writes into
		// the obj just made.
		for (int i = 1; i < 8; i++)
		{
			if (i < 2)
			{
				obj = (Transform)Object.Instantiate(lab[3], Vector3.zero, Quaternion.identity);
			}
			else if (i < 5)
			{
				obj = (Transform)Object.Instantiate(lab[1], Vector3.zero, Quaternion.identity);
			}
			else if (i < 8)
			{
				obj = (Transform)Object.Instantiate(lab[2], Vector3.zero, Quaternion.identity);
			}
			((UILabel)obj.GetComponent(typeof(UILabel))).fontSize = satirAra;
			labSet(obj, mnHig, 0, 0);
			if (i == 1)
			{
				labKonTxt(0, ustY + 38, "Best Scores");
				((UILabel)obj.GetComponent(typeof(UILabel))).fontSize = 42;
			}
			else if (i == 2)
			{
				bolumYaz(1, -sutunAra - xKay, ustY, "[0000ff]Sandy Island[-]");
			}
			else if (i == 3)
			{
				bolumYaz(11, -xKay, ustY, "[0000ff]Hurricane Island[-]");
			}
			else if (i == 4)
			{
				bolumYaz(21, sutunAra - xKay, ustY, "[0000ff]Caretta Island[-]");
			}
			else if (i == 5)
			{
				skorYaz(201, skorKay - sutunAra - xKay, ustY);
			}
			else if (i == 6)
			{
				skorYaz(211, skorKay - xKay, ustY);
			}
			else if (i == 7)
			{
				skorYaz(221, skorKay + sutunAra - xKay, ustY);
			}
		}
		int butBoy = 42;
		int butXKay = -16;
		int butYKay = -16;
		// Ten rows of small buttons for each island use codes 201 to 230. Row i sits at y 264 -
		// 38i, so the first row is at 226.
		for (int i = 1; i < 11; i++)
		{
			butClcEkle(mnHig, butBoy, butBoy, 200 + i, 33);
			obj.localPosition = new Vector3(butXKay - sutunAra - xKay, ustY + butYKay - i * satirAra, 0);
			butClcEkle(mnHig, butBoy, butBoy, 210 + i, 33);
			obj.localPosition = new Vector3(butXKay - xKay, ustY + butYKay - i * satirAra, 0);
			butClcEkle(mnHig, butBoy, butBoy, 220 + i, 33);
			obj.localPosition = new Vector3(butXKay + sutunAra - xKay, ustY + butYKay - i * satirAra, 0);
		}
	}

	public virtual void resetMnOlustur()
	{
		stt.ekranNo = 5;
		if (mnHig)
		{
			mnHig.active = false;
		}
		if (mnAd3)
		{
			mnAd3.active = false;
		}
		if (mevcutsa(mnRst))
		{
			return;
		}
		mnRst = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
		menuSet(mnRst);
		resimBoxEkle(mnRst, 0, 0, 1.1f, 0.5f, 9);
		obj = (Transform)Object.Instantiate(lab[0], Vector3.zero, Quaternion.identity);
		((UILabel)obj.GetComponent(typeof(UILabel))).fontSize = 28;
		labSet(obj, mnRst, 0, 40);
		str = "All data will be lost.\nAre you sure?";
		((UILabel)obj.GetComponentInChildren(typeof(UILabel))).text = str;
		nn = 120;
		for (int i = 0; i < 2; i++)
		{
			// Code 111 wipes progress and code 112 returns to the island menu.
			butClcEkle(mnRst, 188, 60, i + 111, 17 + i);
			obj.localPosition = new Vector3(-nn + i * 2 * nn, -70, 0);
		}
	}

	/// <summary>
	/// Shows ten level buttons for island a. When the panel already exists, the same buttons are
	/// renumbered and re-imaged rather than rebuilt.
	/// </summary>
	public virtual void bolMnOlustur(int a)
	{
		stt.ekranNo = 6;
		stt.adaNo = a;
		if (mnAda)
		{
			mnAda.active = false;
		}
		if (mnAd3)
		{
			mnAd3.active = false;
		}
		if (mevcutsa(mnBol))
		{
			for (int b = 0; b < 10; b++)
			{
				butonlarSet(b);
			}
			((UITexture)butAry[10].GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[a];
			// The code 33 button stays at y 200 only for island 1. For other islands it is parked
			// at y 1200.
			if (a > 1)
			{
				butAry[11].localPosition = new Vector3(-360, 1200, 0);
			}
			else
			{
				butAry[11].localPosition = new Vector3(-360, 200, 0);
			}
		}
		else
		{
			mnBol = (Transform)Object.Instantiate(panel, Vector3.zero, Quaternion.identity);
			menuSet(mnBol);
			resimBoxEkle(mnBol, 0, 0, 1.44f * Screen.width / Screen.height, 1.44f, 7);
			// The centre island button uses code 41, which leads back to the island menu, and
			// bRes[a] as its image.
			butClcEkle(mnBol, 200, 138, 41, a);
			obj.localPosition = new Vector3(0, 0, 0);
			butAry[10] = obj;
			for (int b = 0; b < 10; b++)
			{
				butAryEkle(mnBol, 60 + b * 7, b);
				// The buttons are spread along an ellipse with radii 370 and 210. For example, b =
				// 0 lands at (0, 210) and b = 9 near (-362, -44).
				butAry[b].localPosition = new Vector3(Mathf.Sin(b * 0.5f) * 370f, Mathf.Cos(b * 0.5f) * 210f, 0f);
				butonlarSet(b);
			}
			butClcEkle(mnBol, 100, 100, 33, 32);
			obj.localPosition = new Vector3(-360, 200, 0);
			butAry[11] = obj;
			if (a > 1)
			{
				butAry[11].localPosition = new Vector3(-360, 1200, 0);
			}
			else
			{
				butAry[11].localPosition = new Vector3(-360, 200, 0);
			}
		}
	}

	/// <summary>
	/// Builds one column of the score table: the island title, rows 01 to 10 from level b onward, a
	/// total row, then a hint about the next goal.
	/// </summary>
	public virtual void bolumYaz(int b, int x, int y, string s)
	{
		str = s + "\n";
		for (int i = b; i < b + 10; i++)
		{
			str = str + " " + i.ToString("00") + ":\n";
		}
		str = str + "[0000ff]Tot:\n________________\n[000000]";
		int madalyaAra = oku(50);
		// Maps the first level to its island: 1 gives 1, 11 gives 2 and 21 gives 3.
		int ada = (b + 10 - 1) / 10;
		int adaPuan = oku(60 + ada);
		nn = oku(50 + ada);
		// Islands 2 and 3 show no hint until they have points.
		if (ada == 1 || (ada > 1 && adaPuan > 0))
		{
			if (adaPuan < nn)
			{
				if (ada == 3)
				{
					str = str + "You need\n[ff0000]" + (nn - adaPuan) + "[-] Points to\ncomplete the island";
				}
				else
				{
					str = str + "You need\n[ff0000]" + (nn - adaPuan) + "[-] Points for\nthe next island";
				}
			}
			else if (adaPuan < nn + madalyaAra)
			{
				// Example with a 32000 threshold and a 1200 step: 30000 points needs 2000 to pass
				// the threshold, 32500 needs 700 for silver and 33500 needs 900 for gold.
				str = str + "You need\n[ff0000]" + (madalyaAra + nn - adaPuan) + "[-] Points for\nSilver Medal";
			}
			else if (adaPuan < nn + madalyaAra * 2)
			{
				str = str + "You need\n[ff0000]" + (2 * madalyaAra + nn - adaPuan) + "[-] Points for\nGold Medal";
			}
			else
			{
				str = str + "[00af00]Congratulations!\nYou have a\nGold Medal.[-]";
			}
		}
		labKonTxt(x, y, str);
	}

	/// <summary>
	/// Lists the ten scores from slot b, showing --- for empty slots, then the island total from
	/// slot 60 plus the island number.
	/// </summary>
	public virtual void skorYaz(int b, int x, int y)
	{
		str = "   \n";
		for (int i = b; i < b + 10; i++)
		{
			if (oku(i) > 0)
			{
				str = str + oku(i).ToString("### ###") + "\n";
			}
			else
			{
				str = str + "---\n";
			}
		}
		// Maps the first score slot to its island: 201 gives 1, 211 gives 2 and 221 gives 3.
		int ada = (b - 191) / 10;
		nn = oku(60 + ada);
		str = str + "[0000ff]" + nn.ToString("### ###");
		labKonTxt(x + 132, y, str);
	}

	/// <summary>
	/// Writes into the shared obj, so the caller must have just created the label it means.
	/// </summary>
	public virtual void labKonTxt(int x, int y, string s)
	{
		((UILabel)obj.GetComponentInChildren(typeof(UILabel))).text = s;
		obj.localPosition = new Vector3(x, y, 0);
	}

	public virtual void butonlarSet(int x)
	{
		// Level number from island and position. For example, island 2 with x = 0 gives 11. Levels
		// above gecBolNo lose their text and get the locked image.
		nn = (stt.adaNo - 1) * 10 + 1 + x;
		((ButtonClick)butAry[x].GetComponent(typeof(ButtonClick))).grvNo = nn;
		if (nn > gecBolNo)
		{
			((UITexture)butAry[x].GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[22];
			((UILabel)butAry[x].GetComponentInChildren(typeof(UILabel))).text = string.Empty;
		}
		else
		{
			((UILabel)butAry[x].GetComponentInChildren(typeof(UILabel))).text = nn.ToString();
			((UITexture)butAry[x].GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[23];
		}
	}

	/// <summary>
	/// Creates a square button of side b in butAry[n]. Its action code is set afterwards by
	/// butonlarSet.
	/// </summary>
	public virtual void butAryEkle(Transform pr, float b, int n)
	{
		butAry[n] = (Transform)Object.Instantiate(butClc, Vector3.zero, Quaternion.identity);
		butAry[n].parent = pr;
		butAry[n].localScale = Vector3.one;
		((UITexture)butAry[n].GetComponentInChildren(typeof(UITexture))).width = (int)b;
		((UITexture)butAry[n].GetComponentInChildren(typeof(UITexture))).height = (int)b;
		((BoxCollider)butAry[n].GetComponent(typeof(BoxCollider))).size = new Vector3(b, b, 0f);
	}

	/// <summary>
	/// Creates a w by h button, sets its action code to g and its image to bRes[r], and leaves it
	/// in obj for the caller to position.
	/// </summary>
	public virtual void butClcEkle(Transform prn, float w, float h, int g, int r)
	{
		obj = (Transform)Object.Instantiate(butClc, Vector3.zero, Quaternion.identity);
		obj.parent = prn;
		obj.localScale = Vector3.one;
		((UITexture)obj.GetComponentInChildren(typeof(UITexture))).width = (int)w;
		((UITexture)obj.GetComponentInChildren(typeof(UITexture))).height = (int)h;
		((BoxCollider)obj.GetComponent(typeof(BoxCollider))).size = new Vector3(w, h, 0f);
		((ButtonClick)obj.GetComponent(typeof(ButtonClick))).grvNo = g;
		((UITexture)obj.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[r];
	}

	/// <summary>
	/// stt.adaNo must already be set, because it picks the scene to load. The level value b reaches
	/// that scene through slot 10.
	/// </summary>
	public virtual void loadingVeAdayaGit(int b)
	{
		AdmobAd.Instance().HideBannerAd();
		if (mnAda)
		{
			mnAda.active = false;
		}
		if (mnBol)
		{
			mnBol.active = false;
		}
		if (mnGrs)
		{
			mnGrs.active = false;
		}
		// Adds image bRes[6], scaled to the screen aspect, on top of the root panel before the
		// scene switch starts.
		resimBoxEkle(anaPnl, 0, 0, 1.44f * Screen.width / Screen.height, 1.44f, 6);
		kaydet(10, b);
		Application.LoadLevel(stt.adaNo);
	}

	public virtual void resimBoxEkle(Transform mn, int x, int y, float w, float h, int r)
	{
		obj = (Transform)Object.Instantiate(txtN, Vector3.zero, Quaternion.identity);
		obj.parent = mn;
		obj.localPosition = new Vector3(x, y, 0);
		obj.localScale = new Vector3(w, h, 0f);
		((UITexture)obj.GetComponent(typeof(UITexture))).mainTexture = bRes[r];
	}

	/// <summary>
	/// Re-activates an existing panel and returns true. A false result tells the caller to build
	/// the panel.
	/// </summary>
	public virtual bool mevcutsa(Transform mn)
	{
		bool mevcut;
		if (mn)
		{
			mn.active = true;
			mevcut = true;
		}
		else
		{
			mevcut = false;
		}
		return mevcut;
	}

	public virtual void menuSet(Transform mn)
	{
		mn.parent = anaPnl;
		mn.localPosition = Vector3.zero;
		mn.localScale = Vector3.one;
	}

	public virtual void labSet(Transform lb, Transform mn, int x, int y)
	{
		lb.parent = mn;
		lb.localPosition = Vector3.zero;
		lb.localScale = Vector3.one;
		lb.localPosition = new Vector3(x, y, 0);
		((UILabel)lb.GetComponentInChildren(typeof(UILabel))).text = string.Empty;
	}

	/// <summary>
	/// Moves the help text forward one page and shows the counter out of 7. The last page resets
	/// the counter to 0, so the next press shows page 1.
	/// </summary>
	public virtual void nasil()
	{
		how++;
		((UILabel)nexBt.GetComponentInChildren(typeof(UILabel))).text = how + "/7";
		if (how == 1)
		{
			str = "Introduction;" + "\nIn this game, you will experience being\nan army helicopter pilot." + "\nThe game covers various missions\nin 3 different islands.\nThe main goal is to" + " ensure the security of these islands.\nAt the beginning of each level," + "an information window will give details about the task you are given.";
		}
		else if (how == 2)
		{
			str = "Helpful tips;" + "\nDuring the game, a green rectangle will help you finding your targets." + "\nIf your target is far away, you can use the zoom tool to see them." + "\nIf a mission requires to use a weapon, a crosshair will be visible.";
		}
		else if (how == 3)
		{
			str = "Map;" + "\nDuring the game, you can use the navigation tool to" + "\nsee your and your target's location on the map." + "\nYou can plan your route and adjust your direction.";
		}
		else if (how == 4)
		{
			str = "Unlocking new islands;" + "\nIn order to unlock Hurricane Island, you must gather\n[ff0000]" + oku(51).ToString("## ###") + "[-] points from Sandy Island." + "\nIn order to unlock Caretta Island, you must gather\n[ff0000]" + oku(52).ToString("## ###") + "[-] points from Hurricane Island." + "\nIn order to complete the game, you must gather\n[ff0000]" + oku(53).ToString("## ###") + "[-] points from Caretta Island";
		}
		else if (how == 5)
		{
			str = "For a good score;" + "\nYou should complete the level in a short time," + "\nconsume less ammo and get less damage." + "\nTimer will start after the helicopter takes off." + "\nAs you spend more time, consume more ammo and get more damage," + " you will loose points.";
		}
		else if (how == 6)
		{
			str = "Your main objective will be destroying enemy groups." + "\nHard tasks are waiting for you.";
		}
		else
		{
			str = "...lastly;" + "\nThe game will bring you" + "\nthe joy of flying a helicopter," + "\nthe excitement of battling against enemies," + "\nand the feeling of victory!" + "\nGood Luck...";
			how = 0;
		}
		((UILabel)howLb.GetComponentInChildren(typeof(UILabel))).text = str;
	}

	/// <summary>
	/// Zeroes the progress and score slots, leaving the thresholds in 50 to 53 and the sound slots
	/// 2 to 6 untouched, then reloads scene 0 after 0.8 seconds.
	/// </summary>
	public virtual void oyunuResetYap()
	{
		int i = 0;
		for (i = 10; i < 12; i++)
		{
			kaydet(i, 0);
		}
		for (i = 20; i < 31; i++)
		{
			kaydet(i, 0);
		}
		for (i = 61; i < 64; i++)
		{
			kaydet(i, 0);
		}
		for (i = 101; i < 131; i++)
		{
			kaydet(i, 0);
		}
		for (i = 151; i < 181; i++)
		{
			kaydet(i, 0);
		}
		for (i = 201; i < 231; i++)
		{
			kaydet(i, 0);
		}
		Invoke("yenidenBaslat", 0.8f);
	}

	public virtual void sesleriAcKapa()
	{
		// Flips slot 2 between 0 and 1 and copies the new value into slots 2 to 6 together.
		if (oku(2) == 0)
		{
			nn = 1;
		}
		else
		{
			nn = 0;
		}
		for (int i = 2; i < 7; i++)
		{
			kaydet(i, nn);
		}
		((UITexture)sesBt.GetComponentInChildren(typeof(UITexture))).mainTexture = bRes[14 + nn];
		buttonSesleriSet();
	}

	public virtual void buttonSesleriSet()
	{
		// Button sounds are on only while slot 5 is 0.
		if (oku(5) == 0)
		{
			stt.bSes = true;
		}
		else
		{
			stt.bSes = false;
		}
	}

	public virtual void yenidenBaslat()
	{
		Application.LoadLevel(0);
	}

	public virtual void kaydet(int n, int z)
	{
		// Saves right after every write, so each value is stored on its own.
		PlayerPrefs.SetInt("Kyt" + n, z);
		PlayerPrefs.Save();
	}

	public virtual int oku(int n)
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads every slot as
		// 0.
		return PlayerPrefs.GetInt("Kyt" + n);
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// The inspector supplies the prefabs for panels, buttons, image boxes and labels. The bRes
	/// textures are picked by the fixed indices used throughout the code.
	/// </summary>
	public Transform panel;

	public Transform butClc;

	public Transform txtN;

	public Transform[] lab;

	public Texture2D[] bRes;

	private Transform anaPnl;

	private Transform mnGrs;

	private Transform mnRst;

	private Transform mnHow;

	private Transform mnHig;

	private Transform mnAda;

	private Transform mnAd3;

	private Transform mnBol;

	/// <summary>
	/// Twelve slots: ten level buttons, the island image button and the extra button.
	/// </summary>
	private Transform[] butAry;

	private Transform howLb;

	private Transform nexBt;

	private Transform sesBt;

	private Transform rstBt;

	private int gecBolNo;

	/// <summary>
	/// The help page counter, moved forward by nasil, that stays between 0 and 6 between presses.
	/// </summary>
	private int how;

	/// <summary>
	/// The object most recently made by a helper. Callers read it straight after each helper call,
	/// before the next one replaces it.
	/// </summary>
	private Transform obj;

	private int nn;

	private string str;
}
