// The pieces that every scene builder uses: objects, texts, sprites, buttons at spots of their
// own, sliding dialogs, placeholder art and the objects that every scene holds.
using UnityEngine;

public static class Kit
{
	public const int ButtonLayer = 5;
	public static int ButtonMask { get { return 1 << ButtonLayer; } }
	static float spot;

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Text(string name, GameObject parent, string text = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<TextMesh>().text = text;
		go.AddComponent<MeshRenderer>();
		return go;
	}

	public static GameObject Sprite(string name, GameObject parent, string sprite = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite ?? name);
		return go;
	}

	public static Sprite Art(string name) { return new Sprite(name); }
	public static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	// A button: a box collider on the button layer at a spot of its own (a column of its own, so
	// that dialogs sliding up and down never bring two buttons together), with a ButtonScript that
	// sends its name to receiver; a circle collider instead of the box when circle is set.
	public static GameObject Button(string name, GameObject parent, GameObject receiver, bool circle = false)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(spot, -6, 0);
		spot += 1.5f;
		go.layer = ButtonLayer;
		go.AddComponent(circle ? typeof(CircleCollider2D) : typeof(BoxCollider2D));
		ButtonScript bs = go.AddComponent<ButtonScript>();
		bs.buttonName = name;
		bs.messageReceiver = receiver;
		bs.layerMask = ButtonMask;
		return go;
	}

	// An on/off button of the settings and pause dialogs: its "Off" sprite and its label.
	public static GameObject Toggle(string name, GameObject parent, GameObject dlg, out GameObject off, out GameObject text)
	{
		GameObject go = Button(name, parent, dlg);
		off = Sprite("Off", go);
		text = Text("Text", go);
		return go;
	}

	// A dialog that slides in from above to its place and out again.
	public static DialogSlide Slide(GameObject dialog, GameObject receiver = null)
	{
		DialogSlide ds = dialog.AddComponent<DialogSlide>();
		ds.goObjToMove = dialog;
		ds.startPos = new Vector3(0, 12, 0);
		ds.endPos = Vector3.zero;
		ds.goMsgReceiver = receiver;
		return ds;
	}

	public static GameObject Camera(float y = 0)
	{
		GameObject go = Obj("Main Camera", null, 0, y);
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		return go;
	}

	// The coins counter: tag CoinsUI and a CoinsText child.
	public static GameObject CoinsUI(GameObject parent, float x, float y)
	{
		GameObject go = Obj("CoinsUI", parent, x, y);
		go.tag = "CoinsUI";
		Text("CoinsText", go);
		go.AddComponent<CoinsUIScript>();
		return go;
	}

	// What every scene holds: the kept Ads, Shop, AudioManager and GameMusic (whose duplicates
	// remove themselves), the note pool and the scene's music track. Call first in a builder.
	public static void Common(string track)
	{
		spot = 6;
		GameObject ads = Obj("Ads");
		ads.AddComponent<AdsScript>();
		ads.AddComponent<AdsAdMob>();
		ads.AddComponent<AdsIAD>();
		Obj("Shop").AddComponent<ShopScript>();

		GameObject source = Obj("AudioSource");
		source.AddComponent<AudioSource>();
		AudioManager am = Obj("AudioManager").AddComponent<AudioManager>();
		am.pooledObject = Engine.AsPrefab(source);
		am.clips = new[] { Clip("button", 0.2f), Clip("jump", 0.3f), Clip("throw", 0.4f), Clip("dirtjump", 0.3f), Clip("shield", 0.5f) };

		GameObject music = Obj("GameMusic");
		music.AddComponent<AudioSource>().loop = true;
		music.AddComponent<GameMusicScript>();

		GameObject note = Text("Note", null);
		Text("Note", note);
		NotePoolScript pool = Obj("NotePool").AddComponent<NotePoolScript>();
		note.AddComponent<NoteScript>();
		note.SetActive(false);
		pool.pooledObject = Engine.AsPrefab(note);
		pool.pooledAmount = 3;

		Obj("GameMusicManager").AddComponent<GameMusicManagerScript>().NewMusic = Clip(track, 120);
	}
}
