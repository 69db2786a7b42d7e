/*
 * Keeps one persistent set of AudioSources for background music, sound effects and voice, and
 * offers play, stop, mute and fade calls to the buttons and scenes. Awake keeps the first instance
 * across scene loads and adds the sources. Start applies default volume and mute, then loadInit
 * applies the saved sound switches from the init object, and then the first BGM clip starts.
 * Update drives BGM fades from the shared feadCnt counter, which PlayBGM, feadInBGM and feadOutBGM
 * reset. saveInit writes the current mute states back into init's flags and file.
 */
using UnityEngine;

/// <summary>
/// SEやBGMを管理するクラス.
/// </summary>
public class SoundManager : MonoBehaviour {
	
	/// <summary>
	/// AudioSource[などなどの音量を一挙に調節する場合はここをいじる
    /// インスペクタから調節できるようにすると
    /// SoundManagerのPrefab汚さないといけないので回避
	/// </summary>
	[System.Serializable]
	public class SoundVolume {
		public bool Mute = false;					//全体ミュート
		public float BGM = 1.0f;					//BGMの音量　
		public float SE = 1.0f;						//SEの音量
		public float Voice = 1.0f;					//これはいらないんだけどね
		
		/// <summary>
		/// Sets each volume to 0.7 and unmutes. Start builds a fresh SoundVolume without calling
		/// this, so there the values stay at the 1.0 field defaults.
		/// </summary>
		public void Init() {
			BGM = 0.7f;
			SE = 0.7f;
			Voice = 0.7f;
			Mute = false;
		}
	}

	//----- Inspectorで設定する音ファイル -----
	//その音源をAudioSourceに投げる
	public AudioClip[] BGM;
	public AudioClip[] SE;
	public AudioClip[] Voice;
	
	//----- AudioSource -----
	public AudioSource BGMsource;							//通常音……通常背景音で使うSEAudioSource
	/// <summary>
	/// The array length decides how many sources Awake adds, and so how many SE can play at once
	/// through PlaySE.
	/// </summary>
	public AudioSource[] SEsources = new AudioSource[1];   //Assert上の数は再生できるSE数、変更したら新規生成できるAudioSource数も変わる予定
	public AudioSource[] VoiceSources = new AudioSource[1];
	
	/// <summary>
	/// Shared fade level from 0 to 1, copied into BGMsource.volume each frame while either fade
	/// flag is set.
	/// </summary>
	private float feadCnt;
	public bool isFeadInBGM;
	public bool isFeadOutBGM;
	
	public SoundVolume volume;
	
	
	// SoundManagerのシングルトン
	protected static SoundManager instance;
	
	/// <summary>
	/// Finds the scene's SoundManager on first use and caches it; if none exists it logs an error
	/// and returns null.
	/// </summary>
	public static SoundManager Instance {
		get {
			if (instance == null) {
				instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
				
				if (instance == null) {
					Debug.LogError("sound Error");
				}
			}
			return instance;
		}
	}
	
	
	// Use this for initialization
	void Awake () {
		GameObject[] obj = GameObject.FindGameObjectsWithTag("SoundManager");
		
		// Another object tagged SoundManager means one already persists, so this copy destroys
		// itself and adds no sources.
		if (obj.Length > 1){
		  Destroy(this.gameObject);
		}
		else {
		    DontDestroyOnLoad(gameObject);
		
			//メインとなるSEとBGMのAudioSource
			BGMsource = gameObject.AddComponent<AudioSource>();
			BGMsource.loop = true;

			for (int i=0; i<SEsources.Length; i++) {
			  SEsources[i] = gameObject.AddComponent<AudioSource>();
			}
			for (int i=0; i<VoiceSources.Length; i++) {
			  VoiceSources[i] = gameObject.AddComponent<AudioSource>();
			}
		}
 	}
	
	void Start () 
	{
		volume = new SoundVolume ();
		BGMsource.mute = volume.Mute;
		foreach (AudioSource source in SEsources) {
			source.mute = volume.Mute;
		}
		foreach (AudioSource source in VoiceSources) {
			source.mute = volume.Mute;
		}
		BGMsource.volume = volume.BGM;
		foreach (AudioSource source in SEsources) {
			 source.volume = volume.SE;
		}
		foreach (AudioSource source in VoiceSources) {
			 source.volume = volume.Voice;
		}
		loadInit ();
		// PlayBGM fades the clip in from 0 to full volume, so the volume set by loadInit is
		// replaced once the fade runs; mute is left as it is.
		Instance.PlayBGM(0);
	}
	
	void Update(){
		if(isFeadInBGM){
			// Halving deltaTime makes a full fade take two seconds: after 1 s feadCnt is 0.5.
			feadCnt+=Time.deltaTime/2;
			if(feadCnt>=1){
				feadCnt=1;
				isFeadInBGM=false;
			}
			BGMsource.volume=feadCnt;
		}
		
		// A fade-out only brings the volume to 0; the clip keeps playing.
		if(isFeadOutBGM){
			feadCnt-=Time.deltaTime/2;
			if(feadCnt<=0){
				feadCnt=0;
				isFeadOutBGM=false;
			}
			BGMsource.volume=feadCnt;
		//BGM終了
		}
	}
	
	/// <summary>
	/// Always starts from 1, so a quieter BGM jumps to full volume before fading down.
	/// </summary>
	public void feadOutBGM(){
		feadCnt=1;
		isFeadOutBGM=true;
		isFeadInBGM=false;
	}
	public void feadInBGM(){
		BGMsource.Play();
		BGMsource.volume=0;
		// Starts a two second fade in from silence, as PlayBGM does.
		feadCnt=0;
		isFeadInBGM=true;
		isFeadOutBGM=false;
	}
	public void PlayBGM(int index) {
		if (index < 0 || index >= BGM.Length) {
			return;
		}
		// Asking for the clip that is already loaded does nothing, so a running track is not
		// restarted or faded again.
		if (BGMsource.clip == BGM[index]){
			return;
		}
		BGMsource.volume = 0;
		BGMsource.Stop ();
		BGMsource.clip = BGM [index];
		BGMsource.Play ();
		isFeadInBGM = true;
		feadCnt = 0;
	}
	
	public void PlaySE(int index) {
		if (index < 0 || index >= SE.Length) {
			return;
		}
		// Uses the first idle source and drops the effect if all are busy; with the single default
		// source, a new SE is skipped while one is playing.
		foreach (AudioSource source in SEsources) {
			if (!source.isPlaying) {
				source.clip = SE [index];
				source.Play ();
				break;
			}		
		}
	}
	
	public void PlayVoice(int index) {
		if (index < 0 || index >= Voice.Length) {
			return;
		}
		foreach (AudioSource source in VoiceSources) {
			if (!source.isPlaying) {
				source.clip = Voice [index];
				source.Play ();
				break;
			}		
		}
	}
	
	//BGM Stop
	public void StopBGM() {
		BGMsource.Stop();
	}
	//SE Stop
	public void StopSE() {
		foreach (AudioSource source in SEsources) {
			source.Stop ();
		}
	}
	//Voice Stop
	public void StopVoice() {
		foreach (AudioSource source in VoiceSources) {
			source.Stop ();
		}
	}
	
	/// <summary>
	/// Sets the volume directly; a fade still running in Update overwrites it on the next frame.
	/// </summary>
	public void volumeBGM(bool mute,float volume){
		BGMsource.mute=mute;
		BGMsource.volume=volume;
	}
	public void volumeSE(bool mute,float volume){
		foreach (AudioSource source in SEsources) {
			source.mute=mute;
			source.volume=volume;
		}
	}
	/// <summary>
	/// Stores whether SE, then BGM, is audible under the slots tagged sound_se and sound_bgm, then
	/// dataSaveInit rewrites init.txt.
	/// </summary>
	public void saveInit(){
		init im=GameObject.Find("init").GetComponent<init>();
		for(int i=0;i<im.saveTag.Length;i++){
			if(im.saveTag[i]=="sound_se"){
				im.saveDatas[i]=!SEsources[0].mute;
				im.sound_se=!SEsources[0].mute;
				break;
			}
		}
		for(int i=0;i<im.saveTag.Length;i++){
			if(im.saveTag[i]=="sound_bgm"){
				im.saveDatas[i]=!BGMsource.mute;
				im.sound_bgm=!BGMsource.mute;
				break;
			}
		}
		im.dataSaveInit();
	}
	/// <summary>
	/// Each saved switch maps to either full volume unmuted or zero volume muted.
	/// </summary>
	private void loadInit(){
		init im=GameObject.Find("init").GetComponent<init>();
		if(im.sound_se==true){
			volumeSE(false,1);
		}else{
			volumeSE(true,0);
		}
		if(im.sound_bgm==true){
			volumeBGM(false,1);
		}else{
			volumeBGM(true,0);
		}
		
	}
}
