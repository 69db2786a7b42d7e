/*
 * Opens the second hidden series at yCG[4] when GalleryManager's isYG2 is true, and otherwise
 * shows the gallery dialog. setIN releases the view 1 s after viewIN.
 */
using UnityEngine;

public class y2ViewCheck : MonoBehaviour {
	
    // view用のゲームオブジェクト
    private GameObject view;
    
    GalleryManager galleryM;
    
	void Start () {
        view = GameObject.Find("view");
        galleryM = GameObject.Find("GalleryManager").GetComponent<GalleryManager>();
	}
	
	void OnMouseUpAsButton () {
        SoundManager.Instance.PlaySE(0);
        
        if (galleryM.isYG2)
        {
            
            GalleryViews galleryView = view.GetComponent<GalleryViews>();
            galleryView.aMode = true;
            view.collider2D.enabled = true;
            view.GetComponent<SpriteRenderer>().sprite = galleryView.yCG[4];
            // Starting at 4, GalleryViews advances through indices 5 to 7 and closes on the click
            // at 7.
            galleryView.gNumber = 4;
        
            view.GetComponent<Animator> ().enabled = true;
        
            // モード切り替え
            galleryView.yMode = true;
        
            galleryView.setView();
        
            Animator myAni = view.GetComponent<Animator> ();
            myAni.Play("viewIN");
                
            // 1秒後に戻る
            Invoke ("setIN" , 1.0f);
            
        } else {
            
            // A locked series only shows the dialog, which gdialogOK hides again.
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
