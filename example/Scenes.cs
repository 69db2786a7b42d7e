// The scenes' builders: the host's part that the engine's scene files play. Each one creates only
// the objects that the scripts look up, with blank placeholder sprites, clips and prefabs, the
// TextAssets from src/Resources and skins holding the styles that the scripts ask for. What a kept
// manager looks up once in its Start is its child, so that it survives the room changes. Used by
// the example and the tests.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] itemNames = {
		"item_machibow", "item_photoD", "item_photoC", "item_memoO", "item_key1",
		"item_scissors", "item_machiboxC", "item_machiboxO", "item_key2", "item_penchi" };

	public static void Register() {
		Host.Register("titlemenu", titlemenu);
		Host.Register("start", start);
		Host.Register("scene", scene);
		Host.Register("room01", room01);
	}

	//____helpers____

	public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// A tappable object: a sprite and a collider.
	/// </summary>
	public static GameObject Btn(string name, GameObject parent = null, float x = 0f, float y = 0f) {
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<CircleCollider2D>();
		return go;
	}

	public static Sprite[] Sprites(string name, int count) {
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = name + i };
		return sprites;
	}

	public static AudioClip[] Clips(string name, int count) {
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
		return clips;
	}

	public static TextAsset Text(string name) {
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt")));
	}

	public static GUISkin Skin(params string[] styles) {
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[styles.Length] };
		for (int i = 0; i < styles.Length; i++) skin.customStyles[i] = new GUIStyle { name = styles[i] };
		return skin;
	}

	static void MainCamera() {
		GameObject cam = Obj("Main Camera", null, 0f, 0f);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>();
		cam.AddComponent<setCamera>();
	}

	static GameObject Tagged(GameObject go, string tag) {
		go.tag = tag;
		return go;
	}

	//____scenes____

	static void titlemenu() {
		Tagged(Obj("init"), "init").AddComponent<init>();
		SoundManager sound = Tagged(Obj("SoundManager"), "SoundManager").AddComponent<SoundManager>();
		sound.BGM = Clips("bgm", 5);
		sound.SE = Clips("se", 20);
		Tagged(Obj("EffectManager"), "EffectManager").AddComponent<EffectManager>().effectPrefab =
			new[] { Host.Prefab(Obj("effect0")), Host.Prefab(Obj("effect1")) };
		MainCamera();
		Obj("AdfurikunUtility").AddComponent<AdfurikunUtility>();
		GameObject title = Obj("title");
		title.AddComponent<setTitle>();
		Obj("cover", title);
		Btn("startBtn").AddComponent<startBtn>();
		Btn("continuedBtn").AddComponent<continuedBtn>();
		Btn("galleryBtn").AddComponent<galleryBtn>();
		Btn("optionBtn").AddComponent<optionBtn>();
		Btn("recommendedBtn").AddComponent<recommendedBtn>();
		Btn("snsTwitterBtn").AddComponent<snsTwitterBtn>();
		Btn("snsLineBtn").AddComponent<snsLineBtn>();
		Btn("snsFaceBookBtn").AddComponent<snsFaceBookBtn>();
	}

	/// <summary>
	/// The managers, each kept across the room changes with what it looks up as its children.
	/// </summary>
	static void start() {
		MainCamera();
		GameObject back = Obj("BackControl");
		back.AddComponent<BackControl>().selectSkin = Skin("selectSelect", "selectArrowL", "selectArrowR", "selectBtn");
		Btn("scrollLeftBtn", back).AddComponent<roomScrollLeft>();
		Btn("scrollRightBtn", back).AddComponent<roomScrollRight>();
		Btn("selectRoomBtn", back).AddComponent<selectRoom>();
		Btn("selectOK", back).AddComponent<selectRoomOKBtn>();
		Obj("roomSelect", back);
		Obj("gText", back, 0.5f, 0.5f).AddComponent<GUIText>();
		Btn("smahoBtn", back).AddComponent<smahoBtn>();
		Btn("hintBtn", back).AddComponent<hintBtn>();
		Btn("gsaveBtn", back).AddComponent<gsaveBtn>();
		Btn("homeBtn", back).AddComponent<homeBtn>();
		GameObject menu = Obj("menuG", back);
		menu.AddComponent<setMenuG>();
		Obj("cover", menu);
		Obj("AdfurikunUtility", back).AddComponent<AdfurikunUtility>();

		GameObject game = Obj("GameManager");
		GameManager gm = game.AddComponent<GameManager>();
		gm.Event_dbase = Text("Event_dbase");
		gm.Mobj_dbase = Text("Mobj_dbase");
		Obj("EventCover", game).AddComponent<SpriteRenderer>();

		GameObject chara = Obj("CharaManager");
		chara.AddComponent<CharaManager>();
		foreach (string name in new[] { "FUDO", "YANAGIDA", "MOBU" }) {
			GameObject c = Obj(name, chara);
			c.AddComponent<SpriteRenderer>();
			c.AddComponent<Animator>();
			if (name != "MOBU") Obj(name + "_face", c).AddComponent<Animator>();
		}

		GameObject message = Obj("MessageManager");
		message.AddComponent<MessageManager>().messageGuiSkin = Skin("dialog");
		foreach (string name in new[] { "TalkWindow", "TextWindow" }) {
			GameObject w = Obj(name, message);
			w.AddComponent<SpriteRenderer>();
			w.AddComponent<Animator>();
			w.AddComponent<messageBox>();
		}
		Obj("WindowArrow", message);
		GameObject dialog = Obj("DialogWindow", message);
		Btn("dialogOK", dialog).AddComponent<DialogOKBtn>();
		GameObject icon = Obj("getItemIcon", dialog);
		icon.AddComponent<SpriteRenderer>();
		icon.AddComponent<Animator>();
		getItem get = icon.AddComponent<getItem>();
		get.itemsName = itemNames;
		get.itemsSprite = Sprites("item", itemNames.Length);

		GameObject line = Obj("LineManager");
		LineManager lm = line.AddComponent<LineManager>();
		lm.database = Text("Line_dbase");
		lm.lineSkin = Skin("myLine", "yourLine", "cover", "selectReply", "selectSend", "selectSelect", "selectArrowL", "selectArrowR", "selectBtn");
		GameObject chat = Obj("LINE", line);
		chat.AddComponent<Animator>();
		Btn("close", chat).AddComponent<closeBtn>();
		Obj("LineNameFUDO", line);
		Obj("LineNameYANAGIDA", line);

		GameObject items = Obj("ItemManager");
		items.AddComponent<Animator>();
		items.AddComponent<ItemManager>().database = Text("Item_dbase");
		GameObject drag = Host.Prefab(Tagged(Btn("item2"), "itemDrag"));
		drag.AddComponent<itemDrag>();
		for (int i = 0; i < 6; i++) {
			GameObject box = Tagged(Btn("ItemBox" + i, items, -2.5f + i, -5.5f), "ItemBox");
			box.AddComponent<Animator>();
			box.AddComponent<itemSelect>().item2 = drag;
			GameObject small = Obj("ItemIcon", box);
			small.AddComponent<SpriteRenderer>();
			setItemIconSmall s = small.AddComponent<setItemIconSmall>();
			s.iconName = itemNames;
			s.iconSmall = Sprites("small", itemNames.Length);
		}
		GameObject property = Obj("ItemProperty", items);
		property.AddComponent<Animator>();
		Btn("close", property).AddComponent<itemCloseBtn>();
		GameObject plate = Obj("ItemName", property);
		plate.AddComponent<SpriteRenderer>();
		setItemIconPlate p = plate.AddComponent<setItemIconPlate>();
		p.iconName = itemNames;
		p.iconPlate = Sprites("plate", itemNames.Length);
		GameObject large = Btn("ItemIconLarge", property, 0f, 1f);
		setItemIconLarge l = large.AddComponent<setItemIconLarge>();
		l.iconName = itemNames;
		l.iconLarge = Sprites("large", itemNames.Length);
		large.AddComponent<itemEvent>();
		Obj("itemText", property, 0.5f, 0.4f).AddComponent<GUIText>();
	}

	/// <summary>
	/// The event pictures, added over the managers or a room.
	/// </summary>
	static void scene() {
		GameObject ev = Obj("EventScene");
		ev.AddComponent<setEvent01>().enabled = false;
		ev.AddComponent<setEvent04>().enabled = false;
		ev.AddComponent<setEvent07>().enabled = false;
		GameObject bg = Obj("background", ev);
		bg.AddComponent<SpriteRenderer>();
		bg.AddComponent<Animator>();
		bg.AddComponent<setBackGround>().backS = Sprites("back", 8);
		GameObject cg = Obj("EventCG", ev);
		cg.AddComponent<SpriteRenderer>();
		cg.AddComponent<Animator>();
		cg.AddComponent<setEventCG>().Ecg = Sprites("cg", 5);
		Obj("subCG", cg).AddComponent<SpriteRenderer>();
		GameObject roomName = Obj("roomName", ev);
		roomName.AddComponent<SpriteRenderer>();
		roomName.AddComponent<setRoomNameChange>().roomName = Sprites("roomName", 8);
		foreach (string name in new[] { "nameFUDO", "nameYANAGIDA" }) {
			GameObject n = Obj(name, ev);
			n.AddComponent<SpriteRenderer>().enabled = false;
			n.AddComponent<Animator>();
		}
	}

	static GameObject Room(string name, bool isScroll = true) {
		MainCamera();
		GameObject room = Obj(name);
		room.AddComponent<Animator>();
		room.AddComponent<roomScrollControls>().isScroll = isScroll;
		return room;
	}

	static void room01() {
		GameObject room = Room("room01");
		Btn("mirrorA", room).AddComponent<ev_act1mirrorA>();
		Btn("mirrorB", room).AddComponent<ev_act1mirrorB>();
		Btn("roadlabel", room).AddComponent<ev_act1roadlabel>();
		Btn("mizo", room).AddComponent<ev_act1mizo>();
		Btn("fenceA", room).AddComponent<ev_act1fenceA>();
		Btn("fenceB", room).AddComponent<ev_act1fenceB>();
		Btn("obj_photoA1", room).AddComponent<obj_photoA1>();
	}
}
