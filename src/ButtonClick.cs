/*
 * On click, sets this object's UIPlaySound volume to 0.3 if stt.bSes is set and to 0 otherwise, or
 * to 0 for grvNo 8, plays its animation, then writes grvNo into stt.gorNoA.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour
{
    public int grvNo;
    public int gecikme = 1;
    
    void OnClick()
    {

        if (stt.bSes) ((UIPlaySound)transform.GetComponent(typeof(UIPlaySound))).volume = 0.3f;    else     ((UIPlaySound)transform.GetComponent(typeof(UIPlaySound))).volume=0;   
        if (grvNo == 8) ((UIPlaySound)transform.GetComponent(typeof(UIPlaySound))).volume = 0;
            
        
        animation.Play();
        // A gecikme of 0 delays that write by 0.3 s; any other value, including the default 1,
        // writes it at once.
        if (gecikme == 0)
            Invoke("GorevVer", 0.3f);
        else
            GorevVer();
    }
    
    void GorevVer()
    {
        stt.gorNoA = grvNo;
    }
}
