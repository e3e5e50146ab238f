/*
 * Builds the whole scene in code. The camera and singleton managers go at the root, then a UI Root
 * holds the viewport, an inactive Prefabs object with one panel per GameState, and the Panels
 * object whose GameNavigationController gets every panel. Each panel builder calls Panel<T>, which
 * records the panel in the shared list, and then composes helpers. Child makes objects, Texture
 * and Art give images, and Button and Tappable ensure a BoxCollider and add a UIButton whose
 * onClick holds one EventDelegate naming a panel method. The navigation controller is added after
 * every builder has run, so its array is complete.
 */
using System.Collections.Generic;
using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// The game's one scene, as the Unity editor would hold it: the managers, the camera, and under an
/// inactive holder one panel prefab per state, with every object, component, tag and wiring that the
/// panels' scripts reach.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Panel&lt;T&gt; fills this list in build order. It becomes GameNavigationController.panels,
	/// which PushPanel searches by state and takes the first match.
	/// </summary>
	static readonly List<BasePanel> panels = new List<BasePanel> ();

	public static void Build ()
	{
		// Cleared so that a second Build, as Host.Start runs after Engine.Reset, does not carry
		// panels from the previous scene.
		panels.Clear ();
		GameObject camera = Child (null, "Main Camera");
		camera.tag = "MainCamera";
		// 384 is half of the 768-pixel screen height that Host.Start sets.
		camera.AddComponent<Camera> ().orthographicSize = 384f;

		GameObject manager = Child (null, "GameManager");
		manager.tag = "GameManager";
		manager.AddComponent<GameManager> ();
		SoundManager sound = Child (null, "SoundManager").AddComponent<SoundManager> ();
		sound.isMultipleSounds = true;
		sound.inGameLoopAudioSource = Child (sound.gameObject, "InGameLoop").AddComponent<AudioSource> ();
		// GetFields returns the public fields. Every AudioClip field gets a clip named after the
		// field, so Host.Look prints that field name as the music playing.
		foreach (var field in typeof(SoundManager).GetFields ())
			if (field.FieldType == typeof(AudioClip)) field.SetValue (sound, new AudioClip { name = field.Name });
		Child (null, "AdvertisementManager").AddComponent<AdvertisementManager> ();
		Child (null, "InAppPurchases").AddComponent<InAppPurchases> ();
		// Each particle singleton gets its own emitter, on a separate root object.
		Child (null, "ShineParticles").AddComponent<EmitShineParticles> ().emitter = Child (null, "Shine").AddComponent<ParticleEmitter> ();
		Child (null, "SelectionParticles").AddComponent<EmitSelectionParticle> ().emitter = Child (null, "Sparkles").AddComponent<ParticleEmitter> ();
		Child (null, "CelebrationParticles").AddComponent<EmitCelebrationParticle> ().emitter = Child (null, "Confetti").AddComponent<ParticleEmitter> ();

		GameObject root = Child (null, "UI Root");
		UIViewport viewport = Child (root, "Viewport Camera").AddComponent<UIViewport> ();
		viewport.topLeft = Child (root, "Viewport TopLeft").transform;
		viewport.bottomRight = Child (root, "Viewport BottomRight").transform;
		// The same 384 half-height as the camera, with the two corner transforms as children of UI
		// Root.
		viewport.fullSize = 384f;

		// Created inactive. PushPanel copies panels from here under the Panels object, so these
		// originals are never shown themselves.
		GameObject prefabs = Child (root, "Prefabs", false);
		MainMenu (prefabs);
		PrivacyPolicy (prefabs);
		RateUs (prefabs);
		Selection (prefabs);
		Washing (prefabs);
		MakeOver (prefabs);
		Final (prefabs);
		Store (prefabs);
		Popups (prefabs);
		// The pushed copies become children of this object, and Host.Look lists them from there.
		Child (root, "Panels").AddComponent<GameNavigationController> ().panels = panels.ToArray ();
	}

	/// <summary>
	/// A null parent leaves the object at the scene root. The active state is set after parenting.
	/// </summary>
	static GameObject Child (GameObject parent, string name, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// A null resource leaves the widget without a texture. MakePixelPerfect comes after the
	/// texture is set, so the widget takes the loaded texture's size.
	/// </summary>
	static UITexture Texture (GameObject parent, string name, string resource = null, bool active = true)
	{
		UITexture texture = Child (parent, name, active).AddComponent<UITexture> ();
		texture.mainTexture = resource == null ? null : Resources.Load<Texture> (resource);
		texture.MakePixelPerfect ();
		return texture;
	}

	/// <summary>
	/// An in-memory 64x64 texture, not loaded from Resources, for fields whose textures are swapped
	/// onto widgets later.
	/// </summary>
	static Texture Art (string name)
	{
		return new Texture { name = name, width = 64, height = 64 };
	}

	static UILabel Label (GameObject parent, string name, string text)
	{
		UILabel label = Child (parent, name).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	/// <summary>A tappable object: a collider and a button whose click runs the method.</summary>
	static GameObject Button (GameObject parent, string name, MonoBehaviour target, string method, params object[] args)
	{
		return Tappable (Child (parent, name), target, method, args);
	}

	static GameObject Tappable (GameObject go, MonoBehaviour target, string method, params object[] args)
	{
		// An existing BoxCollider, such as one from Tool or Target, is reused rather than doubled.
		// Each call adds a new UIButton whose onClick holds just this delegate, so callers can
		// reach it as onClick[0].
		if (go.GetComponent<BoxCollider> () == null) go.AddComponent<BoxCollider> ();
		go.AddComponent<UIButton> ().onClick.Add (new EventDelegate (target, method, args));
		return go;
	}

	static T Panel<T> (GameObject prefabs, State state, bool popup) where T : BasePanel
	{
		// The object is named after the state. PushPanel reads state and isPopup, and a popup
		// leaves the panel under it shown.
		T panel = Child (prefabs, state.ToString ()).AddComponent<T> ();
		panel.state = state;
		panel.isPopup = popup;
		panels.Add (panel);
		return panel;
	}

	/// <summary>
	/// Disables a behaviour and returns it, so a tween can be added and configured without playing.
	/// </summary>
	static T Off<T> (T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>A draggable tool that glides home when released.</summary>
	static GameObject Tool (GameObject parent, string name, bool active = true, bool glidesHome = true)
	{
		// A texture, a collider and UIDragObject make the object draggable. Only the
		// ToolController with initial_pos_flag set gives the glide home, so glidesHome false
		// leaves just the dragging.
		GameObject go = Child (parent, name, active);
		go.AddComponent<UITexture> ();
		go.AddComponent<BoxCollider> ();
		go.AddComponent<UIDragObject> ();
		if (glidesHome) go.AddComponent<ToolController> ().initial_pos_flag = true;
		return go;
	}

	/// <summary>A touch target with its tag.</summary>
	static UITexture Target (GameObject parent, string name, string tag, float alpha)
	{
		UITexture texture = Texture (parent, name);
		// Setting a component's tag sets its GameObject's tag. An alpha of 0 makes the target
		// invisible while it stays touchable through its collider.
		texture.tag = tag;
		texture.alpha = alpha;
		texture.gameObject.AddComponent<BoxCollider> ();
		return texture;
	}

	/// <summary>Body, left and right feelers, face, left and right feet, blink. Each feeler and foot
	/// sits under a parent holding its tweens: the first of each kind plays while it sleeps.</summary>
	static UITexture[] Character (GameObject panel, int tweensPerLimb, bool sleeping)
	{
		// The returned array is indexed 0 body, 1 and 2 feelers, 3 face, 4 and 5 feet, 6 blink,
		// and the panels read parts by these indexes.
		GameObject character = Child (panel, "Character");
		UITexture[] parts = new UITexture[7];
		parts[0] = Texture (character, "Body", "Characters/0/Body");
		// Entries 0 and 3 are null because the body and face are not limbs and get no tween
		// parent.
		string[] limbs = { null, "Left-feeler", "Right-feeler", null, "Left-foot", "Right-foot" };
		for (int i = 1; i < 6; i++) {
			if (i == 3) {
				// The face is made inside the loop, so that children of Character keep the array
				// order.
				parts[3] = Texture (character, "Face", "Characters/0/" + (sleeping ? "Sleeping" : "Smile"));
				continue;
			}
			GameObject limb = Child (character, limbs[i] + " parent");
			// Each pass adds one rotation and one scale tween. With tweensPerLimb 2, as Washing
			// uses, a limb holds four tweens, and only the first pair is enabled, and only when
			// sleeping.
			for (int k = 0; k < tweensPerLimb; k++) {
				TweenRotation rotation = limb.AddComponent<TweenRotation> ();
				rotation.to = new Vector3 (0f, 0f, 12f);
				rotation.duration = 0.6f;
				TweenScale scale = limb.AddComponent<TweenScale> ();
				scale.to = new Vector3 (1.1f, 1.1f, 1f);
				scale.duration = 0.6f;
				rotation.enabled = scale.enabled = sleeping && k == 0;
			}
			// The limb texture sits under its parent, so the parent's tweens move it.
			parts[i] = Texture (limb, limbs[i], "Characters/0/" + limbs[i]);
		}
		// Blink starts inactive.
		parts[6] = Texture (character, "Blink", "Characters/0/BLink", false);
		return parts;
	}

	/// <summary>A grid of catalogue items, named by their key, each with a lock overlay as child 0;
	/// a tap passes the key and the item.</summary>
	static GameObject[] Grid (GameObject parent, int count, string resource, MonoBehaviour target, string method)
	{
		GameObject[] items = new GameObject[count];
		for (int i = 0; i < count; i++) {
			// The resource pattern takes the index; for example, "Soaps/{0}" with i 2 loads
			// "Soaps/2". The delegate gets two arguments: the key as a string, and a null slot.
			items[i] = Tappable (Texture (parent, i.ToString (), string.Format (resource, i)).gameObject, target, method, i.ToString (), null);
			// The item exists only after Tappable returns, so it is written into the second
			// argument afterwards, and a tap passes the key and the item.
			items[i].GetComponent<UIButton> ().onClick[0].parameters[1] = items[i];
			// Nothing else is added under an item first, so Lock is child 0.
			Texture (items[i], "Lock");
		}
		return items;
	}

	static void MainMenu (GameObject prefabs)
	{
		MainMenuPanel menu = Panel<MainMenuPanel> (prefabs, State.MainMenu, false);
		Button (menu.gameObject, "Play", menu, "OnClickPlay");
		GameObject sound = Button (menu.gameObject, "Sound", menu, "SoundOnBtnCallBack");
		menu.musicOn = Child (sound, "MusicOn");
		// Music on starts shown and music off hidden.
		menu.musicOff = Child (sound, "MusicOff", false);
		Button (menu.gameObject, "MoreGames", menu, "OnClickMoreGames");
		Button (menu.gameObject, "PrivacyPolicy", menu, "OnClickPrivacyPolicy");
		Button (menu.gameObject, "Feedback", menu, "OnClickFeedBack");
		// The gesture hint starts hidden.
		menu.guesture = Child (menu.gameObject, "Gesture", false);
	}

	static void PrivacyPolicy (GameObject prefabs)
	{
		PrivacyPolicyPanel privacy = Panel<PrivacyPolicyPanel> (prefabs, State.PrivacyPolicy, false);
		Label (privacy.gameObject, "Text", "Privacy policy");
		Button (privacy.gameObject, "OK", privacy, "OnOkButtonClicked");
	}

	static void RateUs (GameObject prefabs)
	{
		RateScript rate = Panel<RateScript> (prefabs, State.RateUs, true);
		rate.emptyStar = Art ("Star empty");
		rate.fullStar = Art ("Star full");
		rate.starsRoot = Child (rate.gameObject, "Stars");
		for (int i = 1; i <= 5; i++) {
			// Casting null to object passes a one-element array holding null. A bare null would
			// make the params array itself null, and parameters[0] below could not be set.
			GameObject star = Tappable (Texture (rate.starsRoot, i.ToString ()).gameObject, rate, "btnStarClicked", (object)null);
			star.GetComponent<UIButton> ().onClick[0].parameters[0] = star;
			// Star 1 starts full and stars 2 to 5 start empty.
			star.GetComponent<UITexture> ().mainTexture = i == 1 ? rate.fullStar : rate.emptyStar;
		}
		Button (rate.gameObject, "NotNow", rate, "btnNotNow");
		Button (rate.gameObject, "Rate", rate, "btnRate");
	}

	static void Selection (GameObject prefabs)
	{
		SelectionScreenPanel picker = Panel<SelectionScreenPanel> (prefabs, State.SelectionScene, false);
		picker.characterFeatures = Character (picker.gameObject, 1, false);
		picker.blink = picker.characterFeatures[6];
		// The body's parent is the Character object, so a tap anywhere on the character reaches
		// OnCharacterClick.
		Tappable (picker.characterFeatures[0].transform.parent.gameObject, picker, "OnCharacterClick");
		// Nine colours, each showing the matching character's body texture.
		picker.colorsList = Grid (Child (picker.gameObject, "Colors"), 9, "Characters/{0}/Body", picker, "OnCharacterSelection");
		Button (picker.gameObject, "Next", picker, "SwitchPanel");
	}

	static void Washing (GameObject prefabs)
	{
		WashingScene washing = Panel<WashingScene> (prefabs, State.WashingScene, false);
		GameObject panel = washing.gameObject;
		// A sleeping character with two tween pairs per limb. The face at index 3 is shared below
		// by every washing tool, which each get the same blink object.
		washing.characterFeatures = Character (panel, 2, true);
		UITexture face = washing.characterFeatures[3];
		washing.blink = washing.characterFeatures[6].gameObject;
		washing.character = Tappable (washing.characterFeatures[0].transform.parent.gameObject, washing, "CharacterClick");
		// Adds a slight 1.02 scale tween on the tappable character.
		washing.character.AddComponent<TweenScale> ().to = new Vector3 (1.02f, 1.02f, 1f);
		UITexture dirt = Texture (washing.character, "Dirt");
		washing.sleepingAnimation = Child (panel, "Zzz");
		washing.guesture = Child (panel, "Gesture");

		UITexture drops = Target (panel, "WaterDrops", "WaterDrops", 0f);
		UITexture suds = Target (panel, "SoapSuds", "SoapSuds", 0f);
		// The three targets start invisible, with alpha 0. The shampoo spot alone gets a disabled
		// fade from 1 to 0.
		UITexture shampooSpot = Target (panel, "ShampooSpot", "Shampu", 0f);
		TweenAlpha fade = Off (shampooSpot.gameObject.AddComponent<TweenAlpha> ());
		fade.from = 1f;
		fade.to = 0f;

		washing.tableItems = new GameObject[3];
		GameObject table = Child (panel, "Table");
		string[] tableNames = { "Soap", "Shampoo", "Tweezers" };
		for (int i = 0; i < 3; i++) {
			// Each table item passes its index as a string, "0" to "2".
			washing.tableItems[i] = Button (table, tableNames[i], washing, "TableItemListner", i.ToString ());
			// The colliders start disabled, so these buttons cannot be tapped until something
			// enables them.
			washing.tableItems[i].GetComponent<BoxCollider> ().enabled = false;
			Off (washing.tableItems[i].AddComponent<TweenScale> ()).to = new Vector3 (1.1f, 1.1f, 1f);
		}
		washing.soapBg = Child (panel, "SoapBg", false);

		// Screen item 0: the soap grid, which slides in.
		washing.screenItems = new GameObject[3];
		washing.screenItems[0] = Child (panel, "SoapScreen", false);
		GameObject slider = Child (washing.screenItems[0], "Slider");
		// The slider's disabled tween starts 300 units below its rest position.
		Off (slider.AddComponent<TweenPosition> ()).from = new Vector3 (0f, -300f, 0f);
		washing.soapsInGrid = Grid (Child (slider, "Grid"), 6, "Soaps/{0}", washing, "soapItemClicked");

		// The first shower, on the water drops.
		washing.shower = Child (panel, "Shower", false);
		ApplyShower shower = Shower<ApplyShower> (washing.shower, "ShowerHead", out ParticleEmitter water);
		shower.showerParticles = water;
		shower.guesture = Child (washing.shower, "Gesture");
		// Bar returns the bar inside an inactive holder, so the script gets the bar and its holder
		// stays hidden.
		shower.progressBar = Bar (panel, "ShowerProgress").gameObject;
		shower.face = face;
		shower.blink = washing.blink;

		// The soap, rubbed on the suds.
		washing.soapOnScreen = Tool (panel, "SoapOnScreen", active: false);
		ApplySoap soap = washing.soapOnScreen.AddComponent<ApplySoap> ();
		soap.dirt = dirt;
		soap.WaterDrops = drops;
		soap.progressBar = Bar (panel, "SoapProgress").gameObject;
		soap.soapparticle = Child (washing.soapOnScreen, "Foam").AddComponent<ParticleEmitter> ();
		soap.guesture = Child (washing.soapOnScreen, "Gesture");
		// The soap script holds the soap screen and its background.
		soap.soapScrollView = washing.screenItems[0];
		soap.soapbg = washing.soapBg;
		soap.face = face;
		soap.blink = washing.blink;

		// The second shower rinses the suds.
		washing.shower1 = Child (panel, "Shower2", false);
		ApplyShower1 rinse = Shower<ApplyShower1> (washing.shower1, "ShowerHead2", out ParticleEmitter rinseWater);
		rinse.showerParticles = rinseWater;
		rinse.guesture = Child (washing.shower1, "Gesture");
		rinse.progressBar = Bar (panel, "RinseProgress").gameObject;
		rinse.face = face;
		rinse.blink = washing.blink;
		// The rinse script gets the suds target.
		rinse.SoapSuds = suds.gameObject;

		// Screen item 1: the shampoo bottle, its target and the drop it pours.
		washing.screenItems[1] = Child (panel, "ShampooScreen", false);
		// The bottle moves and tilts on its own once it touches its target, so it does not glide home.
		GameObject bottle = Tool (washing.screenItems[1], "Bottle", glidesHome: false);
		ApplyConditioner conditioner = bottle.AddComponent<ApplyConditioner> ();
		Off (bottle.AddComponent<TweenRotation> ()).to = new Vector3 (0f, 0f, 60f);
		conditioner.guesture = Child (washing.screenItems[1], "Gesture");
		// The bottle's target is visible, with alpha 1, unlike the three targets above.
		Target (washing.screenItems[1], "BottleTarget", "LiceShampu1", 1f);
		// The drop starts inactive. Its three tweens are all disabled: a 40-unit fall, a grow from
		// 0.2, and a rotation.
		GameObject drop = Tool (washing.screenItems[1], "Drop", active: false);
		Off (drop.AddComponent<TweenPosition> ()).to = new Vector3 (0f, -40f, 0f);
		Off (drop.AddComponent<TweenScale> ()).from = new Vector3 (0.2f, 0.2f, 1f);
		Off (drop.AddComponent<TweenRotation> ());
		conditioner.conditionerDrop = drop;
		ApplyConditionerDrop dropScript = drop.AddComponent<ApplyConditionerDrop> ();
		// The drop shares the bottle's gesture hint.
		dropScript.guesture = conditioner.guesture;
		dropScript.waterDrops = drops;
		// The shampoo bar is nested one holder deeper than the other bars.
		dropScript.progressBar = Bar (Child (panel, "ShampooProgressHolder"), "ShampooProgress").gameObject;
		dropScript.face = face;
		dropScript.blink = washing.blink;
		GameObject lice = Child (panel, "Lice");
		dropScript.lices = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			dropScript.lices[i] = Texture (lice, "Louse" + (i + 1)).gameObject;
			dropScript.lices[i].AddComponent<Rigidbody> ();
			// Louse 1 (i 0) heads to (-100, 300) and louse 2 (i 1) to (100, 300).
			Off (dropScript.lices[i].AddComponent<TweenPosition> ()).to = new Vector3 (200f * i - 100f, 300f, 0f);
		}
		// Only the first louse's tween calls licesFalling when it finishes.
		dropScript.lices[0].GetComponent<TweenPosition> ().onFinished.Add (new EventDelegate (dropScript, "licesFalling"));

		// Screen item 2: the tweezers and the eight twigs.
		washing.screenItems[2] = Child (panel, "TweezerScreen", false);
		// The plucker is a gliding tool under a Tweezers holder, and it starts with the open
		// image.
		GameObject plucker = Tool (Child (washing.screenItems[2], "Tweezers"), "Plucker");
		ApplyPlucker pluck = plucker.AddComponent<ApplyPlucker> ();
		pluck.Gesture = Child (washing.screenItems[2], "Gesture");
		pluck.pluckerOpen = Art ("Plucker open");
		pluck.pluckerClosed = Art ("Plucker closed");
		plucker.GetComponent<UITexture> ().mainTexture = pluck.pluckerOpen;
		// A press on the plucker also calls OnParentPressed through UIEventTrigger.
		plucker.AddComponent<UIEventTrigger> ().onPress.Add (new EventDelegate (pluck, "OnParentPressed"));
		pluck.face = face;
		pluck.blink = washing.blink;
		pluck.twigs = new GameObject[8];
		GameObject twigs = Child (panel, "Twigs");
		for (int i = 0; i < 8; i++) {
			// All eight twigs share the tag Twig1 and are visible.
			GameObject twig = pluck.twigs[i] = Target (twigs, "Twig" + (i + 1), "Twig1", 1f).gameObject;
			twig.AddComponent<Rigidbody> ();
			TweenPosition pull = Off (twig.AddComponent<TweenPosition> ());
			pull.to = new Vector3 (0f, 60f, 0f);
			pull.duration = 0.3f;
			// Each pull rises 60 units in 0.3 seconds. When it finishes, it calls RigidBodyOn with
			// that twig as the argument.
			pull.onFinished.Add (new EventDelegate (pluck, "RigidBodyOn", twig));
		}
		washing.nextButton = Button (panel, "Next", washing, "NextButton");
		// Hidden after Button has built its collider and UIButton, so the button is complete when
		// it is shown.
		washing.nextButton.SetActive (false);
	}

	static UIProgressBar Bar (GameObject parent, string holder)
	{
		// The holder is created inactive and the bar active inside it, so only showing the holder
		// makes the bar visible.
		return Child (Child (parent, holder, false), "Bar").AddComponent<UIProgressBar> ();
	}

	/// <summary>A shower head held on the water drops, with its water; press and release are wired
	/// to it.</summary>
	static T Shower<T> (GameObject shower, string name, out ParticleEmitter water) where T : MonoBehaviour
	{
		// The head is a Tool, so it glides home after a drag. Press and release reach the script
		// through UIEventTrigger.
		GameObject head = Tool (shower, name);
		T script = head.AddComponent<T> ();
		UIEventTrigger trigger = head.AddComponent<UIEventTrigger> ();
		trigger.onPress.Add (new EventDelegate (script, "showerPressed"));
		trigger.onRelease.Add (new EventDelegate (script, "showerReleased"));
		// The water emitter is a child of the head, so it moves with the head.
		water = Child (head, "Water").AddComponent<ParticleEmitter> ();
		return script;
	}

	static void MakeOver (GameObject prefabs)
	{
		MakeOver makeOver = Panel<MakeOver> (prefabs, State.MakeOver, false);
		GameObject panel = makeOver.gameObject;
		makeOver.characterFeatures = Character (panel, 1, false);
		makeOver.blink = makeOver.characterFeatures[6];
		GameObject character = Tappable (makeOver.characterFeatures[0].transform.parent.gameObject, makeOver, "CharacterClick");
		// Badges sit under the character and move with it.
		makeOver.gemContainerParent = Child (character, "Badges");
		makeOver.bodyItems = new UITexture[3];
		makeOver.bodyItems[0] = Texture (character, "Bow");
		// The bow sits under the character, 150 units up.
		makeOver.bodyItems[0].transform.localPosition = new Vector3 (0f, 150f, 0f);
		makeOver.bodyItems[1] = Texture (panel, "Food");
		makeOver.bodyItems[1].transform.localPosition = new Vector3 (173f, -233f, 0f);
		// The food sits on the panel at (173, -233) with its collider and drag both disabled. A
		// release calls ResetFood.
		makeOver.bodyItems[1].gameObject.AddComponent<BoxCollider> ().enabled = false;
		Off (makeOver.bodyItems[1].gameObject.AddComponent<UIDragObject> ());
		makeOver.bodyItems[1].gameObject.AddComponent<UIEventTrigger> ().onRelease.Add (new EventDelegate (makeOver, "ResetFood"));
		makeOver.bodyItems[2] = Texture (panel, "Tree");
		makeOver.foodGuesture = Child (panel, "FoodGesture", false);
		GameObject particles = Child (panel, "FoodParticles");
		makeOver.foodparticle = particles.AddComponent<ParticleEmitter> ();
		// The emitter and renderer share one object, with nine named materials.
		makeOver.Particles = particles.AddComponent<ParticleRenderer> ();
		makeOver.foodmaterials = new Material[9];
		for (int i = 0; i < 9; i++) makeOver.foodmaterials[i] = new Material { name = "Food particles " + i };

		// The badge starts inactive and can be dragged.
		GameObject badge = Texture (panel, "Badge", null, false).gameObject;
		badge.AddComponent<UIDragObject> ();
		badge.AddComponent<BoxCollider> ();
		makeOver.gem = badge;

		GameObject tabs = Child (panel, "Tabs");
		string[] names = { "Bows", "Food", "Trees" };
		string[] methods = { "BowsItemClicked", "FoodItemClicked", "TreesItemClicked" };
		// The tab grid sizes: 9 bows, 9 foods and 6 trees.
		int[] counts = { 9, 9, 6 };
		makeOver.subscrollViewbg = Child (panel, "ViewBg", false);
		makeOver.subScrollViews = new GameObject[3];
		GameObject[][] grids = new GameObject[3][];
		for (int i = 0; i < 3; i++) {
			// Each tab passes its index as a string.
			Button (tabs, names[i], makeOver, "OnClickTableItem", i.ToString ());
			makeOver.subScrollViews[i] = Child (panel, names[i] + "View", false);
			GameObject slider = Child (makeOver.subScrollViews[i], "Slider");
			// Each slider's disabled tween starts 300 units below its rest position.
			Off (slider.AddComponent<TweenPosition> ()).from = new Vector3 (0f, -300f, 0f);
			GameObject grid = Child (slider, "Grid");
			grid.AddComponent<MyScrollViewReal> ();
			grids[i] = Grid (grid, counts[i], names[i] + "/{0}", makeOver, methods[i]);
			// Bin calls the same method as that tab's items, passing the key "bin" and the tab's
			// first item.
			Button (makeOver.subScrollViews[i], "Bin", makeOver, methods[i], "bin", grids[i][0]);
		}
		makeOver.bowsInGrid = grids[0];
		makeOver.foodInGrid = grids[1];
		makeOver.treesInGrid = grids[2];
		// The first item's parent is the Grid object that holds the tab's items.
		makeOver.bowsGrid = grids[0][0].transform.parent.gameObject;
		makeOver.foodGrid = grids[1][0].transform.parent.gameObject;
		makeOver.treesGrid = grids[2][0].transform.parent.gameObject;
		makeOver.nextButton = Button (panel, "Next", makeOver, "NextButtonClick");
	}

	static void Final (GameObject prefabs)
	{
		FinalScreen final = Panel<FinalScreen> (prefabs, State.FinalScreen, false);
		GameObject panel = final.gameObject;
		final.characterFeatures = Character (panel, 1, false);
		final.blink = final.characterFeatures[6];
		GameObject character = Tappable (final.characterFeatures[0].transform.parent.gameObject, final, "CharacterClick");
		final.gemPlaced = Child (character, "BadgesPlace");
		// Two body items: the bow under the character and the tree on the panel.
		final.bodyItems = new[] { Texture (character, "Bow"), Texture (panel, "Tree") };
		Button (panel, "Home", final, "OnHomeButtonClicked");
		Button (panel, "CharacterButton", final, "OnCharacterButtonClicked");
		Button (panel, "Share", final, "SharingButtonClick");
		Button (panel, "RateUs", final, "RateUsClicked");
		Button (panel, "MoreGames", final, "MoreGames");
	}

	static void Store (GameObject prefabs)
	{
		// The store opens as a popup over the current panel.
		StorePanel store = Panel<StorePanel> (prefabs, State.Store, true);
		store.itemsTextures = new[] { Art ("Veggies"), Art ("Eggs"), Art ("Bacons") };
		store.watchButtonGreyed = Art ("Watch greyed");
		store.buyButtonGreyed = Art ("Buy greyed");
		string[] methods = { "OnCategoryOneClicked", "OnCategoryTwoClicked", "OnCategoryThreeClicked" };
		store.watchVideoButtons = new UITexture[3];
		for (int i = 0; i < 3; i++) {
			// Each category's watch button calls its own method and starts with a "Watch" image.
			store.watchVideoButtons[i] = Tappable (Texture (store.gameObject, "Category" + (i + 1)).gameObject, store, methods[i]).GetComponent<UITexture> ();
			store.watchVideoButtons[i].mainTexture = Art ("Watch");
		}
		// Kept as the UIButton, and its texture is set through that button's object.
		store.buyButton = Tappable (Texture (store.gameObject, "UnlockEverything").gameObject, store, "OnUnlockEverythingClicked").GetComponent<UIButton> ();
		store.buyButton.GetComponent<UITexture> ().mainTexture = Art ("Buy");
		Button (store.gameObject, "Restore", store, "OnRestoreButtonClicked");
		Button (store.gameObject, "Close", store, "OnCloseButtonClicked");
	}

	static void Popups (GameObject prefabs)
	{
		// Every panel below is a popup.
		WatchVideoPopup watch = Panel<WatchVideoPopup> (prefabs, State.WatchVideoPopUp, true);
		watch.itemToUnlockTexture = Texture (watch.gameObject, "Item");
		watch.itemToUnloclText = Label (watch.gameObject, "ItemName", "");
		Button (watch.gameObject, "Watch", watch, "OnWatchVideoButtonClicked");
		Button (watch.gameObject, "Store", watch, "OnStoreButtonClicked");
		Button (watch.gameObject, "UnlockEverything", watch, "OnUnlockEverythingClicked");
		Button (watch.gameObject, "Cancel", watch, "OnCancelButtonClicked");

		TryLaterVideoPopup later = Panel<TryLaterVideoPopup> (prefabs, State.TryLaterVideoPopUp, true);
		Label (later.gameObject, "Text", "No video right now. Try later!");
		Button (later.gameObject, "OK", later, "OnOKButtonClicked");
		Button (later.gameObject, "UnlockEverything", later, "OnUnlockEverythingClicked");

		CongratzPopup congratz = Panel<CongratzPopup> (prefabs, State.CongratzPopUp, true);
		// Both congratulation popups get a fading widget.
		Fading (congratz.gameObject);
		congratz.imageHolder = Texture (congratz.gameObject, "Item");
		congratz.imageName = Label (congratz.gameObject, "ItemName", "");

		StoreCongratzPopup storeCongratz = Panel<StoreCongratzPopup> (prefabs, State.StoreCongratzPopUp, true);
		Fading (storeCongratz.gameObject);
		Label (storeCongratz.gameObject, "Text", "Everything is unlocked!");

		DailyBonusPopup bonus = Panel<DailyBonusPopup> (prefabs, State.DailyBonusPopUp, true);
		Button (bonus.gameObject, "Close", bonus, "OnCloseButtonClicked");
	}

	/// <summary>A popup that fades out through a TweenAlpha on its own widget.</summary>
	static void Fading (GameObject popup)
	{
		// The UIWidget is added first, so the panel carries the widget that the alpha tween fades.
		popup.AddComponent<UIWidget> ();
		TweenAlpha fade = Off (popup.AddComponent<TweenAlpha> ());
		// The fade is disabled and runs from 1 to 0.
		fade.from = 1f;
		fade.to = 0f;
	}
}
