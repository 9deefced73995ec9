/*
 * Builds the main menu scene from the progress values held in the static globals class each time
 * this component wakes. Awake first fills the star counters and may promote one world's MN_WORLDn
 * value to 2, granting achievements. It then takes one of three paths: a cinematic, the scene for
 * the highest world whose state is above 0, or a return to one world's level list chosen by
 * globals.MN_RETURNMENU. All scene paths pose girl1's Animator, swap the two trampolino objects
 * and toggle named children of shop2, shop3 and shop4. ShowUI then picks the visible buttons from
 * world_looking and pistes_looking and fades uiroot in; HideUI fades it out.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

using Facebook.Unity;
using AOT;
using System.Runtime.CompilerServices;

/// <summary>
/// Unity calls Awake before Start, so the whole menu layout and the progress updates are finished
/// before the Facebook setup in Start runs. The static fields below belong to the class rather than
/// the component, so they keep their values across scene loads until Awake resets them.
/// </summary>
public class gameplay_menu : MonoBehaviour
{
	/// <summary>
	/// Number of the world the menu currently shows, from 1 to 4. Awake resets it to 1 and the
	/// world branches overwrite it; ShowUI reads it to pick button sets, and any value outside 1 to
	/// 4 makes ShowUI show the construction button instead.
	/// </summary>
	public static int world_looking=1;
	/// <summary>
	/// When true, ShowUI shows the level buttons and star counter of world_looking instead of the
	/// world's main buttons. Awake sets it false, and sets it true only on the return paths chosen
	/// by MN_RETURNMENU.
	/// </summary>
	public static bool pistes_looking;
	/// <summary>
	/// Reset to false in Awake; no member of this class reads it, so its meaning lives in code that
	/// reads this static from elsewhere.
	/// </summary>
	public static bool world_moving;

	/// <summary>
	/// Set true only when Awake starts the cinematic path, and reset to false at the top of every
	/// Awake.
	/// </summary>
	public static bool cinematic_playing;
	/// <summary>
	/// Mirrors the last fade request: ShowUI sets it true and HideUI sets it false, each as soon as
	/// its tween is started rather than when the fade ends.
	/// </summary>
	public static bool menu_ui;
	/// <summary>
	/// Read in Awake, together with MN_WORLD1 being 0, to force the cinematic path; no member of
	/// this class writes it, and Awake does not reset it.
	/// </summary>
	public static bool cinematic_play;

	/// <summary>
	/// Scene object that Awake activates on the cinematic path; its own AudioSource is played there
	/// when music is enabled.
	/// </summary>
	public GameObject cinematic;
	/// <summary>
	/// Character whose Animator takes the "happy" bool and the "state" integer in every scene
	/// branch; its child hierarchy is walked by Girl1Smile.
	/// </summary>
	public GameObject girl1;
	/// <summary>
	/// Cached only on the cinematic path of Awake; the other paths call GetComponent on girl1 each
	/// time instead of using this field.
	/// </summary>
	private Animator animator_girl1;
	/// <summary>
	/// Scratch copy of girl1's position: transform.position returns a Vector3 value, so the x
	/// change has to be made on this copy and written back.
	/// </summary>
	private Vector3 girl1pos;

	/// <summary>
	/// Root of the menu interface; its UIPanel alpha is set to 0 in Awake so nothing is visible
	/// until ShowUI starts a fade to 1.
	/// </summary>
	public GameObject uiroot;
	/// <summary>
	/// The five main buttons (wardrobe, shop, video, unlock, construction) that ShowUI shows or
	/// hides by the state of the world in view when pistes_looking is false.
	/// </summary>
	public GameObject btnWardrope;
	public GameObject btnShop;
	public GameObject btnVideo;
	public GameObject btnUnlock;
	public GameObject btnConstruction;
	/// <summary>
	/// Star button shown with every world's level list; ShowUI hides it when pistes_looking is
	/// false.
	/// </summary>
	public GameObject btnStars;
	/// <summary>
	/// The four star counters, one per world (2, 2B, 2C, 2D for worlds 1 to 4); each has a child
	/// named "Num" whose UILabel Awake fills with a count over a total.
	/// </summary>
	public GameObject btnStars2;
	public GameObject btnStars2B;
	public GameObject btnStars2C;
	public GameObject btnStars2D;
	/// <summary>
	/// Navigation arrows; ShowUI always hides all three before deciding which ones to show again
	/// for the world in view.
	/// </summary>
	public GameObject btnRight;
	public GameObject btnLeft;
	public GameObject btnUp;
	/// <summary>
	/// Level button groups for worlds 1 to 4; ShowUI switches on the group matching world_looking
	/// only while pistes_looking is true.
	/// </summary>
	public GameObject level1Buttons;
	public GameObject level2Buttons;
	public GameObject level3Buttons;
	public GameObject level4Buttons;
	/// <summary>
	/// Activated at the very end of Awake when globals.glob_transition is 1, after which that flag
	/// is cleared.
	/// </summary>
	public GameObject transition;
	/// <summary>
	/// Awake and the ChangeWorlds methods always swap these as a pair, turning trampolinoIn off and
	/// trampolinoOut on; no code here reverses the swap.
	/// </summary>
	public GameObject trampolinoIn;
	public GameObject trampolinoOut;
	/// <summary>
	/// Label whose text and UILocalize key Awake sets to "touch to skip" on the touch platforms it
	/// lists.
	/// </summary>
	public GameObject click_to_skip;
	/// <summary>
	/// Carries an Animator that receives "gotoworldN" triggers on the normal start path and
	/// "gotomenuN" triggers on the return paths.
	/// </summary>
	public GameObject render_camera;
	/// <summary>
	/// Popup prefab that Awake instantiates under the object named "UI Root" to show a win or lose
	/// message.
	/// </summary>
	public GameObject target_popup;
	/// <summary>
	/// Parent objects whose direct children are matched by exact name and switched on or off to
	/// reflect progress; only direct children (and, for "Item1", its children) are looked at.
	/// </summary>
	public GameObject shop2;
	public GameObject shop3;
	public GameObject shop4;

	/// <summary>
	/// Dresses the scene for a return to world 1 (MN_RETURNMENU 1 or 10), using the highest world
	/// whose MN_WORLDn is above 0. Worlds are tested from 4 down to 2 and only the first match is
	/// applied; with none above 0 the world 1 branch runs.
	/// </summary>
	private void ChangeWorlds1()
	{
		// Only MN_WORLDn values 1 and 2 are handled inside each branch; any other positive value
		// enters the branch but changes nothing.
		if (globals.MN_WORLD4>0)
		{
			if (globals.MN_WORLD4==1)
			{
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				// State 0 is used here even though world 4 is unlocked, because this method is
				// reached only when the menu returns to world 1.
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",0);
				world_looking=1;

				// The same swap appears in every non-empty branch, so reaching any world beyond
				// the first, or finishing world 1, always leaves trampolinoOut visible.
				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				// Each direct child is compared against every name in turn, so a child is switched
				// once per matching test and children with other names are left as they were.
				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					// "Item1" is switched on, and its own child named "item" is hidden; in every
					// ChangeWorlds method and Awake branch the hide is skipped only for the shop
					// whose world is at state 1.
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
				}
				// World 4 is at state 1 here, so in shop4 "Item1" is switched on but its "item"
				// child keeps whatever state it had.
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Rocket2 is hidden while world 4 is at state 1; the MN_WORLD4 equal to 2
					// branch below shows it instead.
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
			else if (globals.MN_WORLD4==2)
			{
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",0);
				world_looking=1;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// With world 4 at state 2, Rocket2 in shop4 is shown, the reverse of the state
					// 1 branch above.
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(true);
					}
				}
			}
		}
		else if (globals.MN_WORLD3>0)
		{
			// Unlike the world 4 branches, the world 3 branches touch only shop2 and shop3,
			// leaving shop4's children unchanged.
			if (globals.MN_WORLD3==1)
			{
				world_looking=1;
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",0);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					// World 3 is at state 1 here, so the "item" child under shop3's "Item1" is
					// left untouched.
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Jackhammer2 is hidden while world 3 is at state 1 and shown in the state 2
					// branch that follows.
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
			else if (globals.MN_WORLD3==2)
			{
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",0);
				world_looking=1;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
				}
			}
		}
		else if (globals.MN_WORLD2>0)
		{
			// The world 2 branches set the "happy" bool but neither world_looking nor the Animator
			// "state"; Awake sets world_looking to 1 itself right after this call.
			if (globals.MN_WORLD2==1)
			{
				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				// Only shop2 is changed for world 2; Pogo2 is not named in this state 1 loop, so
				// it keeps its previous state.
				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
			else if (globals.MN_WORLD2==2)
			{
				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
			}
		}
		else
		{
			// With no world beyond the first unlocked, a world 1 state of 1 changes nothing, while
			// state 2 makes the trampolino swap and sets "happy".
			if (globals.MN_WORLD1==1)
			{

			}
			else if (globals.MN_WORLD1==2)
			{
				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
			}
		}
	}
		
	/// <summary>
	/// Dresses the scene for a return to world 2 (MN_RETURNMENU 2 or 20); it follows the layout of
	/// ChangeWorlds1 but sets the Animator "state" to 2 and world_looking to 2. There is no branch
	/// for world 1, so with MN_WORLD2 to MN_WORLD4 all at 0 nothing is changed.
	/// </summary>
	private void ChangeWorlds2()
	{
		if (globals.MN_WORLD4>0)
		{
			if (globals.MN_WORLD4==1)
			{
				world_looking=2;
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// In every branch of this method that names Pogo2 it is hidden, whereas
					// ChangeWorlds1 shows it in the matching branches.
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(false);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Rocket2 follows world 4's state here too: hidden at state 1, shown at state
					// 2 in the next branch.
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
			else if (globals.MN_WORLD4==2)
			{
				world_looking=2;
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(false);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(true);
					}
				}
			}
		}
		else if (globals.MN_WORLD3>0)
		{
			if (globals.MN_WORLD3==1)
			{
				world_looking=2;
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(false);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Jackhammer2 is hidden at world 3 state 1 and shown again in the state 2
					// branch below.
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(false);
					}
					
				}
			}
			else if (globals.MN_WORLD3==2)
			{
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);
				world_looking=2;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(false);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
				}
			}
		}
		else if (globals.MN_WORLD2>0)
		{
			// For world 2 at state 1 the "happy" bool is not set; this class never sets "happy"
			// back to false, so the Animator keeps its current value.
			if (globals.MN_WORLD2==1)
			{
				world_looking=2;
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
			else if (globals.MN_WORLD2==2)
			{
				// Here world_looking is written after the Animator calls, the reverse of other
				// branches; all these assignments are independent, so the order has no effect.
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);
				world_looking=2;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Dresses the scene for a return to world 3 (MN_RETURNMENU 3 or 30) with Animator "state" 3.
	/// Only the world 4 and world 3 branches exist, so if MN_WORLD4 and MN_WORLD3 are both 0 the
	/// method changes nothing.
	/// </summary>
	private void ChangeWorlds3()
	{
		if (globals.MN_WORLD4>0)
		{
			if (globals.MN_WORLD4==1)
			{
				world_looking=3;
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",3);
				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Pogo2 in shop2 is shown in every branch of this method that names it, since
					// world 2 is already passed when world 3 or 4 is unlocked.
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Jackhammer2 is hidden in every branch of this method, whichever of world 3
					// or 4 is the highest.
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(false);
					}
					
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Rocket2 follows world 4's state: hidden at state 1 here, shown at state 2
					// below.
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(false);
					}
				}
			}
			else if (globals.MN_WORLD4==2)
			{
				world_looking=3;
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",3);
				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(false);
					}
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(true);
					}
				}
			}
		}
		else if (globals.MN_WORLD3>0)
		{
			// World 3 at state 1 leaves the "happy" bool unchanged and sets only the "state"
			// integer.
			if (globals.MN_WORLD3==1)
			{
				world_looking=3;
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",3);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(false);
					}
					
				}
			}
			else if (globals.MN_WORLD3==2)
			{
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",3);
				world_looking=3;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(false);
					}
					
				}
			}
		}
	}

	/// <summary>
	/// Dresses the scene for a return to world 4 (MN_RETURNMENU 4 or 40). Only the world 4 branches
	/// exist, so with MN_WORLD4 at 0 nothing is changed.
	/// </summary>
	private void ChangeWorlds4()
	{
		if (globals.MN_WORLD4>0)
		{
			if (globals.MN_WORLD4==1)
			{
				world_looking=4;
				// At world 4 state 1 only the "state" integer is set, leaving "happy" at its
				// current value.
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",4);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Jackhammer2 in shop3 is shown in both branches here, as world 3 is already
					// behind world 4.
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
					
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Rocket2 is hidden in both branches of this method, unlike ChangeWorlds1 to
					// 3, which show it at world 4 state 2.
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(false);
					}
					
				}
			}
			else if (globals.MN_WORLD4==2)
			{
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",4);
				world_looking=4;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Rocket2")
					{
						item.gameObject.SetActive(false);
					}
					
				}
			}
		}
	}

	/// <summary>
	/// Callback passed to FB.Init in Start; setting GL_FACEBOOK to 1 makes later Start calls take
	/// the FB.ActivateApp path instead of initialising again.
	/// </summary>
	void OnInitComplete()
	{
		globals.GL_FACEBOOK=1;
	}

	/// <summary>
	/// Runs each time the menu scene loads: sets the skip label, resets statics, fills counters,
	/// updates world states and achievements, then builds the scene and UI through one of the
	/// MN_RETURNMENU branches. The promotion step must run before the branches, because they read
	/// the MN_WORLDn values it may change and the mpika flag it sets.
	/// </summary>
	void Awake () 
	{
		// Only the touch platforms (WP8, iPhone, Android, BlackBerry) act in this chain; every
		// other listed platform, and any platform not listed, leaves click_to_skip as set in the
		// scene.
		if (Application.platform==RuntimePlatform.WindowsEditor || Application.platform==RuntimePlatform.OSXEditor)
		{
		}
		else if (Application.platform==RuntimePlatform.WindowsPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.WSAPlayerX86 || Application.platform==RuntimePlatform.WSAPlayerX64 || Application.platform==RuntimePlatform.WSAPlayerARM)
		{
		}
		else if (Application.platform==RuntimePlatform.OSXPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.LinuxPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.WP8Player)
		{
			// string.Format with an empty argument fills any {0} placeholder in the localised text
			// with nothing; setting the UILocalize key too keeps the label on "touch to skip" when
			// the localisation component refreshes it.
			click_to_skip.gameObject.GetComponent<UILabel>().text=string.Format(Localization.Get("touch to skip"), string.Empty);
			click_to_skip.gameObject.GetComponent<UILocalize>().key = "touch to skip"; 
		}
		else if (Application.platform==RuntimePlatform.IPhonePlayer)
		{
			click_to_skip.gameObject.GetComponent<UILabel>().text=string.Format(Localization.Get("touch to skip"), string.Empty);
			click_to_skip.gameObject.GetComponent<UILocalize>().key = "touch to skip"; 
		}
		else if (Application.platform==RuntimePlatform.Android)
		{
			click_to_skip.gameObject.GetComponent<UILabel>().text=string.Format(Localization.Get("touch to skip"), string.Empty);
			click_to_skip.gameObject.GetComponent<UILocalize>().key = "touch to skip"; 
		}
		else if (Application.platform==RuntimePlatform.BlackBerryPlayer)
		{
			click_to_skip.gameObject.GetComponent<UILabel>().text=string.Format(Localization.Get("touch to skip"), string.Empty);
			click_to_skip.gameObject.GetComponent<UILocalize>().key = "touch to skip"; 
		}
		else if (Application.platform==RuntimePlatform.WindowsWebPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.OSXWebPlayer)
		{
		}

		// Static fields keep values from the previous scene load, so they are reset before any
		// branch below sets them again.
		world_looking=1;
		pistes_looking = false;
		world_moving = false;

		cinematic_playing = false;
		menu_ui = false;

		// The interface starts fully transparent; only ShowUI fades it in, so the cinematic path,
		// which does not call ShowUI, keeps it hidden.
		uiroot.gameObject.GetComponent<UIPanel>().alpha=0f;

		// With music off the menu's own AudioSource is stopped here; the cinematic branch below
		// stops it for the music-on case.
		if (globals.SV_MUSIC==0)
		{
			this.gameObject.GetComponent<AudioSource>().Stop();
		}

		// Writes "count/total" into the "Num" child of each star counter; for example
		// MN_WORLD1_COUNT 45 and glob_pista1_vasi 60 give "45/60".
		foreach(Transform item in btnStars2.transform)
		{	
			if (item.gameObject.name=="Num")
			{
				item.gameObject.GetComponent<UILabel>().text=globals.MN_WORLD1_COUNT.ToString()+ "/"+globals.glob_pista1_vasi.ToString();
			}
		}
		foreach(Transform item in btnStars2B.transform)
		{	
			if (item.gameObject.name=="Num")
			{
				item.gameObject.GetComponent<UILabel>().text=globals.MN_WORLD2_COUNT.ToString()+ "/"+globals.glob_pista2_vasi.ToString();
			}
		}
		foreach(Transform item in btnStars2C.transform)
		{	
			if (item.gameObject.name=="Num")
			{
				item.gameObject.GetComponent<UILabel>().text=globals.MN_WORLD3_COUNT.ToString()+ "/"+globals.glob_pista3_vasi.ToString();
			}
		}
		foreach(Transform item in btnStars2D.transform)
		{	
			if (item.gameObject.name=="Num")
			{
				item.gameObject.GetComponent<UILabel>().text=globals.MN_WORLD4_COUNT.ToString()+ "/"+globals.glob_pista4_vasi.ToString();
			}
		}

		// Set to 1 when this Awake promotes a world to state 2; the branches below read it to
		// decide whether to show a win popup.
		int mpika=0;
		// These tests form an else-if chain, so only the first world whose count has reached its
		// total while its state is below 2 is examined; if that world fails its button test, later
		// worlds are not checked in this Awake.
		if (globals.MN_WORLD1_COUNT>=globals.glob_pista1_vasi && globals.MN_WORLD1<2)
		{
			// Every one of the 20 button entries, indexes 0 to 19, must be 2 or more; a single
			// entry below 2 blocks the promotion.
			if(globals.MN_WORLD1_BUTT[0]>=2 && globals.MN_WORLD1_BUTT[1]>=2 && globals.MN_WORLD1_BUTT[2]>=2 && globals.MN_WORLD1_BUTT[3]>=2
				&& globals.MN_WORLD1_BUTT[4]>=2 && globals.MN_WORLD1_BUTT[5]>=2 && globals.MN_WORLD1_BUTT[6]>=2 && globals.MN_WORLD1_BUTT[7]>=2
				&& globals.MN_WORLD1_BUTT[8]>=2 && globals.MN_WORLD1_BUTT[9]>=2 && globals.MN_WORLD1_BUTT[10]>=2 && globals.MN_WORLD1_BUTT[11]>=2
				&& globals.MN_WORLD1_BUTT[12]>=2 && globals.MN_WORLD1_BUTT[13]>=2 && globals.MN_WORLD1_BUTT[14]>=2 && globals.MN_WORLD1_BUTT[15]>=2
				&& globals.MN_WORLD1_BUTT[16]>=2 && globals.MN_WORLD1_BUTT[17]>=2 && globals.MN_WORLD1_BUTT[18]>=2 && globals.MN_WORLD1_BUTT[19]>=2)
			{
				mpika=1;
				// Writing 2 here means the same world fails the state below 2 test on later loads,
				// so the promotion and its achievement happen once per world.
				globals.MN_WORLD1=2;
				globals.get_Achievement("finish1");
			}
		}
		else if (globals.MN_WORLD2_COUNT>=globals.glob_pista2_vasi && globals.MN_WORLD2<2)
		{
			if(globals.MN_WORLD2_BUTT[0]>=2 && globals.MN_WORLD2_BUTT[1]>=2 && globals.MN_WORLD2_BUTT[2]>=2 && globals.MN_WORLD2_BUTT[3]>=2
				&& globals.MN_WORLD2_BUTT[4]>=2 && globals.MN_WORLD2_BUTT[5]>=2 && globals.MN_WORLD2_BUTT[6]>=2 && globals.MN_WORLD2_BUTT[7]>=2
				&& globals.MN_WORLD2_BUTT[8]>=2 && globals.MN_WORLD2_BUTT[9]>=2 && globals.MN_WORLD2_BUTT[10]>=2 && globals.MN_WORLD2_BUTT[11]>=2
				&& globals.MN_WORLD2_BUTT[12]>=2 && globals.MN_WORLD2_BUTT[13]>=2 && globals.MN_WORLD2_BUTT[14]>=2 && globals.MN_WORLD2_BUTT[15]>=2
				&& globals.MN_WORLD2_BUTT[16]>=2 && globals.MN_WORLD2_BUTT[17]>=2 && globals.MN_WORLD2_BUTT[18]>=2 && globals.MN_WORLD2_BUTT[19]>=2)
			{
				mpika=1;
				globals.MN_WORLD2=2;
				globals.get_Achievement("finish2");
			}
		}
		else if (globals.MN_WORLD3_COUNT>=globals.glob_pista3_vasi && globals.MN_WORLD3<2)
		{
			if(globals.MN_WORLD3_BUTT[0]>=2 && globals.MN_WORLD3_BUTT[1]>=2 && globals.MN_WORLD3_BUTT[2]>=2 && globals.MN_WORLD3_BUTT[3]>=2
				&& globals.MN_WORLD3_BUTT[4]>=2 && globals.MN_WORLD3_BUTT[5]>=2 && globals.MN_WORLD3_BUTT[6]>=2 && globals.MN_WORLD3_BUTT[7]>=2
				&& globals.MN_WORLD3_BUTT[8]>=2 && globals.MN_WORLD3_BUTT[9]>=2 && globals.MN_WORLD3_BUTT[10]>=2 && globals.MN_WORLD3_BUTT[11]>=2
				&& globals.MN_WORLD3_BUTT[12]>=2 && globals.MN_WORLD3_BUTT[13]>=2 && globals.MN_WORLD3_BUTT[14]>=2 && globals.MN_WORLD3_BUTT[15]>=2
				&& globals.MN_WORLD3_BUTT[16]>=2 && globals.MN_WORLD3_BUTT[17]>=2 && globals.MN_WORLD3_BUTT[18]>=2 && globals.MN_WORLD3_BUTT[19]>=2)
			{
				mpika=1;
				globals.MN_WORLD3=2;
				globals.get_Achievement("finish3");
			}
		}
		else if (globals.MN_WORLD4_COUNT>=globals.glob_pista4_vasi && globals.MN_WORLD4<2 && globals.MN_WORLD4_BUTT[0]>=2 && globals.MN_WORLD4_BUTT[1]>=2 && globals.MN_WORLD4_BUTT[2]>=2 && globals.MN_WORLD4_BUTT[3]>=2
			&& globals.MN_WORLD4_BUTT[4]>=2 && globals.MN_WORLD4_BUTT[5]>=2 && globals.MN_WORLD4_BUTT[6]>=2 && globals.MN_WORLD4_BUTT[7]>=2
			&& globals.MN_WORLD4_BUTT[8]>=2 && globals.MN_WORLD4_BUTT[9]>=2 && globals.MN_WORLD4_BUTT[10]>=2 && globals.MN_WORLD4_BUTT[11]>=2
			&& globals.MN_WORLD4_BUTT[12]>=2 && globals.MN_WORLD4_BUTT[13]>=2 && globals.MN_WORLD4_BUTT[14]>=2 && globals.MN_WORLD4_BUTT[15]>=2
			&& globals.MN_WORLD4_BUTT[16]>=2 && globals.MN_WORLD4_BUTT[17]>=2 && globals.MN_WORLD4_BUTT[18]>=2 && globals.MN_WORLD4_BUTT[19]>=2)
		{
			// For world 4 the button test sits in the else-if condition itself, with the same rule
			// as the nested checks above.
			mpika=1;
			globals.MN_WORLD4=2;
			globals.get_Achievement("finish4");
		}

		// Counts worlds that meet the stricter test below, from 0 to 4; these four tests are
		// independent ifs, so every world is checked.
		int perfect_level=0;
		// A perfect world needs a count of at least 60, state 2 and all 20 button entries equal to
		// 5; because promotion ran first, a world promoted in this same Awake can qualify at once.
		if (globals.MN_WORLD1_COUNT>=60 && globals.MN_WORLD1==2 && globals.MN_WORLD1_BUTT[0]==5 && globals.MN_WORLD1_BUTT[1]==5 && globals.MN_WORLD1_BUTT[2]==5 && globals.MN_WORLD1_BUTT[3]==5 && globals.MN_WORLD1_BUTT[4]==5 && globals.MN_WORLD1_BUTT[5]==5 && globals.MN_WORLD1_BUTT[6]==5 && globals.MN_WORLD1_BUTT[7]==5 && globals.MN_WORLD1_BUTT[8]==5 && globals.MN_WORLD1_BUTT[9]==5 && globals.MN_WORLD1_BUTT[10]==5 && globals.MN_WORLD1_BUTT[11]==5 && globals.MN_WORLD1_BUTT[12]==5 && globals.MN_WORLD1_BUTT[13]==5 && globals.MN_WORLD1_BUTT[14]==5 && globals.MN_WORLD1_BUTT[15]==5 && globals.MN_WORLD1_BUTT[16]==5 && globals.MN_WORLD1_BUTT[17]==5 && globals.MN_WORLD1_BUTT[18]==5 && globals.MN_WORLD1_BUTT[19]==5)
		{
			perfect_level+=1;
			globals.get_Achievement("finish1_perfect");
		}
		if (globals.MN_WORLD2_COUNT>=60 && globals.MN_WORLD2==2 && globals.MN_WORLD2_BUTT[0]==5 && globals.MN_WORLD2_BUTT[1]==5 && globals.MN_WORLD2_BUTT[2]==5 && globals.MN_WORLD2_BUTT[3]==5 && globals.MN_WORLD2_BUTT[4]==5 && globals.MN_WORLD2_BUTT[5]==5 && globals.MN_WORLD2_BUTT[6]==5 && globals.MN_WORLD2_BUTT[7]==5 && globals.MN_WORLD2_BUTT[8]==5 && globals.MN_WORLD2_BUTT[9]==5 && globals.MN_WORLD2_BUTT[10]==5 && globals.MN_WORLD2_BUTT[11]==5 && globals.MN_WORLD2_BUTT[12]==5 && globals.MN_WORLD2_BUTT[13]==5 && globals.MN_WORLD2_BUTT[14]==5 && globals.MN_WORLD2_BUTT[15]==5 && globals.MN_WORLD2_BUTT[16]==5 && globals.MN_WORLD2_BUTT[17]==5 && globals.MN_WORLD2_BUTT[18]==5 && globals.MN_WORLD2_BUTT[19]==5)
		{
			perfect_level+=1;
			globals.get_Achievement("finish2_perfect");
		}
		if (globals.MN_WORLD3_COUNT>=60 && globals.MN_WORLD3==2 && globals.MN_WORLD3_BUTT[0]==5 && globals.MN_WORLD3_BUTT[1]==5 && globals.MN_WORLD3_BUTT[2]==5 && globals.MN_WORLD3_BUTT[3]==5 && globals.MN_WORLD3_BUTT[4]==5 && globals.MN_WORLD3_BUTT[5]==5 && globals.MN_WORLD3_BUTT[6]==5 && globals.MN_WORLD3_BUTT[7]==5 && globals.MN_WORLD3_BUTT[8]==5 && globals.MN_WORLD3_BUTT[9]==5 && globals.MN_WORLD3_BUTT[10]==5 && globals.MN_WORLD3_BUTT[11]==5 && globals.MN_WORLD3_BUTT[12]==5 && globals.MN_WORLD3_BUTT[13]==5 && globals.MN_WORLD3_BUTT[14]==5 && globals.MN_WORLD3_BUTT[15]==5 && globals.MN_WORLD3_BUTT[16]==5 && globals.MN_WORLD3_BUTT[17]==5 && globals.MN_WORLD3_BUTT[18]==5 && globals.MN_WORLD3_BUTT[19]==5)
		{
			perfect_level+=1;
			globals.get_Achievement("finish3_perfect");
		}
		if (globals.MN_WORLD4_COUNT>=60 && globals.MN_WORLD4==2 && globals.MN_WORLD4_BUTT[0]==5 && globals.MN_WORLD4_BUTT[1]==5 && globals.MN_WORLD4_BUTT[2]==5 && globals.MN_WORLD4_BUTT[3]==5 && globals.MN_WORLD4_BUTT[4]==5 && globals.MN_WORLD4_BUTT[5]==5 && globals.MN_WORLD4_BUTT[6]==5 && globals.MN_WORLD4_BUTT[7]==5 && globals.MN_WORLD4_BUTT[8]==5 && globals.MN_WORLD4_BUTT[9]==5 && globals.MN_WORLD4_BUTT[10]==5 && globals.MN_WORLD4_BUTT[11]==5 && globals.MN_WORLD4_BUTT[12]==5 && globals.MN_WORLD4_BUTT[13]==5 && globals.MN_WORLD4_BUTT[14]==5 && globals.MN_WORLD4_BUTT[15]==5 && globals.MN_WORLD4_BUTT[16]==5 && globals.MN_WORLD4_BUTT[17]==5 && globals.MN_WORLD4_BUTT[18]==5 && globals.MN_WORLD4_BUTT[19]==5)
		{
			perfect_level+=1;
			globals.get_Achievement("finish4_perfect");
		}
		// The perfect_player achievement needs all four worlds to pass; perfect_level can never
		// exceed 4.
		if (perfect_level>=4)
		{
			globals.get_Achievement("perfect_player");
		}

		// MN_RETURNMENU 0 is the normal entry. Values 1 to 4 return to a world's level list with a
		// possible win popup, and 10, 20, 30, 40 do the same with a possible lose popup. Any other
		// value builds no scene and calls no ShowUI.
		if (globals.MN_RETURNMENU==0)
		{
		// Worlds are tested from 4 down to 2, so the scene is built for the highest world with a
		// state above 0; world 1 is handled only when worlds 2 to 4 are all 0.
		if (globals.MN_WORLD4 >0 )
		{
			if (globals.MN_WORLD4==1)
			{
					// The event name marks which world and state were shown at start, using "Sad"
					// for state 1 and "Happy" for state 2; nothing is sent unless GL_ANALYTICS is
					// 1.
					if (globals.GL_ANALYTICS==1)
					{
						Analytics.CustomEvent("Menu", new Dictionary<string, object>
						{
							{ "Start_World4_Sad", 0 },
						});
					}
				// world_looking must be set before ShowUI, which reads it to choose the world 4
				// button set.
				world_looking=4;
				// At state 1 only the Animator "state" is set; the state 2 branch below also sets
				// "happy".
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",4);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					// Pogo2 and, below, Jackhammer2 are shown because worlds 2 and 3 are behind
					// world 4.
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
					
				}
				// At world 4 state 1, shop4's "Item1" is shown without hiding its "item" child,
				// and Rocket2 is not named, so it keeps its current state.
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					
				}

				// pistes_looking is false on this path, so ShowUI shows the world 4 main buttons
				// rather than level buttons, then the camera moves to world 4.
				ShowUI();
				render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotoworld4");
			}
			else if (globals.MN_WORLD4==2)
			{
					if (globals.GL_ANALYTICS==1)
					{
						Analytics.CustomEvent("Menu", new Dictionary<string, object>
						{
							{ "Start_World4_Happy", 0 },
						});
					}
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",4);
				world_looking=4;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
					
				}
				foreach(Transform item in shop4.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					
				}

				ShowUI();
				render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotoworld4");
				// Only the state 2 branches show the win popup. The text key follows the branch
				// taken, so if mpika came from promoting a different world, the world 4 message is
				// still the one shown.
				if (mpika==1)
				{
					// GameObject.Find returns only an active object named "UI Root"; the popup is
					// added as its child and configured field by field just after creation.
					GameObject target5a = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
					// The same settings are used by every popup in Awake: popupId 0, four lines,
					// no pause, one Yes button of type info; only textKey varies.
					target5a.GetComponent<UI_Popup>().popupId=0;
					target5a.GetComponent<UI_Popup>().lines=4;
					target5a.GetComponent<UI_Popup>().pauseGame=false;
					target5a.GetComponent<UI_Popup>().textKey="win4";
					target5a.GetComponent<UI_Popup>().text1Key="buy";
					target5a.GetComponent<UI_Popup>().text2Key="buy";
					target5a.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
					target5a.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
				}
			}
		}
		else if (globals.MN_WORLD3 >0 )
		{
			// Mirrors the world 4 branch one world down: world_looking 3, "gotoworld3", and shops
			// 2 and 3 only.
			if (globals.MN_WORLD3==1)
			{
					if (globals.GL_ANALYTICS==1)
					{
						Analytics.CustomEvent("Menu", new Dictionary<string, object>
						{
							{ "Start_World3_Sad", 0 },
						});
					}
				world_looking=3;
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",3);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				// World 3 is at state 1, so shop3's "item" child is left untouched and Jackhammer2
				// keeps its current state.
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					
				}

				ShowUI();
				render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotoworld3");
			}
			else if (globals.MN_WORLD3==2)
			{
					if (globals.GL_ANALYTICS==1)
					{
						Analytics.CustomEvent("Menu", new Dictionary<string, object>
						{
							{ "Start_World3_Happy", 0 },
						});
					}
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",3);
				world_looking=3;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Pogo2")
					{
						item.gameObject.SetActive(true);
					}
				}
				foreach(Transform item in shop3.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
					if(item.gameObject.name=="Jackhammer2")
					{
						item.gameObject.SetActive(true);
					}
					
					
				}

				ShowUI();
				render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotoworld3");
				if (mpika==1)
				{
					GameObject target4a = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
					target4a.GetComponent<UI_Popup>().popupId=0;
					target4a.GetComponent<UI_Popup>().lines=4;
					target4a.GetComponent<UI_Popup>().pauseGame=false;
					target4a.GetComponent<UI_Popup>().textKey="win3";
					target4a.GetComponent<UI_Popup>().text1Key="buy";
					target4a.GetComponent<UI_Popup>().text2Key="buy";
					target4a.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
					target4a.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
				}
			}
		}
		else if (globals.MN_WORLD2 > 0)
		{
			// With only world 2 beyond the first unlocked, only shop2 is dressed.
			if (globals.MN_WORLD2==1)
			{
					if (globals.GL_ANALYTICS==1)
					{
						Analytics.CustomEvent("Menu", new Dictionary<string, object>
						{
							{ "Start_World2_Sad", 0 },
						});
					}
				world_looking=2;
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				// Pogo2 is not named on this state 1 path, so its visibility is whatever the scene
				// holds.
				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
				}

				// ShowUI uses world_looking 2 and the world 2 state to pick buttons, then the
				// camera is moved to world 2.
				ShowUI();
				render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotoworld2");
			}
			else if (globals.MN_WORLD2==2)
			{
					if (globals.GL_ANALYTICS==1)
					{
						Analytics.CustomEvent("Menu", new Dictionary<string, object>
						{
							{ "Start_World2_Happy", 0 },
						});
					}
				girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);
				girl1.gameObject.GetComponent<Animator>().SetInteger("state",2);
				world_looking=2;

				trampolinoIn.gameObject.SetActive(false);
				trampolinoOut.gameObject.SetActive(true);

				foreach(Transform item in shop2.transform)
				{
					
					if (item.gameObject.name=="Shop Tampela Closed")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Shop Tampela Mesa")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Police tape")
					{
						item.gameObject.SetActive(false);
					}
					if (item.gameObject.name=="Item1")
					{
						item.gameObject.SetActive(true);
						foreach (Transform child1 in item.transform)
						{
							if (child1.gameObject.name=="item")
							{
								child1.gameObject.SetActive(false);
							}
						}
					}
					if (item.gameObject.name=="Shop Parathiro vitrina")
					{
						item.gameObject.SetActive(true);
					}
					if (item.gameObject.name=="Item Garazoporta")
					{
						item.gameObject.SetActive(false);
					}
				}

				ShowUI();
				render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotoworld2");
				if (mpika==1)
				{
					GameObject target3a = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
					target3a.GetComponent<UI_Popup>().popupId=0;
					target3a.GetComponent<UI_Popup>().lines=4;
					target3a.GetComponent<UI_Popup>().pauseGame=false;
					target3a.GetComponent<UI_Popup>().textKey="win2";
					target3a.GetComponent<UI_Popup>().text1Key="buy";
					target3a.GetComponent<UI_Popup>().text2Key="buy";
					target3a.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
					target3a.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
				}
			}
		}
		else if (globals.MN_WORLD1 == 0 || cinematic_play)
		{
			// Reached when MN_WORLD1 is 0 or cinematic_play is true, but only if worlds 2 to 4 are
			// all at 0. Combined with the earlier stop for music off, the menu AudioSource is
			// stopped whatever the music setting.
			if (globals.SV_MUSIC==1)
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
			}
			// The cinematic object is activated before its AudioSource is played, since a
			// component on an inactive object cannot play.
			cinematic.SetActive(true);

			if (globals.SV_MUSIC==1)
			{
				cinematic.gameObject.GetComponent<AudioSource>().Play();
			}

			// Only x is changed, to -2.92; y and z come from girl1's current position through the
			// copy.
			girl1pos=girl1.transform.position;
			girl1pos.x=(float)-2.92;
			girl1.transform.position=girl1pos;

			// Resets the mouth rotation before the cinematic animation starts.
			Girl1Smile();
			// The Animator is cached in animator_girl1 only on this path; "state" 1 is used only
			// here in this class.
			animator_girl1=girl1.gameObject.GetComponent<Animator>();
			animator_girl1.SetInteger("state",1);
			// ShowUI is not called on this path, so the interface stays at the alpha 0 set earlier
			// and menu_ui stays false.
			cinematic_playing=true;
		}
		else if (globals.MN_WORLD1 == 1)
		{
				// World 1 at state 1: world_looking is still 1 from the reset above, so only the
				// analytics event and ShowUI are needed.
				if (globals.GL_ANALYTICS==1)
				{
					Analytics.CustomEvent("Menu", new Dictionary<string, object>
					{
						{ "Start_World1_Sad", 0 },
					});
				}
			ShowUI();
		}
		else if (globals.MN_WORLD1 == 2)
		{
				if (globals.GL_ANALYTICS==1)
				{
					Analytics.CustomEvent("Menu", new Dictionary<string, object>
					{
						{ "Start_World1_Happy", 0 },
					});
				}
			// World 1 at state 2 gets the trampolino swap and "happy" but no shop changes, and no
			// camera trigger is sent.
			trampolinoIn.gameObject.SetActive(false);
			trampolinoOut.gameObject.SetActive(true);

			girl1.gameObject.GetComponent<Animator>().SetBool("happy",true);

			ShowUI();
			// Win popup for world 1, shown only when this Awake promoted a world.
			if (mpika==1)
			{
				GameObject target2a = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target2a.GetComponent<UI_Popup>().popupId=0;
				target2a.GetComponent<UI_Popup>().lines=4;
				target2a.GetComponent<UI_Popup>().pauseGame=false;
				target2a.GetComponent<UI_Popup>().textKey="win1";
				target2a.GetComponent<UI_Popup>().text1Key="buy";
				target2a.GetComponent<UI_Popup>().text2Key="buy";
				target2a.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target2a.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
			}
		}
		else if (globals.MN_RETURNMENU==1)
		{
			// ChangeWorlds1 may leave world_looking at another value or leave it unchanged, so it
			// is set to 1 after the call; ShowUI then reads it together with pistes_looking true
			// to show world 1's level list.
			ChangeWorlds1();
			
			world_looking=1;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu1");
			
			// pistes_looking must be true before ShowUI, which reads it to show level buttons
			// instead of the main buttons.
			pistes_looking=true;
			ShowUI();

			// Clearing MN_RETURNMENU makes the next scene load take the normal start path unless
			// other code sets it again.
			globals.MN_RETURNMENU=0;
			// Win popup with key "win1" if this Awake promoted any world; the key follows the
			// world returned to.
			if (mpika==1)
			{
				GameObject target3 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target3.GetComponent<UI_Popup>().popupId=0;
				target3.GetComponent<UI_Popup>().lines=4;
				target3.GetComponent<UI_Popup>().pauseGame=false;
				target3.GetComponent<UI_Popup>().textKey="win1";
				target3.GetComponent<UI_Popup>().text1Key="buy";
				target3.GetComponent<UI_Popup>().text2Key="buy";
				target3.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target3.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU==2)
		{
			// Same sequence for world 2; if ChangeWorlds2 finds no matching world it changes
			// nothing, and the lines after it still set world_looking and show the UI.
			ChangeWorlds2();
			
			world_looking=2;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu2");
			
			pistes_looking=true;
			ShowUI();

			globals.MN_RETURNMENU=0;
			if (mpika==1)
			{
				GameObject target4 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target4.GetComponent<UI_Popup>().popupId=0;
				target4.GetComponent<UI_Popup>().lines=4;
				target4.GetComponent<UI_Popup>().pauseGame=false;
				target4.GetComponent<UI_Popup>().textKey="win2";
				target4.GetComponent<UI_Popup>().text1Key="buy";
				target4.GetComponent<UI_Popup>().text2Key="buy";
				target4.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target4.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU==3)
		{
			// Same sequence for world 3; ChangeWorlds3 acts only when MN_WORLD4 or MN_WORLD3 is
			// above 0.
			ChangeWorlds3();
			
			world_looking=3;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu3");
			
			pistes_looking=true;
			ShowUI();

			globals.MN_RETURNMENU=0;
			if (mpika==1)
			{
				GameObject target5 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target5.GetComponent<UI_Popup>().popupId=0;
				target5.GetComponent<UI_Popup>().lines=4;
				target5.GetComponent<UI_Popup>().pauseGame=false;
				target5.GetComponent<UI_Popup>().textKey="win3";
				target5.GetComponent<UI_Popup>().text1Key="buy";
				target5.GetComponent<UI_Popup>().text2Key="buy";
				target5.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target5.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU==4)
		{
			// Same sequence for world 4; ChangeWorlds4 acts only when MN_WORLD4 is above 0.
			ChangeWorlds4();
			
			world_looking=4;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu4");
			
			pistes_looking=true;
			ShowUI();

			globals.MN_RETURNMENU=0;
			if (mpika==1)
			{
				GameObject target6 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target6.GetComponent<UI_Popup>().popupId=0;
				target6.GetComponent<UI_Popup>().lines=4;
				target6.GetComponent<UI_Popup>().pauseGame=false;
				target6.GetComponent<UI_Popup>().textKey="win4";
				target6.GetComponent<UI_Popup>().text1Key="buy";
				target6.GetComponent<UI_Popup>().text2Key="buy";
				target6.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target6.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU == 10)
		{
			// Return values 10, 20, 30 and 40 build the same scene as 1 to 4; they differ only in
			// the popup shown.
			ChangeWorlds1();

			world_looking = 1;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu1");

			pistes_looking = true;
			ShowUI();
			
			globals.MN_RETURNMENU = 0;

			// The lose popup appears only while the world is below state 2; once a world is at 2,
			// returning with this code shows no popup.
			if (globals.MN_WORLD1<2)
			{
				GameObject target = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target.GetComponent<UI_Popup>().popupId=0;
				target.GetComponent<UI_Popup>().lines=4;
				target.GetComponent<UI_Popup>().pauseGame=false;
				// All four lose branches use the same key "lose1", whichever world was returned
				// to.
				target.GetComponent<UI_Popup>().textKey="lose1";
				target.GetComponent<UI_Popup>().text1Key="buy";
				target.GetComponent<UI_Popup>().text2Key="buy";
				target.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU==20)
		{
			ChangeWorlds2();

			world_looking = 2;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu2");

			pistes_looking = true;
			ShowUI();

			globals.MN_RETURNMENU = 0;

			// The test reads MN_WORLD2 after promotion has run, so a world promoted to 2 in this
			// Awake shows no lose popup.
			if (globals.MN_WORLD2<2)
			{
				GameObject target2 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target2.GetComponent<UI_Popup>().popupId=0;
				target2.GetComponent<UI_Popup>().lines=4;
				target2.GetComponent<UI_Popup>().pauseGame=false;
				target2.GetComponent<UI_Popup>().textKey="lose1";
				target2.GetComponent<UI_Popup>().text1Key="buy";
				target2.GetComponent<UI_Popup>().text2Key="buy";
				target2.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target2.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU==30)
		{
			ChangeWorlds3();
			
			world_looking=3;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu3");
			
			pistes_looking=true;
			ShowUI();

			globals.MN_RETURNMENU=0;

			if (globals.MN_WORLD3<2)
			{
				GameObject target3 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target3.GetComponent<UI_Popup>().popupId=0;
				target3.GetComponent<UI_Popup>().lines=4;
				target3.GetComponent<UI_Popup>().pauseGame=false;
				target3.GetComponent<UI_Popup>().textKey="lose1";
				target3.GetComponent<UI_Popup>().text1Key="buy";
				target3.GetComponent<UI_Popup>().text2Key="buy";
				target3.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target3.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}
		else if (globals.MN_RETURNMENU==40)
		{
			ChangeWorlds4();

			world_looking = 4;
			render_camera.gameObject.GetComponent<Animator>().SetTrigger("gotomenu4");

			pistes_looking = true;
			ShowUI();

			globals.MN_RETURNMENU = 0;

			if (globals.MN_WORLD4<2)
			{
				GameObject target4 = NGUITools.AddChild(GameObject.Find("UI Root"), target_popup);
				target4.GetComponent<UI_Popup>().popupId=0;
				target4.GetComponent<UI_Popup>().lines=4;
				target4.GetComponent<UI_Popup>().pauseGame=false;
				target4.GetComponent<UI_Popup>().textKey="lose1";
				target4.GetComponent<UI_Popup>().text1Key="buy";
				target4.GetComponent<UI_Popup>().text2Key="buy";
				target4.GetComponent<UI_Popup>().popupButtons=UI_Popup.enumPopupButtons.Yes;
				target4.GetComponent<UI_Popup>().popupType=UI_Popup.enumPopupType.info;
			}
		}


		// Checked after every branch, including the cinematic path and unmatched MN_RETURNMENU
		// values.
		if (globals.glob_transition == 1)
		{
			transition.SetActive(true);
			// Clearing the flag keeps the transition from replaying on the next load unless it is
			// set again.
			globals.glob_transition = 0;
		}
	}

	/// <summary>
	/// Initialises or activates the Facebook SDK in the editor and on Android; every other platform
	/// does nothing here.
	/// </summary>
	void Start ()
	{
		if (Application.platform==RuntimePlatform.WindowsEditor || Application.platform==RuntimePlatform.OSXEditor)
		{
			// After a first successful init, OnInitComplete has set GL_FACEBOOK to 1, so later
			// loads only call FB.ActivateApp.
			if (globals.GL_FACEBOOK==1)
			{
				FB.ActivateApp();
			}
			else
			{
				// The second argument, the hide-unity callback, is passed as null, so no handler
				// runs when the SDK asks to hide the game.
				FB.Init(OnInitComplete,null);
			}
		}
		else if (Application.platform==RuntimePlatform.WindowsPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.WSAPlayerX86 || Application.platform==RuntimePlatform.WSAPlayerX64 || Application.platform==RuntimePlatform.WSAPlayerARM)
		{
		}
		else if (Application.platform==RuntimePlatform.OSXPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.LinuxPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.WP8Player)
		{
		}
		else if (Application.platform==RuntimePlatform.IPhonePlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.Android)
		{
			// Same init-or-activate choice as the editor branch above.
			if (globals.GL_FACEBOOK == 1)
			{
				FB.ActivateApp();
			}
			else
			{
				FB.Init(OnInitComplete, null);
			}
		}
		else if (Application.platform==RuntimePlatform.BlackBerryPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.WindowsWebPlayer)
		{
		}
		else if (Application.platform==RuntimePlatform.OSXWebPlayer)
		{
		}
	}

	/// <summary>
	/// Empty, so this component does no work per frame; all changes happen in Awake, Start and the
	/// public ShowUI and HideUI.
	/// </summary>
	void Update ()
	{
	}

	/// <summary>
	/// Sets button visibility from pistes_looking, world_looking and the state of the world in
	/// view, then restarts the fade-in of uiroot. Each toggle is guarded by activeSelf, so
	/// SetActive is called only when the object's own active flag differs from the wanted value.
	/// </summary>
	public void ShowUI()
	{
		// Level list mode: main buttons and arrows are hidden and the current world's level group
		// and star counter are shown.
		if (pistes_looking)
		{
			if (btnWardrope.activeSelf) {btnWardrope.SetActive(false);}
			if (btnShop.activeSelf) {btnShop.SetActive(false);}
			if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
			if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
			if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}

			// Only the current world's group and counter are switched on; the other worlds' groups
			// and counters keep whatever state they had. A world_looking outside 1 to 4 shows no
			// level group at all.
			if (world_looking==1)
			{
				if (!level1Buttons.activeSelf) {level1Buttons.SetActive(true);}
				if (!btnStars.activeSelf) {btnStars.SetActive(true);}
				if (!btnStars2.activeSelf) {btnStars2.SetActive(true);}
			}
			else if (world_looking==2)
			{
				if (!level2Buttons.activeSelf) {level2Buttons.SetActive(true);}
				if (!btnStars.activeSelf) {btnStars.SetActive(true);}
				if (!btnStars2B.activeSelf) {btnStars2B.SetActive(true);}
			}
			else if (world_looking==3)
			{
				if (!level3Buttons.activeSelf) {level3Buttons.SetActive(true);}
				if (!btnStars.activeSelf) {btnStars.SetActive(true);}
				if (!btnStars2C.activeSelf) {btnStars2C.SetActive(true);}
			}
			else if (world_looking==4)
			{
				if (!level4Buttons.activeSelf) {level4Buttons.SetActive(true);}
				if (!btnStars.activeSelf) {btnStars.SetActive(true);}
				if (!btnStars2D.activeSelf) {btnStars2D.SetActive(true);}
			}

			if (btnRight.activeSelf) {btnRight.gameObject.SetActive(false);}
			if (btnLeft.activeSelf) {btnLeft.gameObject.SetActive(false);}
			if (btnUp.activeSelf) {btnUp.gameObject.SetActive(false);}
		}
		else
		{
			// World overview mode first hides every level group, counter and arrow, then shows
			// only what the world's state allows.
			if (level1Buttons.activeSelf) {level1Buttons.SetActive(false);}
			if (level2Buttons.activeSelf) {level2Buttons.SetActive(false);}
			if (level3Buttons.activeSelf) {level3Buttons.SetActive(false);}
			if (level4Buttons.activeSelf) {level4Buttons.SetActive(false);}
			if (btnStars.activeSelf) {btnStars.SetActive(false);}
			if (btnStars2.activeSelf) {btnStars2.SetActive(false);}
			if (btnStars2B.activeSelf) {btnStars2B.SetActive(false);}
			if (btnStars2C.activeSelf) {btnStars2C.SetActive(false);}
			if (btnStars2D.activeSelf) {btnStars2D.SetActive(false);}
			if (btnRight.activeSelf) {btnRight.gameObject.SetActive(false);}
			if (btnLeft.activeSelf) {btnLeft.gameObject.SetActive(false);}
			if (btnUp.activeSelf) {btnUp.gameObject.SetActive(false);}

			// States 0, 1 and 2 each have a button set; any other state leaves only the hides done
			// above.
			if (world_looking==1 || world_looking==2 || world_looking==3 || world_looking==4)
			{
				if (world_looking==1)
				{
					// State 0: shop and unlock buttons only, with no arrows, so the player cannot
					// move from this world here.
					if (globals.MN_WORLD1==0)
					{
						if (btnWardrope.activeSelf) {btnWardrope.SetActive(false);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (!btnUnlock.activeSelf) {btnUnlock.SetActive(true);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
					}
					else if (globals.MN_WORLD1==1)
					{
						// State 1 adds wardrobe, video and the Up arrow; worlds 2 to 4 also get
						// Left, world 1 does not.
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (!btnVideo.activeSelf) {btnVideo.SetActive(true);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnUp.activeSelf) {btnUp.gameObject.SetActive(true);}
					}
					else if (globals.MN_WORLD1==2)
					{
						// State 2 replaces video with the Right arrow; worlds 2 to 4 also show
						// Left, so world 4 at state 2 shows both arrows.
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnRight.activeSelf) {btnRight.gameObject.SetActive(true);}
					}
				}
				else if (world_looking==2)
				{
					if (globals.MN_WORLD2==0)
					{
						if (btnWardrope.activeSelf) {btnWardrope.SetActive(false);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (!btnUnlock.activeSelf) {btnUnlock.SetActive(true);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
					}
					else if (globals.MN_WORLD2==1)
					{
						// World 2 at state 1 shows Left and Up but not Right.
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (!btnVideo.activeSelf) {btnVideo.SetActive(true);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
						if (!btnUp.activeSelf) {btnUp.gameObject.SetActive(true);}
					}
					else if (globals.MN_WORLD2==2)
					{
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnRight.activeSelf) {btnRight.gameObject.SetActive(true);}
						if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
					}
				}
				else if (world_looking==3)
				{
					if (globals.MN_WORLD3==0)
					{
						if (btnWardrope.activeSelf) {btnWardrope.SetActive(false);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (!btnUnlock.activeSelf) {btnUnlock.SetActive(true);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
					}
					else if (globals.MN_WORLD3==1)
					{
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (!btnVideo.activeSelf) {btnVideo.SetActive(true);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
						if (!btnUp.activeSelf) {btnUp.gameObject.SetActive(true);}
					}
					else if (globals.MN_WORLD3==2)
					{
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnRight.activeSelf) {btnRight.gameObject.SetActive(true);}
						if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
					}
				}
				else if (world_looking==4)
				{
					if (globals.MN_WORLD4==0)
					{
						if (btnWardrope.activeSelf) {btnWardrope.SetActive(false);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (!btnUnlock.activeSelf) {btnUnlock.SetActive(true);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
					}
					else if (globals.MN_WORLD4==1)
					{
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (!btnVideo.activeSelf) {btnVideo.SetActive(true);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
						if (!btnUp.activeSelf) {btnUp.gameObject.SetActive(true);}
					}
					else if (globals.MN_WORLD4==2)
					{
						if (!btnWardrope.activeSelf) {btnWardrope.SetActive(true);}
						if (!btnShop.activeSelf) {btnShop.SetActive(true);}
						if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
						if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
						if (btnConstruction.activeSelf) {btnConstruction.SetActive(false);}
						if (!btnRight.activeSelf) {btnRight.gameObject.SetActive(true);}
						if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
					}
				}
			}
			else
			{
				// Reached only when world_looking is outside 1 to 4: the construction button and
				// the Left arrow are shown and the other main buttons are hidden.
				if (btnWardrope.activeSelf) {btnWardrope.SetActive(false);}
				if (btnShop.activeSelf) {btnShop.SetActive(false);}
				if (btnVideo.activeSelf) {btnVideo.SetActive(false);}
				if (btnUnlock.activeSelf) {btnUnlock.SetActive(false);}
				if (!btnConstruction.activeSelf) {btnConstruction.SetActive(true);}
				if (!btnLeft.activeSelf) {btnLeft.gameObject.SetActive(true);}
			}
		}
		// UITweener.Begin starts a 0.2 second TweenAlpha on uiroot; from is set to 0 so the fade
		// restarts from transparent even when the interface is already visible.
		TweenAlpha ui1 = UITweener.Begin<TweenAlpha>(uiroot, 0.2f);
		ui1.from = 0f;
		ui1.to = 1f;

		// Set when the tween starts, not when it ends.
		menu_ui=true;
	}

	/// <summary>
	/// Fades uiroot from 1 to 0 over 0.3 seconds; no buttons are deactivated, so they stay active
	/// at zero alpha.
	/// </summary>
	public void HideUI()
	{
		// from is 1, so an interface that is only partly faded in jumps to fully opaque before
		// fading out.
		TweenAlpha ui1 = UITweener.Begin<TweenAlpha>(uiroot, 0.3f);
		ui1.from = 1f;
		ui1.to = 0f;

		menu_ui=false;
	}

	/// <summary>
	/// Walks girl1 down the fixed path Mesi, Plati, Sverko, Kefali, girl1_head_full to
	/// girl1_head_mouth by exact child names. A missing level ends the search quietly, and every
	/// child matching a name at any level is followed.
	/// </summary>
	private void Girl1Smile()
	{
		foreach(Transform item in girl1.transform)
		{
			if (item.gameObject.name=="Mesi")
			{
				foreach (Transform child1 in item.transform)
				{
					if (child1.gameObject.name=="Plati")
					{
						foreach (Transform child2 in child1.transform)
						{
							if (child2.gameObject.name=="Sverko")
							{
								foreach (Transform child3 in child2.transform)
								{
									if (child3.gameObject.name=="Kefali")
									{
										foreach (Transform child4 in child3.transform)
										{
											if (child4.gameObject.name=="girl1_head_full")
											{
												foreach (Transform child5 in child4.transform)
												{
													if (child5.gameObject.name=="girl1_head_mouth")
													{
														// rotation is a value-type copy, so it is edited and
														// written back. Setting q.z changes the raw
														// quaternion component, not the Euler z angle.
														Quaternion q = child5.GetComponent<Transform>().rotation;
														q.z=0;
														child5.GetComponent<Transform>().rotation=q;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Unity calls this when the application quits, so progress in globals is written on exit.
	/// </summary>
	void OnApplicationQuit()
	{	
		globals.save_globals();
	}
}
