/*
 * Per-frame controller for a helicopter scene. It turns keyboard and touch input into shared flag
 * values on stt (igrB, donB, gazB, yatB), switches between an outside follow camera, a cockpit
 * camera and a zoomable scope camera, and places a crosshair and a target-square marker. Start
 * must run first: it finds scene objects by name, clones the marker prefabs, builds the touch
 * areas and picks trailer or game setup from stt.ekranNo. When stt.ekranNo is 20, Update runs the
 * scripted sequence in showYap instead of input. Numeric codes in stt.gorNoA and stt.gorNoB carry
 * requests in and out, and sound settings persist as PlayerPrefs keys "Kyt" plus a number.
 */
using UnityEngine;

[System.Serializable]
public class SistemYonet : MonoBehaviour {
	public GameObject hedefKare, artikil, durbunMask, patlama;
	public Texture2D[] joyRes;
	
	/// <summary>
	/// The camera distance and heights persist across view switches. wasd and yon pick the joystick
	/// textures drawn in OnGUI, but yon is also reused as a frame counter by showYap and as a 0/1
	/// input flag by gezincele.
	/// </summary>
	private int camUzaklik = 15, camYuksYan = 8, camYuksUst = 20, wasd, yon;
	/// <summary>
	/// rec and finId are parallel arrays of rS entries: index 0 is the camera-drag area, 1 the left
	/// joystick and 2 the right joystick. finId holds the finger that owns each area, with -1
	/// meaning none.
	/// </summary>
	private Rect[] rec;
	private int[] finId;
	private int rS = 3;
	/// <summary>
	/// Scale factors from a 1280x800 reference layout; on a 1920-wide screen orX is 1.5.
	/// </summary>
	private float orX = Screen.width/1280.0f, orY = Screen.height/800.0f;
	
	/// <summary>
	/// Set to 1 by yandanBak, 2 by usttenBak and 3 by icerdenBak, and read by those methods to
	/// decide whether a call switches views or cycles the current one.
	/// </summary>
	[System.NonSerialized] public static int bakMod;
	
	/// <summary>
	/// camHedefMod 1 keeps the camera anchor kaTaOb on the helicopter and 2 keeps it on obj.
	/// zoomMod 0 means no scope and 1 to 3 are scope zoom steps. otoNes remembers the last start or
	/// compass signal so it is sent only once.
	/// </summary>
	private int sObj, camHedefMod, otoNes, zoomMod;
	/// <summary>
	/// atkBakNok is parented to whichever camera is active, and both markers are positioned
	/// relative to it.
	/// </summary>
	private GameObject obj, kaTaOb, atkBakNok;
	private Transform heli, makinali;
	private GameObject camDis, camCpt, camDurbun, gosPus, perde;
	private string str = string.Empty;
	private Quaternion camCptIlkAci;
	private string strK = string.Empty;
	private float dd, hedefMs, dogrusalHiz, hAci;
	
	
	public void Start(){
		
		Physics.IgnoreLayerCollision (10, 10, true); //Kurşun - Patlama Çarpışmasın
		Physics.IgnoreLayerCollision (9, 10, true);//Kurşun - Helikopter Çarpışmasın
		
		str = "CamDis";if (GameObject.Find (str)) camDis = GameObject.Find(str);
		str = "HeliAtak";if (GameObject.Find (str)) heli = GameObject.Find (str).transform;
		str = "Silah";if (GameObject.Find (str)) makinali = GameObject.Find (str).transform;
		str = "CamDurbun";if (GameObject.Find (str)) camDurbun = GameObject.Find(str);  
		
		// Makes the scope viewport 0.48 divided by the aspect ratio wide and centres it
		// horizontally; at 1280x800 the aspect is 1.6, so the width is 0.3 and x is 0.35.
		float ortam = (0.48f/( (1.0f*Screen.width)/Screen.height));
		Rect tempRectDurb = camDurbun.camera.rect;
		tempRectDurb.width = ortam;
		camDurbun.camera.rect = tempRectDurb;
		ortam = (1-camDurbun.camera.rect.width)/2;
		tempRectDurb = camDurbun.camera.rect;
		tempRectDurb.x = ortam;
		camDurbun.camera.rect = tempRectDurb;
		
		str = "CamCpt";if (GameObject.Find (str)) camCpt = GameObject.Find(str);   
		str = "Pusula";if (GameObject.Find (str)) gosPus = GameObject.Find(str);   
		str = "Perde";if (GameObject.Find (str)) perde = GameObject.Find(str);     
		kaTaOb = new GameObject("kto");							 
		// The prefab fields are overwritten with the scene clones, and every later call moves
		// these clones.
		artikil = Instantiate (artikil, Vector3.zero, Quaternion.identity) as GameObject;
		hedefKare = Instantiate (hedefKare, Vector3.zero, Quaternion.identity) as GameObject;
		atkBakNok = new GameObject();
		// Parents the markers to the outside camera, enabling it and disabling the cockpit camera.
		artikilHedfkareDis();
		obj = new GameObject();
        	rec = new Rect[rS];
		finId = new int[rS];
		KamKontDis.yonelti = 0;KamKontDis.takip = 1;
		finId[0] = -1;finId[1] = -1;finId[2] = -1;
		otoNes = 0;
		gosPus.SetActive (false);
		oyunModlari();
 		camHedefMod = 1;
		// Anchor starts at the helicopter origin; yandanBak and gameOverNoktasindanBaslat move the
		// outside camera onto it.
		kaTaOb.transform.parent = heli;
		kaTaOb.transform.localPosition = new Vector3(0,0,0);
		stt.canDegeri = 10;
		
		// yandanBak only resets to side view with near clip 4 and height 8 when bakMod is 2 or 3;
		// otherwise it would grow the distance.
		bakMod = 2;  //İç bakışta pusula yanlış gösteriyordu
		yandanBak(); //Patlama sesleri durbundalabiliyordu
		// Applies the stored mute flags, so heli must have been found above.
		heliSes();buttonSes();
		// Stored so icerdenBak can restore the cockpit camera's rotation after reparenting it.
		camCptIlkAci = camCpt.transform.localRotation;
		if(stt.ekranNo==20) trailerOlarakSet(); else oyunOlarakSet();
	}
 
 

	public void trailerOlarakSet(){
            perde.GetComponent<UITexture>().color = new Color32(0, 0, 0, 255);
            stt.otoMod = 8; 
	    // Random.Range(1, 7) gives 1 to 6, so the heading is 45 to 270 in steps of 45. Only 180
	    // falls strictly between 135 and 225 and becomes 0.
	    dd =  Random.Range(1, 7)*45; if(dd>135 && dd<225)dd = 0;KamKontDis.yonelti = dd;
 	    // Passing false moves all touch rectangles off screen with negative size, so no touch can
 	    // start inside them.
 	    dokunmaAlanlari(false); 
	}
	public void oyunOlarakSet(){
		// In game mode the curtain is removed; only showYap, which runs in trailer mode, uses it.
		Destroy(perde);
		stt.otoMod = 1;
		dokunmaAlanlari(true); 
	}
	public void oyunModlari(){stt.oyunModu = 0; /* Normal = 0, KameraHazır = 1, ZafarEkranı = 2*/}

	/// <summary>
	/// gorevlerA runs in every mode. In game mode, a stt.oyunModu above 1 returns before the
	/// markers are updated. After the scripted or input step, the markers are parked at atkBakNok
	/// while halted or when stt.durum is 9.
	/// </summary>
	public void Update(){
		
		gorevlerA();
		heliDuserkenYanma();

		if(stt.ekranNo==20) showYap();else{
		if(stt.oyunModu>1)return;	
		gorevlerB();heliVuruldu();otoNesDegis();klavyedenKontrol();touchKontrol();
		}
	
		if(stt.oyunModu>1 || stt.durum==9)
		{artikil.transform.position = atkBakNok.transform.position;hedefKare.transform.position = atkBakNok.transform.position;}else{
		if(stt.oyunNo>5)artikilKonumla();}
		hedefKareKonumla();
		if(stt.gorNoB==16)gameOverNoktasindanBaslat();
	}
	/// <summary>
	/// Leaves the helicopter 40 units above stt.carpmaNok, sets stt.durum to 5 and snaps the
	/// outside camera to the anchor.
	/// </summary>
	public void gameOverNoktasindanBaslat(){stt.gorNoB = 0;heli.position = stt.heliPos + new Vector3(0,1500,0); heli.position = stt.carpmaNok + new Vector3(0,1500,0);heli.position = stt.carpmaNok + new Vector3(0,40,0);stt.durum = 5;camDis.transform.position = kaTaOb.transform.position;}
	/// <summary>
	/// yon counts frames since the last step change. dogrusalHiz is the forward speed, hedefMs the
	/// horizontal distance to stt.hedefPos and hAci the absolute heading error; the flight helpers
	/// below read all three.
	/// </summary>
	public void showYap(){ yon++;
		dogrusalHiz = Vector3.Dot(heli.rigidbody.velocity, heli.forward);
		hedefMs =  Vector2.Distance(new Vector2(stt.heliPos.x, stt.heliPos.z), new Vector2(stt.hedefPos.x, stt.hedefPos.z));
		hAci = Mathf.Abs(stt.hedefAci);
		
		if( stt.otoMod == 8 ){   
			// Mode 8 adds 2 to yon per frame. For yon 101 to 356 the alpha 356-yon runs from 255
			// down to 0, fading the curtain out.
			if(yon>100 && yon<357)perde.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)(356-yon));
			if(yon<3){stt.durum = 1;}
			if(stt.durum == 3){stt.otoMod = 11;}//Hedef Görüldü Geri Dön
			if(stt.durum == 33){uzaklas();}
		yon++;} 
		else if( stt.otoMod == 11 ){//Dönüş
		stt.slhMod = 2;
		stt.ucusYuksekligi = 24; 		
		modileri(); }
		else if( stt.otoMod == 13  ){
		
		silahiHedefeYonelt();		
		if(hAci > 0 && hAci < 1 && stt.ghd> 18)stt.gorNoA = 82;		
		// Resetting the counter while more than 15 degrees off means the 400-frame limit only
		// counts time spent aimed.
		if(hAci > 15)yon = 0; // Boş Atmasın
		
			// The step ends after 400 aimed frames or once fewer than 14 rockets remain.
			if(yon > 400 || stt.roketSayisi < 14){
			stt.slhMod = 1;modileri();
			KamKontDis.yonelti = 0; 
			if(hedefMs<600)stt.otoMod = 16;
		}} 
		
		else if(stt.otoMod ==14 ){//Yakına Git
 
 			dd = Vector3.Distance(stt.heliPos, OyunBirimleri.yapPos[0]);
			if(dd>0.5f*hedefMs)	{modileri();disCamPosition(2,3);}
		} 
		else if(stt.otoMod ==15 ){//Uzaktan Bak

			if(hedefMs<600){	
			disCamPosition(2,4);modileri();}
		} 
		else if(stt.otoMod ==16 ){//IlkelCevik
			
			if(stt.canliHedef<13){
			disCamPosition(1,4);modileri();}
		} 
		
		else if( stt.otoMod ==17 ){//TerroristBitirme
  
			if(stt.canliHedef == 9 )disCamPosition(1,2);
			if(stt.canliHedef < 7 ){
			
			// Slow camera sway with a period of about 63 seconds (2π/0.1); the height swings
			// between 0 and -4.
			KamKontDis.height    =(Mathf.Abs(Mathf.Sin(0.1f*Time.time))*-4);		
			KamKontDis.yonelti = Mathf.Cos(0.1f*Time.time)*32;}
			
			if(stt.canliHedef < 1){	
			disCamPosition(1,2);modileri();stt.hedefPos = OyunBirimleri.yapPos[0];}
		}
		
		
		
		else if(stt.otoMod == 18){//Ceyrekten geri gel
		if(hAci < 5){	
		disCamPosition(1,3);modileri();}
 
		} 
		else if(stt.otoMod ==19 ){//Anıtu Aradan Çıkart
		if(hedefMs<170){	
		disCamPosition(2,1);modileri();}
 
		} 
		else if(stt.otoMod == 20){//Marş
			
			// Target altitude follows distance to the power 0.8; at 100 units that is about 39.8.
			if(hedefMs>5)stt.ucusYuksekligi = Mathf.Pow(hedefMs,0.8f);
			if(hedefMs<16 && stt.heliHiz<16)disCamPosition(2,2);
			if(hedefMs<2 && stt.ghd<7)stt.ucusYuksekligi = 0.2f; 
			// Once close and low, the script returns to mode 1 and restarts the counter.
			if(hedefMs<5 && stt.ghd<2){stt.otoMod = 1;stt.durum = 0;disCamPosition(1,1);yon = 0;}
			
			} 
		else if(stt.otoMod == 1 ){//Gezin
			
			stt.durum = 0;
			KamKontDis.yonelti += 0.3f;
			if(yon>100){
			// The camera rises and pulls back linearly from yon 100; at yon 200 the height is 104
			// and the distance 72.8.
			KamKontDis.height = yon - 96;
			KamKontDis.distance = 0.7f*(yon-96);
			if(yon>440)stt.gorNoA = 1000; //MarsEkraniScreenKapat
			}
			if(yon>300){
			// Fades the curtain in from yon 300; the alpha reaches 255 near yon 428.
			dd = 2*(yon-300);if(dd<256)perde.GetComponent<UITexture>().color = new Color32(0, 0, 0,(byte) dd);}
		} 
		
		// Steps 18 and above fly toward the target, and 14 to 17 approach while aiming the gun.
		if(stt.otoMod > 17) heliHedefeGitKon();	
		if(stt.otoMod > 13 && stt.otoMod<18 )teroristlereYaklas();
		
		// Keeps about 50 units above the target height, measured against heliPos.y minus stt.ghd;
		// for example, 10 + 50 - (30 - 5) = 35 is raised to the floor of 64.
		if(stt.otoMod>12 && stt.otoMod<18){stt.ucusYuksekligi = stt.hedefPos.y + 50 - (stt.heliPos.y - stt.ghd);if(stt.ucusYuksekligi<64)stt.ucusYuksekligi = 64;}
		else if(stt.otoMod>17 && stt.otoMod<20){stt.ucusYuksekligi = stt.hedefPos.y + 20 + Mathf.Pow(hedefMs,0.6f) - (stt.heliPos.y - stt.ghd);if(stt.ucusYuksekligi<50)stt.ucusYuksekligi = 50;}
		
		if(stt.otoMod > 11) heliHedefeDon();	
		if(stt.otoMod > 14 && stt.otoMod<18 && silahHedefeYoneldi())stt.gorNoA = 82;
	
 	}
 

	/// <summary>
	/// Sets the forward flag stt.igrB from distance, forward speed, heading error and tilt angl.
	/// The (yon%30)&gt;3 tests drop forward input for 4 of every 30 frames.
	/// </summary>
	public void heliHedefeGitKon(){
	float angl = Vector3.Angle(Vector3.up,heli.up);

	if(hedefMs>1.6f){
		if(hedefMs>150 && hAci<120 && hAci<hedefMs*0.15f && hedefMs > dogrusalHiz*7)stt.igrB = 1;
		else if(hedefMs<150 && dogrusalHiz>12)stt.igrB = -1;
		else if(hedefMs > dogrusalHiz*8.4f && hAci< Mathf.Pow(hedefMs+1,0.5f)*0.4f &&(yon%30)>3 && angl<0.4f*hedefMs)stt.igrB=1;
		else if(hedefMs < 5 && hAci<5 && (yon%30)>3 && angl<2.4f)stt.igrB=1; 
	
		float watg = heli.position.y - stt.hedefPos.y;
		// Clears forward input when less than 2 units above the target, roughly facing it, and
		// within three times that height.
		if(watg<2 && hAci<30 && hedefMs<3*watg)stt.igrB = 0;}
	
	}
	
	/// <summary>
	/// Yaw rate is weighted 24 times in a combined rotation measure. The turn flag toward the
	/// target's side is set only while that measure is below 0.44 of the heading error, or 0.7
	/// beyond 7 degrees. For hAci 20 the limits are 8.8 and 14. This method never clears stt.donB.
	/// </summary>
	public void heliHedefeDon(){
	if(hedefMs>1){
		float angVelDeger = heli.rigidbody.angularVelocity.x + heli.rigidbody.angularVelocity.z + heli.rigidbody.angularVelocity.y*24; //UçBasıcı
		angVelDeger = Mathf.Abs(angVelDeger);
		if(angVelDeger<hAci*0.44f)stt.donB = (int) (Mathf.Sign(stt.hedefAci) * 1);
		if(hAci>7 && angVelDeger<hAci*0.7f)stt.donB = (int) (Mathf.Sign(stt.hedefAci) * 1);
		
	}
	}
	
	/// <summary>
	/// Advances the script one step and restarts its frame counter.
	/// </summary>
	public void modileri(){yon = 0; stt.otoMod++;}
	
	/// <summary>
	/// Teleports above a point offset from yapPos[0] that depends on stt.adaNo, then jumps straight
	/// to step 19.
	/// </summary>
	public void uzaklas(){
	stt.ucusYuksekligi = 70;
	stt.hedefPos = OyunBirimleri.yapPos[0];
	Vector3 dikpos =  new Vector3(0,100,1200);
	
	if(stt.adaNo==2)dikpos =  new Vector3(-200,100,-200);else
	if(stt.adaNo==3)dikpos =  new Vector3(200,100,200);
	
	heli.transform.position = stt.hedefPos + dikpos;
	stt.otoMod = 19;}
	
	/// <summary>
	/// Resets the shared camera parameters to defaults first, so each preset states only its
	/// differences. tk 1 follows the helicopter with preset p; any other tk places the camera at a
	/// fixed point.
	/// </summary>
	public void disCamPosition(int tk, int p){
	
		KamKontDis.takip = tk;
		kaTaOb.transform.localPosition = new Vector3(0,0,0);
		KamKontDis.yonelti = 0;
		KamKontDis.distance = 15;
		camDis.camera.nearClipPlane = 4;
		KamKontDis.heightDamping = 2;
		KamKontDis.height = 7;
	if(tk==1){ //HeliyiIzle
		if(p == 0){
 
		}else if(p == 1){ //CevikA
			KamKontDis.distance = 7;
			KamKontDis.height = 10;
			camDis.camera.nearClipPlane = 1;
		}else if(p == 2){ //HeliArkaBak
			camDis.camera.nearClipPlane = 0.5f;
			KamKontDis.heightDamping = 4;
			KamKontDis.height = -3.7f;
			kaTaOb.transform.localPosition = new Vector3(0,0,10);
		}else if(p == 3){ //UstData
			camDis.camera.nearClipPlane = 1;
			KamKontDis.height = 12;
		}else if(p == 4){ //FareliKedi
			camDis.camera.nearClipPlane = 1;
			KamKontDis.yonelti = 20;
		}
		
			}else{
			if(p == 1){ //TerreamA
			// The integer overload returns 6 to 19.
			float rand = Random.Range(6,20);
			Vector3 kacis = new Vector3(0, rand, 0);
			if(stt.adaNo==2)kacis = new Vector3(0, rand, 14);
			else if(stt.adaNo==3)kacis = new Vector3(0, rand, 4);
			camDis.transform.position = OyunBirimleri.yapPos[13] + kacis ;
			}
			else if(p == 2){ //TerminalW
			camDis.transform.position = OyunBirimleri.yapPos[0] + new Vector3(-12,2,12);
			}
			else if(p == 3){ //Karmaşa
			// 70/30 blend between helicopter and target, shifted -10 to -23 in z.
			camDis.transform.position = 0.7f*stt.heliPos + 0.3f*stt.hedefPos + new Vector3(0,0,Random.Range(-10,-24));
			}	
			else if(p == 4){ //HedefA
			camDis.transform.position = uzakTerPos();}


			else if(p == 5){//HedefU
			camDis.transform.position = stt.hedefPos + new Vector3(0,30,0);}

		 
		}
		
	}
 
 

	/// <summary>
	/// Returns 4 units above the farthest target whose y is above 0. The distances are truncated to
	/// int. If none qualifies, it returns 4 units above stt.hedefPos.
	/// </summary>
	public Vector3 uzakTerPos(){
	Vector3 cA = stt.hedefPos;float mA = 0;
	for(int i=0;i<stt.toplamHedef;i++){
	if(HedefYonet.hdfNok[i].y<=0)continue; //Ölü ise dön
	if(Vector3.Distance(stt.heliPos,HedefYonet.hdfNok[i])<=mA)continue;
	mA = (int)Vector3.Distance(stt.heliPos,HedefYonet.hdfNok[i]);
	cA = HedefYonet.hdfNok[i];}
	return cA + new Vector3(0,4,0);}

	public void teroristlereYaklas(){
		silahiHedefeYonelt();
	float angl = Vector3.Angle(Vector3.up,heli.up);	
		
	// Full forward beyond 600 units; closer in, it brakes while faster than 10.
	if(hedefMs>600)stt.igrB = 1;
	else if(hedefMs<600 && dogrusalHiz>10)stt.igrB = -1;
	else if(hedefMs<400 && angl<6)stt.igrB = -1;
		
	}

	/// <summary>
	/// Sets the gun's local pitch to the unsigned angle between the forward vector and the aim
	/// line, but only when that angle is under 35 degrees.
	/// </summary>
	public void silahiHedefeYonelt(){
		Vector3 silH = stt.hedefPos - makinali.position;
		float sah = Vector3.Angle(silH, stt.heliFwd);
		if(sah<35){		
		Quaternion rot = makinali.localRotation;
		Vector3 angl = rot.eulerAngles;
		angl.x = sah;
		rot.eulerAngles = angl;
		makinali.localRotation = rot;}
		}
		
/// <summary>
/// The raycast result lands in the shared stt.hit. The gun counts as on target when the heading is
/// within 3 degrees, the hit point is within 3 units of the target and a target is still alive.
/// </summary>
public bool silahHedefeYoneldi(){	Physics.Raycast(makinali.position, makinali.forward, out stt.hit); //Makinalinin olduğu yer non değiştirir
	dd = 10; dd = Vector3.Distance(stt.hit.point, stt.hedefPos);
	return (hAci<3 && dd>0 && dd<3 && stt.canliHedef>0) ? true : false;}




	/// <summary>
	/// When health drops below 0, the game moves to mode 8. An explosion clone is parented to the
	/// helicopter, replacing the prefab reference, and muted according to key 4.
	/// </summary>
	public void heliVuruldu(){if(stt.canDegeri<0){oyunDursun(77,8);
	if(oku(4)>0)patlama.audio.mute = true; else patlama.audio.mute = false;
	patlama = Instantiate(patlama, heli.position+new Vector3(Random.Range(-2,2),2,0) ,Quaternion.identity) as GameObject;
	patlama.transform.parent = heli;
	patlama.particleEmitter.maxEnergy = Random.Range(2, 4);patlama.particleEmitter.emit = true;}}

	public void heliDuserkenYanma(){
	// maxEnergy starts at 2 or 3 and loses 0.005 per frame, so burning stops after 400 to 600
	// frames.
	if(stt.oyunModu==8){patlama.particleEmitter.maxEnergy -= 0.005f;if(patlama.particleEmitter.maxEnergy<0)patlama.particleEmitter.emit = false;}
	if(stt.oyunModu==9){patlama.particleEmitter.maxEnergy = 0;patlama.particleEmitter.emit = false;}}
 
	public void dokunmaAlanlari(bool b){for(int i=0;i<rS;i++) rectSet(b,i);}
	public void rectSet(bool b, int r){
	bool sA = true; //Dokunma Alanı Aktif
	if (b == sA){
	
	if(r == 0) rec[r] = rectYap(50,40,400,340);
	if(r == 1) rec[r] = rectYap(10,83,120,120);
	if(r == 2) rec[r] = rectYap(90,83,120,120);	
	
	}else{rec[r] =  new Rect (-10,-10,-8,-8);}
	}
 
	/// <summary>
	/// x and y are the centre as screen percentages, and w and h are half-sizes in reference
	/// pixels. Area 0 at 1280x800 gives x 240, y -20, width 800 and height 680.
	/// </summary>
	public Rect rectYap( float x, float y, float w, float h){return new Rect (Screen.width * (x/100) - (w) * orX, Screen.height * (y/100) - (h) * orX, (2*w) * orX, (2*h) * orX);}
 
	public void klavyedenKontrol(){
		if(Input.GetKeyUp("tab")) objSec();// Hedef obj seçimi	
		if(Input.GetKeyUp("h")) camYonlendir();//Gözlemci Hedefe Baks
		if(Input.GetKeyUp("v")) KamKontDis.yonelti += 30; //Caminin Aktif dönmesi
		if(Input.GetKeyUp("n")) KamKontDis.yonelti -= 30;//Caminin Aktif dönmesi
		if(Input.GetKeyUp("g")) usttenBak();
		if(Input.GetKeyUp("b")) yandanBak();		
		if(Input.GetKey("up")) stt.igrB = 1;
		if(Input.GetKey("down")) stt.igrB = -1;
		if(Input.GetKey("left")) stt.donB = 1;
		if(Input.GetKey("right")) stt.donB = -1;	
		if(Input.GetKey("w")) stt.gazB = 1;
		if(Input.GetKey("s")) stt.gazB = -1;
		if(Input.GetKey("a")) stt.yatB = 1;
		if(Input.GetKey("d")) stt.yatB = -1;
 		if(Input.GetKeyUp("x")) stt.gorNoA = 4;
		if(Input.GetKeyUp("l")) stt.gorNoA = 32;
		
		
		if(Input.GetKeyUp("c")) strK = string.Empty;
		// Appends a line holding the selected object's index and position, which bilgiTut writes
		// to disk.
		if(Input.GetKeyUp("u")) strK += "else if (p=="+(int)sObj+")return Vector3"+obj.transform.position.ToString()+";\n";
		if(Input.GetKeyUp("o")) bilgiTut();
		
		if(Input.GetKeyUp("q")) heli.transform.position = stt.hedefPos + new Vector3(0,60,0);
		
		if(stt.durum<3 && camHedefMod == 2)gezincele();
	}
 
	/// <summary>
	/// Moves obj with the direction flags and makes it the target. While any flag is set, dd grows
	/// by 0.05 each frame, so the step 0.2+dd accelerates; with no input it falls back to 0.05.
	/// </summary>
	public void gezincele(){
		yon = Mathf.Min(1, Mathf.Abs(stt.donB + stt.gazB + stt.igrB)) ;
		dd = 0.05f + dd*yon;
		obj.transform.position+= (0.2f+dd)*(new Vector3(stt.donB, stt.gazB,stt.igrB));
		stt.hedefPos = obj.transform.position;}
		
	public void touchKontrol() {
			
			// Cleared each frame, so OnGUI draws the neutral joystick texture when no finger holds
			// a stick. Touch y is flipped into GUI coordinates.
			yon = 0; wasd = 0;
			foreach (var ua in (Input.touches)) {
			Vector2 tp = new Vector2(ua.position.x, Screen.height - ua.position.y);
	
			if (ua.phase == TouchPhase.Began) {
			// On touch-down a finger claims every area that contains it.
			for (int i = 0; i < rS; i++) if (rec[i].Contains(tp)) finId[i] = ua.fingerId;
			}
			
			if(stt.ogrMod == 0){
			if (finId[1] == ua.fingerId) joyistikKontrol(tp, 1);			
			if (finId[2] == ua.fingerId) joyistikKontrol(tp, 2);}
	
			
	
//Sol telefon tusu Kamerayı Durdurlmadan bakmayı sağlıyor
			if(ua.phase == TouchPhase.Moved && finId[0] == ua.fingerId){KamKontDis.yonelti += 2*ua.deltaPosition.x;}
			
			// Releasing a finger frees each area it owned.
			if (ua.phase == TouchPhase.Ended || ua.phase == TouchPhase.Canceled) {
				for (int j = 0; j < rS; j++) if (finId[j] == ua.fingerId){finId[j] = -1;}}
			}			
		}
		
		
		
	/// <summary>
	/// The angle from up is mirrored to 0-360 and shifted 22.5 degrees so each 45-degree sector
	/// centres on a direction; CeilToInt gives the texture index 1 to 8. A finger straight above
	/// the centre gives 22.5, index 1, gazB 1 and yatB 0.
	/// </summary>
	public void joyistikKontrol(Vector2 tp, int j){
		float angl = Vector2.Angle(Vector2.up, rec[j].center-tp);
			if(tp.x < rec[j].center.x) angl = 360 - angl; 
			angl+=22.5f;
			if(angl>=360) angl-=360;
			if(j == 1){
			wasd = Mathf.CeilToInt(angl/45);
			stt.gazB = (int)taraf(angl+67.5f);stt.yatB = (int)taraf(angl+157.5f);
				
	}else if(j == 2){
			yon = Mathf.CeilToInt(angl/45);
			stt.igrB = (int)taraf(angl+67.5f);stt.donB = (int)taraf(angl+157.5f);
			}
	}
		
	/// <summary>
	/// Returns -1, 0 or 1 from the sine, with a dead zone where |sin| is 0.383 or less, about 22.5
	/// degrees either side of zero.
	/// </summary>
	public float taraf(float a){float deg = Mathf.Sin(a* Mathf.Deg2Rad);
		return (Mathf.Abs(deg)<=0.383f) ? 0 : Mathf.Sign(deg)*1;}
		

	/// <summary>
	/// Runs in every mode and handles pause (2), the four sound toggles (21 to 24) and re-enabling
	/// touch (73).
	/// </summary>
	public void gorevlerA(){
		if(stt.gorNoA==2)oyunDursun(2,2);
		else if(stt.gorNoA==21)sesAcKapa(1);
		else if(stt.gorNoA==22)sesAcKapa(2);
		else if(stt.gorNoA==23)sesAcKapa(3);
		else if(stt.gorNoA==24)sesAcKapa(4);	
		else if(stt.gorNoA==73)dokunmaAlanlari(true);
		
		 
	}
	
	public void gorevlerB(){
 		if(stt.gorNoA == 1) durbunDongu();//gorNoA sayısal veri yolu ile gelen veri
		else if(stt.gorNoA == 5) icerdenBak();
		else if(stt.gorNoA == 6) usttenBak();		
		else if(stt.gorNoA == 7) yandanBak();		 
		else if(stt.gorNoA == 10){bakMod = 2;yandanBak();}
		else if(stt.gorNoA == 177)	oyunDursun(77,4);
		else if(stt.gorNoA == 178)	oyunDursun(78,6);
		else if(stt.gorNoA == 179)	oyunDursun(79,7);
		// Ends the game once rockets and bullets are both used up.
		if(stt.roketSayisi+stt.mermiSayisi<1)oyunDursun(79,7);

		if(stt.oyunModu == 1)//1. Görevde patlayan bina
		if(stt.canliHedef<1){oyunDursun(90,3);}	

			
	}
	
	/// <summary>
	/// Toggles key v+2, refreshes the matching sound, then sets key 2 to 1 only when keys 3 to 6
	/// are all nonzero.
	/// </summary>
	public void sesAcKapa(int v){
	int tmp = oku(v+2);
	if(tmp == 0)tmp=1;else tmp = 0;
	kaydet(v+2,tmp);
	if(v==1)heliSes();
	if(v==2)patlamaSes();
	if(v==3)buttonSes();
	
	kaydet(2,1);
	for(int i=3;i<7;i++)if(oku(i)<1)kaydet(2,0);}	
	

	public void heliSes(){
	int tmp = oku(3);
	if(tmp == 0){
	((AudioSource)heli.GetComponent(typeof(AudioSource))).mute = false;
	}else{((AudioSource)heli.GetComponent(typeof(AudioSource))).mute = true;}}
	
	public void patlamaSes(){
	int tmp = oku(4);
	if(tmp == 0)patlama.audio.mute = false; else patlama.audio.mute = true;}

	public void buttonSes(){
	int tmp = oku(5);
	if(tmp == 0)stt.bSes = true; else stt.bSes = false;}	
	
	
	/// <summary>
	/// Stores the result codes, hides the scope and disables touch in a single call.
	/// </summary>
	public void oyunDursun(int gn, int om){stt.gorNoA = gn;stt.oyunModu= om; camDurbun.camera.enabled = false; dokunmaAlanlari(false);}
  
 
	/// <summary>
	/// Sends each stt.durum transition to stt.gorNoB once; for example, durum 1 with otoNes 0 sends
	/// 2 and sets otoNes to 1, so it is not sent again.
	/// </summary>
	public void otoNesDegis(){
		if(stt.durum == 0  && otoNes>0)startButSet(0);
		if(stt.durum == 1 && otoNes==0)startButSet(1);
		if(stt.durum == 5 && otoNes==1)pusulaSet(true,2);
		if(stt.durum == 3 && otoNes==2)pusulaSet(false,1);
		if(stt.durum == 5 && otoNes==0)pusulaSet(true,2);//önceki görevden sonra çalıştırmak lazım startButSet sonrasına kodlanamaz
		}
		 
	public void startButSet(int m){ otoNes = m;stt.gorNoB = 1 + m;}
	public void pusulaSet(bool b, int m){ otoNes = m;gosPus.SetActive(b); stt.gorNoB = 2 + m;}

	/// <summary>
	/// Each call steps zoomMod 1, 2, 3, 0. The field of view is 15, 6 or 2, with the mask scaled to
	/// match, and 0 hands the markers back to the cockpit camera.
	/// </summary>
	public void durbunDongu(){
	if(camDurbun.camera.enabled == false){
	camDurbun.camera.enabled = true;
	durbunMask.SetActive(true);
	zoomMod = 1;
	hedfkarecamDurbun();
	}else{
	zoomMod +=1;
	}
	if(zoomMod>3)zoomMod = 0;
	if(zoomMod == 0){
	artikilHedfkareCpt();camDurbun.camera.enabled = false;	
	durbunMask.SetActive(false);
	}else if(zoomMod == 1){
		camDurbun.camera.fieldOfView = 15;durbunMask.transform.localScale = new Vector3(2.24869f,1.69075f,1);}
	else if(zoomMod == 2){
		camDurbun.camera.fieldOfView = 6;durbunMask.transform.localScale = new Vector3(0.89948f,0.6763f,1);}
	else if(zoomMod == 3){
		camDurbun.camera.fieldOfView = 2;durbunMask.transform.localScale = new Vector3(0.29983f,0.22543f,1);}
	}

	/// <summary>
	/// true only signals stt.gorNoB 5; it does not enable the scope camera.
	/// </summary>
	public void durbunSet(bool b){
	if(!b){
	camDurbun.camera.enabled = b;
	durbunMask.SetActive(b);
	stt.gorNoB = 6;
	}else{stt.gorNoB = 5;}
	}
	
	
	/// <summary>
	/// The first call switches to cockpit view; later calls move the cockpit camera between the
	/// helicopter body and the gun mount, restoring its initial rotation.
	/// </summary>
	public void icerdenBak(){
	durbunSet(true);rectSet(false,0);
		if(bakMod == 3){
		if(camCpt.transform.parent == heli){
		camCpt.transform.parent = makinali;
		
		camCpt.transform.localPosition = new Vector3(0,0.4f,0.2f);
		camCpt.transform.localRotation = camCptIlkAci;}else
		{camCpt.transform.parent = heli;
		camCpt.transform.localPosition = new Vector3 (0,0.064f,2.08f);
		camCpt.transform.localRotation = camCptIlkAci;}
		}else{
		bakMod = 3;}
		artikilHedfkareCpt();}
		
	public void yandanBak(){
	durbunSet(false);rectSet(true,0);
	((KamKontDis)camDis.GetComponent(typeof(KamKontDis))).enabled = true;
	if(bakMod == 3)camDis.transform.position = kaTaOb.transform.position;
	if(bakMod == 2 || bakMod == 3){
		
	bakMod = 1;
	camDis.camera.nearClipPlane = 4;
	camYuksYan = 8;}
	else{
		// Repeated presses grow the distance 15, 27, 48, then 86 exceeds 60 and wraps to 15.
		camUzaklik = (int)(camUzaklik * 1.81f);if(camUzaklik>60)camUzaklik = 15;}
	KamKontDis.heightDamping = 2;
	KamKontDis.distance = camUzaklik;
	KamKontDis.height = camYuksYan;
	artikilHedfkareDis();
	}
		
	public void usttenBak(){
	durbunSet(false);rectSet(false,0);
	((KamKontDis)camDis.GetComponent(typeof(KamKontDis))).enabled = true;
	
	// Repeated presses toggle the top-view height between 20 and 2.
	if(bakMod == 2)if(camYuksUst == 20)camYuksUst = 2;else camYuksUst = 20;
	bakMod = 2;
	if(camYuksUst == 20)camDis.camera.nearClipPlane = 4;else camDis.camera.nearClipPlane = 3.2f;
	KamKontDis.heightDamping = 16;
	KamKontDis.distance = 0.2f;
	KamKontDis.height = camYuksUst;
	artikilHedfkareDis();
	}

	/// <summary>
	/// Only one of the cockpit and outside cameras is enabled at a time; the markers follow the
	/// enabled one.
	/// </summary>
	public void artikilHedfkareCpt(){zoomMod = 0;
	camCpt.camera.enabled = true;
	artikil.transform.parent = camCpt.transform;
	hedefKare.transform.parent = camCpt.transform;
	atkBakNok.transform.parent = camCpt.transform;
	atkBakNok.transform.localPosition = new Vector3(0,0,0);
	camDis.camera.enabled = false;
	}
	public void artikilHedfkareDis(){
	camDis.camera.enabled = true;
	artikil.transform.parent = camDis.transform;
	hedefKare.transform.parent = camDis.transform;
	atkBakNok.transform.parent = camDis.transform;
	atkBakNok.transform.localPosition = new Vector3(0,0,0);
	camCpt.camera.enabled = false;
	zoomMod = 0;
	}
 
	public void hedfkarecamDurbun(){
	hedefKare.transform.parent = camDurbun.transform;
	atkBakNok.transform.parent = camDurbun.transform;
	atkBakNok.transform.localPosition = new Vector3(0,0,0);}
	
	public void artikilKonumla(){
	RaycastHit hit;
	// A missed ray leaves distance 0, so the aim point falls back to 5000 units ahead of the gun.
	Physics.Raycast(makinali.position, makinali.forward, out hit);
	stt.hedefMesafesi = 5000;
	if (hit.distance != 0)stt.hedefMesafesi = (int)hit.distance;
	stt.hPosA = makinali.gameObject.transform.position + stt.hedefMesafesi * makinali.gameObject.transform.forward;
	atkBakNok.transform.rotation = Quaternion.LookRotation(stt.hPosA - atkBakNok.transform.position);
	artikil.transform.rotation = heli.transform.rotation; //Silahtan yapınca artikil ters oluyor
	
		if(stt.ogrMod == 1){
			camDis.transform.position = kaTaOb.transform.position;
			stt.ogrMod = 2;}
 
	// The crosshair shows in training mode without zoom. It hides before stt.durum 5, and in the
	// trailer it shows only in step 17. Otherwise it shows unless the scope is zoomed.
	if(stt.ogrMod != 0 && zoomMod == 0)artikilGorunsun(); else
	if(stt.durum<5)artikilGorunmesin(); else
				
	if(stt.ekranNo==20){
	if(stt.otoMod == 17) artikilGorunsun(); else
	artikilGorunmesin(); 
	
	}else if(zoomMod > 0)artikilGorunmesin(); else
	artikilGorunsun();
	
	}
	
	public void artikilGorunsun(){
	// Moves halfway toward a point 7 units ahead each frame, smoothing its motion.
	artikil.transform.position = 0.5f*artikil.transform.position+0.5f*(atkBakNok.transform.position + 7*atkBakNok.transform.forward);}
 
	public void artikilGorunmesin(){
			// Parks the crosshair 2 units behind the camera point, out of view.
			artikil.transform.position = atkBakNok.transform.position - 2*atkBakNok.transform.forward;}		
	
	public void hedefKareKonumla(){
	Vector3 hA = heli.transform.position + (5)*((stt.hedefPos - heli.transform.position).normalized);
	Physics.Raycast(hA, (stt.hedefPos - heli.transform.position).normalized, out stt.hit);
	// The target counts as visible when the ray from 5 units out plus 8 reaches past it. The
	// square is then drawn 17 + zoomMod^2.6 units toward it, about 23 at zoom 2.
	if(stt.hit.distance + 8 > Vector3.Distance(heli.transform.position, stt.hedefPos)){	
	hedefKare.transform.position = atkBakNok.transform.position + (17 + Mathf.Pow(zoomMod, 2.6f))*(stt.hedefPos - atkBakNok.transform.position).normalized;

	hedefKare.transform.rotation = Quaternion.LookRotation(atkBakNok.transform.position - stt.hedefPos);
	}else{
	 hedefKare.transform.position = atkBakNok.transform.position - 2*atkBakNok.transform.forward;}
	}
	
	
	/// <summary>
	/// Outside cockpit view, toggles the camera anchor between the helicopter and 6 units above
	/// obj.
	/// </summary>
	public void camYonlendir(){
	if(bakMod>2)return;
	if(camHedefMod == 1){
	camHedefMod = 2;
	kaTaOb.transform.parent = obj.transform;
	kaTaOb.transform.localPosition = new Vector3(0,6,0);}else{
	camHedefMod = 1;
	kaTaOb.transform.parent = heli;
	kaTaOb.transform.localPosition = new Vector3(0,0,0);}
	}

	/// <summary>
	/// Steps through objects named "AryObj" plus a number, wrapping to 1 when the next name is not
	/// found.
	/// </summary>
	public void objSec(){
	camHedefMod = 2;
	KamKontDis.heightDamping = 26;
	sObj+=1;
	if(GameObject.Find("AryObj" + sObj)){}else{sObj = 1;}
	obj = GameObject.Find("AryObj" + sObj);
	kaTaOb.transform.parent = obj.transform;
	kaTaOb.transform.localPosition = new Vector3(0,0,0);}
	
	public void sabitYerdenBak(){
	if(bakMod<3){
		durbunSet(false);
		// Toggles the follow mode between 1 and 2 outside cockpit view.
		if(KamKontDis.takip == 1)KamKontDis.takip = 2;else KamKontDis.takip = 1;}

	}
	
	public bool trs(bool b){
	if(b==false)return true;else return false;
	}
	
	/// <summary>
	/// joyRes needs at least nine textures because the indexes reach 8.
	/// </summary>
	public void OnGUI(){
		if(stt.ekranNo == 20) return;		
		GUI.DrawTexture(rec[1], joyRes[wasd]);
		GUI.DrawTexture(rec[2], joyRes[yon]); 
	}


	public void bilgiTut(){
	System.IO.StreamWriter sw = null;
	// Overwrites Bilgi.txt under Application.dataPath with the lines collected in strK.
	string filePath = Application.dataPath + "/" + "Bilgi.txt"; sw = System.IO.File.CreateText(filePath);
	sw.WriteLine(strK);
	sw.Close();}
	
	
	public void kaydet(int n,int z){PlayerPrefs.SetInt("Kyt"+ n, z);PlayerPrefs.Save();}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, which the sound setters treat as unmuted.
	/// </summary>
	public int oku(int n){return PlayerPrefs.GetInt("Kyt" + n);}

	
	public void Main(){}
}
