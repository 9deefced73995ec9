/*
 * Sets up and handles the twenty track buttons of one world's selection menu. In Awake, for a
 * world value of 1 to 4, each button is styled from its slot in that world's progress array in
 * globals. A slot above zero unlocks the button and shows its stars; zero or less leaves the
 * button as the scene built it. Each ClickButtonN handler reads the same slot again and, only when
 * it is above zero, calls ClickTheButton, which builds the scene name and spawns the transition
 * that carries it. The buttonSET field is shared scratch space that every lookup overwrites.
 */
using UnityEngine;

public class menu_pistes_buttons : MonoBehaviour
{
	/// <summary>
	/// Template that ClickTheButton clones on every accepted click. The clone must carry a
	/// transition_close component, because GetComponent returns null when it is missing and the
	/// pistaToGo assignment would then throw.
	/// </summary>
	public EMTransition transition;
	/// <summary>
	/// butt1 to butt20 are picked by number in SetButton. Each unlocked one needs a UIPlaySound
	/// component and children named "Background", "Background Gray", "Lock", "Number" and the
	/// StarOn/StarOff icons for the styling to take effect.
	/// </summary>
	public GameObject butt1;
	public GameObject butt2;
	public GameObject butt3;
	public GameObject butt4;
	public GameObject butt5;
	public GameObject butt6;
	public GameObject butt7;
	public GameObject butt8;
	public GameObject butt9;
	public GameObject butt10;
	public GameObject butt11;
	public GameObject butt12;
	public GameObject butt13;
	public GameObject butt14;
	public GameObject butt15;
	public GameObject butt16;
	public GameObject butt17;
	public GameObject butt18;
	public GameObject butt19;
	public GameObject butt20;
	/// <summary>
	/// Given to a button's UIPlaySound only when that button is unlocked. Locked buttons keep
	/// whatever clip they already had.
	/// </summary>
	public AudioClip soundeffect;

	/// <summary>
	/// Chooses both the globals array (MN_WORLD1_BUTT to MN_WORLD4_BUTT) and the scene prefix
	/// ("Pista1_" to "Pista4_"). Only 1 to 4 are handled; for other values Awake styles nothing and
	/// the lookups leave buttonSET as it was.
	/// </summary>
	public int level = 1;
	/// <summary>
	/// Holds the most recent progress value read from the world array. A value of zero or less
	/// means locked, and 1 to 5 select the star display in SetButton.
	/// </summary>
	private int buttonSET;


	// Use this for initialization
	void Awake () {

		// Every button is styled once, here in Awake, so progress that changes while this menu is
		// open is not shown until the component is created again.
		if ( (level == 1) || (level == 2 ) || (level == 3) || (level == 4)){
			// Each call reads its own slot and touches only its own button, so the order of the
			// calls does not matter.
			SetButton(1);
			SetButton(2);
			SetButton(3);
			SetButton(4);
			SetButton(5);
			SetButton(6);
			SetButton(7);
			SetButton(8);
			SetButton(9);
			SetButton(10);
			SetButton(11);
			SetButton(12);
			SetButton(13);
			SetButton(14);
			SetButton(15);
			SetButton(16);
			SetButton(17);
			SetButton(18);
			SetButton(19);
			SetButton(20);
		}
	}
	
	void Start (){
	}

	/// <summary>
	/// Starts loading a track without checking whether it is unlocked; callers must check first.
	/// Example: with level 2 and which 7, the game counter goes up by one, the name becomes
	/// "Pista2_7", glob_transition is set to 1, and a copy of the transition is created and given
	/// that name.
	/// </summary>
	public void ClickTheButton(int which){
		// Set Transition

	
		globals.glob_game_count++;
		
		// For a level outside 1 to 4 the prefix stays empty and the name is just the number, for
		// example "7".
		string sceneToGo = string.Empty ;
		if (level == 1){ sceneToGo = "Pista1_"; }
		else if (level == 2){ sceneToGo = "Pista2_"; }
		else if (level == 3){ sceneToGo = "Pista3_"; }
		else if (level == 4){ sceneToGo = "Pista4_";}
		// The number is one-based, matching the button label, unlike the zero-based array indices
		// used in the handlers.
		sceneToGo += which.ToString() ;

		globals.glob_transition = 1;
		EMTransition newTransition = Instantiate (transition);
		// Instantiate copies the template's active state, so this makes the clone run even when
		// the template object is kept disabled.
		newTransition.gameObject.SetActive (true);	
		// This is assigned after SetActive, so Awake and OnEnable on the clone have already run
		// without the name. Only Start and later callbacks can see it.
		newTransition.gameObject.GetComponent<transition_close> ().pistaToGo = sceneToGo; // Which Scene
	}

	/// <summary>
	/// Button N reads array index N-1, so button 1 reads index 0. ClickButton2 to ClickButton20
	/// repeat this pattern with their own index and number.
	/// </summary>
	public void ClickButton1(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[0]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[0]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[0]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[0]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			// Reached only when the slot is above zero, so a click on a locked button does
			// nothing.
			ClickTheButton(1);
		}
	}
	
	/// <summary>
	/// Button 2 reads index 1 and passes 2 on to ClickTheButton.
	/// </summary>
	public void ClickButton2(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[1]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[1]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[1]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[1]; }
		if (buttonSET > 0){
			ClickTheButton(2);
		}
	}
	public void ClickButton3(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[2]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[2]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[2]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[2]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(3);
		}
	}
	
	public void ClickButton4(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[3]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[3]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[3]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[3]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(4);
		}
	}
	
	public void ClickButton5(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[4]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[4]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[4]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[4]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(5);
		}
	}
	
	public void ClickButton6(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[5]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[5]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[5]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[5]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(6);
		}
	}
	
	/// <summary>
	/// Button 7 reads index 6; with level 1 it loads "Pista1_7" once unlocked.
	/// </summary>
	public void ClickButton7(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[6]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[6]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[6]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[6]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(7);
		}
	}
	
	public void ClickButton8(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[7]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[7]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[7]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[7]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(8);
		}
	}
	
	public void ClickButton9(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[8]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[8]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[8]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[8]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(9);
		}
	}
	
	public void ClickButton10(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[9]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[9]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[9]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[9]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(10);
		}
	}
	
	/// <summary>
	/// Button 11 reads index 10, so for the array lookup the index is always one less than the
	/// number passed to ClickTheButton.
	/// </summary>
	public void ClickButton11(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[10]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[10]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[10]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[10]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(11);
		}
	}
	
	public void ClickButton12(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[11]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[11]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[11]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[11]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(12);
		}
	}
	
	public void ClickButton13(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[12]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[12]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[12]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[12]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(13);
		}
	}
	
	public void ClickButton14(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[13]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[13]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[13]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[13]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(14);
		}
	}
	
	public void ClickButton15(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[14]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[14]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[14]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[14]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(15);
		}
	}
	
	public void ClickButton16(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[15]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[15]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[15]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[15]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(16);
		}
	}
	
	/// <summary>
	/// Button 17 reads index 16 and, like the others, updates the shared buttonSET even when the
	/// click is refused.
	/// </summary>
	public void ClickButton17(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[16]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[16]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[16]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[16]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(17);
		}
	}
	
	public void ClickButton18(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[17]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[17]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[17]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[17]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(18);
		}
	}
	
	public void ClickButton19(){
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[18]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[18]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[18]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[18]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(19);
		}
	}
	
	/// <summary>
	/// Button 20 reads index 19, the last of the twenty slots this component uses in each world
	/// array.
	/// </summary>
	public void ClickButton20(){

		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[19]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[19]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[19]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[19]; }
		// Set SCene and Transition
		// Check If it is Unlocked
		if (buttonSET > 0){
			ClickTheButton(20);
		}
	}

	/// <summary>
	/// Reads the slot for button number no and styles the matching button object. A locked slot
	/// (zero or less) causes no changes at all.
	/// </summary>
	private void SetButton(int no){
		// Turns the one-based button number into an array index: 1 becomes 0 and 20 becomes 19.
		int index = no - 1;
		
		if (level == 1){ buttonSET = globals.MN_WORLD1_BUTT[index]; }
		else if (level == 2){ buttonSET = globals.MN_WORLD2_BUTT[index]; }
		else if (level == 3){ buttonSET = globals.MN_WORLD3_BUTT[index]; }
		else if (level == 4){ buttonSET = globals.MN_WORLD4_BUTT[index]; }
		
		// Defaults to butt1, so a number outside 1 to 20 would restyle the first button.
		GameObject buttonToUse = butt1;
		if (no == 1){ buttonToUse = butt1; }
		else if (no == 2){ buttonToUse = butt2; }
		else if (no == 3){ buttonToUse = butt3; }
		else if (no == 4){ buttonToUse = butt4; }
		else if (no == 5){ buttonToUse = butt5; }
		else if (no == 6){ buttonToUse = butt6; }
		else if (no == 7){ buttonToUse = butt7; }
		else if (no == 8){ buttonToUse = butt8; }
		else if (no == 9){ buttonToUse = butt9; }
		else if (no == 10){ buttonToUse = butt10; }
		else if (no == 11){ buttonToUse = butt11; }
		else if (no == 12){ buttonToUse = butt12; }
		else if (no == 13){ buttonToUse = butt13; }
		else if (no == 14){ buttonToUse = butt14; }
		else if (no == 15){ buttonToUse = butt15; }
		else if (no == 16){ buttonToUse = butt16; }
		else if (no == 17){ buttonToUse = butt17; }
		else if (no == 18){ buttonToUse = butt18; }
		else if (no == 19){ buttonToUse = butt19; }
		else if (no == 20){ buttonToUse = butt20; }

		// Set The Button if unlocked
		if (buttonSET > 0){
			// Requires the UIPlaySound component on the button itself; GetComponent returns null
			// without it and this line would throw.
			buttonToUse.gameObject.GetComponent<UIPlaySound>().audioClip = soundeffect;

			// Turn on the appropriate off by setting on
			foreach (Transform child in buttonToUse.transform) {
				// Set The Background Color to Active
				if(child.gameObject.name == "Background") {
					child.gameObject.SetActive(true); 
				}
				
				// Set the Background Gray to inactive
				if(child.gameObject.name == "Background Gray") {
					child.gameObject.SetActive(false); 
				}
				
				// Set the Lock to Inactive
				if(child.gameObject.name == "Lock") {
					child.gameObject.SetActive(false); 
				}
				
				// Make Button Number Active
				if(child.gameObject.name == "Number") {
					child.gameObject.SetActive(true); 
				}
				
				// Set the Appropriate Stars
				if (buttonSET == 1){
					if(child.gameObject.name == "StarOff1") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOff2") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOff3") {
						child.gameObject.SetActive(true); 
					}
				} else if (buttonSET == 2){
					if(child.gameObject.name == "StarOn1") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOff2") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOff3") {
						child.gameObject.SetActive(true); 
					}
				} else if (buttonSET == 3){
					if(child.gameObject.name == "StarOn1") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOn2") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOff3") {
						child.gameObject.SetActive(true); 
					}
				} else if (buttonSET == 4){
					if(child.gameObject.name == "StarOn1") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOn2") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOn3") {
						child.gameObject.SetActive(true); 
					}
				} else if (buttonSET == 5){
					if(child.gameObject.name == "StarOn1") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOn2") {
						child.gameObject.SetActive(true); 
					}
					if(child.gameObject.name == "StarOn3") {
						child.gameObject.SetActive(true); 
					}
					// StarOn4 is switched on only at value 5, and no StarOff4 is ever shown.
					if(child.gameObject.name == "StarOn4") {
						child.gameObject.SetActive(true); 
					}
				}




			}
			
		} 
	}
	// Update is called once per frame
	void Update () {
	
	}
}
