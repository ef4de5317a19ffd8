/*
 * Grows a holder (a plate, a pizza base, a soup, a mat or a cup) while a matching ingredient
 * collider overlaps it, and shrinks it back when the collider leaves. The integer player
 * preference StateSelected picks one of fourteen rule sets. OnTriggerStay hands each overlap to
 * TriggerCheck, but only while the shared zoom flag is true. TriggerCheck compares the other
 * collider's name, this object's name and letters in the tags, and calls zoomInPlate on the first
 * rule that holds. zoomInPlate finds the stored slot position this object (or otherObj, in states
 * 6 and 9) sits at and adds that state's zoom offset to the slot's base scale. OnTriggerExit calls
 * zoomOutPlate, which writes the base scale back; because all four fields are static, one zoom-in
 * blocks every instance until a zoom-out resets them.
 */
using UnityEngine;

/// <summary>
/// Each instance judges overlaps on its own GameObject, but all instances share the static fields
/// below. The instances work together only through those flags, never through references to each
/// other.
/// </summary>
public class ItemMatching : MonoBehaviour
{
	/// <summary>
	/// Gate for new zoom-ins: true means no object is currently zoomed. SetZoomInStatus clears it
	/// and SetZoomOutStatus sets it again. Because the field is static, OnTriggerStay on every
	/// instance skips matching while it is false.
	/// </summary>
	public static bool zoom = true;
	/// <summary>
	/// Set to true on zoom-in and to false on zoom-out, so it always holds the opposite of zoom
	/// after either status call. No code in this class reads it.
	/// </summary>
	public static bool active = false;
	/// <summary>
	/// The GameObject whose script last claimed the zoom, or null after a zoom-out. On the otherObj
	/// paths of states 6 and 9 this is the detection object that holds the script, not the object
	/// whose scale changed.
	/// </summary>
	public static GameObject productDetected;
	/// <summary>
	/// Parent of the colliding detection object. The state 6 and state 9 branches set it when this
	/// script sits on a detection object rather than on the holder. While it is non-null,
	/// zoomInPlate and zoomOutPlate scale it instead of this object. The state 9 zoom-in clears it
	/// afterwards; state 6 leaves it set.
	/// </summary>
	public static GameObject otherObj;

	/// <summary>
	/// Unity calls this on each physics step while another collider stays inside this object's
	/// trigger, so a refused match is tried again every step. Once zoom turns false, later calls do
	/// nothing until a zoom-out.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		// Without this gate a second holder could also call zoomInPlate while another is already
		// enlarged. The scale line in zoomInPlate runs whether or not SetZoomInStatus took effect.
		if (zoom)
			TriggerCheck(other);
	}
	/// <summary>
	/// Picks a rule set by StateSelected, then walks an else-if chain in which only the first true
	/// branch runs. Each branch pairs a detection collider name with a holder name and refuses the
	/// match when this object's tag already contains certain letters. String.Contains is ordinal
	/// and case-sensitive, so only uppercase letters block. A missing StateSelected key reads as 0
	/// from PlayerPrefs.GetInt, and 0 or any value above 14 matches nothing.
	/// </summary>
	private void TriggerCheck(Collider other)
	{
		// State 1 uses three holder names, N0, H0 and B0, and mixes a tag test with name tests. An
		// N0 holder accepts any collider tagged Sauce, while an H0 holder needs a collider that is
		// actually named Sauce.
		if (PlayerPrefs.GetInt("StateSelected") == 1)
		{
			// Each tag letter blocks one ingredient: an N0 holder whose tag contains S refuses
			// sauce. For example, tag "BS" contains S, so there is no zoom; tag "B" does not, so
			// zoomInPlate runs. The fill branches test LastFill on the colliding object's parent.
			// Because && stops at the first false operand, the parent is read only after both
			// names match, and at that point the collider must have a parent transform.
			if (other.gameObject.CompareTag("Sauce") && gameObject.name == "N0" && !gameObject.tag.Contains("S"))
				zoomInPlate();
			else if (other.gameObject.name == "Sauce" && gameObject.name == "H0" && !gameObject.tag.Contains("S"))
				zoomInPlate();
			else if (other.gameObject.name == "FillDetection" && gameObject.name == "B0" && !gameObject.tag.Contains("M")
				&& !other.transform.parent.gameObject.tag.Contains("LastFill"))
				zoomInPlate();
			else if (other.gameObject.name == "HotDogFillDetection" && gameObject.name == "H0" && !gameObject.tag.Contains("D")
				&& !other.transform.parent.gameObject.tag.Contains("LastFill"))
				zoomInPlate();
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "B0" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "B0" && !gameObject.tag.Contains("T"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 2)
		{
			// State 2 matches only holders named Plate. Fish, prawn and crab share one guard: the
			// tag may contain neither F nor C, and may not be exactly P, PL, PK, PU, PLK, PLU, PKU
			// or PLKU. CompareTag needs an exact match, so order matters: "PL" blocks, while "LP"
			// and "PLX" both pass that list. The collider's parent tag must also lack Last. Lemon,
			// parsley and sauce each test one letter: L, K and U.
			if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C")
				&& !gameObject.CompareTag("P") && !gameObject.CompareTag("PL") && !gameObject.CompareTag("PK") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PLK")
				&& !gameObject.CompareTag("PLU") && !gameObject.CompareTag("PKU") && !gameObject.CompareTag("PLKU") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "PrawnDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C")
				&& !gameObject.CompareTag("P") && !gameObject.CompareTag("PL") && !gameObject.CompareTag("PK") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PLK")
				&& !gameObject.CompareTag("PLU") && !gameObject.CompareTag("PKU") && !gameObject.CompareTag("PLKU") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "CrabDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C")
				&& !gameObject.CompareTag("P") && !gameObject.CompareTag("PL") && !gameObject.CompareTag("PK") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PLK")
				&& !gameObject.CompareTag("PLU") && !gameObject.CompareTag("PKU") && !gameObject.CompareTag("PLKU") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K"))
				zoomInPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("U"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 3)
		{
			// In state 3, chicken, springroll and momos all share the test on C, S and M. A Plate
			// tag holding any one of those three letters refuses all three items, and a parent tag
			// with Last refuses them too. Onion, leaf and sauce are each blocked only by O, L and
			// A respectively.
			if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("S")
				&& !gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "SpringrollDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("S")
				&& !gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "MomosDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("S")
				&& !gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "OnionDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("O"))
				zoomInPlate();
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("A"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 4)
		{
			// State 4 uses F, C and V for fish, veggies and chicken. The veggies branch uses
			// CompareTag("V"), an exact match, where fish and chicken use Contains("V"). So a tag
			// such as "VL" refuses fish and chicken but still accepts veggies. Lemon, parsley and
			// sauce test L, K and S.
			if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C")
				&& !gameObject.tag.Contains("V") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "VeggiesDetection" && gameObject.name == "Plate" && !gameObject.CompareTag("V") && !gameObject.tag.Contains("F")
				&& !gameObject.tag.Contains("C") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("F")
				&& !gameObject.tag.Contains("V") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K"))
				zoomInPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 5)
		{
			// The state 5 holder is named Base. Each topping lists the letters that block it, and
			// R is in every list, so a base whose tag contains R accepts no topping in this state.
			// Example: tag "MO" refuses strawberry, mushroom, pepperoni, chocolate and white (each
			// lists M), and refuses olives (O). Yellow lists neither M nor O, so it is the only
			// topping that "MO" still accepts.
			if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("S")
				&& !gameObject.tag.Contains("Y") && !gameObject.tag.Contains("W") && !gameObject.tag.Contains("M") && !gameObject.tag.Contains("P")
				&& !gameObject.tag.Contains("R"))
				zoomInPlate();
			else if (other.gameObject.name == "MushroomDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("M")
				&& !gameObject.tag.Contains("H") && !gameObject.tag.Contains("W") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("P")
				&& !gameObject.tag.Contains("R"))
				zoomInPlate();
			else if (other.gameObject.name == "PepperoniDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("P")
				&& !gameObject.tag.Contains("Y") && !gameObject.tag.Contains("H") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("M")
				&& !gameObject.tag.Contains("R"))
				zoomInPlate();
			else if (other.gameObject.name == "OlivesDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("O")
				&& !gameObject.tag.Contains("W") && !gameObject.tag.Contains("R"))
				zoomInPlate();
			else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("H")
				&& !gameObject.tag.Contains("Y") && !gameObject.tag.Contains("W") && !gameObject.tag.Contains("M") && !gameObject.tag.Contains("P")
				&& !gameObject.tag.Contains("R"))
				zoomInPlate();
			else if (other.gameObject.name == "YellowDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("Y")
				&& !gameObject.tag.Contains("H") && !gameObject.tag.Contains("W") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("P")
				&& !gameObject.tag.Contains("R"))
				zoomInPlate();
			else if (other.gameObject.name == "WhiteDetection" && gameObject.name == "Base" && !gameObject.tag.Contains("W")
				&& !gameObject.tag.Contains("Y") && !gameObject.tag.Contains("H") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("M")
				&& !gameObject.tag.Contains("R"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 6)
		{
			// The first three state 6 branches run when this script sits on an object named
			// MasalaDetection, EggDetection or OnionDetection and a DosaDetection collider
			// arrives. The letters are checked on the dosa collider's parent, not on this object.
			// Any of M, O or E there blocks all three branches, as does Last.
			if (other.gameObject.name == "DosaDetection" && gameObject.name == "MasalaDetection" && !other.transform.parent.gameObject.tag.Contains("M")
				&& !other.transform.parent.gameObject.tag.Contains("O") && !other.transform.parent.gameObject.tag.Contains("E") &&
				!other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// The parent is stored before zoomInPlate is called, so that the state 6 path of
				// zoomInPlate scales this parent rather than this object, while productDetected
				// still becomes this object.
				otherObj = other.transform.parent.gameObject;
				// zoomInPlate enlarges otherObj only if it sits at one of the three
				// batterPlatePosition slots. Otherwise nothing grows, but the status is still set
				// at the end of the state 6 block.
				zoomInPlate();
			}
			else if (other.gameObject.name == "DosaDetection" && gameObject.name == "EggDetection" && !other.transform.parent.gameObject.tag.Contains("E")
				 && !other.transform.parent.gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("O")
				 && !other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// Same parent capture as the masala branch. The three detection branches differ
				// only in the name this object carries; their letter tests name the same set, M, O
				// and E.
				otherObj = other.transform.parent.gameObject;
				zoomInPlate();
			}
			else if (other.gameObject.name == "DosaDetection" && gameObject.name == "OnionDetection" && !other.transform.parent.gameObject.tag.Contains("O")
				 && !other.transform.parent.gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("E") &&
				 !other.transform.parent.gameObject.tag.Contains("Last"))
			{
				otherObj = other.transform.parent.gameObject;
				zoomInPlate();
			}
			else if (other.gameObject.name == "PooriDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S") && !gameObject.CompareTag("P")
				&& !gameObject.CompareTag("PHU") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PH") &&
				!other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// Reached when a PooriDetection collider meets a Plate whose tag has no S and is
				// not exactly P, PHU, PU or PH, and whose collider parent lacks Last. For example,
				// tag "PU" is refused, while "UP" is accepted because CompareTag compares whole
				// strings.
				zoomInPlate();
			}
			else if (BoolCheck(gameObject))
			{
				// BoolCheck is false only for objects named M, E or O, so they skip this whole
				// group. Inside it, dosa on a Plate is refused when the tag is exactly M, U or HU,
				// or contains D anywhere.
				if (other.gameObject.name == "DosaDetection" && gameObject.name == "Plate" && !gameObject.CompareTag("M") && !gameObject.CompareTag("U")
			   && !gameObject.CompareTag("HU") && !gameObject.tag.Contains("D") && !other.transform.parent.gameObject.tag.Contains("Last"))
				{
					zoomInPlate();
				}
				else if (other.gameObject.tag == "Detection" && other.transform.parent.gameObject.name == "H" && !gameObject.tag.Contains("H"))
				{
					// The next three branches identify the ingredient by the name of the colliding
					// object's parent (H, S or U), together with the Detection tag on the collider
					// itself. None of them tests the holder's name. H is blocked only by an H in
					// this object's tag.
					zoomInPlate();
				}
				else if (other.gameObject.tag == "Detection" && other.transform.parent.gameObject.name == "S" && !gameObject.tag.Contains("S") &&
						 !gameObject.tag.Contains("U") && !gameObject.CompareTag("P") && !gameObject.CompareTag("PH") && !gameObject.CompareTag("PHU")
						 && !gameObject.CompareTag("HU"))
				{
					// S needs a tag with no S or U that is also not exactly P, PH, PHU or HU. For
					// example, "PH" refuses S, while "H" lets it through.
					zoomInPlate();
				}
				else if (other.gameObject.tag == "Detection" && other.transform.parent.gameObject.name == "U" && !gameObject.tag.Contains("U") &&
					   !gameObject.tag.Contains("S") && !gameObject.tag.Contains("D"))
				{
					// U is blocked by U, S or D anywhere in the tag. So a tag such as "PD" refuses
					// U but would still accept H.
					zoomInPlate();
				}
			}
		}

		else if (PlayerPrefs.GetInt("StateSelected") == 7)
		{
			// In state 7, pancake needs a Plate tag with no T that is not exactly P, PB, PS, PU,
			// PBS, PSU, PBU or PBSU, plus a parent tag without Last. Tomato uses the same exact
			// list and also refuses T or U. Egg, blueberry and strawberry each test one letter (E,
			// B, S), and butter refuses U, E or T.
			if (other.gameObject.name == "PanCakeDetection" && gameObject.name == "Plate" && !gameObject.CompareTag("P") && !gameObject.CompareTag("PB")
				&& !gameObject.CompareTag("PS") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PBS") && !gameObject.CompareTag("PSU") &&
				!gameObject.CompareTag("PBU") && !gameObject.CompareTag("PBSU") && !other.transform.parent.gameObject.tag.Contains("Last") && !gameObject.tag.Contains("T"))
				zoomInPlate();
			else if (other.gameObject.name == "EggDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("E") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "BlueberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("B"))
				zoomInPlate();
			else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S"))
				zoomInPlate();
			else if (other.gameObject.name == "ButterDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("U") && !gameObject.tag.Contains("E")
				&& !gameObject.tag.Contains("T"))
				zoomInPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("T") && !gameObject.tag.Contains("U")
				&& !gameObject.CompareTag("P") && !gameObject.CompareTag("PB") && !gameObject.CompareTag("PS") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PBS") &&
				!gameObject.CompareTag("PSU") && !gameObject.CompareTag("PBU") && !gameObject.CompareTag("PBSU"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 8)
		{
			// State 8 covers three holder names: Plate, Soup(Clone) (the name Unity gives a copy
			// instantiated from an object named Soup) and WoodenMat. Sushi tests the substrings
			// RVS and RFS, so those letters block only in that order. Rice on the mat is refused
			// when the tag is exactly W, WX, WY, WZ, WXY or WZY. Fish, seaweed and veg test X, Y
			// and Z anywhere.
			if (other.gameObject.name == "SushiDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("RVS") && !gameObject.tag.Contains("RFS"))
				zoomInPlate();
			else if (other.gameObject.name == "GingerDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("G"))
				zoomInPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("U"))
				zoomInPlate();
			else if (other.gameObject.name == "NoodlesDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains("N"))
			{
				// Only the noodles branch closes the dustbin, and it does so before zooming,
				// through the static Dustbin.instance. If that reference is null this line throws
				// and zoomInPlate is not reached.
				Dustbin.instance.CloseDustbin();
				zoomInPlate();
			}
			else if (other.gameObject.name == "EggDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains("E"))
				zoomInPlate();
			else if (other.gameObject.name == "PorkDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains("P"))
				zoomInPlate();
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "RiceDetection" && gameObject.name == "WoodenMat" && !gameObject.CompareTag("W") && !gameObject.CompareTag("WX") &&
				!gameObject.CompareTag("WY") && !gameObject.CompareTag("WZ") && !gameObject.CompareTag("WXY") && !gameObject.CompareTag("WZY"))
				zoomInPlate();
			else if (other.gameObject.name == "FishDetection" && gameObject.name == "WoodenMat" && !gameObject.tag.Contains("X"))
				zoomInPlate();
			else if (other.gameObject.name == "SeaweedDetection" && gameObject.name == "WoodenMat" && !gameObject.tag.Contains("Y"))
				zoomInPlate();
			else if (other.gameObject.name == "VegDetection" && gameObject.name == "WoodenMat" && !gameObject.tag.Contains("Z"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 9)
		{
			// In state 9 a frozen item needs a Plate tag with neither C nor H. Strawberry is
			// blocked by T and kiwi by K; none of these plate branches looks at the collider's
			// parent.
			if (other.gameObject.name == "FreezedItemDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C")
				&& !gameObject.tag.Contains("H"))
				zoomInPlate();
			else if (other.gameObject.name == "FreezedItemDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C")
				&& !gameObject.tag.Contains("H"))
				zoomInPlate();
			else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("T"))
				zoomInPlate();
			else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K"))
				zoomInPlate();
			else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "SugarDetection" && !other.transform.parent.gameObject.tag.Contains("Q")
				&& !other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// As in state 6, this script sits on a detection object here (SugarDetection,
				// PowderDetection or ColorDetection), and the parent of the chocolate or candy
				// collider is the thing zoomed. Q, X and Z in that parent's tag block, as does
				// Last. The parent goes into otherObj so that zoomInPlate scales it.
				otherObj = other.transform.parent.gameObject;
				zoomInPlate();
			}
			else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "PowderDetection" && !other.transform.parent.gameObject.tag.Contains("X")
				&& !other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// Chocolate on the powder object is blocked by X rather than Q. So a parent whose
				// tag holds Q but no X is refused by the sugar object yet accepted here.
				otherObj = other.transform.parent.gameObject;
				zoomInPlate();
			}
			else if (other.gameObject.name == "CandyDetection" && gameObject.name == "SugarDetection" && !other.transform.parent.gameObject.tag.Contains("Q")
				&& !other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// Candy shares the sugar object's Q test with chocolate, so one Q in the parent
				// tag refuses both on that object.
				otherObj = other.transform.parent.gameObject;
				zoomInPlate();
			}
			else if (other.gameObject.name == "CandyDetection" && gameObject.name == "ColorDetection" && !other.transform.parent.gameObject.tag.Contains("Z")
				&& !other.transform.parent.gameObject.tag.Contains("Last"))
			{
				// Candy on the color object is blocked by Z in the parent tag, independently of
				// the sugar object's Q test.
				otherObj = other.transform.parent.gameObject;
				zoomInPlate();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 10)
		{
			// In state 10, lemon and green chilli test L and G. Bamboo rice, fish and chicken each
			// refuse a tag holding any of R, F or C. Fish and chicken also require a parent tag
			// without Last; bamboo rice does not read the parent.
			if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "GreenChilliDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("G"))
				zoomInPlate();
			else if (other.gameObject.name == "BambooRiceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("R") && !gameObject.tag.Contains("F") &&
				!gameObject.tag.Contains("C"))
				zoomInPlate();
			else if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C")
				&& !gameObject.tag.Contains("R") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("F")
				&& !gameObject.tag.Contains("R") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 11)
		{
			// The state 11 items strawberry, mango, kiwi and cheese test their own letter plus T,
			// U, L and A. Tomato, leaf, capsicum and cucumber test their own letter plus M, S, K
			// and C, and also match any object tagged exactly VegHolder with no other test. So tag
			// "M" refuses mango and all four vegetables but accepts strawberry, kiwi and cheese.
			// VegDetection has no holder-name test: it refuses a parent tagged VegHolder and any
			// tag containing the parent's tag, so parent "T" fails on "TL".
			if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("T")
				&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
				zoomInPlate();
			else if (other.gameObject.name == "MangoDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("M") && !gameObject.tag.Contains("T")
				&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
				zoomInPlate();
			else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("T")
				&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
				zoomInPlate();
			else if (other.gameObject.name == "CheeseDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("T")
				&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
				zoomInPlate();
			else if (other.gameObject.name == "TomatoDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("T") &&
				!gameObject.tag.Contains("M") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("C"))
				|| gameObject.CompareTag("VegHolder")))
				zoomInPlate();
			else if (other.gameObject.name == "LeafDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("L") &&
				!gameObject.tag.Contains("M") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("C")) ||
				gameObject.CompareTag("VegHolder")))
				zoomInPlate();
			else if (other.gameObject.name == "CapsicumDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("A") &&
				!gameObject.tag.Contains("M") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("C")) ||
				gameObject.CompareTag("VegHolder")))
				zoomInPlate();
			else if (other.gameObject.name == "CucumberDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("U") &&
				!gameObject.tag.Contains("M") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("C")) ||
				gameObject.CompareTag("VegHolder")))
				zoomInPlate();
			else if (other.gameObject.name == "VegDetection" && !other.gameObject.transform.parent.CompareTag("VegHolder")
				&& !gameObject.tag.Contains(other.gameObject.transform.parent.tag) && !gameObject.tag.Contains("S") &&
				!gameObject.tag.Contains("M") && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("C"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 12)
		{
			// State 12 Plate tests: leaf is blocked by L, tomato by T, lemon by N, and meat by M
			// or by Last in the collider parent's tag.
			if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
				zoomInPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("T"))
				zoomInPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("N"))
				zoomInPlate();
			else if (other.gameObject.name == "MeatDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 13)
		{
			// In state 13, leaf is blocked by E, lemon by M and tomato by B. Lobster and octopus
			// both test L and O, so a tag holding either letter refuses both, and both need a
			// parent tag without Last.
			if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("E"))
				zoomInPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("M"))
				zoomInPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("B"))
				zoomInPlate();
			else if (other.gameObject.name == "LobsterDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("O") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
			else if (other.gameObject.name == "OctopusDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("O") && !gameObject.tag.Contains("L") && !other.transform.parent.gameObject.tag.Contains("Last"))
				zoomInPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 14)
		{
			// Because the tests are case-sensitive substrings, the tags GlassCups and PaperCups
			// refuse sprinkles, fruits and hot chocolate outright. Their capitals count as well:
			// PaperCups contains P and GlassCups contains G, so pink and green refuse them too.
			// Pink also refuses the exact tags G, GF, GS, GH, GFS, GFH, GSH and GFSH. So "GF"
			// refuses pink, while "FG" passes pink.
			if (other.gameObject.name == "SprinklesDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("GlassCups") && !gameObject.tag.Contains("PaperCups"))
				zoomInPlate();
			else if (other.gameObject.name == "FruitsDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("GlassCups") && !gameObject.tag.Contains("PaperCups"))
				zoomInPlate();
			else if (other.gameObject.name == "HotChocolateDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("H") && !gameObject.tag.Contains("GlassCups") && !gameObject.tag.Contains("PaperCups"))
				zoomInPlate();
			else if (other.gameObject.name == "PinkDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("P") && !gameObject.CompareTag("G") &&
						!gameObject.CompareTag("GF") && !gameObject.CompareTag("GS") && !gameObject.CompareTag("GH") && !gameObject.CompareTag("GFS") &&
						!gameObject.CompareTag("GFH") && !gameObject.CompareTag("GSH") && !gameObject.CompareTag("GFSH"))
				zoomInPlate();
			else if (other.gameObject.name == "GreenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("G") && !gameObject.CompareTag("P") &&
						!gameObject.CompareTag("PF") && !gameObject.CompareTag("PS") && !gameObject.CompareTag("PH") && !gameObject.CompareTag("PFS") &&
						!gameObject.CompareTag("PFH") && !gameObject.CompareTag("PSH") && !gameObject.CompareTag("PFSH"))
				zoomInPlate();
		}
	}

	/// <summary>
	/// Returns false only when go's name is exactly M, E or O, compared case-sensitively, and true
	/// for every other name. In state 6, TriggerCheck and OnTriggerExit use it to keep objects with
	/// those three names out of their nested dosa-plate, H, S and U tests.
	/// </summary>
	bool BoolCheck(GameObject go)
	{
		if (go.name == "M" || go.name == "E" || go.name == "O")
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Unlike OnTriggerStay, this runs whatever zoom holds and checks names only, not tag letters,
	/// so a refused entry still leads to a zoom-out on exit. zoomOutPlate acts only if this object
	/// (or otherObj) sits at a known slot. Because the flags are static, an exit from any holder at
	/// a known slot clears them, whichever holder was the one enlarged.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		// State 1 exit uses the same name pairs as entry. Tag letters and LastFill are not
		// consulted, so every such exit reaches zoomOutPlate.
		if (PlayerPrefs.GetInt("StateSelected") == 1)
		{
			// An N0 holder still matches by the collider's tag Sauce here, while H0 matches by the
			// collider's name, as on entry.
			if (other.gameObject.CompareTag("Sauce") && gameObject.name == "N0")
				zoomOutPlate();
			else if (other.gameObject.name == "Sauce" && gameObject.name == "H0")
				zoomOutPlate();
			else if (other.gameObject.name == "FillDetection" && gameObject.name == "B0")
				zoomOutPlate();
			else if (other.gameObject.name == "HotDogFillDetection" && gameObject.name == "H0")
				zoomOutPlate();
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "B0")
				zoomOutPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "B0")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 2)
		{
			// The state 2 exit covers fish, prawn, crab, parsley, lemon and sauce, all against the
			// Plate name.
			if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "PrawnDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "CrabDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 3)
		{
			// The state 3 exit names the same six items as entry and restores the Plate without
			// regard to the C, S, M letters.
			if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "SpringrollDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "MomosDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "OnionDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 4)
		{
			// The state 4 exit restores the Plate for fish, veggies, chicken, lemon, parsley and
			// sauce, with no letter tests.
			if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "VeggiesDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 5)
		{
			// The state 5 exit uses the Base name for all seven toppings; the R rule on entry has
			// no counterpart here.
			if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Base")
				zoomOutPlate();
			else if (other.gameObject.name == "MushroomDetection" && gameObject.name == "Base")
				zoomOutPlate();
			else if (other.gameObject.name == "PepperoniDetection" && gameObject.name == "Base")
				zoomOutPlate();
			else if (other.gameObject.name == "OlivesDetection" && gameObject.name == "Base")
				zoomOutPlate();
			else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "Base")
				zoomOutPlate();
			else if (other.gameObject.name == "YellowDetection" && gameObject.name == "Base")
				zoomOutPlate();
			else if (other.gameObject.name == "WhiteDetection" && gameObject.name == "Base")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 6)
		{
			// A DosaDetection leaving reaches zoomOutPlate on any holder name. A PooriDetection
			// leaving does so only when this object's tag has no P.
			if (other.gameObject.name == "DosaDetection")
				zoomOutPlate();
			else if (other.gameObject.name == "PooriDetection" && !gameObject.tag.Contains("P"))
				zoomOutPlate();
			else if (BoolCheck(gameObject))
			{
				// Inside the BoolCheck group, every collider tagged Detection reaches
				// zoomOutPlate. The first three tests differ only in a letter, and the last has no
				// letter at all, so one of them is true whatever this tag holds.
				if (other.gameObject.tag == "Detection" && !gameObject.tag.Contains("H"))
					zoomOutPlate();
				else if (other.gameObject.tag == "Detection" && !gameObject.tag.Contains("S"))
					zoomOutPlate();
				else if (other.gameObject.tag == "Detection" && !gameObject.tag.Contains("U"))
					zoomOutPlate();
				else if (other.gameObject.tag == "Detection")
					zoomOutPlate();
			}
		}

		else if (PlayerPrefs.GetInt("StateSelected") == 7)
		{
			// The state 7 exit names the six entry items on a Plate, with none of the exact-tag
			// lists used on entry.
			if (other.gameObject.name == "PanCakeDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "EggDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "BlueberryDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "ButterDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 8)
		{
			// The state 8 exit pairs each detection with the same holder name used on entry,
			// across Plate, Soup(Clone) and WoodenMat. The dustbin is not touched on exit.
			if (other.gameObject.name == "SushiDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "GingerDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "NoodlesDetection" && gameObject.name == "Soup(Clone)")
				zoomOutPlate();
			else if (other.gameObject.name == "EggDetection" && gameObject.name == "Soup(Clone)")
				zoomOutPlate();
			else if (other.gameObject.name == "PorkDetection" && gameObject.name == "Soup(Clone)")
				zoomOutPlate();
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Soup(Clone)")
				zoomOutPlate();
			else if (other.gameObject.name == "RiceDetection" && gameObject.name == "WoodenMat")
				zoomOutPlate();
			else if (other.gameObject.name == "FishDetection" && gameObject.name == "WoodenMat")
				zoomOutPlate();
			else if (other.gameObject.name == "SeaweedDetection" && gameObject.name == "WoodenMat")
				zoomOutPlate();
			else if (other.gameObject.name == "VegDetection" && gameObject.name == "WoodenMat")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 9)
		{
			// The chocolate and candy exit test has no holder-name condition. It fires on the
			// sugar, powder and color objects and on any other object that carries this script.
			if (other.gameObject.name == "FreezedItemDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "FreezedItemDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "ChocolateDetection" || other.gameObject.name == "CandyDetection")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 10)
		{
			// The state 10 exit restores the Plate for lemon, green chilli, fish, chicken and
			// bamboo rice.
			if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "GreenChilliDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "BambooRiceDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 11)
		{
			// The VegHolder tests are joined with || outside the name check. So any collider
			// leaving an object tagged VegHolder reaches zoomOutPlate through the tomato branch,
			// whatever its name. VegDetection leaving needs the Plate name, unlike on entry.
			if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "MangoDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "CheeseDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if ((other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate") || gameObject.CompareTag("VegHolder"))
				zoomOutPlate();
			else if ((other.gameObject.name == "LeafDetection" && gameObject.name == "Plate") || gameObject.CompareTag("VegHolder"))
				zoomOutPlate();
			else if ((other.gameObject.name == "CapsicumDetection" && gameObject.name == "Plate") || gameObject.CompareTag("VegHolder"))
				zoomOutPlate();
			else if ((other.gameObject.name == "CucumberDetection" && gameObject.name == "Plate") || gameObject.CompareTag("VegHolder"))
				zoomOutPlate();
			else if (other.gameObject.name == "VegDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 12)
		{
			// The state 12 exit restores the Plate for the four entry items, ignoring the L, T, N
			// and M letters.
			if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "MeatDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 13)
		{
			// The state 13 exit names the five entry items and restores the Plate without the
			// letter or Last tests.
			if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "LobsterDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "OctopusDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 14)
		{
			// The state 14 exit needs the Plate name for each of the five entry items. Cup tags do
			// not block it the way they block entry.
			if (other.gameObject.name == "SprinklesDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "FruitsDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "HotChocolateDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "PinkDetection" && gameObject.name == "Plate")
				zoomOutPlate();
			else if (other.gameObject.name == "GreenDetection" && gameObject.name == "Plate")
				zoomOutPlate();
		}
	}

	/// <summary>
	/// Finds the slot whose stored position equals this object's localPosition and sets the scale
	/// to that slot's base scale plus the state's zoom offset. Unity's Vector3 == allows only a
	/// tiny difference, so the object must sit on the slot. The status is set before the scale. If
	/// no slot matches, nothing changes, except in state 6, where the status is still set.
	/// </summary>
	public void zoomInPlate()
	{
		// Each state reads its slot arrays from its own static placement class. In state 1 the
		// chain tests three burger, three hot dog and three noodle plate slots, in that order.
		if (PlayerPrefs.GetInt("StateSelected") == 1)
		{
			// The chain takes the first equal position. If two arrays shared a position, the
			// earlier array's scale would be used.
			if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[0])
			{
				// SetZoomInStatus takes effect only while zoom is true; the scale assignment on
				// the next line runs either way.
				SetZoomInStatus();
				// The offset is added to the slot's stored base scale, not to the current scale.
				// So repeated calls while the trigger stays give the same size instead of growing
				// each step.
				gameObject.transform.localScale = ItemPlacing.burgerPlateScale[0] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.burgerPlateScale[1] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.burgerPlateScale[2] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[0] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[1] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[2] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[0] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[1] + ItemPlacing.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[2] + ItemPlacing.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 2)
		{
			// States 2, 3, 4 and 7 follow one pattern: six plate slots, each with its own
			// plateScale entry and a shared plateZoomScale for the state.
			if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[0] + ItemPlacingSeaFood.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[1] + ItemPlacingSeaFood.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[2] + ItemPlacingSeaFood.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[3] + ItemPlacingSeaFood.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[4] + ItemPlacingSeaFood.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[5] + ItemPlacingSeaFood.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 3)
		{
			// Chinese plates use six slots indexed 0 to 5, paired by index with plateScale.
			if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[0] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[1] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[2] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[3] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[4] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[5] + ItemPlacingChinese.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 4)
		{
			// Barbecue plates use six slots, with the same index pairing between position and
			// scale.
			if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[0] + ItemPlacingBarbecue.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[1] + ItemPlacingBarbecue.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[2] + ItemPlacingBarbecue.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[3] + ItemPlacingBarbecue.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[4] + ItemPlacingBarbecue.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[5] + ItemPlacingBarbecue.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 5)
		{
			// Pizza uses basePosition, baseScale and zoomScale instead of plate arrays, but the
			// same six-slot lookup.
			if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[0] + ItemPlacingPizza.zoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[1] + ItemPlacingPizza.zoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[2] + ItemPlacingPizza.zoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[3] + ItemPlacingPizza.zoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[4] + ItemPlacingPizza.zoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[5] + ItemPlacingPizza.zoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 6)
		{
			// In state 6 a non-null otherObj takes priority. The batter object's own localPosition
			// is checked against the three batterPlatePosition slots, and this object keeps its
			// size.
			if (otherObj != null)
			{
				if (otherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition[0])
				{
					SetZoomInStatus();
					// The status call marks this detection object as productDetected even though
					// otherObj is the one being scaled.
					otherObj.transform.localScale = ItemPlacingIndian.batterScale[0] + ItemPlacingIndian.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition[1])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingIndian.batterScale[1] + ItemPlacingIndian.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition[2])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingIndian.batterScale[2] + ItemPlacingIndian.plateZoomScale;
				}
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[0])
			{
				// With otherObj null, this object's position is tried against the six Indian plate
				// slots first and then against the popcorn machine slots.
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[0] + ItemPlacingIndian.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[1] + ItemPlacingIndian.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[2] + ItemPlacingIndian.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[3] + ItemPlacingIndian.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[4] + ItemPlacingIndian.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[5] + ItemPlacingIndian.plateZoomScale;
			}
			else if (PopCornMachine.instance != null)
			{
				// availablePosition and scale are read as static fields, but only after
				// PopCornMachine.instance has been checked for null.
				if (gameObject.transform.localPosition == PopCornMachine.availablePosition[0])
				{
					SetZoomInStatus();
					// Popcorn slots use the Indian plateZoomScale offset rather than one of their
					// own.
					gameObject.transform.localScale = PopCornMachine.scale[0] + ItemPlacingIndian.plateZoomScale;
				}
				else if (gameObject.transform.localPosition == PopCornMachine.availablePosition[1])
				{
					SetZoomInStatus();
					gameObject.transform.localScale = PopCornMachine.scale[1] + ItemPlacingIndian.plateZoomScale;
				}
				else if (gameObject.transform.localPosition == PopCornMachine.availablePosition[2])
				{
					SetZoomInStatus();
					gameObject.transform.localScale = PopCornMachine.scale[2] + ItemPlacingIndian.plateZoomScale;
				}
			}
			// This extra call sets the status even when no slot matched in state 6. When a branch
			// above already called it, zoom is false by now and the call has no effect.
			SetZoomInStatus();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 7)
		{
			if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[0] + ItemPlacingUSA.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[1] + ItemPlacingUSA.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[2] + ItemPlacingUSA.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[3] + ItemPlacingUSA.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[4] + ItemPlacingUSA.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[5] + ItemPlacingUSA.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 8)
		{
			// Sushi plates have four slots. The soup slots come from SushiInstantMachine, and
			// soups still use ItemPlacingSushi.plateZoomScale.
			if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[0] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[1] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[2] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[3] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition[0])
			{
				// Soups are found by position alone, so a Soup(Clone) that has not moved onto one
				// of the three soup slots stays at its size.
				SetZoomInStatus();
				gameObject.transform.localScale = SushiInstantMachine.soupScale[0] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = SushiInstantMachine.soupScale[1] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = SushiInstantMachine.soupScale[2] + ItemPlacingSushi.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.woodenAvailablePosition[0])
			{
				// The wooden mat has no scale array: zooming writes (1020, 1020, 1) and
				// zoomOutPlate writes (970, 970, 1). After one round trip the mat ends at 970 on x
				// and y, whatever it started at.
				SetZoomInStatus();
				gameObject.transform.localScale = new Vector3(1020, 1020, 1);
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 9)
		{
			// The state 9 otherObj path checks three butter slots and then three gelatin slots,
			// each paired with its own scale array.
			if (otherObj != null)
			{
				if (otherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition[0])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingChocolate.butterScale[0] + ItemPlacingChocolate.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition[1])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingChocolate.butterScale[1] + ItemPlacingChocolate.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition[2])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingChocolate.butterScale[2] + ItemPlacingChocolate.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition[0])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingChocolate.gelatinScale[0] + ItemPlacingChocolate.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition[1])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingChocolate.gelatinScale[1] + ItemPlacingChocolate.plateZoomScale;
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition[2])
				{
					SetZoomInStatus();
					otherObj.transform.localScale = ItemPlacingChocolate.gelatinScale[2] + ItemPlacingChocolate.plateZoomScale;
				}
				// This is cleared whether or not a slot matched. So the next state 9 zoomInPlate
				// tests this object's own position unless a trigger branch sets otherObj again
				// first.
				otherObj = null;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[0] + ItemPlacingChocolate.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[1] + ItemPlacingChocolate.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[2] + ItemPlacingChocolate.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[3] + ItemPlacingChocolate.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[4])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[4] + ItemPlacingChocolate.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[5])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[5] + ItemPlacingChocolate.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 10)
		{
			// Tribal plates have four slots, each indexed into plateScale the same way.
			if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[0] + ItemPlacingTribal.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[1] + ItemPlacingTribal.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[2] + ItemPlacingTribal.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[3] + ItemPlacingTribal.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 11)
		{
			// Salad plates have four slots in platePosition, plus one fixed position written as a
			// literal below.
			if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[0] + ItemPlacingSalad.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[1] + ItemPlacingSalad.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[2] + ItemPlacingSalad.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[3] + ItemPlacingSalad.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == new Vector3(3212, -1447, 0))
			{
				// An object at local position (3212, -1447, 0) has no slot array entry. It is
				// zoomed to (1050, 1050, 0) here, and zoomOutPlate sets (950, 950, 0).
				SetZoomInStatus();
				gameObject.transform.localScale = new Vector3(1050, 1050, 0);
			}

		}
		else if (PlayerPrefs.GetInt("StateSelected") == 12)
		{
			// Snow plates have four slots, with the same index pairing.
			if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[0] + ItemPlacingSnow.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[1] + ItemPlacingSnow.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[2] + ItemPlacingSnow.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[3] + ItemPlacingSnow.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 13)
		{
			// Beach plates have four slots, with the same index pairing.
			if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[0] + ItemPlacingBeach.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[1] + ItemPlacingBeach.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[2])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[2] + ItemPlacingBeach.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[3])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[3] + ItemPlacingBeach.plateZoomScale;
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 14)
		{
			// State 14 tests two glass-cup and then two paper-cup slots, each with its own scale
			// array but the shared plateZoomScale.
			if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[0] + ItemPlacingIceCream.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[1] + ItemPlacingIceCream.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[0])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[0] + ItemPlacingIceCream.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[1])
			{
				SetZoomInStatus();
				gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[1] + ItemPlacingIceCream.plateZoomScale;
			}
		}
	}

	/// <summary>
	/// Mirrors zoomInPlate: it finds the slot by position, writes that slot's stored base scale
	/// back, and then resets the shared status. The scale comes from the arrays, not from a saved
	/// copy, so a holder always returns to the array value. When no slot matches, the flags stay as
	/// they were, except in state 6.
	/// </summary>
	public void zoomOutPlate()
	{
		if (PlayerPrefs.GetInt("StateSelected") == 1)
		{
			if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[0])
			{
				// The scale is restored first and the status reset second; neither step reads what
				// the other writes, so the order does not change the outcome.
				gameObject.transform.localScale = ItemPlacing.burgerPlateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[1])
			{
				gameObject.transform.localScale = ItemPlacing.burgerPlateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[2])
			{
				gameObject.transform.localScale = ItemPlacing.burgerPlateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[0])
			{
				gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[1])
			{
				gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[2])
			{
				gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[0])
			{
				gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[1])
			{
				gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[2])
			{
				gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[2];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 2)
		{
			// Same six-slot reverse lookup as zoom-in, with no offset.
			if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[5];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 3)
		{
			if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[5];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 4)
		{
			if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[5];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 5)
		{
			// Pizza bases go back to their baseScale entry.
			if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingPizza.baseScale[5];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 6)
		{
			// When otherObj is set, the batter object is restored without a status call inside
			// this branch. The call at the end of the state 6 block resets the flags. otherObj
			// itself is not cleared on exit.
			if (otherObj != null)
			{
				if (otherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition[0])
				{
					otherObj.transform.localScale = ItemPlacingIndian.batterScale[0];
				}
				else if (otherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition[1])
				{
					otherObj.transform.localScale = ItemPlacingIndian.batterScale[1];
				}
				else if (otherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition[2])
				{
					otherObj.transform.localScale = ItemPlacingIndian.batterScale[2];
				}
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingIndian.plateScale[5];
				SetZoomOutStatus();
			}
			else if (PopCornMachine.instance != null)
			{
				// Popcorn slots are checked only when the machine instance exists, as on zoom-in.
				if (gameObject.transform.localPosition == PopCornMachine.availablePosition[0])
				{
					gameObject.transform.localScale = PopCornMachine.scale[0];
					SetZoomOutStatus();
				}
				else if (gameObject.transform.localPosition == PopCornMachine.availablePosition[1])
				{
					gameObject.transform.localScale = PopCornMachine.scale[1];
					SetZoomOutStatus();
				}
				else if (gameObject.transform.localPosition == PopCornMachine.availablePosition[2])
				{
					gameObject.transform.localScale = PopCornMachine.scale[2];
					SetZoomOutStatus();
				}
			}
			// This runs on every state 6 exit that reaches zoomOutPlate, whether or not a slot
			// matched, so any such exit frees the zoom lock.
			SetZoomOutStatus();
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 7)
		{
			if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingUSA.plateScale[5];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 8)
		{
			// Sushi plates and soups are restored from their arrays; the wooden mat below uses a
			// literal.
			if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingSushi.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition[0])
			{
				gameObject.transform.localScale = SushiInstantMachine.soupScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition[1])
			{
				gameObject.transform.localScale = SushiInstantMachine.soupScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition[2])
			{
				gameObject.transform.localScale = SushiInstantMachine.soupScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSushi.woodenAvailablePosition[0])
			{
				// This literal differs from the 1020 written on zoom-in, so the mat's rest size
				// after any zoom is 970.
				gameObject.transform.localScale = new Vector3(970, 970, 1);
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 9)
		{
			if (otherObj != null)
			{
				// Butter or gelatin objects are restored only if otherObj is non-null when the
				// exit arrives.
				if (otherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition[0])
				{
					otherObj.transform.localScale = ItemPlacingChocolate.butterScale[0];
					SetZoomOutStatus();
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition[1])
				{
					otherObj.transform.localScale = ItemPlacingChocolate.butterScale[1];
					SetZoomOutStatus();
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition[2])
				{
					otherObj.transform.localScale = ItemPlacingChocolate.butterScale[2];
					SetZoomOutStatus();
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition[0])
				{
					otherObj.transform.localScale = ItemPlacingChocolate.gelatinScale[0];
					SetZoomOutStatus();
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition[1])
				{
					otherObj.transform.localScale = ItemPlacingChocolate.gelatinScale[1];
					SetZoomOutStatus();
				}
				else if (otherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition[2])
				{
					otherObj.transform.localScale = ItemPlacingChocolate.gelatinScale[2];
					SetZoomOutStatus();
				}
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[4];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingChocolate.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingChocolate.plateScale[5];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 10)
		{
			if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingTribal.plateScale[3];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 11)
		{
			if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingSalad.plateScale[3];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == new Vector3(3212, -1447, 0))
			{
				// The fixed salad position returns to 950, against the 1050 written on zoom-in.
				gameObject.transform.localScale = new Vector3(950, 950, 0);
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 12)
		{
			if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingSnow.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingSnow.plateScale[3];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 13)
		{
			if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[2];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingBeach.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingBeach.plateScale[3];
				SetZoomOutStatus();
			}
		}
		else if (PlayerPrefs.GetInt("StateSelected") == 14)
		{
			// The cup slots are restored from their own glass or paper scale arrays.
			if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[0])
			{
				gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[1])
			{
				gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[1];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[0])
			{
				gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[0];
				SetZoomOutStatus();
			}
			else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[1])
			{
				gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[1];
				SetZoomOutStatus();
			}
		}
	}

	/// <summary>
	/// Clears the shared record without any condition, so repeated calls leave the same state.
	/// After it runs, the next OnTriggerStay on any instance can match again.
	/// </summary>
	private void SetZoomOutStatus()
	{
		productDetected = null;
		zoom = true;
		active = false;
	}

	/// <summary>
	/// Claims the shared zoom only if no object holds it. The first caller sets productDetected and
	/// turns zoom off; later callers change nothing until SetZoomOutStatus. It does not stop the
	/// caller from scaling.
	/// </summary>
	private void SetZoomInStatus()
	{
		// This test turns a second call during the same zoom into a no-op, which is why the
		// trailing state 6 call in zoomInPlate has no effect after a matched slot.
		if (zoom)
		{
			productDetected = gameObject;
			zoom = false;
			active = true;
		}
	}
}
