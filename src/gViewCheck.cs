/*
 * Opens the shared "view" object in eMode when this gallery icon is clicked, starting at an eCG
 * index that is chosen from this object's name. It plays sound effect 0, sets aMode so the view
 * ignores clicks while viewIN plays, and setIN clears aMode and disables the Animator 1 s later.
 */
using UnityEngine;

public class gViewCheck : MonoBehaviour {
	
    // view用のゲームオブジェクト
    private GameObject view;
    
    // Use this for initialization
    void Start () {
        view = GameObject.Find("view");
	}
    
	// 画像クリック時のviewの開閉
    void OnMouseUpAsButton () {
    
        SoundManager.Instance.PlaySE(0);
        
        GalleryViews galleryView = view.GetComponent<GalleryViews>();
        // Blocks clicks on the view until setIN runs.
        galleryView.aMode = true;
        view.collider2D.enabled = true;
        // Sprite and gNumber are set together, so that GalleryViews advances from this index.
        view.GetComponent<SpriteRenderer>().sprite = galleryView.eCG[gNumbers(this.gameObject.name)];
        galleryView.gNumber = gNumbers(this.gameObject.name);
        
        view.GetComponent<Animator> ().enabled = true;
        
        // moodを全
        galleryView.eMode = true;
        
        galleryView.setView();
        
        Animator myAni = view.GetComponent<Animator> ();
        myAni.Play("viewIN", 0, 0);
                
        // 1秒後に戻る
        Invoke ("setIN" , 1.0f);
        
    }
    
    /// <summary>
    /// The parameter is not read; the result comes from this.name: enicon1 to enicon4 give 0, 2, 4
    /// and 6, and any other name gives -1.
    /// </summary>
    int gNumbers(string nama)
    {
        int find = -1;
        
        if (this.name == "enicon1")
        {
            return 0;
        }
        else if (this.name == "enicon2")
        {
            return 2;
        }
        else if (this.name == "enicon3")
        {
            return 4;
        }
        else if (this.name == "enicon4")
        {
            return 6;
        }
        
        return find;
    }

    // viewイン
    private void setIN () {
        
        GalleryViews galleryView = view.GetComponent<GalleryViews>();
        galleryView.aMode = false;
        
        view.GetComponent<Animator> ().enabled = false;
    }
    
    
}
