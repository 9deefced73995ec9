using System.Collections.Generic;
using UnityEngine;

public class UI_menu_wardrobe : MonoBehaviour {

	public GameObject cinematic_wardrobe;
	public GameObject cinematic_wardrobe2;
	public GameObject cinematic_wardrobe3;
	public GameObject cinematic_wardrobe4;
	public GameObject ui_exit;
	public GameObject ui_video;
	public GameObject ui_wardrobe;
	public GameObject ui_shop;

	public GameObject box;
	public GameObject box_color;
	public GameObject menu_top;
	public GameObject scrollbar;
	public GameObject girl1;


	public GameObject poof;
	public GameObject poof2;
	public GameObject poofSmall;
	

	/// <summary>
	/// Saved skirt colour at the time the window was opened; compared against skirt1 on confirm to
	/// decide whether a dye is consumed.
	/// </summary>
	private int original_skirt1;
	private int color;
	private int skirt1;
	private int skirt2;
	private int skirt3;
	private int glasses;
	private int clown;
	private int mask;
	private int disco;
	private int crown;
	private int ninja;
	private int hero;
	private int santa;
	private int elf;
	
	/// <summary>
	/// Values are loaded once on Awake; SetValues is public so the opener can call it again to
	/// reload the saved outfit each time the window is shown.
	/// </summary>
	void Awake() {

		SetValues();
		
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	/// <summary>
	/// Copies the saved outfit into working fields, so every click below edits only these copies
	/// until ClickFinish writes them back. Cancelling simply drops them.
	/// </summary>
	public void SetValues() {

		// Snapshot of the saved skirt colour taken on open, so ClickFinish can tell whether a dye
		// was really used. It must be taken here and not updated by the colour clicks.
		original_skirt1 = globals.SV_CLOTHES_SKIRT1;

		color = globals.SV_CLOTHES_COLOR;
		skirt1 = globals.SV_CLOTHES_SKIRT1;
		skirt2 = globals.SV_CLOTHES_SKIRT2;
		skirt3 = globals.SV_CLOTHES_SKIRT3;
		glasses = globals.SV_HEAD_GLASS;
		clown = globals.SV_HEAD_CLOWN;
		mask = globals.SV_HEAD_MASK;
		disco = globals.SV_HEAD_DISCO;
		crown = globals.SV_HEAD_CROWN;
		ninja = globals.SV_COSTUME_NINJA;
		hero = globals.SV_COSTUME_HERO;
		santa = globals.SV_COSTUME_SANTA;
		elf = globals.SV_COSTUME_ELF;

		// Must run after the fields are loaded, because the visibility and red marks are derived
		// from them.
		FixItemsInWardrobe();

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0; // we set the value to the initial one when the window is opened

		// fix for the CLIPPED window in the Scroll Menu
		//***************************************		
		foreach(Transform child in this.transform) {
			if(child.gameObject.name == "Back Panel"){

				foreach(Transform child2 in child.transform) {
					if(child2.gameObject.name == "Clipped"){

						child2.gameObject.GetComponent<UIGrid>().Reposition();

					}
				}

			}
		}
		//***************************************		


	}
	
	
	
	/// <summary>
	/// Rebuilds item visibility and the red "worn" marks from the working fields. For the item
	/// fields 0 means not owned (left as it is), 1 means owned, 2 means owned and worn. Owned items
	/// are only ever switched on here, never off, so an item is not hidden again by this method.
	/// </summary>
	void FixItemsInWardrobe() {
		// visibility of items depending on your choices
		//***************************************
		
		
		// we have to see 2 childs deep here

		
		foreach(Transform child in box.transform) {
			// The colour item is shown only while at least one dye remains; with 0 dyes it is
			// hidden.
			if(color > 0)
			{
				if(child.gameObject.name == "01 Skirt Color"){
					child.gameObject.SetActive(true);

					foreach(Transform child2 in child.transform) {
						if(child2.gameObject.name == "Number"){

							foreach(Transform child3 in child2.transform) {
								if(child3.gameObject.name == "Number"){

									foreach(Transform child4 in child3.transform) {
										if(child4.gameObject.name == "Num"){
											// The label shows the saved dye count, not the working
											// one, so it does not drop before confirming.
											child4.gameObject.GetComponent<UILabel>().text = globals.SV_CLOTHES_COLOR.ToString();
										}
									}
									
								}
							}
							
						}
					}
					
				}
			}
			else
			{
				if(child.gameObject.name == "01 Skirt Color"){
					child.gameObject.SetActive(false);
				}
			}
			
			
			// the red marks	
			//*************		
			if(skirt2 > 0){
				if(child.gameObject.name == "02 Skirt2"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child2 in child.transform) {
						if(child2.gameObject.name == "red"){
							if(skirt2 == 2) {
								child2.gameObject.SetActive(true);
							}
							else
							{
								child2.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(skirt3 > 0){
				if(child.gameObject.name == "03 Skirt3"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child4 in child.transform) {
						if(child4.gameObject.name == "red"){
							if(skirt3 == 2) {
								child4.gameObject.SetActive(true);
							}
							else
							{
								child4.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}

			if(glasses > 0){
				if(child.gameObject.name == "04 Head Glasses"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child5 in child.transform) {
						if(child5.gameObject.name == "red"){
							if(glasses == 2) {
								child5.gameObject.SetActive(true);
							}
							else
							{
								child5.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(clown > 0){
				if(child.gameObject.name == "05 Head Clown"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child6 in child.transform) {
						if(child6.gameObject.name == "red"){
							if(clown == 2) {
								child6.gameObject.SetActive(true);
							}
							else
							{
								child6.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(mask > 0){
				if(child.gameObject.name == "06 Head Mask"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child7 in child.transform) {
						if(child7.gameObject.name == "red"){
							if(mask == 2) {
								child7.gameObject.SetActive(true);
							}
							else
							{
								child7.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(disco > 0){
				if(child.gameObject.name == "07 Head Disco"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child8 in child.transform) {
						if(child8.gameObject.name == "red"){
							if(disco == 2) {
								child8.gameObject.SetActive(true);
							}
							else
							{
								child8.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(crown > 0){
				if(child.gameObject.name == "08 Head Crown"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child9 in child.transform) {
						if(child9.gameObject.name == "red"){
							if(crown == 2) {
								child9.gameObject.SetActive(true);
							}
							else
							{
								child9.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			// the red marks	
			//*************		
			
			// costumes
			if(ninja > 0){
				if(child.gameObject.name == "09 Costume Ninja"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child5 in child.transform) {
						if(child5.gameObject.name == "red"){
							if(ninja == 2) {
								child5.gameObject.SetActive(true);
							}
							else
							{
								child5.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(hero > 0){
				if(child.gameObject.name == "10 Costume Hero"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child6 in child.transform) {
						if(child6.gameObject.name == "red"){
							if(hero == 2) {
								child6.gameObject.SetActive(true);
							}
							else
							{
								child6.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(santa > 0){
				if(child.gameObject.name == "11 Costume Santa"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child7 in child.transform) {
						if(child7.gameObject.name == "red"){
							if(santa == 2) {
								child7.gameObject.SetActive(true);
							}
							else
							{
								child7.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			
			if(elf > 0){
				if(child.gameObject.name == "12 Costume Elf"){
					child.gameObject.SetActive(true);
					
					foreach(Transform child8 in child.transform) {
						if(child8.gameObject.name == "red"){
							if(elf == 2) {
								child8.gameObject.SetActive(true);
							}
							else
							{
								child8.gameObject.SetActive(false);
							}
							
						}
					}
				}
			}
			// costumes
			
			
			
		}
		
		
		
		
		// the color selection visibility
		//***************************************
		
		
		// we have to see 2 childs deep here
		
		
		foreach(Transform child in box_color.transform) {
			// RED MARK VISIBILITY

			// red color "default"
			if(child.gameObject.name == "01 Default"){
				
				foreach(Transform child2 in child.transform) {
					if(child2.gameObject.name == "red"){
						if(skirt1 == 0) {
							child2.gameObject.SetActive(true);
						}
						else
						{
							child2.gameObject.SetActive(false);
						}
						
					}
				}
			}
			// red color "yellow"
			if(child.gameObject.name == "02 Yellow"){
				
				foreach(Transform child3 in child.transform) {
					if(child3.gameObject.name == "red"){
						if(skirt1 == 1) {
							child3.gameObject.SetActive(true);
						}
						else
						{
							child3.gameObject.SetActive(false);
						}
						
					}
				}
			}
			// red color "orange"
			if(child.gameObject.name == "03 Orange"){
				
				foreach(Transform child4 in child.transform) {
					if(child4.gameObject.name == "red"){
						if(skirt1 == 2) {
							child4.gameObject.SetActive(true);
						}
						else
						{
							child4.gameObject.SetActive(false);
						}
						
					}
				}
			}
			// red color "green"
			if(child.gameObject.name == "04 Green"){
				
				foreach(Transform child5 in child.transform) {
					if(child5.gameObject.name == "red"){
						if(skirt1 == 3) {
							child5.gameObject.SetActive(true);
						}
						else
						{
							child5.gameObject.SetActive(false);
						}
						
					}
				}
			}
			// red color "red"
			if(child.gameObject.name == "05 Red"){
				
				foreach(Transform child2 in child.transform) {
					if(child2.gameObject.name == "red"){
						if(skirt1 == 4) {
							child2.gameObject.SetActive(true);
						}
						else
						{
							child2.gameObject.SetActive(false);
						}
						
					}
				}
			}
			// red color "blue"
			if(child.gameObject.name == "06 Blue"){
				
				foreach(Transform child2 in child.transform) {
					if(child2.gameObject.name == "red"){
						if(skirt1 == 5) {
							child2.gameObject.SetActive(true);
						}
						else
						{
							child2.gameObject.SetActive(false);
						}
						
					}
				}
			}
			// red color "white"
			if(child.gameObject.name == "07 White"){
				
				foreach(Transform child2 in child.transform) {
					if(child2.gameObject.name == "red"){
						if(skirt1 == 6) {
							child2.gameObject.SetActive(true);
						}
						else
						{
							child2.gameObject.SetActive(false);
						}
						
					}
				}
			}
			
			
		}
		
		//***************************************
		
	}
	
	
	/// <summary>
	/// Confirms the outfit: closes the wardrobe, restores the other menu buttons, then writes the
	/// working values back to globals and saves.
	/// </summary>
	public void ClickFinish () {
		// note, we dont have to check if you have enough credits because you are allowed to use what you are put on

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0; // we set the value to the initial one when the window is opened

		// The exit button's key binding is re-enabled together with the button, so the back key
		// works again once the wardrobe closes.
		ui_exit.gameObject.SetActive(true);
		ui_exit.gameObject.GetComponent<UIKeyBinding>().enabled = true;	
		ui_video.gameObject.SetActive(true);
		ui_wardrobe.gameObject.SetActive(true);
		ui_shop.gameObject.SetActive(true);
		
		// Only the cinematic for the current world (1 to 4) is switched off; any other world value
		// leaves all four untouched.
		if(gameplay_menu.world_looking == 1){
			cinematic_wardrobe.gameObject.SetActive(false);
		}
		else if(gameplay_menu.world_looking == 2){
			cinematic_wardrobe2.gameObject.SetActive(false);
		}		
		else if(gameplay_menu.world_looking == 3){
			cinematic_wardrobe3.gameObject.SetActive(false);
		}		
		else if(gameplay_menu.world_looking == 4){
			cinematic_wardrobe4.gameObject.SetActive(false);
		}	
		
		this.gameObject.SetActive(false);
		
		// Turning the wardrobe animation flag off returns the character to its normal animation.
		girl1.gameObject.GetComponent<Animator>().SetBool("wardrobe", false);
		
		poof.gameObject.SetActive(false);
		poof2.gameObject.SetActive(false);
		poofSmall.gameObject.SetActive(false);

		
		// The dye count drops only when the base skirt colour differs from the one saved when the
		// window opened; trying colours and returning to the original costs nothing, and a count
		// of 0 stays 0 rather than going negative.
		if(original_skirt1 != skirt1)
		{
			if(color > 0){
				color--;
			}
		}
		
		// The fields are written back only after the dye decision above, so the saved count
		// already reflects the dye used.
		globals.SV_CLOTHES_COLOR = color;
		globals.SV_CLOTHES_SKIRT1 = skirt1;
		globals.SV_CLOTHES_SKIRT2 = skirt2;
		globals.SV_CLOTHES_SKIRT3 = skirt3;
		globals.SV_HEAD_GLASS = glasses;
		globals.SV_HEAD_CLOWN = clown;
		globals.SV_HEAD_MASK = mask;
		globals.SV_HEAD_DISCO = disco;
		globals.SV_HEAD_CROWN = crown;
		globals.SV_COSTUME_NINJA = ninja;
		globals.SV_COSTUME_HERO = hero;
		globals.SV_COSTUME_SANTA = santa;
		globals.SV_COSTUME_ELF = elf;
		
		// Persists the new outfit; without this call the change would only live until the next
		// load.
		globals.save_globals();
		
		
	}
	
	
	
	/// <summary>
	/// Closes the wardrobe without writing the working values back, so the saved outfit stays as it
	/// was.
	/// </summary>
	public void ClickCancel () {
		// the item you was looking when entering the menu is displayed

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0; // we set the value to the initial one when the window is opened

		
		ui_exit.gameObject.SetActive(true);
		ui_exit.gameObject.GetComponent<UIKeyBinding>().enabled = true;	
		ui_video.gameObject.SetActive(true);
		ui_wardrobe.gameObject.SetActive(true);
		ui_shop.gameObject.SetActive(true);

		if(gameplay_menu.world_looking == 1){
			cinematic_wardrobe.gameObject.SetActive(false);
		}
		else if(gameplay_menu.world_looking == 2){
			cinematic_wardrobe2.gameObject.SetActive(false);
		}		
		else if(gameplay_menu.world_looking == 3){
			cinematic_wardrobe3.gameObject.SetActive(false);
		}		
		else if(gameplay_menu.world_looking == 4){
			cinematic_wardrobe4.gameObject.SetActive(false);
		}	

		
		
		this.gameObject.SetActive(false);
		
		girl1.gameObject.GetComponent<Animator>().SetBool("wardrobe", false);
		
		poof.gameObject.SetActive(false);
		poof2.gameObject.SetActive(false);
		poofSmall.gameObject.SetActive(false);

		// The character is redressed from the saved values, undoing the previews applied by the
		// click handlers.
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
		girl1.gameObject.GetComponent<girl1_animation>().PutCorrectClothes(); // we put the same clothes we had before
		
	}
	

	public void ClickQuitColor () {
		gobackfromColor();
	}
	
	/// <summary>
	/// Returns from the colour panel to the item panel, swapping the top buttons back to No/Ok and
	/// the title back to "wardrobe".
	/// </summary>
	void gobackfromColor() {	


		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0; // we set the value to the initial one when the window is opened

		//we change the buttons
		foreach(Transform child in menu_top.transform) {
			if(child.gameObject.name == "UI_No") {
				child.gameObject.SetActive(true);
			}
			if(child.gameObject.name == "UI_Ok") {
				child.gameObject.SetActive(true);			
			}
			if(child.gameObject.name == "UI_Leave") {
				child.gameObject.SetActive(false);			
			}
			if(child.gameObject.name == "Label") {
				// The label is set directly and its localisation key is also changed, so a later
				// language refresh keeps the same title.
				child.gameObject.GetComponent<UILabel>().text = string.Format ( Localization.Get("wardrobe"), string.Empty);
				child.gameObject.GetComponent<UILocalize>().key = "wardrobe";
			}
		}
		
		
		// we change the windows
		box.gameObject.SetActive(true);
		box_color.gameObject.SetActive(false);



		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0; // we set the value to the initial one when the window is opened

		
	}
	
	// COLOR
	//*************
	public void ClickSkirtColor () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}
		
		
		
		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0; // we set the value to the initial one when the window is opened
		

		//we change the buttons
		foreach(Transform child in menu_top.transform) {
			if(child.gameObject.name == "UI_No") {
				child.gameObject.SetActive(false);
			}
			if(child.gameObject.name == "UI_Ok") {
				child.gameObject.SetActive(false);			
			}
			if(child.gameObject.name == "UI_Leave") {
				child.gameObject.SetActive(true);			
			}
			if(child.gameObject.name == "Label") {
				child.gameObject.GetComponent<UILabel>().text = string.Format ( Localization.Get("choose color"), string.Empty);
				child.gameObject.GetComponent<UILocalize>().key = "choose color";
			}	
		}
		
		
		// we change the windows
		box.gameObject.SetActive(false);
		box_color.gameObject.SetActive(true);
		
		
	}
	

	
	/// <summary>
	/// Selecting a base colour takes off any worn skirt or costume, since those would hide the
	/// colour. Worn head accessories are kept and put back on.
	/// </summary>
	public void ClickSkirtColor1 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_Pink", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		// Index 0 is the default colour; selecting it never costs a dye on confirm if it was
		// already the saved colour.
		skirt1 = 0;
		
		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		// The character is reset first, then the chosen pieces are reapplied; reversing the order
		// would wipe them.
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}	

		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	
	/// <summary>
	/// Same as the default colour handler, with skirt1 = 1.
	/// </summary>
	public void ClickSkirtColor2 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_Yellow", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		skirt1 = 1;
		
		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}	
		
		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	
	
	/// <summary>
	/// Same as the default colour handler, with skirt1 = 2.
	/// </summary>
	public void ClickSkirtColor3 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_Orange", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		skirt1 = 2;
		
		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}	
		
		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	
	/// <summary>
	/// Same as the default colour handler, with skirt1 = 3.
	/// </summary>
	public void ClickSkirtColor4 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_Green", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		skirt1 = 3;

		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}		

		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	
	
	/// <summary>
	/// Same as the default colour handler, with skirt1 = 4.
	/// </summary>
	public void ClickSkirtColor5 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_Red", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		skirt1 = 4;
		
		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}		

		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	
	
	/// <summary>
	/// Same as the default colour handler, with skirt1 = 5.
	/// </summary>
	public void ClickSkirtColor6 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_Blue", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		skirt1 = 5;
		
		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}		

		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	
	
	
	/// <summary>
	/// Same as the default colour handler, with skirt1 = 6.
	/// </summary>
	public void ClickSkirtColor7 () {
		// log event to track
		if(globals.GL_ANALYTICS == 1){
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Skirt_Color_White", 0);
			UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
		}	
		
		skirt1 = 6;
		
		// we set the other racks to a base color in order to follow the same colors sequence

		if(skirt2 > 0){
			skirt2 = 1;
		}
		
		if(skirt3 > 0){
			skirt3 = 1;
		}
		

		



		// we set the other racks to a base color in order to follow the same colors sequence
		
		if(ninja > 0){
			ninja = 1;
		}
		
		if(hero > 0){
			hero = 1;
		}
		
		if(santa > 0){
			santa = 1;
		}
		
		if(elf > 0){
			elf = 1;
		}	


		
		girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();

		// wardrobe gameObject visibility
		FixItemsInWardrobe();

		girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);

		// if we have a costume indicating something not related to skirt color, we put it back
		if(glasses >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
		}
		else if(clown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
		}
		else if(mask >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
		}
		else if(disco >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
		}
		else if(crown >= 2){
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
		}		

		poof.gameObject.GetComponent<ParticleSystem>().Play();
		sounds.Instance.play_poof();


		
	}
	//*************
	
	
	public void ClickSkirt2 () {

		// Toggles the second skirt: 1 puts it on, 2 takes it off; 0 (not owned) does nothing.
		if(skirt2 == 1) {
			
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Skirt_SetPua", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}



			skirt2 = 2;
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(skirt3 > 0){
				skirt3 = 1;
			}
			
			
			

			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}	
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// Skirt id 1 is this skirt; skirt1 is kept, so the colour comes back when the skirt is
			// taken off.
			girl1.gameObject.GetComponent<girl1_animation>().SkirtChange( 1);
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(glasses >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
			}
			else if(clown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
			}
			else if(mask >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
			}
			else if(disco >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
			}
			else if(crown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(skirt2 == 2) {
			skirt2 = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt1 > 0){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}

			// if we have a costume indicating something not related to skirt color, we put it back
			if(glasses >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
			}
			else if(clown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
			}
			else if(mask >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
			}
			else if(disco >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
			}
			else if(crown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	/// <summary>
	/// Mirror of ClickSkirt2 for the third skirt (skirt id 2); putting it on takes off the second
	/// skirt.
	/// </summary>
	public void ClickSkirt3 () {

		if(skirt3 == 1) {
			
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Skirt_SetBlack", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			
			
			skirt3 = 2;
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(skirt2 > 0){
				skirt2 = 1;
			}
			
			
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}	
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().SkirtChange( 2);
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(glasses >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
			}
			else if(clown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
			}
			else if(mask >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
			}
			else if(disco >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
			}
			else if(crown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(skirt3 == 2) {
			skirt3 = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt1 > 0){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			if(glasses >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
			}
			else if(clown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);	
			}
			else if(mask >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);	
			}
			else if(disco >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);	
			}
			else if(crown >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);	
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	public void ClickHeadGlasses () {



		
		
		// Toggles glasses: 1 puts them on, 2 takes them off, 0 does nothing. Putting them on takes
		// off the other head accessories and all costumes.
		if(glasses == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Glasses", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			glasses = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(1);
			
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			
			
			// Head changes use the small puff, unlike the skirt and costume changes.
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(glasses == 2) {
			glasses = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	
	/// <summary>
	/// Same toggle as the glasses, for the clown accessory (id 2).
	/// </summary>
	public void ClickHeadClown () {
		
		
		
		
		
		if(clown == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Clown", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			clown = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(glasses > 0){
				glasses = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(2);
			
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(clown == 2) {
			clown = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	/// <summary>
	/// Same toggle as the glasses, for the mask accessory (id 3).
	/// </summary>
	public void ClickHeadMask () {
		
		
		
		
		
		if(mask == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Mask", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			mask = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(3);
			
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(mask == 2) {
			mask = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	
	/// <summary>
	/// Same toggle as the glasses, for the disco accessory (id 4).
	/// </summary>
	public void ClickHeadDisco () {
		
		
		
		
		
		if(disco == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Disco", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			disco = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(4);
			
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(disco == 2) {
			disco = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	/// <summary>
	/// Same toggle as the glasses, for the crown accessory (id 5).
	/// </summary>
	public void ClickHeadCrown () {
		
		
		
		
		
		if(crown == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Crown", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			crown = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().HeadAccessories(5);
			
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(crown == 2) {
			crown = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt2 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(1);
			}
			else if(skirt3 >= 2){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtChange(2);
			}
			else if(skirt1 >= 1){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poofSmall.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	public void ClickCostumeNinja () {
		
		
		
		// Toggles the ninja costume: putting it on takes off every special skirt, head accessory
		// and other costume, so after the reset only the costume is applied.
		if(ninja == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Ninja", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			ninja = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(skirt2 > 0){
				skirt2 = 1;
			}
			
			if(skirt3 > 0){
				skirt3 = 1;
			}
			
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// No skirt colour or accessory is reapplied here, since the costume replaces the whole
			// outfit.
			girl1.gameObject.GetComponent<girl1_animation>().CostumeWear(1);
			
			
			poof2.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(ninja == 2) {
			ninja = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt1 > 0){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			// Putting a costume on plays the second puff; taking it off plays the normal one.
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	/// <summary>
	/// Same toggle as the ninja costume, for the hero costume (id 2).
	/// </summary>
	public void ClickCostumeHero () {
		
		
		
		if(hero == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Hero", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			hero = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(skirt2 > 0){
				skirt2 = 1;
			}
			
			if(skirt3 > 0){
				skirt3 = 1;
			}
			
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().CostumeWear(2);
			
			
			poof2.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(hero == 2) {
			hero = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt1 > 0){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	
	/// <summary>
	/// Same toggle as the ninja costume, for the santa costume (id 3).
	/// </summary>
	public void ClickCostumeSanta () {
		
		
		
		if(santa == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Santa", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			santa = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(skirt2 > 0){
				skirt2 = 1;
			}
			
			if(skirt3 > 0){
				skirt3 = 1;
			}
			
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(elf > 0){
				elf = 1;
			}
			
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().CostumeWear(3);
			
			
			poof2.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(santa == 2) {
			santa = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt1 > 0){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	
	
	/// <summary>
	/// Same toggle as the ninja costume, for the elf costume (id 4).
	/// </summary>
	public void ClickCostumeElf () {
		
		
		
		if(elf == 1) {
			
			// log event to track
			if(globals.GL_ANALYTICS == 1){
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Elf", 0);
				UnityEngine.Analytics.Analytics.CustomEvent( "Wardrobe", parameters);
			}
			
			elf = 2;
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			if(skirt2 > 0){
				skirt2 = 1;
			}
			
			if(skirt3 > 0){
				skirt3 = 1;
			}
			
			if(glasses > 0){
				glasses = 1;
			}
			
			if(clown > 0){
				clown = 1;
			}
			
			if(mask > 0){
				mask = 1;
			}
			
			if(disco > 0){
				disco = 1;
			}
			
			if(crown > 0){
				crown = 1;
			}
			
			
			
			
			
			// we set the other racks to a base color in order to follow the same colors sequence
			
			if(ninja > 0){
				ninja = 1;
			}
			
			if(hero > 0){
				hero = 1;
			}
			
			if(santa > 0){
				santa = 1;
			}
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			girl1.gameObject.GetComponent<girl1_animation>().CostumeWear(4);
			
			
			poof2.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		else if(elf == 2) {
			elf = 1;
			
			girl1.gameObject.GetComponent<girl1_animation>().ResetCustomization();
			
			// wardrobe gameObject visibility
			FixItemsInWardrobe();
			
			// if we have a costume indicating something not related to skirt color, we put it back
			if(skirt1 > 0){
				girl1.gameObject.GetComponent<girl1_animation>().SkirtColor(skirt1);
			}
			
			poof.gameObject.GetComponent<ParticleSystem>().Play();
			sounds.Instance.play_poof();
		}
		
	}
	


}
