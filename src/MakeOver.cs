/*
 * Drives the makeover screen, where the player dresses the chosen character from three item grids:
 * bows, food and trees. Start loads the character's textures from a folder named by
 * GameManager.characterNumber, clears the chosen item names, hides a child of every unlocked grid
 * entry and starts a blink loop. Each item click sets the matching GameManager name and body slot,
 * then plays a happy reaction: sounds, a short grin, feeler and foot tweens, and shine particles.
 * A click on a locked entry hands the item to InAppPurchases and opens the watch-video popup
 * instead. The bows grid also stacks up to ten badge copies under gemContainerParent, and
 * NextButtonClick passes that container on to the final screen.
 */
using UnityEngine;

public class MakeOver : BasePanel
{
    //## PRIVATE VARIABLES ##
    private BaseItem itemToUnlock;

    //## PUBLIC VARIABLES ##
    public UITexture[] characterFeatures;
    /// <summary>
    /// Slots on the character: 0 bow, 1 food, 2 tree. Slot 1 can be dragged while a food is shown.
    /// </summary>
    public UITexture[] bodyItems;
    /// <summary>
    /// Indexed by the number that OnClickTableItem parses from its argument.
    /// </summary>
    public GameObject[] subScrollViews;
    public GameObject subscrollViewbg;
    bool bowsUsed;
    bool foodUsed;
    bool treesUsed;
    public GameObject nextButton;

    public GameObject[] bowsInGrid;
    public GameObject[] foodInGrid;
    public GameObject[] treesInGrid;
    public GameObject mainGrid;


    public GameObject bowsGrid,foodGrid,treesGrid;

    /// <summary>
    /// Each flag lets the matching "go to next page" step run at most once per visit to this
    /// screen.
    /// </summary>
    bool bowsScrollcheck,foodScrollcheck,treesScrollcheck;
    //##PUBLIC VARIABLES##
	public ParticleRenderer Particles;
	public Material[] foodmaterials;
	public ParticleEmitter foodparticle;
    public UITexture blink;
    /// <summary>
    /// Blink overlay offsets for each mouth texture: y −4.8 with the smile and y −2.3 with the
    /// very-happy face.
    /// </summary>
    private Vector3 smileBlink, VeryHappyBlink;

    public GameObject foodGuesture;
    /// <summary>
    /// Depth of the newest badge. It starts at 0, so badges get depths 1, 2, 3… and each one draws
    /// above the one before it.
    /// </summary>
    int Badgedepth;
    GameObject gemCreated;
    public GameObject gem;
    public GameObject gemContainerParent;
    //## BUILT-IN METHODS ##

    void Start()
    {
        GoogleAnalytics.LogScreenView("Makeover Screen");
        // Stores the bow slot's scene position in GameManager before any item is applied.
        Singleton<GameManager>.Instance.bowPosition = bodyItems[0].transform.localPosition;
        // The first blink comes after 1 s. StartBlinking and OpenEyes then call each other for
        // good.
        Invoke("StartBlinking", 1f);
        smileBlink = new Vector3(0, -4.8f, 0);
        VeryHappyBlink = new Vector3(0, -2.3f, 0);
        bowsScrollcheck = false;
        foodScrollcheck = false;
        treesScrollcheck = false;
        // The texture path depends on characterNumber, e.g. character 2 loads "Characters/2/Body"
        // from a Resources folder.
        characterFeatures[0].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Body");
        characterFeatures[1].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Left-feeler");
        characterFeatures[2].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Right-feeler");
        characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Smile");
        characterFeatures[4].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Left-foot");
        characterFeatures[5].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Right-foot");
        characterFeatures[6].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/BLink");
        // Resizes each widget to its new texture's native size, because the characters' textures
        // can differ in size.
        characterFeatures[0].MakePixelPerfect();
        characterFeatures[1].MakePixelPerfect();
        characterFeatures[2].MakePixelPerfect();
        characterFeatures[3].MakePixelPerfect();
        characterFeatures[4].MakePixelPerfect();
        characterFeatures[5].MakePixelPerfect();
        characterFeatures[6].MakePixelPerfect();
        // The chosen names start out null, so leaving this screen without picking anything passes
        // no items on.
        Singleton<GameManager>.Instance.bowsName = null;
        Singleton<GameManager>.Instance.foodName = null;
        Singleton<GameManager>.Instance.treesName = null;
        bowsUsed = false;
        foodUsed = false;
        treesUsed = false;
        // Hides the first child of each unlocked entry in the three grids.
        InitializeBowsArray();
        InitializeFoodArray();
        InitializeTreesArray();
        AdvertisementManager.Instance.ShowBannerAd();
    }
    void StartBlinking()
    {
        // Shows the eyes-closed overlay for 0.2 s. With OpenEyes waiting 3 s, one blink cycle
        // lasts 3.2 s.
        blink.gameObject.SetActive(true);
        Invoke("OpenEyes", 0.2f);

    }
    void OpenEyes()
    {
        blink.gameObject.SetActive(false);
        Invoke("StartBlinking", 3f);
    }

    //## PUBLIC METHODS ##

    public void InitializeBowsArray()
    {
        // count is the entry's place in the dictionary's key order, so bowsInGrid must list its
        // entries in that same order and have at least as many entries as the dictionary has keys.
        int count = 0;
        foreach (string item in Singleton<GameManager>.Instance.bowsDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.bowsDictionary[item].isLocked)
            {
                bowsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
    }
    public void InitializeFoodArray()
    {
        int count = 0;
        foreach (string item in Singleton<GameManager>.Instance.foodDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.foodDictionary[item].isLocked)
            {
                // Same scheme as the bows grid: the dictionary's key order decides which
                // foodInGrid entry is matched.
                foodInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
    }
    public void InitializeTreesArray()
    {
        int count = 0;
        foreach (string item in Singleton<GameManager>.Instance.treesDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.treesDictionary[item].isLocked)
            {
                // Same scheme again, for the trees grid.
                treesInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
    }
    public void OnClickTableItem(string itemName)
    {
        Singleton<SoundManager>.Instance.PlayButton1ClickSound();
        // itemName must be a numeric string within the range of subScrollViews: a non-number makes
        // int.Parse throw, and a number too large is out of range.
        int itemNo = int.Parse(itemName);
        // Hides every category view first so only one shows. For example, "2" leaves just
        // subScrollViews[2] visible over the shared background.
        for (int i = 0; i < subScrollViews.Length; i++)
        {
            subScrollViews[i].SetActive(false);
        }
        subscrollViewbg.SetActive(true);
        subScrollViews[itemNo].SetActive(true);
        // Resetting before PlayForward replays the slide-in from its start every time the category
        // is opened, not only the first time.
        subScrollViews[itemNo].transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
        subScrollViews[itemNo].transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
    }
    public void BowsItemClicked(string ItemName, GameObject Obj)
    {
      

        itemToUnlock = Singleton<GameManager>.Instance.bowsDictionary[Obj.name];
        if (ItemName == "bin")
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            Singleton<GameManager>.Instance.bowsName = null;
            bodyItems[0].mainTexture = null;
            // Unity's Destroy takes effect later, at the end of the frame, so childCount and the
            // child indices stay stable while this loop removes every badge.
            for (int j = 0; j < gemContainerParent.transform.childCount; j++)
            {
                Destroy(gemContainerParent.transform.GetChild(j).gameObject);
            }
              
        }
        else
        {
            if (!Singleton<GameManager>.Instance.bowsDictionary[Obj.name].isLocked)
            {
                Singleton<SoundManager>.Instance.PlayButton1ClickSound();
                // Picking item "3" the first time sends "NextPage" up the bows grid's parents and
                // turns off its scroll script. The flag stops this from happening again.
                if (ItemName == "3" && !bowsScrollcheck)
                {
                    bowsScrollcheck = true;
                    bowsGrid.SendMessageUpwards("NextPage");
                    bowsGrid.GetComponent<MyScrollViewReal>().enabled = false;

                }
                // Random.Range with int arguments leaves out the upper bound, so 0, 1 and 2 are
                // equally likely, one for each happy sound.
                int rand = Random.Range(0, 3);
                if (rand == 0)
                {
                    Singleton<SoundManager>.Instance.PlayHappySound();
                }
                else if (rand == 1)
                {
                    Singleton<SoundManager>.Instance.PlayHappy1Sound();
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlayHappy2Sound();
                }
                Singleton<GameManager>.Instance.bowsName = ItemName;
                bowsUsed = true;
                // Shows the very-happy mouth for 1 s. RevertExpression then brings back the smile
                // and the smile's blink offset.
                characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Very-Happy");
                characterFeatures[3].MakePixelPerfect();
                Invoke("RevertExpression", 1f);
                StartEarMovement();
                StartFootsMovement();
                blink.transform.localPosition = VeryHappyBlink;
                EmitShineParticles.Instance.EmitTheParticles();
                 // Adds a badge showing the chosen bow until ten are stacked.
                 if (gemContainerParent.transform.childCount < 10)
                {
                    gemCreated = NGUITools.AddChild(gemContainerParent, gem);
                    gemCreated.SetActive(true);
                    gemCreated.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Bows/" + ItemName);
                    gemCreated.GetComponent<UITexture>().depth = Badgedepth + 1;
                    Badgedepth = gemCreated.GetComponent<UITexture>().depth;
                }
                else
                {
                    // With ten badges already present, the badge at index 9 takes the new bow's
                    // texture, so the count never passes ten.
                    gemContainerParent.transform.GetChild(9).gameObject.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Bows/" + ItemName);
                    gemContainerParent.transform.GetChild(9).gameObject.GetComponent<UITexture>().MakePixelPerfect();

                }
            }
            else
            {
                // A locked entry hands the item, its display name and the texture of the tapped
                // grid entry to InAppPurchases before the popup is opened.
                Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
                Singleton<InAppPurchases>.Instance.itemToUnlockText = itemToUnlock.itemName;
                Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Obj.GetComponent<UITexture>().mainTexture;
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
            }
        }
    }
    public void FoodItemClicked(string ItemName, GameObject Obj)
    {
        itemToUnlock = Singleton<GameManager>.Instance.foodDictionary[Obj.name];
        if (ItemName == "bin")
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            Singleton<GameManager>.Instance.foodName = null;
            bodyItems[1].mainTexture = null;
            foodGuesture.SetActive(false);
            // The bin entry undoes everything a food pick sets up: it stops the drag, resets the
            // slot to scale 1 at (173, −233) and hides the gesture.
            bodyItems[1].gameObject.GetComponent<BoxCollider>().enabled = false;
            bodyItems[1].gameObject.GetComponent<UIDragObject>().enabled = false;
            bodyItems[1].mainTexture = null;
            bodyItems[1].transform.localScale = new Vector3(1, 1, 1);
            bodyItems[1].transform.localPosition = new Vector3(173f, -233f, 0);
            // Turns the food grid back on, because picking a food turns it off.
            for (int j = 0; j < foodInGrid.Length; j++)
            {
                foodInGrid[j].GetComponent<UIButton>().enabled = true;
            }
        }
        else
        {
            if (!Singleton<GameManager>.Instance.foodDictionary[Obj.name].isLocked)
            {
                // Makes the food slot draggable and turns off every food button, so only one food
                // can be picked until the bin entry or ResetFood turns them back on.
                bodyItems[1].gameObject.GetComponent<BoxCollider>().enabled = true;
                bodyItems[1].gameObject.GetComponent<UIDragObject>().enabled = true;
                for (int j = 0; j < foodInGrid.Length; j++)
                {
                    foodInGrid[j].GetComponent<UIButton>().enabled = false;
                }
                Singleton<SoundManager>.Instance.PlayButton1ClickSound();
                if (ItemName == "3" && !foodScrollcheck)
                {
                    foodScrollcheck = true;
                    foodGrid.SendMessageUpwards("NextPage");
                    foodGrid.GetComponent<MyScrollViewReal>().enabled = false;
                }
                // Picks the particle material for names "0" to "8", e.g. "4" uses
                // foodmaterials[4]. Any other name leaves the previous material in place.
                if (ItemName == "0")
                {
                    Particles.material = foodmaterials[0];

                }
                else
                {
                    if (ItemName == "1")
                    {
                        Particles.material = foodmaterials[1];



                    }
                    else
                    {
                        if (ItemName == "2")
                        {
                            Particles.material = foodmaterials[2];

                        }
                        else
                        {
                            if (ItemName == "3")
                            {
                                Particles.material = foodmaterials[3];

                            }
                            else
                            {
                                if (ItemName == "4")
                                {
                                    Particles.material = foodmaterials[4];

                                }
                                else
                                {
                                    if (ItemName == "5")
                                    {
                                        Particles.material = foodmaterials[5];

                                    }
                                    else
                                    {
                                        if (ItemName == "6")
                                        {
                                            Particles.material = foodmaterials[6];


                                        }
                                        else
                                        {
                                            if (ItemName == "7")
                                            {
                                                Particles.material = foodmaterials[7];
                                            }
                                            else
                                            {
                                                if (ItemName == "8")
                                                {
                                                    Particles.material = foodmaterials[8];

                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                Singleton<GameManager>.Instance.foodName = ItemName;
                foodUsed = true;

                // The texture is loaded from "Food/" plus the item name, so each grid entry's name
                // must match a texture in that folder.
                bodyItems[1].mainTexture = Resources.Load<Texture>("Food/" + ItemName);
                bodyItems[1].MakePixelPerfect();
                StartEarMovement();
                StartFootsMovement();
                foodGuesture.SetActive(true);
                EmitShineParticles.Instance.EmitTheParticles();
            }
            else
            {
                Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
                Singleton<InAppPurchases>.Instance.itemToUnlockText = itemToUnlock.itemName;
                Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Obj.GetComponent<UITexture>().mainTexture;
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
            }
        }
    }
    public void TreesItemClicked(string ItemName, GameObject Obj)
    {
        itemToUnlock = Singleton<GameManager>.Instance.treesDictionary[Obj.name];
        // The bin entry only clears the tree slot and its name. Trees add no badges or drag state
        // that would need undoing.
        if (ItemName == "bin")
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            Singleton<GameManager>.Instance.treesName = null;
            bodyItems[2].mainTexture = null;
        }
        else
        {
            if (!Singleton<GameManager>.Instance.treesDictionary[Obj.name].isLocked)
            {
                Singleton<SoundManager>.Instance.PlayButton1ClickSound();
                // The next-page step for this grid runs on the item named "Shoes3", not on a
                // number as in the other two grids.
                if (ItemName == "Shoes3" && !treesScrollcheck)
                {
                    treesScrollcheck = true;
                    treesGrid.SendMessageUpwards("NextPage");
                    treesGrid.GetComponent<MyScrollViewReal>().enabled = false;
                }
                Singleton<GameManager>.Instance.treesName = ItemName;
                treesUsed = true;

                bodyItems[2].mainTexture = Resources.Load<Texture>("Trees/" + ItemName);
                bodyItems[2].MakePixelPerfect();
                characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Very-Happy");
                characterFeatures[3].MakePixelPerfect();
                Invoke("RevertExpression", 1f);
                StartEarMovement();
                StartFootsMovement();
                blink.transform.localPosition = VeryHappyBlink;
                int rand = Random.Range(0, 3);
                if (rand == 0)
                {
                    Singleton<SoundManager>.Instance.PlayHappySound();
                }
                else if (rand == 1)
                {
                    Singleton<SoundManager>.Instance.PlayHappy1Sound();
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlayHappy2Sound();
                }
                EmitShineParticles.Instance.EmitTheParticles();
            }
            else
            {
                Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
                Singleton<InAppPurchases>.Instance.itemToUnlockText = itemToUnlock.itemName;
                Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Obj.GetComponent<UITexture>().mainTexture;
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
            }
        }
    }
    public void NextButtonClick()
    {
        Singleton<SoundManager>.Instance.StopInGameLoop();
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // Passes the badge container object itself to GameManager, so the final screen can show
        // the badges picked here.
        Singleton<GameManager>.Instance.decoratedGems = gemContainerParent;
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScreen);

    }
    /// <summary>
    /// Puts the food slot back at scale 1 and (173, −233) and turns the food buttons back on.
    /// Unlike the bin entry, it leaves the collider and drag script as they are.
    /// </summary>
    public void ResetFood()
    {
        Singleton<SoundManager>.Instance.StopInGameLoop();
        int rand = Random.Range(0, 3);
        if (rand == 0)
        {
            Singleton<SoundManager>.Instance.PlayHappySound();
        }
        else if (rand == 1)
        {
            Singleton<SoundManager>.Instance.PlayHappy1Sound();
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayHappy2Sound();
        }
        bodyItems[1].mainTexture = null;
        bodyItems[1].transform.localScale = new Vector3(1, 1, 1);
        bodyItems[1].transform.localPosition = new Vector3(173f, -233f, 0);

        for (int j = 0; j < foodInGrid.Length; j++)
        {
            foodInGrid[j].GetComponent<UIButton>().enabled = true;
        }
    }

    public void DeActiveParticle()
    {
    }

	/// <summary>
	/// Tapping the character plays the same reaction as picking an item, with no item change.
	/// </summary>
	public void CharacterClick()
	{
        Singleton<SoundManager>.Instance.StopInGameLoop();
        int rand = Random.Range(0, 3);
        if (rand == 0)
            Singleton<SoundManager>.Instance.PlayHappySound();
        else
        {
            if (rand == 1)
                Singleton<SoundManager>.Instance.PlayHappy1Sound();
            else
                Singleton<SoundManager>.Instance.PlayHappy2Sound();
        }
        characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Very-Happy");
		characterFeatures[3].MakePixelPerfect();
		Invoke("RevertExpression", 1f);
        StartEarMovement();
        StartFootsMovement();
        blink.transform.localPosition = VeryHappyBlink;
    }

    private void StartEarMovement()
    {
		// The tweens sit on the parents of the feeler widgets, so the feeler images turn and scale
		// around their parents' pivots.
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		// Each call queues its own stop for 1.2 s later. A stop disables the tween components and
		// does not return them to their start pose.
		Invoke("StopEarMovement", 1.2f);
    }
    private void StopEarMovement()
    {
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenRotation>().enabled=false;
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenRotation>().enabled=false;
        characterFeatures[1].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
        characterFeatures[2].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
    }
    private void StartFootsMovement()
    {
		// Same pattern for the feet: tweens on the parents, stopped 1.2 s later.
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		Invoke("StopFootsMovement", 1.2f);
    }
    private void StopFootsMovement()
    {
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenRotation>().enabled = false;
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenRotation>().enabled = false;
        characterFeatures[4].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
        characterFeatures[5].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
    }
    void RevertExpression()
    {
        // Sets the mouth back to the smile and moves the blink overlay to match it. This is the
        // end of every 1 s happy reaction.
        characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Smile");
		characterFeatures[3].MakePixelPerfect();
        blink.transform.localPosition = smileBlink;
    }

    /// <summary>
    /// Sets the given object's local scale back to 1 on every axis.
    /// </summary>
    public void CharacterRescale(GameObject charac)
    {
        charac.transform.localScale = new Vector3(1, 1, 1);
    }
    void InitializeItems()
    {
        InitializeBowsArray();
        InitializeFoodArray();
        InitializeTreesArray();
    }
}
