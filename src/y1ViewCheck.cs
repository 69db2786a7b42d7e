/*
 * Opens the first hidden series at yCG[0] when GalleryManager reports all four of its icons
 * unlocked, and otherwise shows the gallery dialog. After viewIN, setIN clears aMode and disables
 * the Animator 1 s later, following the same opening steps as gViewCheck.
 */
using UnityEngine;

public class y1ViewCheck : MonoBehaviour {
	
    // view用のゲームオブジェクト
    private GameObject view;
    
    GalleryManager galleryM;
    
	void Start () {
        view = GameObject.Find("view");
        // GalleryManager sets isYG1 in its Awake, so the flag is already filled when a click reads
        // it.
        galleryM = GameObject.Find("GalleryManager").GetComponent<GalleryManager>();
	}
	
	void OnMouseUpAsButton () {
        SoundManager.Instance.PlaySE(0);
        
        if (galleryM.isYG1)
        {
            
            GalleryViews galleryView = view.GetComponent<GalleryViews>();
            galleryView.aMode = true;
            view.collider2D.enabled = true;
            view.GetComponent<SpriteRenderer>().sprite = galleryView.yCG[0];
            // Starting at 0, GalleryViews advances through indices 1 to 3 and closes on the click
            // at 3.
            galleryView.gNumber = 0;
        
            view.GetComponent<Animator> ().enabled = true;
            
            
        
            // モード切り替え
            galleryView.yMode = true;
        
            galleryView.setView();
        
            Animator myAni = view.GetComponent<Animator> ();
            myAni.Play("viewIN");
                
            // 1秒後に戻る
            Invoke ("setIN" , 1.0f);
            
        } else {
            
            // A locked series only shows the dialog; the view stays closed.
            galleryM.setDialog(true);
            
        }
        
    }
    // viewイン
    private void setIN () {
        
        GalleryViews galleryView = view.GetComponent<GalleryViews>();
        galleryView.aMode = false;
        
        view.GetComponent<Animator> ().enabled = false;
    }
}
