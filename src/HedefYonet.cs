/*
 * Builds, tracks and advances a chain of mission waypoints for a helicopter game, using static
 * state on stt and integers saved in PlayerPrefs. Update schedules hedefSet, which fills hdfNok
 * through one of the per-mode builders and reads the target count and range back from storage. On
 * each frame, goreviYerineGetirme checks whether the helicopter is near the current target. When
 * it is, canliHedef is decremented and the target moves down the array. Terrorist modes instead
 * retarget to the nearest remaining point.
 */
using UnityEngine;
[System.Serializable]
public class HedefYonet : MonoBehaviour {
	public GameObject yarali,terorist;
	/// <summary>
	/// Last canliHedef value seen by yakinTerHedefYap, so that Update retargets only when the count
	/// changes.
	/// </summary>
	private  int canliHedefM ;
	[System.NonSerialized]
	public static Vector3[] hdfNok;
	private UILabel lb;
	private bool hdfSet = true;
	private GameObject obj;
/// <summary>
/// Resets per-session state. hdfSet lets the one-time setup in Update run once.
/// </summary>
public virtual void  Start (){stt.zorluk = 1;
stt.atesHatti = 0;
canliHedefM = 0;
stt.canliHedef = 0;
	hdfSet = true;
	stt.oyunModu = 0;}
public virtual void  Update (){
if (stt.ogrMod > 0){
	
	// Tutorial branch: uses fixed values once, without reading storage or building hdfNok.
	if(hdfSet){
stt.toplamHedef = 10;
stt.canliHedef = 10;
stt.atesMenzili = 600;
stt.oyunModu = 1;
stt.hedefPos = OyunBirimleri.yapPos[8];
		hdfSet 	= false;
		}
} else {
if (stt.ekranNo == 20 && stt.otoMod == 12) showTeroristler();
// hdfSet is cleared before the Invoke, so hedefSet is scheduled only once, 0.2 seconds later.
if (hdfSet && stt.ekranNo == 11){
	hdfSet = false;
	Invoke("hedefSet",0.2f);
}
	if (stt.oyunModu == 1) goreviYerineGetirme();
// Terrorist modes retarget whenever the live count changes, or when gorNoB is 15.
if (canliHedefM != stt.canliHedef && stt.oyunNo > 5) yakinTerHedefYap();
if (stt.gorNoB == 15) yakinTerHedefYap();
}
}
public virtual void  goreviYerineGetirme (){
if (stt.oyunNo == 1 && stt.adaNo == 1) kontNokTemas( 50);
else if (stt.oyunNo == 1) kontNokTemas( 10);
else if (stt.oyunNo == 2 && stt.canliHedef >1) uzerindenGec(400);
else if (stt.oyunNo == 2) kontNokTemas( 10);
else if (stt.oyunNo == 3)kontNokTemas( 10);
else if (stt.oyunNo == 5)kontNokTemas( 16);
}
/// <summary>
/// Must run after the builder, because toplamHedef comes from key 27, which the builders write.
/// </summary>
public virtual void  hedefSet (){
switch (stt.oyunNo)
{
case 1:
hedefGemiyeintikal();
break ;

case 2:
hedefKiyiNoktalari();
break ;

case 3:
if(oku(30 +stt.adaNo) == 2) hedefGozKulCift();
else hedefGozKulTek();
break;

case 5:hedefYaraliNakli();
break;

default:
if(stt.oyunNo>5) hedefTeroristler();
break ;
}
stt.toplamHedef = oku (27 );
stt.canliHedef = stt.toplamHedef;
stt.atesMenzili = oku (28 );
topMesBul();
kaydet(22,0);
stt.oyunModu = 1;
int zr = oku (10);
// Example: if key 10 holds 20 and zorluk is 1 from Start, zorluk becomes 1 - 0.32 = 0.68.
if (zr>10) stt.zorluk = stt.zorluk - (zr*0.016f);
if(stt.oyunNo<6) gameOverNoktasindanBaslat();
}
/// <summary>
/// Resumes partway through when key 29 is positive and key 30 matches key 10. This needs nok to be
/// smaller than hdfNok.Length.
/// </summary>
public virtual void  gameOverNoktasindanBaslat (){
int nok = oku (29);
if (nok > 0 && oku (30) == oku (10)){
stt.canliHedef = nok;
stt.hedefPos = hdfNok[(nok-1)];
stt.carpmaNok = hdfNok[nok];
stt.gorNoB = 16;
	}
}
/// <summary>
/// Setting otoMod to 13 stops Update from calling this again on the next frame.
/// </summary>
public virtual void  showTeroristler (){
	stt.otoMod = 13;
	Vector3 nkt = new Vector3();
	// Integer Range excludes the maximum, so 16 to 19 terrorists spawn.
	int trSayi = Random.Range(16,20);
		if(stt.adaNo ==1) nkt = OyunBirimleri.yapPos[0]+(new Vector3(
		Random.Range(0,240),
		1600,
		Random.Range(800,1100)
		));

		if(stt.adaNo ==2) nkt = (OyunBirimleri.yapPos[1] + (new Vector3 (300 -160,1600,-(50+120))));
		
		if(stt.adaNo ==3) nkt = (new Vector3 (4292 -142,1600,4760 +350));
		
		
		

		stt.toplamHedef = trSayi;
		stt.canliHedef = stt.toplamHedef;
		stt.atesMenzili = 700;
		
		hdfNok = new Vector3[trSayi];
		
		for (int i = 0; i < trSayi; i++) {
		stt.hedefPos = nkt + new Vector3(Random.Range(90,146),0,Random.Range(90,146));
		
		Physics.Raycast(stt.hedefPos, -Vector3.up,out stt.hit);
		obj = (GameObject)Instantiate(terorist,stt.hit.point,Quaternion.identity); 
		hdfNok[i]= stt.hit.point;
		((TeroristVeAtesi) obj.GetComponentInChildren(typeof(TeroristVeAtesi))).idn = i;
		}
		stt.hedefPos = hdfNok[0];
	}
	
/// <summary>
/// Stores an approximate route length in key 21, clamped at 0. The else branch sums the closed loop
/// through every waypoint.
/// </summary>
public virtual void  topMesBul (){
		int tp = 0;
		int hsList = oku (27);
		if(stt.oyunNo == 1) tp += (int)(OyunBirimleri.yapPos[0] - OyunBirimleri.yapPos[12]).magnitude;
		else if (stt.oyunNo > 10) tp += (int)((OyunBirimleri.yapPos[0]-stt.hedefPos).magnitude - stt.atesMenzili);
		else{
			for (int i = 1; i < hsList; i++) tp += (int)((hdfNok[i-1] - hdfNok[i]).magnitude);
			tp += (int)((hdfNok[0] - hdfNok[(hsList-(1))]).magnitude);
			}
			if(tp<0) tp = 0;
			kaydet(21,tp);
}
/// <summary>
/// A waypoint counts only within ms units, and only while the absolute value of dikHiz is below 1.
/// </summary>
public virtual void  kontNokTemas (int ms ){
		if ( ((stt.hedefPos - stt.heliPos ).magnitude < ms) && !(Mathf .Abs (stt.dikHiz )>=1)) {
		if (stt.oyunNo == 5 && stt.canliHedef == 3){ Destroy(yarali);}
		stt.canliHedef--;
		// Example with 11 shore points: the route starts at hdfNok[10], and after one hit
		// canliHedef is 10, so the target becomes hdfNok[9].
		if (stt.canliHedef > 0) stt.hedefPos = hdfNok [stt.canliHedef-1];
		}
	}
/// <summary>
/// Uses the horizontal distance only, so height is ignored.
/// </summary>
public virtual void  uzerindenGec (int ms ){
		if (  new Vector2(stt.hedefPos.x - stt.heliPos.x, stt.hedefPos.z - stt.heliPos.z).magnitude < ms  )
		{stt.canliHedef--;
		if (stt.canliHedef > 0) stt.hedefPos = hdfNok [stt.canliHedef-1];
		}
	}
public virtual void  hedefGemiyeintikal (){
		onSet(1);
		stt.hedefPos = hdfNok [0];
	}
public virtual void  hedefKiyiNoktalari (){
		int n = 11;
		float acz = 0;
		float izm = Random.Range(0.1f,0.2f);

		if(Application.loadedLevel == 1) izm += 2.9f;
		if(Application.loadedLevel == 2) izm += 4.7f;
		if(Application.loadedLevel == 3) izm += 2.4f;
		
		onSet(n);
		for (int i = 1; i < n; i++) {
		// Spaces the points evenly on a circle of radius 4000 around (3500, 3500). For i=1, the
		// angle is about 0.571 plus izm radians. Each point is then raycast back toward the
		// centre.
		acz = (i*360f/n)/360f;
		acz = (6.28f)*acz;
		acz =acz+ izm;
		Vector3 pos = new Vector3(3500+Mathf.Cos (acz)*4000,25,3500+Mathf.Sin (acz)*4000);
		Physics.Raycast(pos,((new Vector3(3500,25,3500))-pos).normalized, out stt.hit);
		hdfNok[i]= stt.hit.point;
		}
		stt.hedefPos = hdfNok[(n-1)];
	}
/// <summary>
/// Uses the odd yapPos indices 1, 3, 5, 7 and 9, while hedefGozKulCift uses the even indices 2 to
/// 10.
/// </summary>
public virtual void  hedefGozKulTek (){
		onSet(6);
		for (int i = 1; i < 6; i++)
		{ hdfNok[i] = OyunBirimleri.yapPos[(i*2)-1];
		}
		stt.hedefPos = hdfNok[5];
	}
public virtual void  hedefGozKulCift (){
		onSet(6);
		for (int i = 1; i < 6; i++)
		{ hdfNok[i] = OyunBirimleri.yapPos[(i*2)];
		}
		stt.hedefPos = hdfNok[5];
	}
/// <summary>
/// Route of three points: the spot below the target, then yapPos[12], then yapPos[0]. The instance
/// of yarali is destroyed when the first point is reached.
/// </summary>
public virtual void  hedefYaraliNakli (){
		if(oku (30) >1) {stt.hedefPos = new Vector3 (oku (25),1600,oku (26));
		
		}
		else {yeniBirGorev(); stt.hedefPos = ranNokta();}
		
	Physics.Raycast(stt.hedefPos, -Vector3.up,out stt.hit);
	kaydet(27,3);
	hdfNok = new Vector3[3];
	hdfNok[0]= OyunBirimleri.yapPos[0];
	hdfNok[2]= stt.hit.point;
	hdfNok[1] = OyunBirimleri.yapPos[12];
	stt.hedefPos = hdfNok[2];
	yarali =(GameObject)Instantiate(yarali,stt.hedefPos,Quaternion.identity); 
	}
/// <summary>
/// Starts a new mission only when key 30 is below 1, and saves the point count in key 27.
/// </summary>
public virtual void  onSet (int n ){
	if(oku (30 ) < 1) yeniBirGorev();
	kaydet(27,n);
	hdfNok = new Vector3[n];
	hdfNok[0]= OyunBirimleri.yapPos[0];
}
public virtual void  yeniBirGorev (){
		
	kaydet(20,oku (20 )+1 );
	kaydet(oku (10 ) + 150 ,1);
	}
public virtual void  hedefTeroristler (){
	
		Vector3 nkt = new Vector3();
		Vector3 nkt2 = new Vector3();
		// When the flag under key oku(10)+150 is above 1, the saved coordinates are reused.
		// Otherwise ranNokta picks a new spot.
		if( oku (oku (10)+150) >1) {nkt = new Vector3 (oku (25),1600,oku (26));}
		else {yeniBirGorev(); nkt = ranNokta();}
		
		int hsList = oku (27);
		
		// Integer Range gives 8 to 11 points when fewer than 8 are stored.
		if(hsList<8) { kaydet(27,Random.Range (8,12)); hsList = oku (27); }
		hdfNok = new Vector3[hsList];
		
		for (int i = 0; i < hsList; i++) {
		nkt2 = nkt + new Vector3(Random.Range(i,i+(6*stt.adaNo)),0,Random.Range(i,i+(6*stt.adaNo)));
		Physics.Raycast(nkt2, -Vector3.up,out stt.hit);
		obj = (GameObject)Instantiate(terorist,stt.hit.point,Quaternion.identity); 
		hdfNok[i]= stt.hit.point;
		((TeroristVeAtesi) obj.GetComponentInChildren(typeof(TeroristVeAtesi))).idn = i;
		}
		
		stt.hedefPos = hdfNok[0];
	}
	
/// <summary>
/// Picks the closest waypoint under 10000 units whose y is above 0. This assumes toplamHedef does
/// not exceed hdfNok.Length.
/// </summary>
public virtual void  yakinTerHedefYap (){
	stt.gorNoB = 0;
	canliHedefM  = stt.canliHedef;
	int mss = 10000;
		for (int i = 0; i < stt.toplamHedef; i++) {
			if(hdfNok[i].y <= 0 ) continue;
			if(Vector3.Distance(stt.heliPos,hdfNok[i]) >= mss) continue;
			
			mss = (int)Vector3.Distance(stt.heliPos,hdfNok[i]);
			stt.hedefPos = hdfNok[i];
			}
		
	}
	
/// <summary>
/// Tries up to 1000 random downward rays. A hit is rejected if its y is 50 or lower, or if it lies
/// within 1000 of yapPos[0].
/// </summary>
public virtual Vector3  ranNokta (){
		int inn  =  100;
		for (int aa = 0; aa < 1000; aa++) {
		Physics.Raycast(
		(new Vector3(Random.Range(400,6600),2000,Random.Range(400,6600)) - Vector3.up),
		 -Vector3.up,out stt.hit);
		if(stt.hit.point.y <= 50) continue;
		if((stt.hit.point - OyunBirimleri.yapPos[0]).magnitude <=1000) continue;
		inn  =  100;
		for (int i = 1; i < 11; i++) if((stt.hit.point - OyunBirimleri.yapPos[i]).magnitude <inn) 
			inn  =  (int)(stt.hit.point - OyunBirimleri.yapPos[i]).magnitude;
		// A hit with no yapPos[1..10] within 100 units ends the search. If no hit passes, the last
		// hit is used anyway.
		if(inn ==  100) aa  =  1000;
			}
			Vector3 nkt  = stt.hit.point + new Vector3(0,1600,0);
			kaydet(25,(int)nkt.x);kaydet(26,(int)nkt.z);kaydet(27,Random.Range(8,12));
			// Example: zorluk 0.68 gives 3/0.68, truncated to 4, then a range of 400 to 1100 in
			// steps of 100.
			int atm = (int)(3f/(stt.zorluk));
			atm = Random.Range(atm,8+atm)*100;
			if(stt.oyunNo == 11) atm = 500;
			kaydet(28,atm);
			return nkt;
	}
/// <summary>
/// Writes to key "Kyt"+n and saves immediately.
/// </summary>
public virtual void  kaydet (int n , int z ){
		PlayerPrefs.SetInt ("Kyt"+n,z);
		PlayerPrefs.Save ();
}
/// <summary>
/// Returns 0 for a key that was never written.
/// </summary>
public virtual int oku (int n ){
	return PlayerPrefs .GetInt ("Kyt"+n);
}
}
