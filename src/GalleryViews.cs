/*
 * A full-screen viewer that steps through a series of sprites. gViewCheck opens it in eMode on
 * eCG, and y1ViewCheck or y2ViewCheck open it in yMode on yCG; each opener sets gNumber, the
 * sprite and the mode directly. Each click while aMode is false either advances one sprite with a
 * timed change or plays viewOUT and closes. aMode stays true while an Invoke callback is pending,
 * so clicks in between are ignored.
 */
using UnityEngine;

public class GalleryViews : MonoBehaviour {
    
    // ギャラリーのタグによって画像変更
    public Sprite[] eCG;
    public Sprite[] yCG;
    
    // 何枚目か
    public int gNumber;
    
    /*
     * viewのモード
     * eMode 全画面から開くとき
     * yMode 隠し画から開くとき
     */
    public bool eMode = false;
    public bool yMode = false;
    public bool aMode = false;
    
    // cover
    private GameObject cover;
    
	// Use this for initialization
	void Start () {
        // The collider stays off until an opener enables it, so the closed view catches no clicks.
        gameObject.collider2D.enabled = false;
	    // At -1 every branch of OnMouseUpAsButton is skipped.
	    gNumber = -1;
	    
	    eMode = false;
        yMode = false;
        aMode = false;
        
        cover = gameObject.transform.FindChild("cover").gameObject;
        cover.SetActive(false);
    }

    void OnMouseUpAsButton () {
        // アニメーション停止なら
        if (!aMode)
        {
            if (yMode)
            {
                // In yMode, indices 0 to 2 advance and 3 closes; 4 to 6 advance and 7 closes.
                // Opening at 0 shows yCG 0, 1, 2, 3 and then closes.
                if (gNumber >= 7) viewOUT ();
                else if (gNumber >= 4) viewChangeYcg();
                else if (gNumber >= 3) viewOUT();
                else if (gNumber >= 0) viewChangeYcg();
            }
            
            if (eMode)
            {
                // In eMode, an even index advances to the next odd one and an odd index closes;
                // enicon3 opens at 4, one click shows eCG[5], and the next click closes.
                if (gNumber >= 7) viewOUT ();
                else if (gNumber >= 6) viewChangeEcg();
                else if (gNumber >= 5) viewOUT();
                else if (gNumber >= 4) viewChangeEcg();
                else if (gNumber >= 3) viewOUT();
                else if (gNumber >= 2) viewChangeEcg();
                else if (gNumber >= 1) viewOUT();
                else if (gNumber >= 0) viewChangeEcg();
            }
        }
    }
    
    public void setView() {
        cover.SetActive(true);
    }

    /// <summary>
    /// Clearing both modes immediately means that clicks during the 1 s close do nothing even
    /// though aMode is reset afterwards.
    /// </summary>
    private void viewOUT () {
        aMode = true;
        gameObject.GetComponent<Animator> ().enabled = true;
        Animator myAni = gameObject.GetComponent<Animator> ();
        myAni.Play("viewOUT", 0, 0);
        
        // 1秒後に戻る
        Invoke ("SetOUT" , 1.0f);
        eMode = false;
        yMode = false;
    }
    
    private void viewChangeYcg() {
        aMode = true;
        gameObject.GetComponent<Animator> ().enabled = true;
        
        // The sprite is swapped at 0.51 s, and clicks are released at 1.0 s.
        Invoke("setChangeYcg", 0.51f);
        
        Invoke("setChangeYcg2", 1.0f);
    }
    
    private void setChangeYcg()
    {
        // Increments before indexing, so gNumber 2 becomes 3 and shows yCG[3].
        gNumber++;
        gameObject.GetComponent<SpriteRenderer> ().sprite = yCG[gNumber];
    }
    
    private void setChangeYcg2()
    {
        gameObject.GetComponent<Animator> ().enabled = false;
        aMode = false;
    }
    
    private void viewChangeEcg() {
        aMode = true;
        gameObject.GetComponent<Animator> ().enabled = true;
        Animator myAni = gameObject.GetComponent<Animator> ();
        myAni.Play("viewCNG", 0, 0);
        
        Invoke("setChangeEcg", 0.51f);
        
        Invoke("setChangeEcg2", 1.0f);
    }
    
    private void setChangeEcg()
    {
        gNumber++;
        gameObject.GetComponent<SpriteRenderer> ().sprite = eCG[gNumber];
    }
    
    private void setChangeEcg2()
    {
        gameObject.GetComponent<Animator> ().enabled = false;
        aMode = false;
    }

    
    // viewアウト
    private void SetOUT () {
        // Turning off the collider and the cover returns the view to the state that Start left it
        // in, until an opener runs again.
        gameObject.GetComponent<Animator> ().enabled = false;
        gameObject.collider2D.enabled = false;
        aMode = false;
        
        cover.SetActive(false);
    }

}
