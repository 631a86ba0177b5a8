using UnityEngine;

public partial class MenuYonet
{
    /// <summary>
    /// Builds mn2, the top panel: the health bar bar1 over its frame, the target counter labHdfSay
    /// and the guiding arrow yonGoster, which oyunOlarakSet and trailerOlarakSet place.
    /// </summary>
    public virtual void puanBolumMenusuOlustur()
    {
        mn2 = Instantiate(panel, Vector3.zero, Quaternion.identity) as Transform;
        menuSet(mn2);
        spriteEkle(mn2, 1.1f, 1.4f);
        obj.localPosition = new Vector3(200f, yH(48f), 0f);
        bar1 = Instantiate(bar, Vector3.zero, Quaternion.identity) as Transform;
        bar1.parent = mn2;
        bar1.localPosition = new Vector3(200f, yH(48f), 0f);
        bar1.localScale = Vector3.one;
        labHdfSay = Instantiate(lab[4], Vector3.zero, Quaternion.identity) as Transform;
        labSet(labHdfSay, mn2, 0, 0);
        labHdfSay.localPosition = new Vector3(0f, yH(43.7f), 0f);
        resimBoxEkle(mn2, 0, 290, 0.06f, 0.06f, 10);
        yonGoster = obj;
    }

    /// <summary>
    /// Follows the health and the living targets: the bar is full at 10 and empty at 0 or below, and
    /// the counter is rewritten when the count changes.
    /// </summary>
    public virtual void hedefBilgisi()
    {
        if (stt.canDegeri != canBen)
        {
            canBen = stt.canDegeri;
            float d = canBen / 10f;
            if (d < 0f)
                d = 0f;
            bar1.localScale = new Vector3(d, bar1.localScale.y, bar1.localScale.z);
        }
        if (stt.canliHedef != canTer)
        {
            canTer = stt.canliHedef;
            hedefSayisiYukle();
        }
    }
}
