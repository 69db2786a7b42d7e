/*
 * A draggable copy of an item icon, made by itemSelect.setMakeItems while the detail panel is
 * open. It follows the mouse and snaps back to its box's icon on release, and itemEvent reads its
 * itemName when it overlaps a target.
 */
using UnityEngine;

public class itemDrag : MonoBehaviour {

	public Transform target;
	public Vector3 mouseP;
	public Vector3 mouseP2;
	private Vector3 screenToWorldPointPosition;
	public string itemName = string.Empty; 

	// Use this for initialization
	void Start () {
		itemName = string.Empty;
		// Copies are named box name plus _drag, so the first 8 characters give a name like
		// ItemBox3, and from it the item now in that box.
		ItemManager itemM = GameObject.Find("ItemManager").GetComponent<ItemManager>();
		//削った名前置いとく
		itemName = itemM.reItenName(gameObject.name.Substring(0,8));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

			public void setPosition()
			{
				mouseP2 = Input.mousePosition;

			}

			public void OnMouseDown()
			{
				mouseP2 = Input.mousePosition;

			}

			void OnMouseDrag()
			{
				Vector3 objectPointInScreen = gameObject.transform.position;
				objectPointInScreen = Camera.main.WorldToScreenPoint(objectPointInScreen);


				mouseP = Input.mousePosition;
				// The object moves by the mouse delta since the last event, in screen space,
				// keeping its own screen depth. The current mouse position then becomes the next
				// reference.
				float deltaX = mouseP.x - mouseP2.x;
				float deltaY = mouseP.y - mouseP2.y;
				objectPointInScreen.x = objectPointInScreen.x + deltaX;
				objectPointInScreen.y = objectPointInScreen.y + deltaY;

				mouseP2 = mouseP;

				screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(objectPointInScreen);
				gameObject.transform.position = screenToWorldPointPosition;

			}

			void OnMouseUp(){
		string itemNameStr = gameObject.name.Substring(0,8);
		gameObject.transform.position = GameObject.Find(itemNameStr).gameObject.transform.FindChild("ItemIcon").gameObject.transform.position;
			}
}
