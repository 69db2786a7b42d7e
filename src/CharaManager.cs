/*
 * Keeps three scene characters (FUDO, YANAGIDA, MOBU) across scene loads, hides them at start,
 * then shows or hides each one by name with a fade animation. Start finds each object by name,
 * caches its Animator (plus a separate face Animator for FUDO and YANAGIDA), and deactivates it,
 * so every other method must run after Start and works only through those cached fields. charaSet
 * activates a character, cancels any pending hide and plays an entry clip or face clip; charaOff
 * plays an exit clip and schedules a private hide method 1.55 s later through Invoke. The talking
 * methods only toggle an "isTalking" bool on the face Animators.
 */
using UnityEngine;

public class CharaManager : MonoBehaviour
{
    
    private GameObject FUDO;
    private GameObject YANAGIDA;
    private GameObject MOBU;
    
    private Animator FUDO_baseAni;
    private Animator YANAGIDA_baseAni;
    private Animator MOBU_baseAni;
    private Animator FUDO_face;
    private Animator YANAGIDA_face;
    
    void Awake()
    {
        // Start runs once per component lifetime, so keeping this object alive means the character
        // references are gathered in the first scene only.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns only active objects, so each character must be active in the
        // scene when Start runs; a missing FUDO or YANAGIDA leaves its fields null and logs an
        // error.
        FUDO = GameObject.Find("FUDO");     // 現在表示してる教官のオブジェクトを格納
        if (FUDO != null)
        {
            FUDO_baseAni = FUDO.GetComponent<Animator>();    // 教官を表示するアニメをセット
            FUDO_face = GameObject.Find ("FUDO_face").GetComponent<Animator>();    // 教官の表情を表示するアニメをセット
            // Hidden only after the lookups, because Find could no longer locate an inactive
            // object; later calls rely on the cached references.
            FUDO.SetActive(false);
        }
        else
        {
            Debug.LogError ("FUDO NULL");
        }
        
        YANAGIDA = GameObject.Find("YANAGIDA");     // 現在表示してる教官のオブジェクトを格納
        if (YANAGIDA != null)
        {
            YANAGIDA_baseAni = YANAGIDA.GetComponent<Animator>();    // 教官を表示するアニメをセット
            YANAGIDA_face = GameObject.Find ("YANAGIDA_face").GetComponent<Animator>();    // 教官の表情を表示するアニメをセット
            YANAGIDA.SetActive(false);
        }
        else
        {
            Debug.LogError ("YANAGIDA NULL");
        }
        
        // MOBU gets no face Animator and, unlike the other two, no error log when it is not found.
        MOBU = GameObject.Find("MOBU");     // 現在表示してる教官のオブジェクトを格納
        if (MOBU != null)
        {
            MOBU_baseAni = MOBU.GetComponent<Animator>();    // 教官を表示するアニメをセット
            MOBU.SetActive(false);
        }

    }
    
    /// <summary>
    /// キャラクターセット
    /// </summary>
    /// <param name="chara">キャラ</param>
    /// <param name="face">表情</param>
    /// <param name="fade">フェードの有無 1=ふぇーどあり 3=ふぇーどあり＋白背景 -1=なし</param>
    public void charaSet (string chara, string face, string fade)
    {
        // FUDO
        if (chara == "FUDO")
        {
            // Cancelling a pending setFudoOff stops a charaOff made less than 1.55 s earlier from
            // hiding the character that is being shown now.
            FUDO.SetActive(true);
            CancelInvoke ("setFudoOff");
            // Re-enabled first because charaOff, setFudoOff or the "-1" branch may have left the
            // animator disabled, and Play has no effect on a disabled Animator.
            FUDO_baseAni.enabled = true;
            
            // "1" plays act01 and "3" plays act03 on layer 0 from normalized time 0, so the clip
            // restarts even if it is already running; "-1" or any other value disables the
            // animator and the character appears without a fade.
            switch (fade)
            {
                case "1":
                    FUDO_baseAni.Play("act01", 0, 0);
                    break;
                case "3":
                    FUDO_baseAni.Play("act03", 0, 0);
                    break;
                case "-1":
                default:
                    FUDO_baseAni.enabled = false;
                    break;
            }

        // Every face string that matches no case exactly keeps this default, so an unknown face
        // such as "x" plays kihon_0.
        string faceClip = "kihon_0";

        switch (face)
        {
            case "基本":
                faceClip = "kihon_0";
                break;
            case "基本目":
                faceClip = "kihon_2";
                break;
            case "真面目":
                faceClip = "majime_0";
                break;
            case "苦恼":
                faceClip = "komari_0";
                break;
            case "困り目":
                faceClip = "komari_2";
                break;
            case "苦笑":
                faceClip = "kusyo_0";
                break;
            case "苦笑目":
                faceClip = "kusyo_2";
                break;
            case "震惊":
                faceClip = "odoroki_0";
                break;
            case "愤怒":
                faceClip = "okori_0";
                break;
            case "怒り目":
                faceClip = "okori_2";
                break;
            case "笑 ":
                faceClip = "warai_0";
                break;
            case "大笑 ":
                faceClip = "oowarai_0";
                break;
        }
        // Plays on the separate face Animator, so it runs even when the base animator was disabled
        // by the fade switch.
        FUDO_face.Play(faceClip);
        }
        
        //YANAGIDA先生
        if (chara == "YANAGIDA")
        {
            // Same show sequence as FUDO; a charaOff for YANAGIDA made within 1.55 s is cancelled
            // here.
            YANAGIDA.SetActive(true);
            CancelInvoke ("setYanagidaOff");
            YANAGIDA_baseAni.enabled = true;
            
            switch (fade)
            {
                case "1":
                    YANAGIDA_baseAni.Play("act01", 0, 0);
                    break;
                case "3":
                    YANAGIDA_baseAni.Play("act03", 0, 0);
                    break;
                case "-1":
                default:
                    YANAGIDA_baseAni.enabled = false;
                    break;
            }

            string faceClip = "kihon_0";

            // YANAGIDA accepts only six face names; any other, for example "苦笑", falls back to
            // kihon_0.
            switch (face)
            {
                case "基本":
                    faceClip = "kihon_0";
                    break;
                case "基本目":
                    faceClip = "kihon_2";
                    break;
                case "愤怒":
                    faceClip = "okori_0";
                    break;
                case "怒り目":
                    faceClip = "okori_2";
                    break;
                case "苦恼":
                    faceClip = "komari_0";
                    break;
                case "困り目":
                    faceClip = "komari_2";
                    break;
            }
            YANAGIDA_face.Play(faceClip);
        }
        
        // MOBU
        if (chara == "MOBU")
        {
            MOBU.SetActive(true);
            CancelInvoke ("setMobuOff");
            MOBU_baseAni.enabled = true;
            
            // MOBU has only the "3" fade, so fade "1" disables its animator, unlike the other two
            // characters.
            switch (fade)
            {
                case "3":
                    MOBU_baseAni.Play("act03", 0, 0);
                    break;
                case "-1":
                default:
                    MOBU_baseAni.enabled = false;
                    break;
            }
        }
    }
    
    
    /// <summary>
    /// キャラクターを非表示に
    /// </summary>
    public void charaOff (string chara, string fade)
    {
        // FUDO
        if (chara == "FUDO")
        {
            // Activated first so that the exit clip plays on a visible object, even when the
            // character was already hidden.
            FUDO.SetActive(true);
            FUDO_baseAni.enabled = true;
            
            // "2", "4", "5" and "6" map to act02, act04, act05 and act06; "0" or any other value
            // disables the animator, so the character stays frozen on screen until setFudoOff runs
            // 1.55 s later.
            switch (fade)
            {
                case "2":
                    FUDO_baseAni.Play("act02", 0, 0);
                    break;
                case "4":
                    FUDO_baseAni.Play("act04", 0, 0);
                    break;
                case "5":
                    FUDO_baseAni.Play("act05", 0, 0);
                    break;
                case "6":
                    FUDO_baseAni.Play("act06", 0, 0);
                    break;
                case "0":
                default:
                    FUDO_baseAni.enabled = false;
                    break;
            }
            
            // The delay must outlast the longest act02 to act06 clip, or the character would
            // vanish mid-fade. A charaSet call within 1.55 s cancels it.
            Invoke ("setFudoOff", 1.55f);
        }
        
        // YANAGIDA
        if (chara == "YANAGIDA")
        {
            YANAGIDA.SetActive(true);
            YANAGIDA_baseAni.enabled = true;
            
            switch (fade)
            {
                case "2":
                    YANAGIDA_baseAni.Play("act02", 0, 0);
                    break;
                case "4":
                    YANAGIDA_baseAni.Play("act04", 0, 0);
                    break;
                case "5":
                    YANAGIDA_baseAni.Play("act05", 0, 0);
                    break;
                case "6":
                    YANAGIDA_baseAni.Play("act06", 0, 0);
                    break;
                case "0":
                default:
                    YANAGIDA_baseAni.enabled = false;
                    break;
            }
            
            // A charaSet("YANAGIDA", ...) call during this 1.55 s delay cancels the hide.
            Invoke ("setYanagidaOff", 1.55f);
        }
        
        // MOBU?
        if (chara == "MOBU")
        {
            MOBU.SetActive(true);
            MOBU_baseAni.enabled = true;
            
            // Only "4" has an exit clip for MOBU; every other value disables its animator and
            // waits for setMobuOff.
            switch (fade)
            {
                case "4":
                    MOBU_baseAni.Play("act04", 0, 0);
                    break;
                case "-1":
                default:
                    MOBU_baseAni.enabled = false;
                    break;
            }
            Invoke ("setMobuOff", 1.55f);
        }
    }
    
    /// <summary>
    /// Called only through Invoke from charaOff; it returns the character to the disabled and
    /// inactive state that Start left it in, which charaSet reverses.
    /// </summary>
    private void setFudoOff()
    {
        FUDO_baseAni.enabled = false;
        FUDO.SetActive(false);
    }
    
    private void setYanagidaOff()
    {
        YANAGIDA_baseAni.enabled = false;
        YANAGIDA.SetActive(false);
    }
    
    private void setMobuOff()
    {
        MOBU_baseAni.enabled = false;
        MOBU.SetActive(false);
    }
    
    /// <summary>
    /// 教官が喋っているかのアニメーション放置
    /// </summary>
    /// <param name="isTalk"></param>
    public void setFudoTalking (bool isTalk)
    {
        // Only sets the parameter, and the face controller decides what changes. Nothing here
        // resets it, so a caller that passes true must later pass false.
        FUDO_face.SetBool ("isTalking", isTalk);
    }
    
    public void setYanagidaTalking (bool isTalk)
    {
        YANAGIDA_face.SetBool ("isTalking", isTalk);
    }
}
