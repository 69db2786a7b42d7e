using UnityEngine;

/// <summary>
/// ギャラリー用のアイコンフラグ状態管理クラス
/// </summary>
public class flagCheck : MonoBehaviour {
    
    // 表示する画像
    public Sprite icon;
    
	/// <summary>
    /// アイコン明示
    /// </summary>
	public void onFlags()
    {
        // Shows the unlocked picture and lets the icon receive taps. Until this runs, the icon
        // does not respond.
        gameObject.GetComponent<SpriteRenderer>().sprite = icon;
        gameObject.GetComponent<Collider2D>().enabled = true;
    }

}
