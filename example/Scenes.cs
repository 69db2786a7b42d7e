// The scenes' builders: the host's part that the engine's scene files play. Each one creates only
// the objects that the scripts look up, with blank placeholder sprites, clips and prefabs, the
// TextAssets from src/Resources and skins holding the styles that the scripts ask for. What a kept
// manager looks up once in its Start is its child, so that it survives the room changes. Used by
// the example and the tests.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builders registered under their scene names. Host.Frame runs one of them when
/// Application.LoadLevel has queued that name. A load that isn't additive first kills every live
/// object whose root isn't kept, so a builder adds only that scene's objects to whatever roots
/// survived.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every sprite array made for these names uses Sprites(prefix, itemNames.Length). This keeps
	/// names and sprites the same length, so index i of the names lines up with sprite i, and a
	/// name added here adds a sprite everywhere.
	/// </summary>
	public static readonly string[] itemNames = {
		"item_machibow", "item_photoD", "item_photoC", "item_memoO", "item_key1",
		"item_scissors", "item_machiboxC", "item_machiboxO", "item_key2", "item_penchi" };

	/// <summary>
	/// Must run before the first load. Host.Frame logs "no scene" and builds nothing for an
	/// unregistered name. The host's table ignores case, and registering a name again replaces its
	/// builder.
	/// </summary>
	public static void Register() {
		Host.Register("titlemenu", titlemenu);
		Host.Register("start", start);
		Host.Register("scene", scene);
		Host.Register("option", option);
		Host.Register("gallery", gallery);
		Host.Register("hint", hint);
		Host.Register("room01", room01);
		Host.Register("room02", room02);
		Host.Register("room03", room03);
		Host.Register("room04", room04);
		Host.Register("room05", room05);
		Host.Register("room06", room06);
		Host.Register("room07", room07);
	}

	//____helpers____

	public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f) {
		// The parent is set before localPosition, so x and y are relative to the parent. For
		// example, "exit" at (0, -3) under a door stage sits three units below that stage.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.transform.localEulerAngles = new Vector3();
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

	/// <summary>
	/// Names are the prefix plus the index: Sprites("door", 10) gives door0 to door9. A count of
	/// zero gives an empty array.
	/// </summary>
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
		// Reads from a Resources folder beside the running assembly. A missing file makes
		// File.ReadAllText throw during the scene build, which runs inside Host.Frame outside any
		// script call.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt")));
	}

	public static GUISkin Skin(params string[] styles) {
		// Only the style names are set, in the order given. Every other field of each GUIStyle
		// keeps its default.
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[styles.Length] };
		for (int i = 0; i < styles.Length; i++) skin.customStyles[i] = new GUIStyle { name = styles[i] };
		return skin;
	}

	static void MainCamera() {
		// The tag is what Camera.main filters on, together with activeInHierarchy. Host.Press uses
		// that camera to turn a tapped object's position into Input.mousePosition.
		GameObject cam = Obj("Main Camera", null, 0f, 0f);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>();
		cam.AddComponent<setCamera>();
	}

	/// <summary>
	/// Returns the same object, so tagging can be chained inside a builder call.
	/// </summary>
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
		// Both effect objects become prefabs. Host.Live skips any object whose root is a prefab,
		// so they get no frames and are only templates.
		Tagged(Obj("EffectManager"), "EffectManager").AddComponent<EffectManager>().effectPrefab =
			new[] { Host.Prefab(Obj("effect0")), Host.Prefab(Obj("effect1")) };
		MainCamera();
		Obj("AdfurikunUtility").AddComponent<AdfurikunUtility>();
		GameObject title = Obj("title");
		title.AddComponent<setTitle>();
		Obj("cover", title);
		// The title buttons have no parent and all sit at the origin. The example reaches them by
		// name with GameObject.Find, not by position.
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
		// A GUIText position is a fraction of the screen, so (0.5, 0.5) centres it. For example,
		// "ab" at fontSize 20 measures 40 x 20 and its rect starts 20 left and 10 below the
		// centre.
		Obj("gText", back, 0.5f, 0.5f).AddComponent<GUIText>();
		Btn("smahoBtn", back).AddComponent<smahoBtn>();
		Btn("hintBtn", back).AddComponent<hintBtn>();
		Btn("gsaveBtn", back).AddComponent<gsaveBtn>();
		Btn("homeBtn", back).AddComponent<homeBtn>();
		GameObject menu = Obj("menuG", back);
		menu.AddComponent<setMenuG>();
		Obj("cover", menu);
		Obj("AdfurikunUtility", back).AddComponent<AdfurikunUtility>();

		// Play.Event looks this object up by name. Finding it missing after having seen it ends
		// the played event, so its lifetime marks being in the game.
		GameObject game = Obj("GameManager");
		GameManager gm = game.AddComponent<GameManager>();
		gm.Event_dbase = Text("Event_dbase");
		gm.Mobj_dbase = Text("Mobj_dbase");
		Obj("EventCover", game).AddComponent<SpriteRenderer>();

		GameObject chara = Obj("CharaManager");
		chara.AddComponent<CharaManager>();
		// MOBU gets no _face child; only FUDO and YANAGIDA have a face Animator under the body.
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
		// Play.Event treats the presence of WindowArrow as "message typed out" and only then taps
		// on, so this name must stay.
		Obj("WindowArrow", message);
		GameObject dialog = Obj("DialogWindow", message);
		// Play.Event closes dialogs by clicking "dialogOK" by name. Btn gives it the collider the
		// click needs.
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
		// The drag object becomes a prefab before its script is added, so it never runs itself.
		// All six boxes share it as the template that Instantiate copies.
		GameObject drag = Host.Prefab(Tagged(Btn("item2"), "itemDrag"));
		drag.AddComponent<itemDrag>();
		for (int i = 0; i < 6; i++) {
			// Boxes sit at x = -2.5 + i, from -2.5 to 2.5, one unit apart at y -5.5. With 1 x 1
			// bounds, neighbours give |dx| * 2 = 2, which is not < 1 + 1, so adjacent boxes never
			// count as overlapping.
			GameObject box = Tagged(Btn("ItemBox" + i, items, -2.5f + i, -5.5f), "ItemBox");
			box.AddComponent<Animator>();
			box.AddComponent<itemSelect>().item2 = drag;
			// Each box builds its own icon child and its own sprite array; no array is shared
			// between boxes.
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
		// Made with Btn, so the large icon takes taps; itemEvent is the script that receives them.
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
		// The three event scripts start disabled. Host still calls Awake on them but skips Start,
		// Update and OnGUI until some script enables them.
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
			// The name plates start with disabled renderers. Host sends OnBecameVisible only on a
			// frame where a renderer goes from hidden to enabled, so enabling one later fires it.
			n.AddComponent<SpriteRenderer>().enabled = false;
			n.AddComponent<Animator>();
		}
	}

	/// <summary>
	/// Each room builds its own camera, since the load that brings the room kills the previous
	/// scene's unkept objects. Scrolling is on unless the caller passes false.
	/// </summary>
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

	static void room02() {
		GameObject room = Room("room02");
		Btn("door", room).AddComponent<ev_act2door>();
		Btn("garage", room).AddComponent<ev_act2garage>();
		Btn("uraguti", room).AddComponent<ev_act2uraguti>();
		Btn("window1f", room).AddComponent<ev_act2window1f>();
		Btn("window2f", room).AddComponent<ev_act2window2f>();
		Btn("obj_photoA2", room).AddComponent<obj_photoA2>();
	}

	static void room03() {
		GameObject room = Room("room03");
		room.AddComponent<act03_autorun>();
		Btn("eacon", room).AddComponent<ev_act3eacon>();
		Btn("puddle", room).AddComponent<ev_act3puddle>();
		Btn("button", room).AddComponent<ev_act3button>();
		Anim(Btn("paipu", room)).AddComponent<ev_act3paipu>();
		Btn("shoesafter", room).AddComponent<ev_act3shoesafter>();
		Btn("obj_tuukikou", room).AddComponent<ev_act3tuukikou>();
		// Sub builds subA to subF under the room and returns subA, which takes the lock manager
		// and its four wheels.
		GameObject subA = Sub(room);
		subA.AddComponent<act03_lockmanager>();
		Locks<act03_lock>(subA, "ev3_lock");
	}

	static void room04() {
		GameObject room = Room("room04");
		Btn("bowl", room).AddComponent<ev_act4bowl>();
		Btn("doorAB", room).AddComponent<ev_act4doorAB>();
		Btn("doorC", room).AddComponent<ev_act4doorC>();
		Btn("floor", room).AddComponent<ev_act4floor>();
		Btn("hitdoor", room).AddComponent<ev_act4hitdoor>();
		Btn("plant", room).AddComponent<ev_act4plant>();
		Anim(Btn("key2", room)).AddComponent<ev_act4key2>();
		Anim(Btn("matchbox", room)).AddComponent<ev_act4matchbox>();
	}

	/// <summary>
	/// The ten door stages, each one with its exit under its door, so that only the current one is
	/// shown.
	/// </summary>
	static void room05() {
		// Built without scrolling, unlike the other rooms.
		GameObject room = Room("room05", false);
		room.AddComponent<room05_manager>();
		Anim(Btn("art", room, 2f, 3f)).AddComponent<ev_act5art>();
		GameObject doors = Btn("doors", room);
		doors.AddComponent<Animator>();
		doors.AddComponent<doors_manager>().doors = Sprites("door", 10);
		GameObject[] stage = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Stage names run door_a to door_j, from (char)('a' + i) with i = 0 to 9. The stage
			// scripts below follow the same letters, e.g. stage[4] is door_e with stageE.
			stage[i] = Obj("door_" + (char)('a' + i), room);
			Btn("exit", stage[i], 0f, -3f).AddComponent<setExit>();
		}
		stage[0].AddComponent<stageA>();
		Btn("foodA", stage[1]).AddComponent<ev_act5foodA>();
		Anim(Btn("foodB", stage[1])).AddComponent<ev_act5foodB>();
		Btn("foodC", stage[1]).AddComponent<ev_act5foodC>();
		GameObject photoB2 = Anim(Btn("obj_photoB2", stage[1]));
		// The photo starts hidden, so the frame that enables its renderer sends it
		// OnBecameVisible.
		photoB2.renderer.enabled = false;
		photoB2.AddComponent<obj_photoB2>();
		Anim(Btn("keyB", stage[2])).AddComponent<ev_act5keyB>();
		Btn("obj_photoB3", stage[2]).AddComponent<obj_photoB3>();
		Btn("switch", stage[3]).AddComponent<ev_act5switch>();
		for (int i = 0; i < 3; i++) Btn("obj_lamp" + i, stage[3]).AddComponent<ev_act5lamp>();
		stage[4].AddComponent<stageE>();
		// Each panel gets its own three sprites rather than one shared array.
		for (int i = 0; i < 3; i++) Btn("obj_panel" + i, stage[4]).AddComponent<ev_act5panel>().panelPattern = Sprites("panel", 3);
		stage[5].AddComponent<stageF>();
		for (int i = 0; i < 6; i++) Btn("obj_kaiga" + i, stage[5]).AddComponent<ev_act5kaiga>();
		stage[6].AddComponent<stageG>();
		// Kanji tiles stand at x = 0 to 5, one unit apart, so their 1 x 1 bounds don't overlap
		// each other. obj_tana is made with Obj, so it has no collider and can be neither tapped
		// nor part of a trigger.
		for (int i = 0; i < 6; i++) Anim(Btn("obj_kanji" + i, stage[6], i, 0f)).AddComponent<ev_act5kanji>();
		Obj("obj_tana", stage[6], 0f, 3f);
		stage[7].AddComponent<stageH>();
		// Six arrows with eight sprites each. The two counters cnt0 and cnt1 have ten digit
		// sprites but no collider.
		for (int i = 0; i < 6; i++) Btn("obj_arrow" + i, stage[7]).AddComponent<ev_act5arrow>().arrowS = Sprites("arrow", 8);
		for (int i = 0; i < 2; i++) {
			GameObject cnt = Obj("cnt" + i, stage[7]);
			cnt.AddComponent<SpriteRenderer>();
			cnt.AddComponent<ev_act5cnt>().numbers = Sprites("cnt", 10);
		}
		stage[8].AddComponent<stageI>();
		for (int i = 0; i < 6; i++) Btn("obj_color" + i, stage[8]).AddComponent<ev_act5color>();
		Btn("obj_photoB4", stage[8]).AddComponent<obj_photoB4>();
		stage[9].AddComponent<stageJ>();
		Anim(Btn("red", stage[9])).AddComponent<ev_act5red>();
		Anim(Btn("blue", stage[9])).AddComponent<ev_act5blue>();
		Anim(Btn("penchi", stage[9])).AddComponent<ev_act5penchi>();
		Anim(Btn("floor", stage[9])).AddComponent<ev_act5floor>();
		// Made with Obj plus a renderer, so the danger sign has no collider and can't be tapped.
		GameObject danger = Anim(Obj("obj_danger", stage[9]));
		danger.AddComponent<SpriteRenderer>();
		danger.AddComponent<ev_act5danger>();
	}

	static void room06() {
		GameObject room = Room("room06");
		Btn("danbo0", room).AddComponent<ev_act6_danbo0>();
		Anim(Btn("danbo1", room)).AddComponent<ev_act6_danbo1>();
		Anim(Btn("danbo2", room)).AddComponent<ev_act6_danbo2>();
		Btn("exit", room).AddComponent<ev_act6_exit>();
		Btn("heya", room).AddComponent<ev_act6_heya>();
		Btn("kanji", room).AddComponent<ev_act6_kanji>();
		Anim(Btn("obj_kabepanel", room)).AddComponent<ev_act6_kabepanel>();
		GameObject photo = Anim(Obj("syasin", room));
		photo.AddComponent<SpriteRenderer>();
		photo.AddComponent<PolygonCollider2D>();
		photo.AddComponent<ev_act6_syasin>();
		Btn("obj_photoA4", room).AddComponent<obj_photoA4>();
		GameObject subA = Sub(room);
		subA.AddComponent<act06_lockmanager>();
		Locks<act06_lock>(subA, "ev6_lock");
	}

	/// <summary>
	/// The last room: the door's four number dials on subA, the match panels on subC to subF.
	/// </summary>
	static void room07() {
		GameObject room = Room("room07");
		Btn("lastdoor", room).AddComponent<ev_act7_lastdoor>();
		Btn("panel0", room).AddComponent<ev_act7_panel0>();
		Btn("panel1", room).AddComponent<ev_act7_panel1>();
		Btn("panel2", room).AddComponent<ev_act7_panel2>();
		Btn("panel3", room).AddComponent<ev_act7_panel3>();
		// With its Animator disabled, Animator.Tick leaves its normalized time where Play last set
		// it.
		Anim(Obj("obj_doors", room)).GetComponent<Animator>().enabled = false;
		GameObject subA = Sub(room);
		subA.AddComponent<act07_numbermanager>();
		for (int i = 0; i < 4; i++) {
			// Four dials at x = 0 to 3 on subA, each with a disabled Animator so frames don't
			// advance its state time.
			GameObject dial = Anim(Tagged(Btn("number" + i, subA, i, 0f), "ev7_lock"));
			dial.GetComponent<Animator>().enabled = false;
			dial.AddComponent<act07_numbers>().numbers = Sprites("number", 10);
		}
		// Each panel: its pick count, its matches (x, y, angle) and its answer slots (x, y). On
		// subF the first match already lies on its slot; the second slot waits for anserbow.
		int[] picks = { 1, 1, 2, 0 };
		float[][] matches = { new[] { -1f, 0f, 90f }, new[] { 1f, 0f, 0f }, new[] { -2f, 0f, 0f, 2f, 0f, 0f }, new[] { -2f, 0f, 0f } };
		// Panel subF places bow0 at (-2, 0) with angle 0, and Match puts its tip "anser" at local
		// (0, 0.8). The tip lands at (-2, 0.8), exactly on slot0, while slot1 at (2, 0.8) stays
		// empty.
		float[][] slots = { new[] { -2f, 2f }, new[] { 1f, -1f }, new[] { -2f, 2f, 2f, 2f }, new[] { -2f, 0.8f, 2f, 0.8f } };
		for (int i = 0; i < 4; i++) {
			string name = "sub" + (char)('C' + i);
			// Depends on Sub(room) having already made "sub" with children subC to subF; this runs
			// after it.
			GameObject panel = room.transform.FindChild("sub").FindChild(name).gameObject;
			panel.AddComponent<act07_machimanager>().machSelectCnt = picks[i];
			Btn("reset", panel, 3f, -3f).AddComponent<act07_Reset>().subName = name;
			// Values are read in triples, so subE's six values make bow0 at (-2, 0, 0) and bow1 at
			// (2, 0, 0). The name index is m / 3.
			for (int m = 0; m < matches[i].Length; m += 3) Match(panel, "bow" + m / 3, matches[i][m], matches[i][m + 1], matches[i][m + 2]);
			for (int a = 0; a < slots[i].Length; a += 2) {
				// Values are read in pairs: subE gets slot0 at (-2, 2) and slot1 at (2, 2). Each
				// slot carries the panel name its script is told.
				Tagged(Btn("slot" + a / 2, panel, slots[i][a], slots[i][a + 1]), "machibowanser").AddComponent<act07_machianser>().subName = name;
			}
		}
		GameObject subF = room.transform.FindChild("sub").FindChild("subF").gameObject;
		subF.AddComponent<ev_act7_panel3machibow>();
		// anserbow starts at (0, -2) on subF, away from both slots; at angle 0 its tip is at (0,
		// -1.2).
		Match(subF, "anserbow", 0f, -2f, 0f);
		Btn("machiuse", subF, -3f, -3f).AddComponent<ev_act7_machiuse>();
	}

	/// <summary>
	/// A match that moves with a drag and turns with its handle; its tip is the child "anser".
	/// </summary>
	static void Match(GameObject panel, string name, float x, float y, float angle) {
		// eulerAngles sets the rotation after the local position is placed. The roll handle sits
		// 0.8 below the match centre and the scriptless tip 0.8 above, each with its own collider
		// box.
		GameObject bow = Anim(Tagged(Btn(name, panel, x, y), "machibow"));
		bow.transform.eulerAngles = new Vector3(0f, 0f, angle);
		bow.AddComponent<act07_machibow>().subName = panel.name;
		Btn("roll", bow, 0f, -0.8f).AddComponent<act07_machibowroll>();
		Btn("anser", bow, 0f, 0.8f);
	}

	static GameObject Anim(GameObject go) {
		go.AddComponent<Animator>();
		return go;
	}

	/// <summary>
	/// The room's sub-room views subA to subF and their close button; returns subA.
	/// </summary>
	static GameObject Sub(GameObject room) {
		// Every view subA to subF gets an Animator and setSub; setSubControl sits on their shared
		// parent with one subClose button.
		GameObject sub = Obj("sub", room);
		sub.AddComponent<setSubControl>();
		for (char c = 'A'; c <= 'F'; c++) Anim(Obj("sub" + c, sub)).AddComponent<setSub>();
		Btn("subClose", sub).AddComponent<setSubClose>();
		return sub.transform.FindChild("subA").gameObject;
	}

	/// <summary>
	/// Each wheel gets its own ten digit sprites through reflection. T must declare a public
	/// instance field named numberSprite, or GetField returns null and SetValue throws.
	/// </summary>
	static void Locks<T>(GameObject subA, string tag) where T : MonoBehaviour, new() {
		for (int i = 0; i < 4; i++) {
			GameObject wheel = Anim(Tagged(Btn("lock" + i, subA, i, 0f), tag));
			T t = wheel.AddComponent<T>();
			typeof(T).GetField("numberSprite").SetValue(t, Sprites("digit", 10));
		}
	}

	static void option() {
		// Both toggles start with "onoff" true, which GetBool then reports. They have no collider;
		// the on and off buttons take the taps.
		foreach (string name in new[] { "BGMbtn", "SEbtn" }) Anim(Obj(name)).GetComponent<Animator>().SetBool("onoff", true);
		Btn("BGMon").AddComponent<optionBGM>();
		Btn("BGMoff").AddComponent<optionBGM>();
		Btn("SEon").AddComponent<optionSE>();
		Btn("SEoff").AddComponent<optionSE>();
		Obj("OptionManager").AddComponent<OptionManager>();
		Btn("optionBackBtn").AddComponent<optionBackBtn>();
	}

	/// <summary>
	/// The gallery: the photo icons, the ending icons that open the viewer, the hidden sets.
	/// </summary>
	static void gallery() {
		MainCamera();
		Obj("GalleryManager").AddComponent<GalleryManager>().GUIdialog = new GUIStyle();
		string[] icons = { "g4icon1_1", "g4icon1_2", "g4icon1_3", "g4icon1_4", "g4icon2_1", "g4icon2_2", "g4icon2_3", "g4icon2_4",
			"enicon1", "enicon2", "enicon3", "enicon4" };
		foreach (string name in icons) {
			GameObject icon = Btn(name);
			// Icon colliders start disabled, so Host.Click misses them until something enables the
			// collider. Each flagCheck gets a sprite named after its icon.
			icon.GetComponent<Collider2D>().enabled = false;
			icon.AddComponent<flagCheck>().icon = new Sprite { name = name };
			// Only the four ending icons (enicon1 to enicon4) also get gViewCheck.
			if (name.StartsWith("enicon")) icon.AddComponent<gViewCheck>();
		}
		Btn("y1ViewCheck").AddComponent<y1ViewCheck>();
		Btn("y2ViewCheck").AddComponent<y2ViewCheck>();
		GameObject view = Anim(Btn("view"));
		GalleryViews views = view.AddComponent<GalleryViews>();
		views.eCG = Sprites("eCG", 8);
		views.yCG = Sprites("yCG", 8);
		Obj("cover", view);
		Btn("dialog_bg").AddComponent<gdialogOK>();
		Btn("GalleryBack").AddComponent<GalleryBack>();
	}

	static void hint() {
		// The hint manager is a Btn, so it carries a collider as well as its tag and Animator. Its
		// text sits at the screen centre.
		GameObject hintM = Anim(Tagged(Btn("HintManager"), "HintManager"));
		hintM.AddComponent<HintManager>().database = Text("Hint_dbase");
		Obj("hintText", hintM, 0.5f, 0.5f).AddComponent<GUIText>();
		Btn("closeHintBtn", hintM).AddComponent<closeHintBtn>();
	}
}
