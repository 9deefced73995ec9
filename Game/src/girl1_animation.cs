/*
 * Dresses a character built from child sprites according to outfit flags kept in the static
 * globals class, and gives its Animator and sound player a few hooks to call. Awake runs
 * PutCorrectClothes, which picks one winner per group from the flags, lowers any rival flag that
 * was also 2 to 1, and hands the winner to CostumeWear, HeadAccessories, SkirtChange or
 * SkirtColor. Those helpers find direct children of the eight assigned GameObjects by exact name,
 * then switch them on or recolour their SpriteRenderers. They switch things on but almost never
 * off, so ResetCustomization has to run before a different outfit is applied to the same object.
 */
using UnityEngine;

public class girl1_animation : MonoBehaviour
{
    /// <summary>
    /// Roots set in the inspector. The direct children of head, skirt, the hands and the shoes are
    /// searched by name. The two sleeves are only recoloured, so each sleeve needs its own
    /// SpriteRenderer, or GetComponent returns null and the colour assignment throws. Any field
    /// left unassigned makes the first method that touches it throw.
    /// </summary>
    public GameObject head,left_sleeve,right_sleeve,left_hand,right_hand,skirt,left_shoe,right_shoe;
    /// <summary>
    /// Unity calls Awake once when the object loads, before any Start, so the saved outfit is on
    /// before the first frame is drawn.
    /// </summary>
    private void Awake()
    {
        PutCorrectClothes();
    }

    /// <summary>
    /// Applies the saved outfit in two exclusive stages. If any costume flag equals 2, only the
    /// costume is worn and the head and skirt flags are neither read nor changed. Otherwise one
    /// head accessory and one skirt choice are applied. Within a group the earlier test wins and
    /// rival flags that also equal 2 are set to 1, so after the call at most one flag stays at 2 in
    /// each group it handled.
    /// </summary>
    public void PutCorrectClothes()
    {
        // Worked case: NINJA 1, HERO 2, SANTA 2, ELF 1 enters this block, skips the ninja branch,
        // takes the hero branch, sets SANTA to 1 and calls CostumeWear(2).
        if(globals.SV_COSTUME_NINJA == 2 ||globals.SV_COSTUME_HERO ==2 || globals.SV_COSTUME_SANTA==2 || globals.SV_COSTUME_ELF==2)
        {
            // Priority order is ninja, hero, santa, elf; the first flag found at 2 picks the
            // number passed to CostumeWear.
            if(globals.SV_COSTUME_NINJA == 2) 
            {
                if(globals.SV_COSTUME_HERO ==2) 
                {
                  // The tests in this method only look for 2, so setting 1 takes the item out of
                  // play here without zeroing the flag.
                  globals.SV_COSTUME_HERO =1;   
                }
                if(globals.SV_COSTUME_SANTA ==2) 
                {
                  globals.SV_COSTUME_SANTA =1;   
                }
                if(globals.SV_COSTUME_ELF ==2) 
                {
                  globals.SV_COSTUME_ELF =1;   
                }
                // The else-if chain means exactly one CostumeWear call is made per
                // PutCorrectClothes call, never two costumes at once.
                CostumeWear(1);
            }
            else if(globals.SV_COSTUME_HERO ==2) 
            {
                if(globals.SV_COSTUME_NINJA == 2) 
                {
                  globals.SV_COSTUME_NINJA =1;   
                }
                if(globals.SV_COSTUME_SANTA ==2) 
                {
                  globals.SV_COSTUME_SANTA =1;   
                }
                if(globals.SV_COSTUME_ELF ==2) 
                {
                  globals.SV_COSTUME_ELF =1;   
                }
                // Costume 2 swaps the skirt sprite and switches on the hand sprites, which the
                // ninja costume does not.
                CostumeWear(2);
            }
            else if(globals.SV_COSTUME_SANTA ==2) 
            {
                if(globals.SV_COSTUME_NINJA == 2) 
                {
                  globals.SV_COSTUME_NINJA =1;  
                }
                if(globals.SV_COSTUME_HERO ==2) 
                {
                  globals.SV_COSTUME_HERO =1;   
                }
                if(globals.SV_COSTUME_ELF ==2) 
                {
                  globals.SV_COSTUME_ELF =1;   
                }
                // Santa is reached only when neither NINJA nor HERO equals 2.
                CostumeWear(3);
            }
            else if(globals.SV_COSTUME_ELF ==2) 
            {
                if(globals.SV_COSTUME_NINJA == 2) 
                {
                  globals.SV_COSTUME_NINJA =1;   
                }
                if(globals.SV_COSTUME_HERO ==2) 
                {
                  globals.SV_COSTUME_HERO =1;   
                }
                if(globals.SV_COSTUME_SANTA ==2) 
                {
                  globals.SV_COSTUME_SANTA =1;   
                }
                
                // Elf is last in priority, so it is worn only when the ninja, hero and santa flags
                // are all other than 2.
                CostumeWear(4);
            }
        }
        else{
            // Head accessories follow the order glasses, clown, mask, disco, crown. This chain and
            // the skirt chain below run one after the other rather than as alternatives, so one
            // head item and one skirt choice can both be applied.
            if(globals.SV_HEAD_GLASS == 2)
            {
                if(globals.SV_HEAD_CLOWN == 2) 
                {
                  globals.SV_HEAD_CLOWN =1;   
                }
                if(globals.SV_HEAD_MASK == 2) 
                {
                  globals.SV_HEAD_MASK =1;   
                }
                if(globals.SV_HEAD_DISCO == 2) 
                {
                  globals.SV_HEAD_DISCO =1;   
                }
                if(globals.SV_HEAD_CROWN == 2) 
                {
                  globals.SV_HEAD_CROWN =1;   
                }
                
                // Example: GLASS 2 and CROWN 2 gives CROWN 1 and HeadAccessories(1), so only the
                // glasses show.
                HeadAccessories(1);
            }
            else if(globals.SV_HEAD_CLOWN == 2) 
            {
                if(globals.SV_HEAD_GLASS == 2) 
                {
                  globals.SV_HEAD_GLASS =1;   
                }
                if(globals.SV_HEAD_MASK == 2) 
                {
                  globals.SV_HEAD_MASK =1;   
                }
                if(globals.SV_HEAD_DISCO == 2) 
                {
                  globals.SV_HEAD_DISCO =1;   
                }
                if(globals.SV_HEAD_CROWN == 2) 
                {
                  globals.SV_HEAD_CROWN =1;   
                }
                // Clown is the accessory that touches the most sprites; see HeadAccessories case
                // 2.
                HeadAccessories(2);
            }
             else if(globals.SV_HEAD_MASK == 2) 
            {
                if(globals.SV_HEAD_GLASS == 2) 
                {
                  globals.SV_HEAD_GLASS =1;   
                }
                 if(globals.SV_HEAD_CLOWN == 2) 
                {
                  globals.SV_HEAD_CLOWN =1;   
                }
                if(globals.SV_HEAD_DISCO == 2) 
                {
                  globals.SV_HEAD_DISCO =1;   
                }
                 if(globals.SV_HEAD_CROWN == 2) 
                {
                  globals.SV_HEAD_CROWN =1;   
                }
                // Mask only adds its own sprite and leaves the base head sprites as they are.
                HeadAccessories(3);
            }
             else if(globals.SV_HEAD_DISCO == 2) 
            {
                if(globals.SV_HEAD_GLASS == 2) 
                {
                  globals.SV_HEAD_GLASS =1;   
                }
                 if(globals.SV_HEAD_CLOWN == 2) 
                {
                  globals.SV_HEAD_CLOWN =1;   
                }
                if(globals.SV_HEAD_MASK == 2) 
                {
                  globals.SV_HEAD_MASK =1;   
                }
                 if(globals.SV_HEAD_CROWN == 2) 
                {
                  globals.SV_HEAD_CROWN =1;   
                }
                // Disco is the only head choice that also swaps girl1_head_empty for
                // girl1_head_empty2, the same swap the costumes make.
                HeadAccessories(4);
            }
             else if(globals.SV_HEAD_CROWN == 2) 
            {
                if(globals.SV_HEAD_GLASS == 2) 
                {
                  globals.SV_HEAD_GLASS =1;   
                }
                 if(globals.SV_HEAD_CLOWN == 2) 
                {
                  globals.SV_HEAD_CLOWN =1;   
                }
                if(globals.SV_HEAD_MASK == 2) 
                {
                  globals.SV_HEAD_MASK =1;   
                }
                 if(globals.SV_HEAD_DISCO == 2) 
                {
                  globals.SV_HEAD_DISCO =1;   
                }
                // With none of the five head flags at 2, no HeadAccessories call is made and the
                // head keeps whatever it already shows.
                HeadAccessories(5);
            }
            
             // Skirt stage: SKIRT2 and SKIRT3 are flags tested for 2, with SKIRT2 first, while
             // SKIRT1 is read as a colour preset number rather than a flag.
             if(globals.SV_CLOTHES_SKIRT2 == 2) 
            {
                if(globals.SV_CLOTHES_SKIRT3 == 2) 
                {
                  globals.SV_CLOTHES_SKIRT3 =1;   
                }
                // SkirtChange brings its own sleeve and shoe colours, so SkirtColor is not called
                // in this case.
                SkirtChange(1);
            }
            else if(globals.SV_CLOTHES_SKIRT3 == 2) 
            {
                if(globals.SV_CLOTHES_SKIRT2 == 2) 
                {
                  globals.SV_CLOTHES_SKIRT2 =1;   
                }
                SkirtChange(2);
            }
            else if(globals.SV_CLOTHES_SKIRT1 > 0)
            {
                // Example: SKIRT2 1, SKIRT3 1 and SKIRT1 3 gives SkirtColor(3), which tints the
                // skirt (142,183,63,255) and the sleeves and shoes (240,222,54,255).
                SkirtColor(globals.SV_CLOTHES_SKIRT1);
            }
          }
    }

    //COSTUMES
    public void CostumeWear(int which)
    {
        // Values 1 to 4 select ninja, hero, santa and elf; any other value changes nothing. Each
        // case hides girl1_head_empty and girl1_head_spiraki, shows girl1_head_empty2 and the
        // costume's head sprite, and swaps the default PapoutsiL/PapoutsiR shoes for the costume's
        // shoe. No earlier costume sprite is hidden, so two calls with different values leave both
        // costumes' sprites on.
        if(which == 1)
        {
          // The name tests are separate ifs, not else-ifs, but each child has one name, so at most
          // one test fires per child. A name that is absent under this root matches nothing and is
          // skipped silently.
          foreach (Transform head_sprites in head.transform)
           { 
              if (head_sprites.gameObject.name == "girl1_head_empty") 
              {
               head_sprites.gameObject.SetActive(false);
              }
              if (head_sprites.gameObject.name == "girl1_head_empty2") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_ninja") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_spiraki") 
              {
               head_sprites.gameObject.SetActive(false);
              }
           }

          // Ninja keeps the base girl1_skirt and recolours it instead of showing another skirt
          // sprite, so any colour SkirtColor put on it is overwritten.
          foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.SetActive(true);
               // The same (0,0,0,255) is used for the sleeves just below, so skirt and sleeves
               // match.
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,0,0,255);
              }
          }

              // Sleeves are recoloured, never swapped, in every costume.
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,0,0,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,0,0,255);

          // Each shoe root is scanned for its own default sprite, PapoutsiL on the left and
          // PapoutsiR on the right. The costume shoe has the same name, PapoutsiNinja, under both
          // roots.
          foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiNinja")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.SetActive(false);
              }
           }
           // Unlike the other three costumes, ninja switches on nothing under left_hand or
           // right_hand.
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiNinja")
              {
               shoe2_sprites.gameObject.SetActive(true);
              }
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.SetActive(false);
              }
           }
        }
        else if (which == 2)
        {
          // Hero repeats the ninja head swap, with girl1_head_hero as the sprite shown.
          foreach (Transform head_sprites in head.transform)
           { 
              if (head_sprites.gameObject.name == "girl1_head_empty") 
              {
               head_sprites.gameObject.SetActive(false);
              }
              if (head_sprites.gameObject.name == "girl1_head_empty2") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_hero") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_spiraki") 
              {
               head_sprites.gameObject.SetActive(false);
              }
           }

          // Hero, santa and elf hide girl1_skirt and show a costume skirt instead, so the
          // girl1_skirt colour from SkirtColor stays underneath and is seen again once the skirt
          // is shown.
          foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirtHero")
              {
               body_sprites.gameObject.SetActive(true);
              }
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.SetActive(false);
              }
          }

              // Hero sleeves take (185,6,13,255).
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(185,6,13,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(185,6,13,255);

              // Each hand root has a child named after the costume ("hero", "santa", "elf") that
              // is switched on here. ResetCustomization lists these names so it can switch them
              // off again.
              foreach (Transform shoe_sprites in left_hand.transform)
          {
              if (shoe_sprites.gameObject.name == "hero")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
           }
           foreach (Transform shoe_sprites in right_hand.transform)
          {
              if (shoe_sprites.gameObject.name == "hero")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
           }

          // The hero shoe sprite is switched on and the default shoe hidden, so colours later set
          // by SkirtColor on PapoutsiL/PapoutsiR are not seen while the costume is on.
          foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiHero")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.SetActive(false);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiHero")
              {
               shoe2_sprites.gameObject.SetActive(true);
              }
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.SetActive(false);
              }
           }
        }
        else if (which == 3)
        {
          // Santa follows the hero pattern: it swaps the head, skirt and shoe sprites and switches
          // on the "santa" hand sprites.
          foreach (Transform head_sprites in head.transform)
           { 
              if (head_sprites.gameObject.name == "girl1_head_empty") 
              {
               head_sprites.gameObject.SetActive(false);
              }
              if (head_sprites.gameObject.name == "girl1_head_empty2") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_santa") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_spiraki") 
              {
               head_sprites.gameObject.SetActive(false);
              }
           }

          foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirtSanta")
              {
               body_sprites.gameObject.SetActive(true);
              }
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.SetActive(false);
              }
          }

              // Santa sleeves take (223,0,32,255), a different value from the hero's.
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(223,0,32,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(223,0,32,255);

           foreach (Transform shoe_sprites in left_hand.transform)
          {
              if (shoe_sprites.gameObject.name == "santa")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
           }
           foreach (Transform shoe_sprites in right_hand.transform)
          {
              if (shoe_sprites.gameObject.name == "santa")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
           }

          foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiSanta")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.SetActive(false);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiSanta")
              {
               shoe2_sprites.gameObject.SetActive(true);
              }
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.SetActive(false);
              }
           }
        }
        else if (which == 4)
        {
          // Elf follows the same pattern, with the elf head, skirt, hand and shoe sprites.
          foreach (Transform head_sprites in head.transform)
           { 
              if (head_sprites.gameObject.name == "girl1_head_empty") 
              {
               head_sprites.gameObject.SetActive(false);
              }
              if (head_sprites.gameObject.name == "girl1_head_empty2") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_elf") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_spiraki") 
              {
               head_sprites.gameObject.SetActive(false);
              }
           }

          foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirtElf")
              {
               body_sprites.gameObject.SetActive(true);
              }
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.SetActive(false);
              }
          }

              // Elf sleeves take (53,109,47,255).
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(53,109,47,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(53,109,47,255);

               foreach (Transform shoe_sprites in left_hand.transform)
          {
              if (shoe_sprites.gameObject.name == "elf")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
           }
           foreach (Transform shoe_sprites in right_hand.transform)
          {
              if (shoe_sprites.gameObject.name == "elf")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
           }

          foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiElf")
              {
               shoe_sprites.gameObject.SetActive(true);
              }
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.SetActive(false);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiElf")
              {
               shoe2_sprites.gameObject.SetActive(true);
              }
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.SetActive(false);
              }
           }
        }


    }

    //CHANGES
    public void HeadAccessories(int which) 
    {
        // Values 1 to 5 select glasses, clown, mask, disco and crown; other values do nothing.
        // Like CostumeWear it switches sprites on but does not hide a previous accessory. The
        // exceptions are clown, which hides girl1_head_spiraki, and disco, which hides
        // girl1_head_empty.
        if(which == 1)
        {
            // Glasses only add their own sprite; the rest of the head is left as it was.
            foreach (Transform head_access in head.transform)
            {
              if(head_access.gameObject.name == "girl1_head_glasses") 
              {
                head_access.gameObject.SetActive(true);
              }
            }
        }
        else if(which == 2)
        { 
           // Clown is spread over three places: a girl1_head_clown child under girl1_head_mouth,
           // another under girl1_head_nose, and a direct girl1_head_clown child of the head. That
           // is why this case loops one level deeper than the others.
           foreach (Transform head_access in head.transform)
            {
              if (head_access.gameObject.name == "girl1_head_mouth") 
              {
                foreach (Transform head_access_clons in head_access.transform)
                {
                  if(head_access_clons.gameObject.name == "girl1_head_clown") 
                  {
                    head_access_clons.gameObject.SetActive(true);
                  }
                }
              }
              if (head_access.gameObject.name == "girl1_head_nose") 
              {
                foreach (Transform head_access_clons in head_access.transform)
                {
                  if(head_access_clons.gameObject.name == "girl1_head_clown") 
                  {
                    head_access_clons.gameObject.SetActive(true);
                  }
                }
              }
              // girl1_head_spiraki is hidden for the clown, as the costumes do. The glasses, mask,
              // disco and crown cases leave it showing.
              if (head_access.gameObject.name == "girl1_head_spiraki") 
              {
               head_access.gameObject.SetActive(false);
              }
              if (head_access.gameObject.name == "girl1_head_clown") 
              {
               head_access.gameObject.SetActive(true);
              }
           }
        }
        else if(which == 3)
        { 
           // Mask, like glasses and crown, switches on one direct child of the head and nothing
           // else.
           foreach (Transform head_access in head.transform)
            {
              if(head_access.gameObject.name == "girl1_head_mask") 
              {
                head_access.gameObject.SetActive(true);
              }
           }
        }
        else if(which == 4)
        { 
              // Disco swaps the empty head sprites as a costume does but, unlike the costumes,
              // leaves girl1_head_spiraki on.
              foreach (Transform head_sprites in head.transform)
           { 
              if (head_sprites.gameObject.name == "girl1_head_empty") 
              {
               head_sprites.gameObject.SetActive(false);
              }
              if (head_sprites.gameObject.name == "girl1_head_empty2") 
              {
               head_sprites.gameObject.SetActive(true);
              }
              if (head_sprites.gameObject.name == "girl1_head_disco") 
              {
               head_sprites.gameObject.SetActive(true);
              }
            }
        }
        else if(which == 5)
        { 
           // Crown is matched only as a direct child of head; a crown sprite nested deeper would
           // not be found.
           foreach (Transform head_access in head.transform)
            {
              if(head_access.gameObject.name == "girl1_head_crown") 
              {
                head_access.gameObject.SetActive(true);
              }
           }
        }
    }
    /// <summary>
    /// Swaps girl1_skirt for girl1_skirt2 (which 1) or girl1_skirt3 (which 2) and sets sleeve and
    /// default shoe colours to go with it; other values do nothing. Colour goes onto the
    /// PapoutsiL/PapoutsiR sprites, so a costume shoe that is already showing keeps its look.
    /// </summary>
    public void SkirtChange(int which) 
    { 
        if(which == 1)
        {
        // The previous skirt sprite is not hidden unless it is girl1_skirt, so calling case 1 and
        // then case 2 leaves both girl1_skirt2 and girl1_skirt3 on.
        foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.SetActive(false);
              }
              if (body_sprites.gameObject.name == "girl1_skirt2")
              {
               body_sprites.gameObject.SetActive(true);
              }
          }

              // For skirt2, the sleeves and both shoes share (192,101,168,255).
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(192,101,168,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(192,101,168,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(192,101,168,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(192,101,168,255);
              }
           }
        }
        else if(which == 2)
        {
        foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.SetActive(false);
              }
              if (body_sprites.gameObject.name == "girl1_skirt3")
              {
               body_sprites.gameObject.SetActive(true);
              }
          }

              // For skirt3, the sleeves take (236,31,38,255) but the shoes get (0,0,0,255). This
              // is the only skirt case here where shoes and sleeves differ.
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,0,0,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,0,0,255);
              }
           }
        }
        
    }
    /// <summary>
    /// Tints the base girl1_skirt sprite, both sleeves and the default shoes from seven presets, 0
    /// to 6; any other value changes nothing. Visibility is left alone, so while girl1_skirt2,
    /// girl1_skirt3 or a costume skirt is showing, only the sleeves and shoes visibly change. In
    /// every preset the shoes take the sleeve colour. Example: preset 2 gives the skirt
    /// (255,144,0,255) and the sleeves and shoes (0,111,255,255).
    /// </summary>
    public void SkirtColor(int preset)
    {
        //default color==0
        if(preset ==0) 
        {
          // Preset 0 is the one ResetCustomization falls back to; PutCorrectClothes never passes
          // 0, since it calls this only when SKIRT1 is above 0.
          foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(210,98,166,255);
              }
          }

              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(228,30,38,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(228,30,38,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(228,30,38,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(228,30,38,255);
              }
           }

        }
        else if(preset ==1) 
        {
         // Only the girl1_skirt child is tinted; girl1_skirt2, girl1_skirt3 and the costume skirts
         // keep their own colours.
         foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(255,211,50,255);
              }
          }

             left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              }
           }
        }
        else if(preset ==2) 
        {
          foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(255,144,0,255);
              }
          }

              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,111,255,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,111,255,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,111,255,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,111,255,255);
              }
           }
        }
        else if(preset ==3) 
        {
         foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              }
          }
            
             left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(240,222,54,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(240,222,54,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(240,222,54,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(240,222,54,255);
              }
           }
        }
        else if(preset ==4) 
        {
         // Presets 1 and 4 share the sleeve and shoe colour (142,183,63,255), which preset 3 uses
         // for the skirt instead.
         foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);
              }
          }
            
              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(142,183,63,255);
              }
           }
        }
        else if(preset ==5) 
        {
        foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(0,111,255,255);
              }
          }

              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(236,31,38,255);
              }
           }
        }
        else if(preset ==6) 
        {
        // Preset 6 is the highest handled and pairs skirt (240,240,240,255) with sleeves and shoes
        // (68,68,68,255).
        foreach (Transform body_sprites in skirt.transform)
          {
              if (body_sprites.gameObject.name == "girl1_skirt")
              {
               body_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(240,240,240,255);
              }
          }

              left_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(68,68,68,255);
              right_sleeve.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(68,68,68,255);

              foreach (Transform shoe_sprites in left_shoe.transform)
          {
              if (shoe_sprites.gameObject.name == "PapoutsiL")
              {
               shoe_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(68,68,68,255);
              }
           }
           foreach (Transform shoe2_sprites in right_shoe.transform)
          {
              if (shoe2_sprites.gameObject.name == "PapoutsiR")
              {
               shoe2_sprites.gameObject.GetComponent<SpriteRenderer>().color = globals.hexColor(68,68,68,255);
              }
           }
        }
        
    }

    /// <summary>
    /// Takes off all that PutCorrectClothes, CostumeWear, HeadAccessories, SkirtChange and
    /// SkirtColor switch on: the plain head, girl1_skirt and the default shoes come back, and the
    /// colours are those of SkirtColor(0).
    /// </summary>
    public void ResetCustomization()
    {
        // Every name that a dressing method switches on. A direct child of any of the six roots
        // with one of these names is hidden. The entry girl1_head_clown here catches only the
        // direct head child; the pieces one level down are handled by the inner loop.
        string[] worn = { "girl1_head_empty2", "girl1_head_ninja", "girl1_head_hero", "girl1_head_santa", "girl1_head_elf",
                          "girl1_head_glasses", "girl1_head_clown", "girl1_head_mask", "girl1_head_disco", "girl1_head_crown",
                          "girl1_skirtHero", "girl1_skirtSanta", "girl1_skirtElf", "girl1_skirt2", "girl1_skirt3",
                          "hero", "santa", "elf", "PapoutsiNinja", "PapoutsiHero", "PapoutsiSanta", "PapoutsiElf" };
        // Default sprites that costumes, clown and disco hide. They are shown after the worn test,
        // and the two lists share no name, so neither test undoes the other.
        string[] plain = { "girl1_head_empty", "girl1_head_spiraki", "girl1_skirt", "PapoutsiL", "PapoutsiR" };
        // The sleeves are left out because they are only ever recoloured, and SkirtColor(0) below
        // resets their colour. Every listed field must be assigned, or part.transform throws.
        GameObject[] parts = { head, skirt, left_hand, right_hand, left_shoe, right_shoe };
        foreach (GameObject part in parts)
        {
            foreach (Transform sprite in part.transform)
            {
                // Array.IndexOf returns -1 when the name is absent, so >= 0 is a plain membership
                // test against the 22 worn names.
                if (System.Array.IndexOf(worn, sprite.gameObject.name) >= 0)
                {
                    sprite.gameObject.SetActive(false);
                }
                if (System.Array.IndexOf(plain, sprite.gameObject.name) >= 0)
                {
                    sprite.gameObject.SetActive(true);
                }
                // the clown pieces under the mouth and the nose
                foreach (Transform piece in sprite)
                {
                    // This runs for every child of every root, not just the mouth and nose, so any
                    // grandchild named girl1_head_clown is hidden. Levels below that are not
                    // searched.
                    if (piece.gameObject.name == "girl1_head_clown")
                    {
                        piece.gameObject.SetActive(false);
                    }
                }
            }
        }
        // Runs last so the default colours replace the black ninja skirt and sleeves, the costume
        // sleeve colours and the black skirt3 shoes. The globals flags are not changed, so calling
        // PutCorrectClothes afterwards puts the saved outfit back on.
        SkirtColor(0);
    }

    public void GirlSad() 
    {
       // Needs an Animator on this same GameObject; otherwise GetComponent returns null and
       // SetBool throws. Nothing in this class sets "Sad" back to false.
       GetComponent<Animator>().SetBool("Sad",true);  
       // Writes the static gameplay.isBombed, which other code can read; this class never clears
       // it.
       gameplay.isBombed = 1;
    }
    public void playdropsound()
    {
        // Forwards to the shared sounds.Instance, which must exist when this is called or the call
        // throws.
        sounds.Instance.play_hit_floor();
    }
    public void playcoinsdropsound()
    {
        // Same as playdropsound, forwarding to the coin drop sound on sounds.Instance.
        sounds.Instance.play_coins_drop();
    }
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
