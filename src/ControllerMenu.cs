/*
 * Drives the garage menu of a car game. It lets the player choose a car and unlock it, customise
 * that car's neon, headlights and wheels, and dress the driver in a helmet, gloves and suit. It
 * then picks a mode, level or map and loads the level scene. All saved progress lives in
 * PlayerPrefs under keys built from a prefix plus indices, such as Car{car}Neon{index}. Button
 * handlers change the current selection or spend coins. Reward-video handlers record a target in
 * Where_ so that watchedvideo can credit it. Update rereads the keys every frame to show lock,
 * price and video-progress widgets, and saves a selection once it counts as unlocked. Popups
 * appear through delayed Invoke calls, and each new request cancels any that are pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerMenu : MonoBehaviour {


	/// <summary>
	/// Car models, one per index. presentcarid picks which one is shown and customised, and
	/// cardetailes_ is indexed in step with it, so it must be at least as long.
	/// </summary>
	public GameObject[] All_Cars;
	public GameObject[] cardetailes_;

	/// <summary>
	/// One palette shared by neon and headlights. A neon or light selection index is used directly
	/// as an index here, so the palette's length bounds both lists.
	/// </summary>
	public Color[] All_neoncolors;
	/// <summary>
	/// Coin price per car, indexed by presentcarid and shown on coins_btn while that car is locked.
	/// </summary>
	public int[] All_Car_prices;

	public GameObject nextbtn;
	public GameObject Prevbtn;
	public GameObject loadingscreen;
	/// <summary>
	/// Index into All_Cars of the car on display. Every per-car PlayerPrefs key and every MyStuff
	/// lookup in this class uses it.
	/// </summary>
	public int presentcarid;

	public GameObject mainmenuscreen;
	public GameObject carmodifyscree;

	public GameObject neaonlist;
	public GameObject tirelist;
	public GameObject Headlightlist;
	public GameObject mainlist_;

	public Material Head_lightmat;

	/// <summary>
	/// Current selections within the headlight, neon and wheel lists. Opening a list loads the
	/// saved value, tapping an item overwrites it, and Update and the purchase handlers build keys
	/// from it.
	/// </summary>
	public int Selected_light_index;
	public int Selected_Nion_index;
	public int Selected_Wheel_index;

	public GameObject Career_btn;
	public GameObject QuickPlay_btn;
	public GameObject coins_btn;
	public GameObject video_btn;
	public GameObject unlockallbtnmainmenu;
	public GameObject Lock_;

	public GameObject Neon_watch_video;
	public GameObject purchasebtn;
	public GameObject Headlight_watchvideo;
	public GameObject Wheel_Watchvideo;

	public GameObject carmodiftbtn;

	public GameObject Levelselection_;
	public GameObject careerLevel_;

	public GameObject[] All_Maps;


	public Texture[] Gloves_;
	public Texture[] Helmets_;
	public Texture[] Suits_;

	public Material MatGloves;
	public Material Mathelmets;
	public Material MatSuits;


	public GameObject customicon;

	public GameObject helmetbox;
	public GameObject glousebox;
	public GameObject jercybox;

	public GameObject Drivercustomscreen;

	public GameObject Driver_custom_watcha_video_Jercy;
	public GameObject Driver_custom_watcha_video_helmet;
	public GameObject Driver_custom_watcha_video_gloves;

	public GameObject purchasebtndrivercustom;

	public GameObject LevelsImg1;
	public GameObject levelsImg2;

	public GameObject Missiontext;
	public GameObject BonusText;

	public GameObject levelpopup;
	public GameObject carspopup;
	public GameObject Locationpopup;

	/// <summary>
	/// Set in Start to the running instance, so it stays null until Start has run.
	/// </summary>
	public static ControllerMenu cm;

	/// <summary>
	/// Helmet, suit and glove indices being previewed. Update saves each one to its *store key only
	/// once that item's counter reaches 5.
	/// </summary>
	public int present_helmet_val;
	public int present_jercy_val;
	public int present_glouse_val;

	/// <summary>
	/// Current page of the level strip, 0 to 3, kept in step with the MoveEffect target by
	/// Levels_next and Levels_previos.
	/// </summary>
	int levelsPage = 0;

	public GameObject   Music_bar;

	/// <summary>
	/// Names what a requested video should pay for: Car, Neon, Light, Wheel, Helmet, Glouse, Jercy
	/// or Gift. watchedvideo compares against these exact strings.
	/// </summary>
	string Where_;

	int videos_remain;

	/// <summary>
	/// Coin cost per neon or headlight index. Wheels use the fixed prices in Purchase_Withcoins
	/// instead.
	/// </summary>
	public int[] Costs_ForAll;

	public GameObject Settingsscreen;

	/// <summary>
	/// Wheel price last computed by Purchase_Withcoins. It is only assigned for wheel indices 1 to
	/// 3.
	/// </summary>
	int wheelPrice;

	public GameObject Driver;
	public GameObject Mycamera;
	public GameObject Car_;

	// Use this for initialization
	void Start () {

		// Schedules the cars popup 1.5 seconds ahead through Invoke. A later popup request cancels
		// it.
		gameObject.GetComponent<ControllerMenu> ().carspopupenable ();

		// Invoke delays run on scaled time, so timeScale must be 1 for the 1.5 second popup delays
		// to elapse as written.
		Time.timeScale = 1;

		PlayerPrefs.SetInt ("GamePlay", 0);

		cm = this;

		// Headlight index 1 is the selection until headlightselect loads the car's saved one.
		Selected_light_index = 1;

		mainmenuscreen.SetActive (true);
		carmodifyscree.SetActive (false);
		Prevbtn.SetActive (false);

		// Only car 0 is shown at first, which matches the hidden previous button.
		for (int x = 0; x < All_Cars.Length; x++) {

			All_Cars [x].SetActive (false);

		}

		All_Cars [0].SetActive (true);

		Head_lightmat.color = Color.white;

		// First-run seeding. Car0 reads 0 only before it has ever been written, so this block runs
		// until car 0 is marked owned. A value of 6 counts as unlocked, because Update checks for
		// at least 5, but it skips the unlock sound that Update plays only on exactly 5.
		if (PlayerPrefs.GetInt ("Car0") == 0) {
			PlayerPrefs.SetInt ("Car0", 1);

			PlayerPrefs.SetInt ("Helmet" + 0, 6);
			PlayerPrefs.SetInt ("Glouse" + 0, 6);
			PlayerPrefs.SetInt ("Jercy" + 0, 6);

			for (int x = 0; x < All_Cars.Length; x++) {


				// For every car, neon 0, lights 0 and 1 and wheel 0 start unlocked. The stored
				// headlight choice starts at 1.
				PlayerPrefs.SetInt ("Car" + x + "Neon" + 0, 6);
				PlayerPrefs.SetInt ("Car" + x + "Light" + 0, 6);
				PlayerPrefs.SetInt ("Car" + x + "Light" + 1, 6);
				PlayerPrefs.SetInt ("Car" + x + "Wheel" + 0, 6);
			

				PlayerPrefs.SetInt ("Car" + x + "lightStored", 1);
			}
		

		}


		// The first quick-play location is marked unlocked on every start.
		PlayerPrefs.SetInt ("Quick" + 0, 1);

		// Only map 0 is shown at first; Maps_selected switches maps later.
		for (int x = 0; x < All_Maps.Length; x++) {

			All_Maps [x].SetActive (false);
		}

		All_Maps [0].SetActive (true);

		// Applies the saved driver textures. An unset key reads 0, so index 0 of each texture
		// array is the default.
		Mathelmets.mainTexture = Helmets_ [PlayerPrefs.GetInt ("helmetstore")];
		MatGloves.mainTexture = Gloves_ [PlayerPrefs.GetInt ("Glousestore")];
		MatSuits.mainTexture = Suits_ [PlayerPrefs.GetInt ("Jercystore")];

		// Mission and bonus labels come from the TasksAll on the object tagged Main, indexed by
		// the saved level SelLevel, which reads 0 if unset.
		Missiontext.GetComponent<UILabel> ().text = GameObject.FindGameObjectWithTag("Main").GetComponent<TasksAll>().Task1_text [PlayerPrefs.GetInt ("SelLevel")];
		BonusText.GetComponent<UILabel> ().text = GameObject.FindGameObjectWithTag("Main").GetComponent<TasksAll>().Task2_text [PlayerPrefs.GetInt ("SelLevel")];

		// Folds any NextMission value of 2 or more back to 0.
		if (PlayerPrefs.GetInt ("NextMission") >= 2) {

			PlayerPrefs.SetInt ("NextMission", 0);

		}
	}
	public void Drivercustombtn(){
		Drivercustomscreen.SetActive (true);
		mainmenuscreen.SetActive (false);

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}


	/// <summary>
	/// Back works in two steps. With a helmet, glove or suit box open, it closes the box and
	/// reapplies the saved textures, which drops any preview that was never unlocked. Otherwise it
	/// returns to the main menu and points the camera back at the car through CarCustom.
	/// </summary>
	public void backFrom_Drivercustom(){

		if (helmetbox.activeSelf == true || glousebox.activeSelf == true || jercybox.activeSelf == true) {

			customicon.SetActive (true);

			helmetbox.SetActive (false);
			glousebox.SetActive (false);
			jercybox.SetActive (false);

			purchasebtndrivercustom.SetActive (false);

			Mathelmets.mainTexture = Helmets_ [PlayerPrefs.GetInt ("helmetstore" )];
			MatGloves.mainTexture = Gloves_ [PlayerPrefs.GetInt ("Glousestore" )];
			MatSuits.mainTexture = Suits_ [PlayerPrefs.GetInt ("Jercystore" )];


		} else {
			Drivercustomscreen.SetActive (false);
			mainmenuscreen.SetActive (true);


			CarCustom();
		}


		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Requests a rewarded video whose payout, through watchedvideo, is 500 coins.
	/// </summary>
	public void GiftCoins_Add(){
		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		Where_ = "Gift";
	}


	/// <summary>
	/// Starts the helmet box on the saved helmet, so Update checks that helmet until another one is
	/// tapped.
	/// </summary>
	public void helmet_icon(){
		present_helmet_val = PlayerPrefs.GetInt ("helmetstore");
		customicon.SetActive (false);
		helmetbox.SetActive (true);
		glousebox.SetActive (false);
		jercybox.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Starts the suit box on the saved suit, so Update checks that suit until another one is
	/// tapped.
	/// </summary>
	public void jercyIcon(){
		present_jercy_val = PlayerPrefs.GetInt ("Jercystore");
		customicon.SetActive (false);
		helmetbox.SetActive (false);
		glousebox.SetActive (false);
		jercybox.SetActive (true);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Starts the glove box on the saved gloves, so Update checks them until another pair is
	/// tapped.
	/// </summary>
	public void GlouseIcon(){
		present_glouse_val = PlayerPrefs.GetInt ("Glousestore");
		customicon.SetActive (false);
		helmetbox.SetActive (false);
		glousebox.SetActive (true);
		jercybox.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}



	/// <summary>
	/// Previews the tapped helmet, whose index comes from its Myindex. Nothing is saved here:
	/// Update stores it only if its Helmet counter is at least 5, and backFrom_Drivercustom reverts
	/// the texture otherwise.
	/// </summary>
	public void Helmet_Selection(GameObject item){

		present_helmet_val = item.GetComponent<Myindex> ().myval;

		Mathelmets.mainTexture = Helmets_ [item.GetComponent<Myindex> ().myval];
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	
	}

	/// <summary>
	/// Suit preview, following the same rules as Helmet_Selection but with Jercy keys.
	/// </summary>
	public void Jercy_Selection(GameObject item){

		present_jercy_val = item.GetComponent<Myindex> ().myval;

		MatSuits.mainTexture = Suits_ [item.GetComponent<Myindex> ().myval];
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

	}
	/// <summary>
	/// Glove preview, following the same rules as Helmet_Selection but with Glouse keys.
	/// </summary>
	public void glouse_Selection(GameObject item){


		present_glouse_val = item.GetComponent<Myindex> ().myval;

		MatGloves.mainTexture = Gloves_ [item.GetComponent<Myindex> ().myval];
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

	}

	/// <summary>
	/// levelsPage tracks the level strip page (0..3). Each page is a fixed x target, about 1160–1220
	/// units apart. For example, going from page 1 to page 2 moves the target from -2567 to -3730.
	/// Next on page 3 does nothing.
	/// </summary>
	public void Levels_next(){

		if (levelsPage == 0) {

			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-2567, 0, 0);
			levelsPage = 1;
		} else if (levelsPage == 1) {
			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-3730, 0, 0);
			levelsPage = 2;
		} else if (levelsPage == 2) {
			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-4896, 0, 0);
			levelsPage = 3;

		}

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Steps the level strip back one page using the same x targets as Levels_next, with page 0 at
	/// -1345. For example, from page 3 it targets -3730 and sets page 2. On page 0 it re-targets
	/// -1345, so the strip stays where it is.
	/// </summary>
	public void Levels_previos(){
		
		if (levelsPage == 0) {

			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-1345, 0, 0);
			levelsPage = 0;
		} else if (levelsPage == 1) {
			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-1345, 0, 0);
			levelsPage = 0;
		} else if (levelsPage == 2) {
			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-2567, 0, 0);
			levelsPage = 1;
		} else if (levelsPage == 3) {
			LevelsImg1.transform.parent.GetComponent<MoveEffect> ().targrt_ = new Vector3 (-3730, 0, 0);
			levelsPage = 2;

		}

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

	}




	/// <summary>
	/// Hides every car and its details panel, then shows the next car. The previous button turns on
	/// past car 0, and the next button turns off at the last index: with 5 cars, moving from 3 to 4
	/// hides it. presentcarid is incremented without a bound check, so this must only be reachable
	/// while the next button is visible.
	/// </summary>
	public void  NextCar(){
		for (int x = 0; x < All_Cars.Length; x++) {

			All_Cars [x].SetActive (false);
			cardetailes_ [x].SetActive (false);

		}
		presentcarid++;
		All_Cars [presentcarid].SetActive (true);

		if (presentcarid > 0) {
			Prevbtn.SetActive (true);
		}

		if (presentcarid == All_Cars.Length - 1) {

			nextbtn.SetActive (false);
		}


		cardetailes_ [presentcarid].SetActive (true);

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	
	}


	/// <summary>
	/// Mirror of NextCar. presentcarid is decremented without a bound check, so this must only be
	/// reachable while the previous button is visible, which is hidden again at car 0.
	/// </summary>
	public void  PrevCar(){

		for (int x = 0; x < All_Cars.Length; x++) {

			All_Cars [x].SetActive (false);
			cardetailes_ [x].SetActive (false);

		}
		presentcarid--;
		All_Cars [presentcarid].SetActive (true);

		if (presentcarid == 0) {
			Prevbtn.SetActive (false);
		}

		if (presentcarid != All_Cars.Length - 1) {

			nextbtn.SetActive (true);
		}


		cardetailes_ [presentcarid].SetActive (true);

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}



	// Update is called once per frame
	void Update () {

		// Runs every frame and derives every lock widget from PlayerPrefs, so a handler that
		// writes a key shows its effect on the next frame. Car{id} equal to 1 means the car is
		// owned: the play and modify buttons show. Otherwise the price and the CarLock video count
		// out of 5 show instead.
		if (PlayerPrefs.GetInt ("Car" + presentcarid) == 1) {


			Career_btn.SetActive (true);
			QuickPlay_btn.SetActive (true);
			coins_btn.SetActive (false);
			Lock_.SetActive (false);
			unlockallbtnmainmenu.SetActive (false);
			video_btn.SetActive (false);
			carmodiftbtn.SetActive (true);

		} else {

			Career_btn.SetActive (false);
			QuickPlay_btn.SetActive (false);
			coins_btn.SetActive (true);
			unlockallbtnmainmenu.SetActive (true);
			Lock_.SetActive (true);
			video_btn.SetActive (true);

			coins_btn.transform.GetChild (0).GetComponent<UILabel> ().text = All_Car_prices [presentcarid].ToString ();
			video_btn.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("CarLock" + presentcarid) + "/5";
			carmodiftbtn.SetActive (false);
		}


		// Unlock rule shared by the item lists below. A counter of 5 or more means unlocked: the
		// purchase and video buttons hide and the selection is saved as the car's stored choice.
		// Exactly 5 plays the unlock sound once and bumps the counter to 6, so the sound does not
		// repeat. Below 5 the count shows as n/5. For example, after four videos a neon reads 4/5,
		// and the fifth makes 5, so Update plays the sound, writes 6 and saves NeonStored.
		if (neaonlist.activeSelf == true) {
			if (PlayerPrefs.GetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index) >= 5) {
				purchasebtn.SetActive (false);
				Neon_watch_video.SetActive (false);

				PlayerPrefs.SetInt ("Car" + presentcarid + "NeonStored", Selected_Nion_index);
				if (PlayerPrefs.GetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index) == 5 && Selected_Nion_index != 0) {

					GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();
					PlayerPrefs.SetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index, 6);

				}

			} else {
				purchasebtn.SetActive (true);
				
				Neon_watch_video.SetActive (true);
				Neon_watch_video.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index) + "/5";

			}
		}

		// The category list itself shows no purchase or video buttons.
		if (mainlist_.activeSelf == true) {
			purchasebtn.SetActive (false);
			Neon_watch_video.SetActive (false);
			Headlight_watchvideo.SetActive (false);
			Wheel_Watchvideo.SetActive (false);
		}


		// Same rule for headlights, using the Light counters and the lightStored key.
		if (Headlightlist.activeSelf == true) {
			if (PlayerPrefs.GetInt ("Car" + presentcarid + "Light" + Selected_light_index) >= 5) {
				purchasebtn.SetActive (false);
				Headlight_watchvideo.SetActive (false);


				PlayerPrefs.SetInt ("Car" + presentcarid + "lightStored", Selected_light_index);
				if (PlayerPrefs.GetInt ("Car" + presentcarid + "Light" + Selected_light_index) == 5 && Selected_light_index != 0) {


					GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();
					PlayerPrefs.SetInt ("Car" + presentcarid + "Light" + Selected_light_index, 6);

				}

			} else {
				purchasebtn.SetActive (true);
				Headlight_watchvideo.SetActive (true);
				Headlight_watchvideo.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("Car" + presentcarid + "Light" + Selected_light_index) + "/5";

			}
		}

		// Same rule for wheels, using the Wheel counters and the wheelStored key.
		if (tirelist.activeSelf == true) {
			if (PlayerPrefs.GetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index) >= 5) {
				purchasebtn.SetActive (false);
				Wheel_Watchvideo.SetActive (false);


				PlayerPrefs.SetInt ("Car" + presentcarid + "wheelStored", Selected_Wheel_index);
				if (PlayerPrefs.GetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index) == 5 && Selected_Wheel_index != 0) {


					GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();
					PlayerPrefs.SetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index, 6);
				
				}


			} else {
				purchasebtn.SetActive (true);
				Wheel_Watchvideo.SetActive (true);
				Wheel_Watchvideo.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index) + "/5";

			}
		}

		// Driver items use global keys Helmet{n}, Glouse{n} and Jercy{n}, not tied to a car. They
		// follow the same 5 and 6 rule, with no index exempt from the sound. The shared
		// purchasebtndrivercustom follows whichever box is open.
		if (helmetbox.activeSelf == true) {

			if (PlayerPrefs.GetInt ("Helmet" + present_helmet_val ) >= 5) {
				Driver_custom_watcha_video_helmet.SetActive (false);
				purchasebtndrivercustom.SetActive (false);

				PlayerPrefs.SetInt ("helmetstore" , present_helmet_val);
				if (PlayerPrefs.GetInt ("Helmet" + present_helmet_val) == 5) {


					PlayerPrefs.SetInt ("Helmet" + present_helmet_val, 6);

					GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();

				}

			} else {
				Driver_custom_watcha_video_helmet.SetActive (true);
				purchasebtndrivercustom.SetActive (true);
				Driver_custom_watcha_video_helmet.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("Helmet" + present_helmet_val) + "/5";

			}

		}

		if (glousebox.activeSelf == true) {
			if (PlayerPrefs.GetInt ("Glouse" + present_glouse_val ) >= 5) {
				Driver_custom_watcha_video_gloves.SetActive (false);
				purchasebtndrivercustom.SetActive (false);

				PlayerPrefs.SetInt ("Glousestore" , present_glouse_val);
				if (PlayerPrefs.GetInt ("Glouse" + present_glouse_val ) == 5) {
					PlayerPrefs.SetInt ("Glouse" + present_glouse_val , 6);

					GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();

				}

			} else {
				Driver_custom_watcha_video_gloves.SetActive (true);
				purchasebtndrivercustom.SetActive (true);
				Driver_custom_watcha_video_gloves.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("Glouse" + present_glouse_val ) + "/5";

			}

		}
		if (jercybox.activeSelf == true) {
			if (PlayerPrefs.GetInt ("Jercy" + present_jercy_val ) >= 5) {
				Driver_custom_watcha_video_Jercy.SetActive (false);
				purchasebtndrivercustom.SetActive (false);


				PlayerPrefs.SetInt ("Jercystore" , present_jercy_val);
				if (PlayerPrefs.GetInt ("Jercy" + present_jercy_val ) == 5) {
					
					PlayerPrefs.SetInt ("Jercy" + present_jercy_val , 6);

					GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();

				}

			} else {
				Driver_custom_watcha_video_Jercy.SetActive (true);
				purchasebtndrivercustom.SetActive (true);
				Driver_custom_watcha_video_Jercy.transform.GetChild (0).GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("Jercy" + present_jercy_val ) + "/5";

			}

		}
		// Volume follows the slider every frame and is saved under Volume.
		AudioListener.volume = Music_bar.GetComponent<UISlider> ().value;
		PlayerPrefs.SetFloat ("Volume", AudioListener.volume);
	}

	/// <summary>
	/// A flat 5000 coins unlocks the item previewed in the open box by setting its counter to 5.
	/// That lets Update play the unlock sound and save the choice on the next frame. Short of
	/// coins, the store's driver customisation purchase is requested instead.
	/// </summary>
	public void Purchase_withcoins_DriverCustm(){
		if (PlayerPrefs.GetInt ("TCoins") >= 5000) {

			PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") - 5000);
			if (helmetbox.activeSelf == true) {
				PlayerPrefs.SetInt ("Helmet" + present_helmet_val , 5);
			}
			if (glousebox.activeSelf == true) {
				PlayerPrefs.SetInt ("Glouse" + present_glouse_val , 5);
			}
			if (jercybox.activeSelf == true) {
				PlayerPrefs.SetInt ("Jercy" + present_jercy_val , 5);
			}



		} else {

			GameObject.Find ("InApp").GetComponent<billingproductexample>().Purchasedrivercustomization();
	
		}

	}

	/// <summary>
	/// Each of these three requests a rewarded video and tags Where_, so watchedvideo adds one to
	/// the counter of the driver item being previewed.
	/// </summary>
	public void Watchavideo_Drivercustom_Jercy(){

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		Where_ = "Jercy";
	}

	public void Watchavideo_Drivercustom_Glouse(){

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		Where_ = "Glouse";
	}
	public void Watchavideo_Drivercustom_Helmat(){

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		Where_ = "Helmet";
	}

	public void car_modifyBtn(){
		mainmenuscreen.SetActive (false);
		carmodifyscree.SetActive (true);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Opening a list loads the car's saved choice as the selection, so Update checks and displays
	/// that item first. The tire and headlight handlers below do the same with their own keys.
	/// </summary>
	public void car_neonSelect(){
		Selected_Nion_index = PlayerPrefs.GetInt ("Car" + presentcarid + "NeonStored");
		neaonlist.SetActive (true);
		tirelist.SetActive (false);
		Headlightlist.SetActive (false);
		mainlist_.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}
	public void car_tireSelect(){
		Selected_Wheel_index = PlayerPrefs.GetInt ("Car" + presentcarid + "wheelStored");
		neaonlist.SetActive (false);
		tirelist.SetActive (true);
		Headlightlist.SetActive (false);
		mainlist_.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}


	public void headlightselect(){
		Selected_light_index = PlayerPrefs.GetInt ("Car" + presentcarid + "lightStored");
		neaonlist.SetActive (false);
		tirelist.SetActive (false);
		Headlightlist.SetActive (true);
		mainlist_.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Two-step back, like the driver screen. From a sub-list it returns to the category list and
	/// reapplies the stored choices through Modification_apply, discarding unbought previews. From
	/// the category list it returns to the main menu.
	/// </summary>
	public void back_from_carmodify(){

		if (neaonlist.activeSelf == true || tirelist.activeSelf == true || Headlightlist.activeSelf == true) {

			neaonlist.SetActive (false);
			tirelist.SetActive (false);
			Headlightlist.SetActive (false);
			mainlist_.SetActive (true);

			Modification_apply ();
		} else {

			mainmenuscreen.SetActive (true);
			carmodifyscree.SetActive (false);
		}
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

	}


	/// <summary>
	/// The neon index comes from the tapped item's Myindex.
	/// </summary>
	public void neonmain(GameObject item){

		neon_apply (item.GetComponent<Myindex> ().myval);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Index 2 hands the neon over to its neon_Change component. Any other index turns that
	/// component off and paints the projector material with All_neoncolors[val]. Only the selection
	/// changes here; Update writes the stored choice once the item is unlocked.
	/// </summary>
	void neon_apply(int val){
		Selected_Nion_index = val;
		if (val == 2) {

			All_Cars[presentcarid].gameObject.GetComponent<MyStuff>().Myneon.GetComponent<neon_Change>().enabled = true;

		} else {

			All_Cars[presentcarid].gameObject.GetComponent<MyStuff>().Myneon.GetComponent<neon_Change>().enabled = false;

			All_Cars[presentcarid].gameObject.GetComponent<MyStuff>().Myneon.GetComponent<Projector>().material.color = All_neoncolors [val];
		}
	}


	/// <summary>
	/// Same flow as neonmain, but the sound comes from the object tagged Wheel.
	/// </summary>
	public void Tiremain(GameObject item){

		Wheel_Rot_Apply (item.GetComponent<Myindex> ().myval);
		GameObject.FindGameObjectWithTag ("Wheel").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Wheel styles are poses: entry v of MyStuff.mydata holds two transforms whose position and
	/// rotation are copied onto Tire1 and Tire2. mydata therefore needs an entry for every wheel
	/// index offered.
	/// </summary>
	void Wheel_Rot_Apply(int v){
		Selected_Wheel_index = v;


		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire1.transform.position = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [v].MyTransform [0].position;
		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire1.transform.rotation = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [v].MyTransform [0].rotation;

		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire2.transform.position = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [v].MyTransform [1].position;
		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire2.transform.rotation = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [v].MyTransform [1].rotation;
	}


	/// <summary>
	/// Index 0 turns every head light and the main light off. Any other index turns them on and
	/// tints the lens flares and the main projector with All_neoncolors[light]. Index 2 also calls
	/// MyStuff.Flick, and every other index calls cancel_inv instead.
	/// </summary>
	void Headlight_Apply (int light)
	{


		int headlightCount = All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().HeadLights.Length;

		Selected_light_index = light;

		if (Selected_light_index == 2) {
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Flick ();

		} else {
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().cancel_inv();
		}

		if (light == 0) {
		
			for (int x = 0; x < headlightCount; x++) {
				All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().HeadLights [x].SetActive (false);

			}
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Main_HeadLight.SetActive (false);

		
		} else {
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Main_HeadLight.SetActive (true);

			for (int X = 0; X < headlightCount; X++) {

				All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().HeadLights [X].SetActive (true);
				All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().HeadLights [X].GetComponent<LensFlare> ().color = All_neoncolors [light];
			}
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Main_HeadLight.GetComponent<Projector> ().material.color = All_neoncolors [light];
	
		}

	

	}
	public void Headlight_(GameObject item){
	  	Headlight_Apply (item.GetComponent<Myindex> ().myval);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}







	/// <summary>
	/// Starts the chosen career level. It clears pending popups, shows the loading screen, and
	/// saves the car as SelCar and freestyle as 0. It then loads the scene named at SelLevel in
	/// this object's TasksAll.SceneName.
	/// </summary>
	public void career_(){

		CancelInvoke ();
		mainmenuscreen.SetActive (false);
		carmodifyscree.SetActive (false);
		loadingscreen.SetActive (true);
		Levelselection_.SetActive (false);
		careerLevel_.SetActive (false);

		PlayerPrefs.SetInt ("SelCar" , presentcarid);

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource>().Play ();
		PlayerPrefs.SetInt ("freestyle" , 0);
		Application.LoadLevel (gameObject.GetComponent<TasksAll>().SceneName [PlayerPrefs.GetInt ("SelLevel")]);
	}

	/// <summary>
	/// Returns to the main menu and schedules the cars popup again.
	/// </summary>
	public void careerback(){
		

		mainmenuscreen.SetActive (true);
		carmodifyscree.SetActive (false);
		Levelselection_.SetActive (false);
		careerLevel_.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();


		gameObject.GetComponent<ControllerMenu> ().carspopupenable ();
	}
	/// <summary>
	/// Opens career level choice with DriftCheck set to 1; the quick-play path sets it to 0.
	/// </summary>
	public void career_btn(){
		mainmenuscreen.SetActive (false);
		carmodifyscree.SetActive (false);
		Levelselection_.SetActive (false);
		careerLevel_.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("DriftCheck", 1);

		levelpopupenable ();
	}
	public void quickplayback(){
		mainmenuscreen.SetActive (true);
		carmodifyscree.SetActive (false);
		Levelselection_.SetActive (false);
		careerLevel_.SetActive (false);
		Levelselection_.SetActive (false);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		gameObject.GetComponent<ControllerMenu> ().carspopupenable ();
	}
	/// <summary>
	/// Opens map selection and schedules the location popup 1.5 seconds ahead.
	/// </summary>
	public void quickplay_btn(){

		mainmenuscreen.SetActive (false);
	Locationpopupenable ();
		carmodifyscree.SetActive (false);
		Levelselection_.SetActive (false);
		careerLevel_.SetActive (false);
		Levelselection_.SetActive (true);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("DriftCheck", 0);
	}



	/// <summary>
	/// Each credited video raises CarLock{id}, and reaching 5 unlocks the car in watchedvideo.
	/// </summary>
	public void Watch_A_video_tounlock(){

		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		Where_ = "Car";
	}

	/// <summary>
	/// Pays the car's price and marks it owned with 1 directly. The unlock sound plays here because
	/// Update plays none for cars. Short of coins, the unlock-all-cars purchase is requested.
	/// </summary>
	public void buy_car(){
		if (PlayerPrefs.GetInt ("TCoins") >= All_Car_prices [presentcarid]) {
			
			PlayerPrefs.SetInt ("Car" + presentcarid , 1);
			PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") - All_Car_prices [presentcarid]);

			GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();


		} else {

			GameObject.Find ("InApp").GetComponent<billingproductexample>().purchaseunlockallcars();
		}

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// The neon, headlight and wheel video requests each tag Where_ so that the credited video
	/// raises the counter of the current selection in that list.
	/// </summary>
	public void Neon_buy_watchvideo(){
		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		Where_ = "Neon";
	}
	public void headLight_buy_watchvideo(){

		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		Where_ = "Light";
	}

	public void Wheel_buy_WatchVideo(){

		GameObject.Find ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		Where_ = "Wheel";
	}

	/// <summary>
	/// Rebuilds the current car's look from its stored neon, light and wheel choices, undoing any
	/// preview. Unset keys read 0, so a car with no stored neon or wheel gets neon colour 0 and
	/// wheel pose 0.
	/// </summary>
	public void Modification_apply(){

		// The neon colour is set in both branches; stored index 2 additionally enables
		// neon_Change.
		if (PlayerPrefs.GetInt ("Car" + presentcarid + "NeonStored" ) == 2) {
			
			All_Cars[presentcarid].GetComponent<MyStuff>().Myneon.GetComponent<Projector>().material.color = All_neoncolors [PlayerPrefs.GetInt ("Car" + presentcarid + "NeonStored" )];
			All_Cars[presentcarid].GetComponent<MyStuff>().Myneon.GetComponent<neon_Change>().enabled = true;
		} else {
			All_Cars[presentcarid].GetComponent<MyStuff>().Myneon.GetComponent<Projector>().material.color = All_neoncolors [PlayerPrefs.GetInt ("Car" + presentcarid + "NeonStored" )];
			All_Cars[presentcarid].GetComponent<MyStuff>().Myneon.GetComponent<neon_Change>().enabled = false;
		}



		// Headlights mirror Headlight_Apply: a stored 0 is off, 2 flickers, and any other value is
		// a steady colour from All_neoncolors.
		if (PlayerPrefs.GetInt ("Car" + presentcarid  + "lightStored" ) == 0) {

			All_Cars [presentcarid].gameObject.GetComponent<MyStuff>().cancel_inv ();

		
		
			for (int x = 0; x < All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights.Length; x++) {
			
				All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights[x].SetActive(false);
			
			}
			All_Cars [presentcarid].GetComponent<MyStuff> ().Main_HeadLight.SetActive (false);
		
		}else if (PlayerPrefs.GetInt ("Car" + presentcarid + "lightStored" ) != 2) {
		
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff>().cancel_inv ();

			for (int l = 0; l < All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights.Length; l++) {

				All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights[l].SetActive(true);
				All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights[l].GetComponent<LensFlare> ().color = All_neoncolors[ PlayerPrefs.GetInt ("Car" + presentcarid + "lightStored" )];

			}
			All_Cars [presentcarid].GetComponent<MyStuff> ().Main_HeadLight.SetActive (true);
			All_Cars [presentcarid].GetComponent<MyStuff> ().Main_HeadLight.GetComponent<Projector> ().material.color = All_neoncolors [PlayerPrefs.GetInt ("Car" + presentcarid + "lightStored" )];
		
		
		} else {
		
		
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff>().Flick ();
			for (int l = 0; l < All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights.Length; l++) {
				All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights[l].SetActive(true);
				All_Cars [presentcarid].GetComponent<MyStuff> ().HeadLights[l].GetComponent<LensFlare> ().color = All_neoncolors [PlayerPrefs.GetInt ("Car" + presentcarid + "lightStored" )];

			}
			All_Cars [presentcarid].GetComponent<MyStuff> ().Main_HeadLight.SetActive (true);
			All_Cars [presentcarid].GetComponent<MyStuff> ().Main_HeadLight.GetComponent<Projector> ().material.color = All_neoncolors [PlayerPrefs.GetInt ("Car" + presentcarid + "lightStored" )];
		
		
		}


		All_Cars[presentcarid].GetComponent<MyStuff> ().Tire1.transform.position = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [PlayerPrefs.GetInt ("Car" + presentcarid + "wheelStored" )].MyTransform [0].position;
		All_Cars[presentcarid].GetComponent<MyStuff> ().Tire1.transform.rotation = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [PlayerPrefs.GetInt ("Car" + presentcarid + "wheelStored" )].MyTransform [0].rotation;

		All_Cars[presentcarid].GetComponent<MyStuff> ().Tire2.transform.position = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [PlayerPrefs.GetInt ("Car" + presentcarid + "wheelStored" )].MyTransform [1].position;
		All_Cars[presentcarid].GetComponent<MyStuff> ().Tire2.transform.rotation = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [PlayerPrefs.GetInt ("Car" + presentcarid + "wheelStored" )].MyTransform [1].rotation;
	}


	/// <summary>
	/// Shows only the tapped map, indexed by the item's Myindex, after turning off every object in
	/// that map's Glow_Stores.glowrefs list.
	/// </summary>
	public void Maps_selected(GameObject map){
		
		for (int x = 0; x < All_Maps.Length; x++) {

			All_Maps [x].SetActive (false);
		}

		for (int K = 0; K < All_Maps [map.GetComponent<Myindex> ().myval].GetComponent<Glow_Stores> ().glowrefs.Count; K++) {
			
			All_Maps [map.GetComponent<Myindex> ().myval].GetComponent<Glow_Stores> ().glowrefs [K].SetActive (false);
		
		}

		All_Maps [map.GetComponent<Myindex> ().myval].SetActive (true);

		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();

	}
		


	/// <summary>
	/// Saves the level and the car, refreshes the mission texts, then moves the highlight. The
	/// first five glowrefs of the button's parent go off and the button's first child comes on, so
	/// the parent's list needs at least five entries.
	/// </summary>
	public void Level_slelection_career(GameObject owned){
		
		PlayerPrefs.SetInt ("SelLevel", owned.GetComponent<Myindex> ().myval);
		Missiontext.GetComponent<UILabel> ().text = GameObject.FindGameObjectWithTag("Main").GetComponent<TasksAll>().Task1_text [owned.GetComponent<Myindex> ().myval];
		BonusText.GetComponent<UILabel> ().text = GameObject.FindGameObjectWithTag("Main").GetComponent<TasksAll>().Task2_text [owned.GetComponent<Myindex> ().myval];


		PlayerPrefs.SetInt ("SelCar" , presentcarid);
		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
		for (int K = 0; K < 5; K++) {

			owned.transform.parent.GetComponent<Glow_Stores> ().glowrefs [K].SetActive (false);

		}
		owned.transform.GetChild(0).transform.gameObject.SetActive (true);

	}

	/// <summary>
	/// For a locked level, shows its texts without selecting it and requests the
	/// unlock-all-career-levels purchase.
	/// </summary>
	public void Level_Unlock_Red(GameObject level){
		
		Missiontext.GetComponent<UILabel> ().text = GameObject.FindGameObjectWithTag("Main").GetComponent<TasksAll>().Task1_text [level.GetComponent<Myindex> ().myval];
		BonusText.GetComponent<UILabel> ().text = GameObject.FindGameObjectWithTag("Main").GetComponent<TasksAll>().Task2_text [level.GetComponent<Myindex> ().myval];

		GameObject.Find ("InApp").GetComponent<billingproductexample> ().Purchaseunlockallcareerlevels ();

	}

	/// <summary>
	/// Buys the selection in whichever list is open by setting its counter to 5; Update then plays
	/// the sound, marks it 6 and stores it. Neon and lights cost Costs_ForAll at the selected
	/// index, so index 3 costs Costs_ForAll[3]. Wheels cost 4000, 8000 or 12000 for indices 1, 2
	/// and 3. Without enough coins, the unlock-all-cars purchase is requested.
	/// </summary>
	public void Purchase_Withcoins(){

		if (neaonlist.activeSelf == true) {
			if (PlayerPrefs.GetInt ("TCoins") >= Costs_ForAll [Selected_Nion_index ]) {
				PlayerPrefs.SetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index , 5);
				PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") - Costs_ForAll [Selected_Nion_index ]);
			} else {
				GameObject.Find ("InApp").GetComponent<billingproductexample>().purchaseunlockallcars();
			}
		} else {
			
			if (tirelist.activeSelf == true) {
				if (Selected_Wheel_index == 1) {
					wheelPrice = 4000;
				} else if (Selected_Wheel_index == 2) {
					wheelPrice= 8000;
				} else if (Selected_Wheel_index == 3) {
					wheelPrice = 12000;
				}

				if (PlayerPrefs.GetInt ("TCoins") >= wheelPrice) {
					PlayerPrefs.SetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index , 5);
					PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") - wheelPrice);
				} else {
					GameObject.Find ("InApp").GetComponent<billingproductexample>().purchaseunlockallcars();
				}


		

			} else {
				if (Headlightlist.activeSelf == true) {
					if (PlayerPrefs.GetInt ("TCoins") >= Costs_ForAll [Selected_light_index ]) {
						PlayerPrefs.SetInt ("Car" + presentcarid + "Light" + Selected_light_index , 5);
						PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") - Costs_ForAll [Selected_light_index ]);
					} else {
						GameObject.Find ("InApp").GetComponent<billingproductexample>().purchaseunlockallcars();
					}
				}
			}
		
		}




		GameObject.FindGameObjectWithTag ("Button").GetComponent<AudioSource> ().Play ();
	}


	/// <summary>
	/// Swaps the main menu for the settings screen; OK_Settings_ swaps them back.
	/// </summary>
	public void Settings_(){
	
			mainmenuscreen.SetActive(false);
			Settingsscreen.SetActive (true);
		}

		public void OK_Settings_(){
			mainmenuscreen.SetActive(true);
		Settingsscreen.SetActive (false);
	}

	/// <summary>
	/// Credits one rewarded video to the target in Where_. It reads the current selection at the
	/// moment it runs, so a selection changed between the request and the reward credits the new
	/// one. Item counters reach 5 after five videos, and Update finishes those unlocks.
	/// </summary>
	public void watchedvideo(){

		if (Where_ == "Jercy") {
			
			PlayerPrefs.SetInt ("Jercy" + present_jercy_val, PlayerPrefs.GetInt ("Jercy" + present_jercy_val) + 1);

		}

		if (Where_ == "Glouse") {

			PlayerPrefs.SetInt ("Glouse" + present_glouse_val, PlayerPrefs.GetInt ("Glouse" + present_glouse_val) + 1);

		}
		if (Where_ == "Helmet") {

			
			PlayerPrefs.SetInt ("Helmet" + present_helmet_val, PlayerPrefs.GetInt ("Helmet" + present_helmet_val) + 1);

		}
		if (Where_ == "Car") {


			// For example, CarLock at 4 becomes 5, so Car{id} becomes 1 and Update switches to the
			// owned buttons. Values past 5 do not set it again.
			PlayerPrefs.SetInt ("CarLock" + presentcarid, PlayerPrefs.GetInt ("CarLock" + presentcarid) + 1);
			
			if (PlayerPrefs.GetInt ("CarLock" + presentcarid) == 5) {
				PlayerPrefs.SetInt ("Car" + presentcarid , 1);

				GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();
			}
		




		}


		if (Where_ == "Neon") {

			PlayerPrefs.SetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index , PlayerPrefs.GetInt ("Car" + presentcarid + "Neon" + Selected_Nion_index) + 1);


		}
		if (Where_ == "Light") {
			PlayerPrefs.SetInt ("Car" + presentcarid + "Light" + Selected_light_index, PlayerPrefs.GetInt ("Car" + presentcarid + "Light" + Selected_light_index) + 1);


		}
		if (Where_ == "Wheel") {

			PlayerPrefs.SetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index, PlayerPrefs.GetInt ("Car" + presentcarid + "Wheel" + Selected_Wheel_index) + 1);

		}



		if (Where_ == "Gift") {
			// A gift video adds 500 coins.
			PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") + 500);

		
		}




	}

	/// <summary>
	/// Points the orbit camera at the driver at a fixed distance of 1, with a downward offset and X
	/// limits of -140 to -46. It also turns the driver to yaw 40. CarCustom restores the car view.
	/// </summary>
	public void Pilot_Custom(){
		Driver.transform.rotation = Quaternion.Euler (Driver.transform.rotation.x, 40f, Driver.transform.rotation.z);

	Mycamera.GetComponent<CameraRotate> ().targetObject = Driver.transform;

		Mycamera.GetComponent<CameraRotate> ().targetOffset = new Vector3 (0, -0.86f, 0);
		Mycamera.GetComponent<CameraRotate> ().minDistance = 1f;
		Mycamera.GetComponent<CameraRotate> ().maxDistance = 1f;
	

		Mycamera.GetComponent<CameraRotate> ().XMinLimit = -140;
		Mycamera.GetComponent<CameraRotate> ().XMaxLimit = -46;
	


	}

	/// <summary>
	/// Restores the car view: driver yaw 0, and the camera on Car_ at distance 3 with no offset and
	/// X limits of -180 to -20.
	/// </summary>
	public void CarCustom(){

		Driver.transform.rotation = Quaternion.Euler (Driver.transform.rotation.x, 0f, Driver.transform.rotation.z);


		Mycamera.GetComponent<CameraRotate> ().targetObject = Car_.transform;

		Mycamera.GetComponent<CameraRotate> ().targetOffset = new Vector3 (0, 0f, 0);
		Mycamera.GetComponent<CameraRotate> ().minDistance = 3f;
		Mycamera.GetComponent<CameraRotate> ().maxDistance = 3f;

	

		Mycamera.GetComponent<CameraRotate> ().XMinLimit = -180;
		Mycamera.GetComponent<CameraRotate> ().XMaxLimit = -20;

	}


	/// <summary>
	/// While the preview button is held, the car shows every effect at once: neon_Change enabled,
	/// all lights on with Flick, and wheel pose 3. Releasing the button restores the stored choices
	/// through Modification_apply. mydata needs at least four entries.
	/// </summary>
	public void ModificationPreview_btnPress(){
		

		All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Myneon.GetComponent<neon_Change> ().enabled = true;

		All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Main_HeadLight.SetActive(true);
		for (int x = 0; x < All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().HeadLights.Length; x++) {
			All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().HeadLights [x].SetActive (true);
		}


		All_Cars [presentcarid].gameObject.GetComponent<MyStuff> ().Flick ();

		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire1.transform.position = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [3].MyTransform [0].position;
		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire1.transform.rotation = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [3].MyTransform [0].rotation;

		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire2.transform.position = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [3].MyTransform [1].position;
		All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().Tire2.transform.rotation = All_Cars[presentcarid].gameObject.GetComponent<MyStuff> ().mydata [3].MyTransform [1].rotation;


	}

	public void ModificationPreview_btnRelease(){
	
		Modification_apply ();
	}
		


	/// <summary>
	/// 8000 coins unlock the location indexed by the button's Myindex by storing Quick{n} as 1.
	/// Otherwise the unlock-all-locations purchase is requested.
	/// </summary>
	public void Buy_Quickplay(GameObject btn){
		if (PlayerPrefs.GetInt ("TCoins") >= 8000) {
			PlayerPrefs.SetInt ("Quick" + btn.GetComponent<Myindex> ().myval, 1);
			PlayerPrefs.SetInt ("TCoins", PlayerPrefs.GetInt ("TCoins") - 8000);

			GameObject.FindGameObjectWithTag ("Unlock").GetComponent<AudioSource> ().Play ();

		} else {

			GameObject.Find ("InApp").GetComponent<billingproductexample>().Purchaseunlockalllocations();
		}
	
	}



	/// <summary>
	/// Bulk unlock over fixed ranges: cars 0 to 22, driver items 0 to 4, 10 indices per category
	/// for cars 0 to 22, locations 0 to 15, and HighestLevel 100. Items are set to 5, even ones
	/// already at 6, so each plays the unlock sound once when next selected with its list open.
	/// Keys beyond these ranges keep their values.
	/// </summary>
	public void All_UnlockPlayerprefs1(){
		for (int x = 0; x < 23; x++) {
			PlayerPrefs.SetInt ("Car" + x , 1);

		}
		for (int x = 0; x < 5; x++) {


			PlayerPrefs.SetInt ("Helmet" + x , 5);
			PlayerPrefs.SetInt ("Glouse" + x , 5);
			PlayerPrefs.SetInt ("Jercy" + x , 5);
		}
		for (int y = 0; y < 23; y++) {

			for (int x = 0; x < 10; x++) {
				PlayerPrefs.SetInt ("Car" + y + "Neon" + x, 5);
				PlayerPrefs.SetInt ("Car" + y + "Light" + x, 5);
				PlayerPrefs.SetInt ("Car" + y + "Wheel" + x, 5);
			}
		}
		for (int x = 0; x < 16; x++) {
			PlayerPrefs.SetInt ("Quick" + x , 1);

		}
		PlayerPrefs.SetInt ("HighestLevel", 100);
	}

	/// <summary>
	/// Shows the career levels now and swaps them for the level popup after 1.5 seconds through
	/// On1. CancelInvoke first drops any other pending popup, since all three popups share this
	/// MonoBehaviour's invokes.
	/// </summary>
	public void levelpopupenable(){
		
		CancelInvoke ();
		Invoke ("On1" , 1.5f);
		levelpopup.SetActive (false);
		careerLevel_.SetActive (true);
	}
	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks levelpopupenable.
	/// </summary>
	void On1(){
		levelpopup.SetActive (true);
		careerLevel_.SetActive (false);

	}
	/// <summary>
	/// Hides the level popup and brings the career levels back.
	/// </summary>
	public void levelpopupdisable(){

		levelpopup.SetActive (false);
		careerLevel_.SetActive (true);
	}

	/// <summary>
	/// Shows the cars popup after 1.5 seconds through On3, cancelling any pending popup first.
	/// </summary>
	public void carspopupenable(){
		CancelInvoke ();
		Invoke ("On3" , 1.5f);

	}
	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks carspopupenable.
	/// </summary>
	void On3(){
		carspopup.SetActive (true);
	}
	public void carspopupdisable(){
		carspopup.SetActive (false);
	}

	/// <summary>
	/// Shows the location popup after 1.5 seconds through On2, cancelling any pending popup first.
	/// </summary>
	public void Locationpopupenable(){
		CancelInvoke ();
		Invoke ("On2" , 1.5f);

	}
	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks Locationpopupenable.
	/// </summary>
	void On2(){
		Locationpopup.SetActive (true);

	}
	public void Locationpopupdisable(){
		Locationpopup.SetActive (false);

	}
}
