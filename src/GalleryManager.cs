/*
 * Reads unlock flags from the "init" object's parallel saveTag and saveDatas arrays, reveals each
 * unlocked gallery icon, and works out whether each of two four-icon hidden sets is complete. The
 * loading runs in Awake, so isYG1 and isYG2 are set before y1ViewCheck and y2ViewCheck read them
 * on a click. setDialog together with OnGUI shows a fixed message box while a set is incomplete.
 */
using UnityEngine;
using System.Collections.Generic;

class GalleryManager : MonoBehaviour
{
    /// <summary>
    /// アイコンの数字とフラグ
    /// </summary>
    Dictionary<string, bool> gFlag = new Dictionary<string, bool>();
    
    // すべてアイコンがあったらBoolが変わる
    public bool isYG1 = true;
    /// <summary>
    /// Both start true, but loadGallery overwrites them from the first eight keys.
    /// </summary>
    public bool isYG2 = true;
    
    private bool isDialog;
    private GameObject dialogBox;
    public GUIStyle GUIdialog;

    private float blank_x;
    
    /// <summary>
    /// 起動
    /// </summary>
    void Awake(){
        // フラグ読み込み
        loadGallery();
    }

    void Start()
    {
        // The dialog object must be active to be found; it is hidden right after being cached.
        dialogBox = GameObject.Find("dialog_bg");
        dialogBox.SetActive(false);
        isDialog = false;

        // Scales the layout to a 720x1280 portrait design. For example, on a 1920x1080 screen
        // scale is 0.84375 and the side margin is (1920 - 607.5) / 2 = 656.25.
        float scale = Screen.height / 1280.0f;
        blank_x = (Screen.width - 720.0f * scale) / 2.0f;

        // The font is one sixteenth of the content width; on 1920x1080, 607.5 / 16 = 37.97, cast
        // to 37.
        GUIdialog.fontSize = (int)((Screen.width - (blank_x * 2.0f)) / 16.0f);
        
    }

    /// <summary>
    /// Must run only once per instance, because Dictionary.Add throws on a key that is already
    /// present.
    /// </summary>
    public void loadGallery()
    {
        //データ読み込み
        init datamanager = GameObject.Find("init").GetComponent<init>();

        // Dictionaryのkeyの設定
        gFlag.Add("g4icon1_1",false);
        gFlag.Add("g4icon1_2",false);
        gFlag.Add("g4icon1_3",false);
        gFlag.Add("g4icon1_4",false);
        gFlag.Add("g4icon2_1",false);
        gFlag.Add("g4icon2_2",false);
        gFlag.Add("g4icon2_3",false);
        gFlag.Add("g4icon2_4",false);
        gFlag.Add("enicon1",false);
        gFlag.Add("enicon2",false);
        gFlag.Add("enicon3",false);
        gFlag.Add("enicon4",false);
        
        
        // Keys are copied in enumeration order; the later checks rely on indices 0 to 3 being the
        // g4icon1 keys and 4 to 7 the g4icon2 keys, in Add order.
        string[] keys = new string[12];
        bool[] unlocked = new bool[12];
        int c =0;
        foreach (string key in gFlag.Keys)
        {
            keys[c] = key;
            unlocked[c] = false;
            c++;
        }
        
        // キーの数だけ呼ぶ
        for (int i = 0 ; i < keys.Length ; i++ )
        {
            // セーブフラグと比較して一致したら
            for ( int j = 0 ; j < datamanager.saveTag.Length ; j++ )
            {   
                // The first matching save tag wins because of the break; a key with no matching
                // tag keeps false.
                if (datamanager.saveTag[j] == keys[i])
                {
                    gFlag[keys[i]] = datamanager.saveDatas[j];
                    if (datamanager.saveDatas[j])  // フラグがTrueだったら
                    {
                        // The icon is looked up by its key name and must be active; onFlags swaps
                        // in its sprite and enables its collider.
                        GameObject icon = GameObject.Find(keys[i]);
                        icon.GetComponent<flagCheck>().onFlags();
                        unlocked[i] = true;
                    }
                    break;
                }
            }
        }
        
        // Example: all four g4icon1 keys unlocked but g4icon2_3 locked gives isYG1 true and isYG2
        // false; the enicon flags at indices 8 to 11 affect neither.
        isYG1 = true;
        isYG2 = true;
        
        // 隠し絵のアイコンが4枚ずつそろっているか調べる
        for (int i = 0 ; i < 4 ; i++ )
        {
            if (unlocked[i] == false)
            {
                isYG1 = false;
                break;
            }
        }
        for (int i = 4 ; i < 8 ; i++ )
        {
            if (unlocked[i] == false)
            {
                isYG2 = false;
                break;
            }
        }
    }
    
    /// <summary>
    /// ダイアログ操作
    /// </summary>
    /// <param name="isTrue"></param>
    public void setDialog (bool isTrue)
    {
        // The flag controls the OnGUI text and the object controls the background, so both are
        // switched together.
        isDialog = isTrue;
        dialogBox.SetActive(isTrue);
    }
    
    void OnGUI () {
        if (isDialog)
        {
            // The box covers the area from 15% to 85% of the width and from 42% to 58% of the
            // height.
            GUI.Box(new Rect(Screen.width*0.15f, Screen.height*0.42f, Screen.width*0.7f , Screen.height*0.16f), "游戏中\n有4张隐藏照片\n敬请期待。\n       ", GUIdialog);
        }
    }
}
