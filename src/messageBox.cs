/*
 * When the window becomes visible, restarts its message animation at normal speed and holds
 * MessageManager's typewriter for 1.5 seconds.
 */
using UnityEngine;

public class messageBox : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnBecameVisible() {
		Animator messageAnimation = gameObject.GetComponent<Animator>();
		messageAnimation.speed = 1;
		messageAnimation.Play("message");
		MessageManager messageM = GameObject.Find("MessageManager").GetComponent<MessageManager>();
		messageM.curTime = (int)(Time.realtimeSinceStartup * 1000 + 1500);
	}
}
