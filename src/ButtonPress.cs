/*
 * Writes grvNo into stt.gorNoA every frame while the button is held; releasing it stops the writes
 * but leaves the last value.
 */
using UnityEngine;

public class ButtonPress : MonoBehaviour
{
    public int grvNo;
    bool bas;
    
    void OnPress(bool isPressed)
    {
        bas = isPressed;
    }
    

    void Update()
    {
        if(bas)
            stt.gorNoA = grvNo;
    }
}
