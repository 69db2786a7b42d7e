/*
 * Holds an array of effect prefabs and spawns one by index as a short-lived child that survives
 * scene loads. Awake keeps the first instance tagged "EffectManager" alive and destroys later
 * duplicates, and Instance finds the live one lazily for callers such as GalleryBack.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
    // Instance変数
    protected static EffectManager instance;
    
    public GameObject[] effectPrefab=new GameObject[2];

    /// <summary>
    /// インスタンス作成
    /// </summary>
    public static EffectManager Instance
    {
        get
        {
            // The lookup runs only while the cache is empty; when no instance exists it logs an
            // error and returns null to the caller.
            if (instance == null)
            {
                // 既に作成されているか調べ、されてなければNULL
                instance = (EffectManager)FindObjectOfType(typeof(EffectManager));
                // なかったらエラー
                if (instance == null)
                {
                    Debug.LogError("Effect Error");
                }
            }
            return instance;
        }
    }

	void Awake () {
        // A copy arriving with a new scene finds itself plus the surviving tagged instance, so the
        // count is 2 and the newcomer destroys itself.
        GameObject[] found = GameObject.FindGameObjectsWithTag ("EffectManager");
        // 発見したタグが複数だったら
        if (found.Length > 1)　//既に存在していたら、自身を破棄
        {
            Destroy(this.gameObject);
        }
        else  //タグが存在していなければ、破棄しないようにする
        {
            DontDestroyOnLoad(this.gameObject);
        }
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// prefabで出てくる
    public void setMakeEffect (int num) {
        // numが配列の範囲内なら
        if (num >= 0 && num < (effectPrefab.Length))
        {
            // prefab生成して
            GameObject instantPrefab=Instantiate(effectPrefab[num]) as GameObject;
            
            // 親を指定
            instantPrefab.transform.parent = gameObject.transform;
            
            // シーンを超えて残るっとく
            DontDestroyOnLoad(instantPrefab);
            
            // 3秒後に削除
            Destroy(instantPrefab, 3.0f);
        }
        else{
            // An index outside the array, for example 2 with two prefabs, spawns nothing and only
            // logs.
            Debug.LogError("effect TypeNumber is error");
        }
        
    }
}
