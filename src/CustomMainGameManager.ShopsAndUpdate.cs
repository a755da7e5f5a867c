/*
 * Registers every shop product in Monetizer's catalogue, opens a scrolling shop for the selected
 * car's paints or rims, and runs the per-frame game loop. That loop covers end-of-level rewards,
 * the boost bar, respawning a slow racer with a flashing body, forwarding touch input, and
 * granting bought gold and lives. Products are string arrays keyed by ID in
 * Monetizer.instance.s_Products, and the IDs that CreateShop and DoMainGameShopVirtualItemPurchase
 * pass on are the keys SetupAllStoreAndShopItems writes. The end-of-level screen is a chain of
 * flags in Update: gold count-up, then rank points, then a star reveal. Each stage clears its own
 * flag and sets the next, and all of them share one frame counter. Every timer counts frames
 * against the average frame rate since startup rather than elapsed seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using MoreMountains.HighroadEngine;
using MoreMountains.Tools;

public partial class CustomMainGameManager : MonoBehaviour
{

	/// <summary>
	/// Chooses a product list from the shop ID and the saved character index, turns it into a
	/// string array and passes it with a title to CreateScrollShop. Only ID 1 (paints) and ID 2
	/// (rims) build a list. The saved index is read with int.Parse, so the stored text has to be a
	/// plain integer, or a FormatException stops the call before any shop is shown; e.g. stored "2"
	/// selects the car_3 codes.
	/// </summary>
	public void CreateShop(int n_ShopID)
	{

		// Each car's paint list holds six codes in the same order (grey, white, red, blue, gold,
		// orange) and is handed on in that order.
		if (n_ShopID == 1) //Paints
		{

			// The selected character index is read from saved data. Each index 0 to 4 maps to its
			// own car_N product set, and any other value builds no shop.
			int n_SelectedCharacter = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p", false));
			if (n_SelectedCharacter == 0) //Lady Horse
			{
				// An ArrayList holds untyped objects, so the IDs are gathered here and only become
				// a typed array at the conversion below.
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_1_grey");
				arr_CodesToAdd.Add("com.brilavel.car_1_white");
				arr_CodesToAdd.Add("com.brilavel.car_1_red");
				arr_CodesToAdd.Add("com.brilavel.car_1_blue");
				arr_CodesToAdd.Add("com.brilavel.car_1_gold");
				arr_CodesToAdd.Add("com.brilavel.car_1_orange");
				// ToArray with typeof(string) builds a string[] but returns it as Array, so the
				// explicit cast is needed before it can be passed to CreateScrollShop.
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				// Six codes stay well under the fifteen-item cap in CreateScrollShop, so this shop
				// is always filled.
				CreateScrollShop("Paint Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 1) // Gold Charger
			{
				// The car number in each code is the saved index plus one: index 1 picks car_2
				// here, and the following branches keep that rule up to index 4 and car_5.
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_2_grey");
				arr_CodesToAdd.Add("com.brilavel.car_2_white");
				arr_CodesToAdd.Add("com.brilavel.car_2_red");
				arr_CodesToAdd.Add("com.brilavel.car_2_blue");
				arr_CodesToAdd.Add("com.brilavel.car_2_gold");
				arr_CodesToAdd.Add("com.brilavel.car_2_orange");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Paint Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 2) // Horsedamus
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_3_grey");
				arr_CodesToAdd.Add("com.brilavel.car_3_white");
				arr_CodesToAdd.Add("com.brilavel.car_3_red");
				arr_CodesToAdd.Add("com.brilavel.car_3_blue");
				arr_CodesToAdd.Add("com.brilavel.car_3_gold");
				arr_CodesToAdd.Add("com.brilavel.car_3_orange");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Paint Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 3) // Sam The Stallion
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_4_grey");
				arr_CodesToAdd.Add("com.brilavel.car_4_white");
				arr_CodesToAdd.Add("com.brilavel.car_4_red");
				arr_CodesToAdd.Add("com.brilavel.car_4_blue");
				arr_CodesToAdd.Add("com.brilavel.car_4_gold");
				arr_CodesToAdd.Add("com.brilavel.car_4_orange");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Paint Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 4) // Mimi The Mustang
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_5_grey");
				arr_CodesToAdd.Add("com.brilavel.car_5_white");
				arr_CodesToAdd.Add("com.brilavel.car_5_red");
				arr_CodesToAdd.Add("com.brilavel.car_5_blue");
				arr_CodesToAdd.Add("com.brilavel.car_5_gold");
				arr_CodesToAdd.Add("com.brilavel.car_5_orange");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Paint Shop", arr_ToAdd);
			}



		}
		else if (n_ShopID == 2) //Rims
		{

			// The rims branch reads the same saved key with the same parse rule as the paint
			// branch, so a non-numeric value fails here too.
			int n_SelectedCharacter = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p", false));
			if (n_SelectedCharacter == 0) //Lady Horse
			{
				// Each rim list has ten codes, rim1 to rim10, which the catalogue prices in rising
				// order; ten is still under the fifteen-item cap.
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_1_rim1");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim2");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim3");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim4");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim5");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim6");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim7");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim8");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim9");
				arr_CodesToAdd.Add("com.brilavel.car_1_rim10");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				// The title is copied to the shop zone before the item list is filled, just as for
				// the paint shop.
				CreateScrollShop("Rims Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 1) // Gold Charger
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_2_rim1");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim2");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim3");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim4");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim5");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim6");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim7");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim8");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim9");
				arr_CodesToAdd.Add("com.brilavel.car_2_rim10");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Rims Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 2) // Horsedamus
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_3_rim1");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim2");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim3");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim4");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim5");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim6");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim7");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim8");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim9");
				arr_CodesToAdd.Add("com.brilavel.car_3_rim10");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Rims Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 3) // Sam The Stallion
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_4_rim1");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim2");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim3");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim4");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim5");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim6");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim7");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim8");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim9");
				arr_CodesToAdd.Add("com.brilavel.car_4_rim10");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Rims Shop", arr_ToAdd);
			}
			else if (n_SelectedCharacter == 4) // Mimi The Mustang
			{
				ArrayList arr_CodesToAdd = new ArrayList();
				arr_CodesToAdd.Add("com.brilavel.car_5_rim1");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim2");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim3");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim4");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim5");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim6");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim7");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim8");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim9");
				arr_CodesToAdd.Add("com.brilavel.car_5_rim10");
				string[] arr_ToAdd = (string[]) arr_CodesToAdd.ToArray(typeof(string));
				CreateScrollShop("Rims Shop", arr_ToAdd);
			}



		}
		else if (n_ShopID == 3)
		{
		}
		else if (n_ShopID == 4)
		{
		}
		else if (n_ShopID == 5)
		{
		}
		else if (n_ShopID == 6)
		{

		}
		else if (n_ShopID == 7)
		{
		}
		else if (n_ShopID == 8)
		{
		}
		else if (n_ShopID == 9)
		{
		}
		else if (n_ShopID == 10)
		{
		}
		else if (n_ShopID == 11)
		{
		}

	}


	/// <summary>
	/// Fills Monetizer's product table with one fourteen-string array per product, laid out as the
	/// comment below describes. Entries are written by key through the indexer, so calling this
	/// again replaces each array instead of adding a second entry. Every field is text, including
	/// numbers and colours, so readers must parse it. Index 12 is read with int.Parse at purchase,
	/// so amounts must be whole numbers. Indices 0 and 2 repeat the key in every row.
	/// </summary>
	void SetupAllStoreAndShopItems()
	{
		// [0] id, [1] minimum rank, [2] store id, [3] consumable/nonconsumable, [4] virtual/iap, [5] cost type gold/gems/iap/free,
		// [6] cost, [7] "sale", [8] sale text, [9] background colour, [10] sale text colour, [11] name, [12] amount given, [13] build seconds

		Monetizer.instance.s_Products["com.brilavel.gold_1"] = new string[] { "com.brilavel.gold_1", "0", "com.brilavel.gold_1", "consumable", "virtual", "gems", "10", "", "", "#fd7200ff", "#ffffffff", "Gold", "500", "0" };
		// Gold packs are bought with gems, and gold per gem rises with pack size. gold_1 gives 500
		// for 10 gems (50 each), gold_2 gives 1500 for 25 (60 each), and gold_6 gives 50000 for
		// 500 (100 each). Packs 3 and 6 carry the sale flag, with their badge text at index 8.
		Monetizer.instance.s_Products["com.brilavel.gold_2"] = new string[] { "com.brilavel.gold_2", "0", "com.brilavel.gold_2", "consumable", "virtual", "gems", "25", "", "", "#fd7200ff", "#ffffffff", "Gold", "1500", "0" };
		Monetizer.instance.s_Products["com.brilavel.gold_3"] = new string[] { "com.brilavel.gold_3", "0", "com.brilavel.gold_3", "consumable", "virtual", "gems", "50", "sale", "POPULAR", "#fd7200ff", "#ffffffff", "Gold", "3500", "0" };
		Monetizer.instance.s_Products["com.brilavel.gold_4"] = new string[] { "com.brilavel.gold_4", "0", "com.brilavel.gold_4", "consumable", "virtual", "gems", "100", "", "", "#fd7200ff", "#ffffffff", "Gold", "8000", "0" };
		Monetizer.instance.s_Products["com.brilavel.gold_5"] = new string[] { "com.brilavel.gold_5", "0", "com.brilavel.gold_5", "consumable", "virtual", "gems", "250", "", "", "#fd7200ff", "#ffffffff", "Gold", "22000", "0" };
		Monetizer.instance.s_Products["com.brilavel.gold_6"] = new string[] { "com.brilavel.gold_6", "0", "com.brilavel.gold_6", "consumable", "virtual", "gems", "500", "sale", "BEST VALUE", "#fd7200ff", "#ffffffff", "Gold", "50000", "0" };

		// Gem packs set both the purchase kind and the cost type to iap, and their cost field
		// holds a price as decimal text, e.g. "0.99" for 10 gems.
		// DoMainGameShopVirtualItemPurchase has no branch for gem IDs, so they are not granted
		// there.
		Monetizer.instance.s_Products["com.brilavel.gems_1"] = new string[] { "com.brilavel.gems_1", "0", "com.brilavel.gems_1", "consumable", "iap", "iap", "0.99", "", "", "#23d1ffff", "#ffffffff", "Gems", "10", "0" };
		Monetizer.instance.s_Products["com.brilavel.gems_2"] = new string[] { "com.brilavel.gems_2", "0", "com.brilavel.gems_2", "consumable", "iap", "iap", "4.99", "", "", "#23d1ffff", "#ffffffff", "Gems", "55", "0" };
		Monetizer.instance.s_Products["com.brilavel.gems_3"] = new string[] { "com.brilavel.gems_3", "0", "com.brilavel.gems_3", "consumable", "iap", "iap", "9.99", "sale", "POPULAR", "#23d1ffff", "#ffffffff", "Gems", "120", "0" };
		Monetizer.instance.s_Products["com.brilavel.gems_4"] = new string[] { "com.brilavel.gems_4", "0", "com.brilavel.gems_4", "consumable", "iap", "iap", "19.99", "", "", "#23d1ffff", "#ffffffff", "Gems", "250", "0" };
		Monetizer.instance.s_Products["com.brilavel.gems_5"] = new string[] { "com.brilavel.gems_5", "0", "com.brilavel.gems_5", "consumable", "iap", "iap", "49.99", "", "", "#23d1ffff", "#ffffffff", "Gems", "650", "0" };
		Monetizer.instance.s_Products["com.brilavel.gems_6"] = new string[] { "com.brilavel.gems_6", "0", "com.brilavel.gems_6", "consumable", "iap", "iap", "99.99", "sale", "BEST VALUE", "#23d1ffff", "#ffffffff", "Gems", "1400", "0" };

		// Lives are priced in gold; e.g. lives_1 grants 3 lives for 200 gold and lives_6 grants
		// 130 for 6000.
		Monetizer.instance.s_Products["com.brilavel.lives_1"] = new string[] { "com.brilavel.lives_1", "0", "com.brilavel.lives_1", "consumable", "virtual", "gold", "200", "", "", "#d32400ff", "#ffffffff", "Lives", "3", "0" };
		Monetizer.instance.s_Products["com.brilavel.lives_2"] = new string[] { "com.brilavel.lives_2", "0", "com.brilavel.lives_2", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Lives", "8", "0" };
		Monetizer.instance.s_Products["com.brilavel.lives_3"] = new string[] { "com.brilavel.lives_3", "0", "com.brilavel.lives_3", "consumable", "virtual", "gold", "900", "sale", "POPULAR", "#d32400ff", "#ffffffff", "Lives", "15", "0" };
		Monetizer.instance.s_Products["com.brilavel.lives_4"] = new string[] { "com.brilavel.lives_4", "0", "com.brilavel.lives_4", "consumable", "virtual", "gold", "1600", "", "", "#d32400ff", "#ffffffff", "Lives", "30", "0" };
		Monetizer.instance.s_Products["com.brilavel.lives_5"] = new string[] { "com.brilavel.lives_5", "0", "com.brilavel.lives_5", "consumable", "virtual", "gold", "3500", "", "", "#d32400ff", "#ffffffff", "Lives", "70", "0" };
		Monetizer.instance.s_Products["com.brilavel.lives_6"] = new string[] { "com.brilavel.lives_6", "0", "com.brilavel.lives_6", "consumable", "virtual", "gold", "6000", "sale", "BEST VALUE", "#d32400ff", "#ffffffff", "Lives", "130", "0" };

		// The free entries have cost type free and a cost of "0"; their IDs match no branch in
		// DoMainGameShopVirtualItemPurchase.
		Monetizer.instance.s_Products["com.brilavel.free_gold_1"] = new string[] { "com.brilavel.free_gold_1", "0", "com.brilavel.free_gold_1", "consumable", "virtual", "free", "0", "", "", "#57a01aff", "#ffffffff", "Free Gold", "100", "0" };
		Monetizer.instance.s_Products["com.brilavel.free_lives_1"] = new string[] { "com.brilavel.free_lives_1", "0", "com.brilavel.free_lives_1", "consumable", "virtual", "free", "0", "", "", "#57a01aff", "#ffffffff", "Free Lives", "2", "0" };

		// Characters are nonconsumable with an amount of 1, and their gold price rises from 1000
		// for character_2 to 10000 for character_5.
		Monetizer.instance.s_Products["com.brilavel.character_2"] = new string[] { "com.brilavel.character_2", "0", "com.brilavel.character_2", "nonconsumable", "virtual", "gold", "1000", "sale", "NEW!", "#d32400ff", "#ffffffff", "Gold Charger", "1", "0" };
		Monetizer.instance.s_Products["com.brilavel.character_3"] = new string[] { "com.brilavel.character_3", "0", "com.brilavel.character_3", "nonconsumable", "virtual", "gold", "2500", "", "", "#d32400ff", "#ffffffff", "Horsedamus", "1", "0" };
		Monetizer.instance.s_Products["com.brilavel.character_4"] = new string[] { "com.brilavel.character_4", "0", "com.brilavel.character_4", "nonconsumable", "virtual", "gold", "5000", "sale", "HOT!", "#d32400ff", "#ffffffff", "Sam The Stallion", "1", "0" };
		Monetizer.instance.s_Products["com.brilavel.character_5"] = new string[] { "com.brilavel.character_5", "0", "com.brilavel.character_5", "nonconsumable", "virtual", "gold", "10000", "", "", "#d32400ff", "#ffffffff", "Mimi The Mustang", "1", "0" };

		// Paint and rim rows also set a minimum rank at index 1 and build seconds at index 13. For
		// car_1, grey needs rank 0, costs 100 gold and takes 60 s. Gold paint needs rank 5, costs
		// 800 and takes 300 s. Orange sits between them at rank 3, 500 gold and 180 s.
		Monetizer.instance.s_Products["com.brilavel.car_1_grey"] = new string[] { "com.brilavel.car_1_grey", "0", "com.brilavel.car_1_grey", "consumable", "virtual", "gold", "100", "", "", "#d32400ff", "#ffffffff", "Grey Paint", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_1_white"] = new string[] { "com.brilavel.car_1_white", "0", "com.brilavel.car_1_white", "consumable", "virtual", "gold", "150", "", "", "#d32400ff", "#ffffffff", "White Paint", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_1_red"] = new string[] { "com.brilavel.car_1_red", "1", "com.brilavel.car_1_red", "consumable", "virtual", "gold", "250", "", "", "#d32400ff", "#ffffffff", "Red Paint", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_1_blue"] = new string[] { "com.brilavel.car_1_blue", "2", "com.brilavel.car_1_blue", "consumable", "virtual", "gold", "350", "", "", "#d32400ff", "#ffffffff", "Blue Paint", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_1_gold"] = new string[] { "com.brilavel.car_1_gold", "5", "com.brilavel.car_1_gold", "consumable", "virtual", "gold", "800", "sale", "HOT!", "#d32400ff", "#ffffffff", "Gold Paint", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_1_orange"] = new string[] { "com.brilavel.car_1_orange", "3", "com.brilavel.car_1_orange", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Orange Paint", "1", "180" };
		// Rim prices and times rise steadily with the rim number: rim1 is rank 0, 120 gold and 60
		// s, while rim10 is rank 10, 1600 gold, 600 s and flagged RARE.
		Monetizer.instance.s_Products["com.brilavel.car_1_rim1"] = new string[] { "com.brilavel.car_1_rim1", "0", "com.brilavel.car_1_rim1", "consumable", "virtual", "gold", "120", "", "", "#d32400ff", "#ffffffff", "Rims #1", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim2"] = new string[] { "com.brilavel.car_1_rim2", "0", "com.brilavel.car_1_rim2", "consumable", "virtual", "gold", "200", "", "", "#d32400ff", "#ffffffff", "Rims #2", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim3"] = new string[] { "com.brilavel.car_1_rim3", "1", "com.brilavel.car_1_rim3", "consumable", "virtual", "gold", "300", "", "", "#d32400ff", "#ffffffff", "Rims #3", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim4"] = new string[] { "com.brilavel.car_1_rim4", "2", "com.brilavel.car_1_rim4", "consumable", "virtual", "gold", "400", "", "", "#d32400ff", "#ffffffff", "Rims #4", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim5"] = new string[] { "com.brilavel.car_1_rim5", "3", "com.brilavel.car_1_rim5", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Rims #5", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim6"] = new string[] { "com.brilavel.car_1_rim6", "4", "com.brilavel.car_1_rim6", "consumable", "virtual", "gold", "650", "", "", "#d32400ff", "#ffffffff", "Rims #6", "1", "240" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim7"] = new string[] { "com.brilavel.car_1_rim7", "5", "com.brilavel.car_1_rim7", "consumable", "virtual", "gold", "800", "", "", "#d32400ff", "#ffffffff", "Rims #7", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim8"] = new string[] { "com.brilavel.car_1_rim8", "6", "com.brilavel.car_1_rim8", "consumable", "virtual", "gold", "1000", "", "", "#d32400ff", "#ffffffff", "Rims #8", "1", "360" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim9"] = new string[] { "com.brilavel.car_1_rim9", "8", "com.brilavel.car_1_rim9", "consumable", "virtual", "gold", "1300", "", "", "#d32400ff", "#ffffffff", "Rims #9", "1", "480" };
		Monetizer.instance.s_Products["com.brilavel.car_1_rim10"] = new string[] { "com.brilavel.car_1_rim10", "10", "com.brilavel.car_1_rim10", "consumable", "virtual", "gold", "1600", "sale", "RARE", "#d32400ff", "#ffffffff", "Rims #10", "1", "600" };

		// The car_2 to car_5 rows repeat car_1's ranks, prices and build times with only the ID
		// changed, so changing a price for every car means editing five rows.
		Monetizer.instance.s_Products["com.brilavel.car_2_grey"] = new string[] { "com.brilavel.car_2_grey", "0", "com.brilavel.car_2_grey", "consumable", "virtual", "gold", "100", "", "", "#d32400ff", "#ffffffff", "Grey Paint", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_2_white"] = new string[] { "com.brilavel.car_2_white", "0", "com.brilavel.car_2_white", "consumable", "virtual", "gold", "150", "", "", "#d32400ff", "#ffffffff", "White Paint", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_2_red"] = new string[] { "com.brilavel.car_2_red", "1", "com.brilavel.car_2_red", "consumable", "virtual", "gold", "250", "", "", "#d32400ff", "#ffffffff", "Red Paint", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_2_blue"] = new string[] { "com.brilavel.car_2_blue", "2", "com.brilavel.car_2_blue", "consumable", "virtual", "gold", "350", "", "", "#d32400ff", "#ffffffff", "Blue Paint", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_2_gold"] = new string[] { "com.brilavel.car_2_gold", "5", "com.brilavel.car_2_gold", "consumable", "virtual", "gold", "800", "sale", "HOT!", "#d32400ff", "#ffffffff", "Gold Paint", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_2_orange"] = new string[] { "com.brilavel.car_2_orange", "3", "com.brilavel.car_2_orange", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Orange Paint", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim1"] = new string[] { "com.brilavel.car_2_rim1", "0", "com.brilavel.car_2_rim1", "consumable", "virtual", "gold", "120", "", "", "#d32400ff", "#ffffffff", "Rims #1", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim2"] = new string[] { "com.brilavel.car_2_rim2", "0", "com.brilavel.car_2_rim2", "consumable", "virtual", "gold", "200", "", "", "#d32400ff", "#ffffffff", "Rims #2", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim3"] = new string[] { "com.brilavel.car_2_rim3", "1", "com.brilavel.car_2_rim3", "consumable", "virtual", "gold", "300", "", "", "#d32400ff", "#ffffffff", "Rims #3", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim4"] = new string[] { "com.brilavel.car_2_rim4", "2", "com.brilavel.car_2_rim4", "consumable", "virtual", "gold", "400", "", "", "#d32400ff", "#ffffffff", "Rims #4", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim5"] = new string[] { "com.brilavel.car_2_rim5", "3", "com.brilavel.car_2_rim5", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Rims #5", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim6"] = new string[] { "com.brilavel.car_2_rim6", "4", "com.brilavel.car_2_rim6", "consumable", "virtual", "gold", "650", "", "", "#d32400ff", "#ffffffff", "Rims #6", "1", "240" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim7"] = new string[] { "com.brilavel.car_2_rim7", "5", "com.brilavel.car_2_rim7", "consumable", "virtual", "gold", "800", "", "", "#d32400ff", "#ffffffff", "Rims #7", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim8"] = new string[] { "com.brilavel.car_2_rim8", "6", "com.brilavel.car_2_rim8", "consumable", "virtual", "gold", "1000", "", "", "#d32400ff", "#ffffffff", "Rims #8", "1", "360" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim9"] = new string[] { "com.brilavel.car_2_rim9", "8", "com.brilavel.car_2_rim9", "consumable", "virtual", "gold", "1300", "", "", "#d32400ff", "#ffffffff", "Rims #9", "1", "480" };
		Monetizer.instance.s_Products["com.brilavel.car_2_rim10"] = new string[] { "com.brilavel.car_2_rim10", "10", "com.brilavel.car_2_rim10", "consumable", "virtual", "gold", "1600", "sale", "RARE", "#d32400ff", "#ffffffff", "Rims #10", "1", "600" };

		Monetizer.instance.s_Products["com.brilavel.car_3_grey"] = new string[] { "com.brilavel.car_3_grey", "0", "com.brilavel.car_3_grey", "consumable", "virtual", "gold", "100", "", "", "#d32400ff", "#ffffffff", "Grey Paint", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_3_white"] = new string[] { "com.brilavel.car_3_white", "0", "com.brilavel.car_3_white", "consumable", "virtual", "gold", "150", "", "", "#d32400ff", "#ffffffff", "White Paint", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_3_red"] = new string[] { "com.brilavel.car_3_red", "1", "com.brilavel.car_3_red", "consumable", "virtual", "gold", "250", "", "", "#d32400ff", "#ffffffff", "Red Paint", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_3_blue"] = new string[] { "com.brilavel.car_3_blue", "2", "com.brilavel.car_3_blue", "consumable", "virtual", "gold", "350", "", "", "#d32400ff", "#ffffffff", "Blue Paint", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_3_gold"] = new string[] { "com.brilavel.car_3_gold", "5", "com.brilavel.car_3_gold", "consumable", "virtual", "gold", "800", "sale", "HOT!", "#d32400ff", "#ffffffff", "Gold Paint", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_3_orange"] = new string[] { "com.brilavel.car_3_orange", "3", "com.brilavel.car_3_orange", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Orange Paint", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim1"] = new string[] { "com.brilavel.car_3_rim1", "0", "com.brilavel.car_3_rim1", "consumable", "virtual", "gold", "120", "", "", "#d32400ff", "#ffffffff", "Rims #1", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim2"] = new string[] { "com.brilavel.car_3_rim2", "0", "com.brilavel.car_3_rim2", "consumable", "virtual", "gold", "200", "", "", "#d32400ff", "#ffffffff", "Rims #2", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim3"] = new string[] { "com.brilavel.car_3_rim3", "1", "com.brilavel.car_3_rim3", "consumable", "virtual", "gold", "300", "", "", "#d32400ff", "#ffffffff", "Rims #3", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim4"] = new string[] { "com.brilavel.car_3_rim4", "2", "com.brilavel.car_3_rim4", "consumable", "virtual", "gold", "400", "", "", "#d32400ff", "#ffffffff", "Rims #4", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim5"] = new string[] { "com.brilavel.car_3_rim5", "3", "com.brilavel.car_3_rim5", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Rims #5", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim6"] = new string[] { "com.brilavel.car_3_rim6", "4", "com.brilavel.car_3_rim6", "consumable", "virtual", "gold", "650", "", "", "#d32400ff", "#ffffffff", "Rims #6", "1", "240" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim7"] = new string[] { "com.brilavel.car_3_rim7", "5", "com.brilavel.car_3_rim7", "consumable", "virtual", "gold", "800", "", "", "#d32400ff", "#ffffffff", "Rims #7", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim8"] = new string[] { "com.brilavel.car_3_rim8", "6", "com.brilavel.car_3_rim8", "consumable", "virtual", "gold", "1000", "", "", "#d32400ff", "#ffffffff", "Rims #8", "1", "360" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim9"] = new string[] { "com.brilavel.car_3_rim9", "8", "com.brilavel.car_3_rim9", "consumable", "virtual", "gold", "1300", "", "", "#d32400ff", "#ffffffff", "Rims #9", "1", "480" };
		Monetizer.instance.s_Products["com.brilavel.car_3_rim10"] = new string[] { "com.brilavel.car_3_rim10", "10", "com.brilavel.car_3_rim10", "consumable", "virtual", "gold", "1600", "sale", "RARE", "#d32400ff", "#ffffffff", "Rims #10", "1", "600" };

		Monetizer.instance.s_Products["com.brilavel.car_4_grey"] = new string[] { "com.brilavel.car_4_grey", "0", "com.brilavel.car_4_grey", "consumable", "virtual", "gold", "100", "", "", "#d32400ff", "#ffffffff", "Grey Paint", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_4_white"] = new string[] { "com.brilavel.car_4_white", "0", "com.brilavel.car_4_white", "consumable", "virtual", "gold", "150", "", "", "#d32400ff", "#ffffffff", "White Paint", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_4_red"] = new string[] { "com.brilavel.car_4_red", "1", "com.brilavel.car_4_red", "consumable", "virtual", "gold", "250", "", "", "#d32400ff", "#ffffffff", "Red Paint", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_4_blue"] = new string[] { "com.brilavel.car_4_blue", "2", "com.brilavel.car_4_blue", "consumable", "virtual", "gold", "350", "", "", "#d32400ff", "#ffffffff", "Blue Paint", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_4_gold"] = new string[] { "com.brilavel.car_4_gold", "5", "com.brilavel.car_4_gold", "consumable", "virtual", "gold", "800", "sale", "HOT!", "#d32400ff", "#ffffffff", "Gold Paint", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_4_orange"] = new string[] { "com.brilavel.car_4_orange", "3", "com.brilavel.car_4_orange", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Orange Paint", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim1"] = new string[] { "com.brilavel.car_4_rim1", "0", "com.brilavel.car_4_rim1", "consumable", "virtual", "gold", "120", "", "", "#d32400ff", "#ffffffff", "Rims #1", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim2"] = new string[] { "com.brilavel.car_4_rim2", "0", "com.brilavel.car_4_rim2", "consumable", "virtual", "gold", "200", "", "", "#d32400ff", "#ffffffff", "Rims #2", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim3"] = new string[] { "com.brilavel.car_4_rim3", "1", "com.brilavel.car_4_rim3", "consumable", "virtual", "gold", "300", "", "", "#d32400ff", "#ffffffff", "Rims #3", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim4"] = new string[] { "com.brilavel.car_4_rim4", "2", "com.brilavel.car_4_rim4", "consumable", "virtual", "gold", "400", "", "", "#d32400ff", "#ffffffff", "Rims #4", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim5"] = new string[] { "com.brilavel.car_4_rim5", "3", "com.brilavel.car_4_rim5", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Rims #5", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim6"] = new string[] { "com.brilavel.car_4_rim6", "4", "com.brilavel.car_4_rim6", "consumable", "virtual", "gold", "650", "", "", "#d32400ff", "#ffffffff", "Rims #6", "1", "240" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim7"] = new string[] { "com.brilavel.car_4_rim7", "5", "com.brilavel.car_4_rim7", "consumable", "virtual", "gold", "800", "", "", "#d32400ff", "#ffffffff", "Rims #7", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim8"] = new string[] { "com.brilavel.car_4_rim8", "6", "com.brilavel.car_4_rim8", "consumable", "virtual", "gold", "1000", "", "", "#d32400ff", "#ffffffff", "Rims #8", "1", "360" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim9"] = new string[] { "com.brilavel.car_4_rim9", "8", "com.brilavel.car_4_rim9", "consumable", "virtual", "gold", "1300", "", "", "#d32400ff", "#ffffffff", "Rims #9", "1", "480" };
		Monetizer.instance.s_Products["com.brilavel.car_4_rim10"] = new string[] { "com.brilavel.car_4_rim10", "10", "com.brilavel.car_4_rim10", "consumable", "virtual", "gold", "1600", "sale", "RARE", "#d32400ff", "#ffffffff", "Rims #10", "1", "600" };

		Monetizer.instance.s_Products["com.brilavel.car_5_grey"] = new string[] { "com.brilavel.car_5_grey", "0", "com.brilavel.car_5_grey", "consumable", "virtual", "gold", "100", "", "", "#d32400ff", "#ffffffff", "Grey Paint", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_5_white"] = new string[] { "com.brilavel.car_5_white", "0", "com.brilavel.car_5_white", "consumable", "virtual", "gold", "150", "", "", "#d32400ff", "#ffffffff", "White Paint", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_5_red"] = new string[] { "com.brilavel.car_5_red", "1", "com.brilavel.car_5_red", "consumable", "virtual", "gold", "250", "", "", "#d32400ff", "#ffffffff", "Red Paint", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_5_blue"] = new string[] { "com.brilavel.car_5_blue", "2", "com.brilavel.car_5_blue", "consumable", "virtual", "gold", "350", "", "", "#d32400ff", "#ffffffff", "Blue Paint", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_5_gold"] = new string[] { "com.brilavel.car_5_gold", "5", "com.brilavel.car_5_gold", "consumable", "virtual", "gold", "800", "sale", "HOT!", "#d32400ff", "#ffffffff", "Gold Paint", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_5_orange"] = new string[] { "com.brilavel.car_5_orange", "3", "com.brilavel.car_5_orange", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Orange Paint", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim1"] = new string[] { "com.brilavel.car_5_rim1", "0", "com.brilavel.car_5_rim1", "consumable", "virtual", "gold", "120", "", "", "#d32400ff", "#ffffffff", "Rims #1", "1", "60" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim2"] = new string[] { "com.brilavel.car_5_rim2", "0", "com.brilavel.car_5_rim2", "consumable", "virtual", "gold", "200", "", "", "#d32400ff", "#ffffffff", "Rims #2", "1", "90" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim3"] = new string[] { "com.brilavel.car_5_rim3", "1", "com.brilavel.car_5_rim3", "consumable", "virtual", "gold", "300", "", "", "#d32400ff", "#ffffffff", "Rims #3", "1", "120" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim4"] = new string[] { "com.brilavel.car_5_rim4", "2", "com.brilavel.car_5_rim4", "consumable", "virtual", "gold", "400", "", "", "#d32400ff", "#ffffffff", "Rims #4", "1", "150" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim5"] = new string[] { "com.brilavel.car_5_rim5", "3", "com.brilavel.car_5_rim5", "consumable", "virtual", "gold", "500", "", "", "#d32400ff", "#ffffffff", "Rims #5", "1", "180" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim6"] = new string[] { "com.brilavel.car_5_rim6", "4", "com.brilavel.car_5_rim6", "consumable", "virtual", "gold", "650", "", "", "#d32400ff", "#ffffffff", "Rims #6", "1", "240" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim7"] = new string[] { "com.brilavel.car_5_rim7", "5", "com.brilavel.car_5_rim7", "consumable", "virtual", "gold", "800", "", "", "#d32400ff", "#ffffffff", "Rims #7", "1", "300" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim8"] = new string[] { "com.brilavel.car_5_rim8", "6", "com.brilavel.car_5_rim8", "consumable", "virtual", "gold", "1000", "", "", "#d32400ff", "#ffffffff", "Rims #8", "1", "360" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim9"] = new string[] { "com.brilavel.car_5_rim9", "8", "com.brilavel.car_5_rim9", "consumable", "virtual", "gold", "1300", "", "", "#d32400ff", "#ffffffff", "Rims #9", "1", "480" };
		Monetizer.instance.s_Products["com.brilavel.car_5_rim10"] = new string[] { "com.brilavel.car_5_rim10", "10", "com.brilavel.car_5_rim10", "consumable", "virtual", "gold", "1600", "sale", "RARE", "#d32400ff", "#ffffffff", "Rims #10", "1", "600" };

		// Levels are nonconsumable and priced in gems; level_1 costs 0 gems at rank 0, while
		// level_4 needs rank 8 and 60 gems.
		Monetizer.instance.s_Products["com.brilavel.level_1"] = new string[] { "com.brilavel.level_1", "0", "com.brilavel.level_1", "nonconsumable", "virtual", "gems", "0", "", "", "#57a01aff", "#ffffffff", "Green Hills", "1", "0" };
		Monetizer.instance.s_Products["com.brilavel.level_2"] = new string[] { "com.brilavel.level_2", "2", "com.brilavel.level_2", "nonconsumable", "virtual", "gems", "20", "", "", "#57a01aff", "#ffffffff", "Dusty Canyon", "1", "0" };
		Monetizer.instance.s_Products["com.brilavel.level_3"] = new string[] { "com.brilavel.level_3", "5", "com.brilavel.level_3", "nonconsumable", "virtual", "gems", "40", "", "", "#57a01aff", "#ffffffff", "Frozen Pass", "1", "0" };
		Monetizer.instance.s_Products["com.brilavel.level_4"] = new string[] { "com.brilavel.level_4", "8", "com.brilavel.level_4", "nonconsumable", "virtual", "gems", "60", "", "", "#57a01aff", "#ffffffff", "Harbor Nights", "1", "0" };
	}


	/// <summary>
	/// Loads a product list into Monetizer's shop zone and shows it; when no shop zone is set,
	/// nothing happens. Otherwise the list is cleared, the middle-menu movement buttons are hidden,
	/// the title is set and the IDs are copied. Only after that is the zone activated and its view
	/// reset, so the reset runs against the new list and title.
	/// </summary>
	void CreateScrollShop(string s_ScrollShopTitle, string[] s_ProductIDsToAdd)
	{
		if (Monetizer.instance.cs_ShopZone != null) {
			// Clearing first stops IDs from an earlier shop staying in the list.
			Monetizer.instance.cs_ShopZone.s_ProductIDsToShow.Clear();
			// The movement buttons are optional, so a zone without them still opens.
			if (Monetizer.instance.cs_ShopZone.go_CharacterMovementButtons_MiddleMenu != null) {
				// The buttons are hidden before the size check below, so they stay hidden even
				// when that check returns early.
				Monetizer.instance.cs_ShopZone.go_CharacterMovementButtons_MiddleMenu.SetActive (false);
			}
			Monetizer.instance.cs_ShopZone.s_ShopZoneTitle = s_ScrollShopTitle;
			// The array's length is read without a null check, so callers must pass an array; both
			// CreateShop branches always do.
			int n_ItemsToCreate = s_ProductIDsToAdd.Length;
			// More than 15 products leaves the shop untouched, but only after its list has already
			// been cleared and its title set.
			if (n_ItemsToCreate > 15) {
				return;
			}
			// IDs are appended in array order with no duplicate check, so a repeated ID would
			// appear twice.
			for (int i = 0; i < n_ItemsToCreate; i++) {
				Monetizer.instance.cs_ShopZone.s_ProductIDsToShow.Add (s_ProductIDsToAdd [i]);
			}
			// The zone object is switched on before ResetShopView, so the view is refreshed on an
			// active object.
			Monetizer.instance.cs_ShopZone.gameObject.SetActive (true);
			Monetizer.instance.cs_ShopZone.ResetShopView ();
		}

	}



	/// <summary>
	/// Reads the player's rank from Monetizer and compares it with fixed rank thresholds held as
	/// local values.
	/// </summary>
	void RankUnlockItemsCheck()
	{
		/*  Ranking Unlocks */
		int n_RankLevelOfPlayer = Monetizer.instance.GetPlayerRank();

		int ORANGE_HORSE = 1;
		int BIGGERMORPH = 3;
		int ORANGEJACK = 24;
		int TESTORIOSSA = 27;

		int ALLUNLOCK = 100;

		// Rank 100 or higher returns before any unlock check.
		if (n_RankLevelOfPlayer >= ALLUNLOCK) {
			return;
		}

		if (n_RankLevelOfPlayer >= TESTORIOSSA)
		{
		}

		if (n_RankLevelOfPlayer >= ORANGEJACK)
		{
		}

		if (n_RankLevelOfPlayer >= ORANGE_HORSE) {
		}


		if (n_RankLevelOfPlayer >= BIGGERMORPH)
		{
		}
	}

	/// <summary>
	/// Unity calls OnDisable whenever the component or its object is deactivated, and also just
	/// before destruction, so this runs first in either case.
	/// </summary>
	void OnDisable()
	{
		// Both event handlers are removed on disable and again on destroy. Removing a handler that
		// is not subscribed has no effect in C#, so the repeat is harmless.
		Monetizer.event_onRewardedAdVideoCompleted -= RewardPlayerAfterWatchingRewardedVideo;
		Monetizer.event_onProductPurchasedSuccessfully -= IAPSuccess;

	}

	/// <summary>
	/// Both events are reached through the Monetizer type, so they outlive this object. Without
	/// removal they would keep this instance's handlers and call them after the object is gone.
	/// </summary>
	void OnDestroy()
	{
		Monetizer.event_onRewardedAdVideoCompleted -= RewardPlayerAfterWatchingRewardedVideo;
		Monetizer.event_onProductPurchasedSuccessfully -= IAPSuccess;

	}

	/// <summary>
	/// FixedUpdate runs on Unity's fixed timestep, not once per rendered frame. In race scenes it
	/// forwards the touch joystick to the racer's input; on the main menu it drives the level-build
	/// dialog timer.
	/// </summary>
	void FixedUpdate()
	{

		
	
		// Time.frameCount / Time.time is the average frames per second since startup, not the
		// current rate. Counters below compare against it to turn seconds into frame counts; e.g.
		// 600 frames over 10 s gives 60, so "one second" is 60 ticks. Early in a session, when
		// Time.time is near zero, the value can be very large.
		float n_FrameRate = Time.frameCount / Time.time;
		// Scene names are compared as literal strings here and in Update, so renaming one of these
		// scenes changes which branch runs.
		Scene scene =  SceneManager.GetActiveScene();

		// Any scene not in this list, including the tutorial level, is treated as a race scene.
		if (scene.name != "2_MainMenu" && scene.name != "0_LoadingScreen" && scene.name != "1_SplashScreen")
		{
			/* Custom Horizontal and Vertical Input code*/
			float inputHorizontal = ETCInput.GetAxis("Horizontal");
			float inputVertical = ETCInput.GetAxis("Vertical");
			// The horizontal axis is passed straight through on each fixed step, so steering
			// follows the joystick with no smoothing in this method.
			InputManager.Instance.HorizontalPosition(inputHorizontal);
			// Vertical input is forced to 1, so the racer always accelerates. Only horizontal
			// input comes from the touch joystick.
			InputManager.Instance.VerticalPosition(1);
		}
		else
		{
			// The loading and splash scenes match neither branch and do nothing here.
			if (scene.name == "2_MainMenu")
			{
				// On the main menu the dialog timer is updated about once per second, counted in
				// fixed steps against the average frame rate.
				n_FrameCounter++;
				// n_FrameCounter is a field, so the count carries across fixed steps until it
				// reaches the frame-rate value.
				if (n_FrameCounter >= (n_FrameRate * 1f))
				{
					UpdateLevelBuildDialogCounterTimerWhenOutsideLevelSelect();
					// Resetting after the call lets the dialog timer fire again after another
					// second's worth of steps.
					n_FrameCounter = 0;

				}
			}
		}




	}


	/// <summary>
	/// Runs once per rendered frame. It advances the end-of-level screen while that is active, runs
	/// the boost bar and quits on Escape. In race scenes it also handles respawn, flashing and the
	/// action button. Stages and timers live in fields, so each call carries on where the previous
	/// one stopped.
	/// </summary>
	void Update()
	{

		// Same frames-per-second estimate as in FixedUpdate. Every timer in Update counts frames
		// against it, so timings drift if the real frame rate departs from the running average.
		float n_FrameRate = Time.frameCount / Time.time;
		// The active scene is read every frame, so the race-only block at the end follows a scene
		// change at once.
		Scene scene = SceneManager.GetActiveScene();


		// While this flag is set, at most one of the gold and rank stages runs per frame because
		// they are joined by else-if. The star stage is checked separately after them.
		if (b_StartEndOfLevelScreenFinalization)
		{
			// The shared counter grows before any stage test, so every stage timer measures frames
			// since its own last reset.
			n_EndOfLevelFrameCounter++;

			// The fade value steps by 75 per frame between 0 and 255 and reverses at each end.
			// Dividing by 255 gives the blue channel, so the gold-double button blinks.
			f_ColorFade += f_FadeDirection * 75f;
			// Starting from 0 with direction 1, the value goes 75, 150, 225, 300, turns at 300,
			// then goes 225, 150, 75, 0 and turns again. The turn is tested after the step, so the
			// top value reached is 300 rather than 255.
			if (f_ColorFade >= 255f)
			{
				f_FadeDirection = -1f;
			}
			else if (f_ColorFade <= 0f)
			{
				f_FadeDirection = 1f;
			}

			// The three-argument Color constructor sets alpha to 1, and only the blue channel
			// follows the fade.
			btn_End_GoldDouble.color = new Color(255f, 0f, (f_ColorFade / 255f));

			//Stage2 Gold Count Up
			if (b_End_GoldCountUp)
			{
				// The gold total is read from saved data on every frame of this stage and must be
				// numeric text for float.Parse; it is cast to int wherever it is compared or
				// shown.
				float n_StartGoldOnCheckPoint = float.Parse(
					DataIO.instance.LoadData("c2IE7YfRTc_2", false));
				// The count-up step is one gold per frame; e.g. 300 gold at 60 fps would take 5 s,
				// so the 2.5 s cap above cuts it short.
				int n_GoldCountStep = 1;
				// The gold stage ends when the counter reaches the saved gold, or after about 2.5
				// seconds' worth of frames, whichever comes first. The counter is then snapped to
				// the full amount so a long count never shows a partial total.
				if (n_GoldCountUp >= (int)n_StartGoldOnCheckPoint || (n_EndOfLevelFrameCounter >= 2.5f * n_FrameRate))
				{
					// Resetting the shared counter here gives the following stages a fresh start.
					n_EndOfLevelFrameCounter = 0;
					n_GoldCountUp = (int)n_StartGoldOnCheckPoint;
					txt_End_GoldCounter.text = n_GoldCountUp.ToString();

					//Jump to next stage
					b_End_CountRankOrbsUp = true;
					// Clearing the gold flag while setting the rank flag means the next frame
					// takes the rank branch of the else-if.
					b_End_GoldCountUp = false;

					// In the tutorial level, a saved flag is written and the tutorial moves to
					// step 6 before the gold is credited.
					if (scene.name == "level_tutorial")
					{
						DataIO.instance.SaveData("hFirseL", "1", false);
						TutorialStep(6);
					}

					// Gold is credited only here, once, with the final snapped value, so the
					// count-up animation itself never changes the balance.
					Monetizer.instance.AddGold(n_GoldCountUp);

					// GetComponent is looked up each time, so this object needs an AudioSource.
					// The looping count-up sound is stopped once the full total is shown.
					AudioSource audio_GoldCounterSound = gameObject.GetComponent<AudioSource>();
					audio_GoldCounterSound.Stop();
				}
				else
				{
					if (n_EndOfLevelFrameCounter >= 1f * n_FrameRate || n_GoldCountUp < (int)n_StartGoldOnCheckPoint)
					{
						// Each frame adds the step to the shown value only. The count starts from
						// whatever n_GoldCountUp held when the stage began, since this method does
						// not reset it beforehand.
						n_GoldCountUp = n_GoldCountUp + n_GoldCountStep;
						txt_End_GoldCounter.text = n_GoldCountUp.ToString();
						AudioSource audio_GoldCounterSound = gameObject.GetComponent<AudioSource>();
						// The clip is started only when the source is idle, so the loop keeps
						// running across frames instead of restarting. loop is set before Play, so
						// the sound repeats until it is stopped at the end of the stage.
						if (!audio_GoldCounterSound.isPlaying)
						{
							audio_GoldCounterSound.Stop();
							audio_GoldCounterSound.loop = true;
							audio_GoldCounterSound.clip = audioclip_GoldCollectionMedium;
							audio_GoldCounterSound.Play();
						}
					}
					else
					{
						n_GoldCountUp = n_GoldCountUp + n_GoldCountStep;
						txt_End_GoldCounter.text = n_GoldCountUp.ToString();
						AudioSource audio_GoldCounterSound = gameObject.GetComponent<AudioSource>();
						if (!audio_GoldCounterSound.isPlaying)
						{
							audio_GoldCounterSound.Stop();
							audio_GoldCounterSound.loop = true;
							audio_GoldCounterSound.clip = audioclip_GoldCollectionMedium;
							audio_GoldCounterSound.Play();
						}
					}
				}
			}
			//Stage3 RankOrbs Count Up
			else if (b_End_CountRankOrbsUp)
			{
				// Stars saved for the checkpoint map inversely to rank points: 1 star gives 5, 2
				// give 3, 3 give 2, any other value gives 1.
				int n_StarsEarnedByPlayerOnCheckPoint = int.Parse(
					DataIO.instance.LoadData("c2IE7YfRTc_7", false));
				int n_RankOrbsEarnedByPlayerOnCheckPoint = 0;
				// Example: 2 saved stars give 3 rank points, while 1 star gives the most, 5.
				if (n_StarsEarnedByPlayerOnCheckPoint == 1)
				{
					n_RankOrbsEarnedByPlayerOnCheckPoint = 5;
				}
				else if (n_StarsEarnedByPlayerOnCheckPoint == 2)
				{
					n_RankOrbsEarnedByPlayerOnCheckPoint = 3;
				}
				else if (n_StarsEarnedByPlayerOnCheckPoint == 3)
				{
					n_RankOrbsEarnedByPlayerOnCheckPoint = 2;
				}
				else
				{
					n_RankOrbsEarnedByPlayerOnCheckPoint = 1;
				}


				// This stage runs in a single frame. It grants the rank points, shows them, and
				// resets the frame counter so the star stage starts its own half-second timer.
				Monetizer.instance.AddRankOrbs(n_RankOrbsEarnedByPlayerOnCheckPoint);
				// The points appear as a single number, with no count-up animation.
				txt_End_RankCounter.text = n_RankOrbsEarnedByPlayerOnCheckPoint.ToString();
				n_EndOfLevelFrameCounter = 0;
				b_End_ShowStarsAndContinueButton = true;
				// The star check below is a separate if, so it is tested in this same frame. With
				// the counter just reset to 0, it waits for half a second's worth of later frames.
				b_End_CountRankOrbsUp = false;
			}

			if (b_End_ShowStarsAndContinueButton)
			{
				// One star is revealed every half second; e.g. at 60 fps, every 30 frames. The
				// continue button appears together with the last star.
				if (n_EndOfLevelFrameCounter >= (int)(0.5 * n_FrameRate))
				{
					// Each tick resets the counter, so stars appear at even intervals. With 3
					// stars at 60 fps they show 30, 60 and 90 frames after the rank stage, 1.5 s
					// in all.
					n_EndOfLevelFrameCounter = 0;
					// Star count for the star reveal is this race's result, which is a different
					// key from the one used for rank points above.
					int n_StarValues = int.Parse(
						DataIO.instance.LoadData("c2IE7YfRTc_3", false));
					// n_End_StarsCounter is a field that is incremented before the checks, so the
					// first tick shows star 1. It is not reset in this method, so it must be zero
					// when the stage begins for the stars to appear in order.
					if (n_StarValues == 1)
					{
						n_End_StarsCounter++;
						go_End_Star1.SetActive(true);
						btn_Continue.SetActive(true);
						// PlayOneShot plays the clip without replacing the source's assigned clip,
						// so star sounds can overlap the count-up sound.
						AudioSource audio_ = gameObject.GetComponent<AudioSource>();
						audio_.PlayOneShot(audioclip_Star1);
						// Clearing the flag stops further ticks, because a one-star result needs
						// only a single tick.
						b_End_ShowStarsAndContinueButton = false;
					}
					else if (n_StarValues == 2)
					{
						// For two or three stars, the running star count decides which star the
						// current tick reveals.
						n_End_StarsCounter++;
						if (n_End_StarsCounter == 1)
						{
							go_End_Star1.SetActive(true);
							AudioSource audio_ = gameObject.GetComponent<AudioSource>();
							audio_.PlayOneShot(audioclip_Star1);
						}
						else if (n_End_StarsCounter == 2)
						{
							// The second star of a two-star result also brings the continue button
							// and ends the stage.
							go_End_Star2.SetActive(true);
							btn_Continue.SetActive(true);
							AudioSource audio_ = gameObject.GetComponent<AudioSource>();
							audio_.PlayOneShot(audioclip_Star2);
							b_End_ShowStarsAndContinueButton = false;
						}
					}
					else if (n_StarValues == 3)
					{
						n_End_StarsCounter++;
						if (n_End_StarsCounter == 1)
						{
							go_End_Star1.SetActive(true);
							AudioSource audio_ = gameObject.GetComponent<AudioSource>();
							audio_.PlayOneShot(audioclip_Star1);
						}
						else if (n_End_StarsCounter == 2)
						{
							go_End_Star2.SetActive(true);
							AudioSource audio_ = gameObject.GetComponent<AudioSource>();
							audio_.PlayOneShot(audioclip_Star2);
						}
						else if (n_End_StarsCounter == 3)
						{
							// The third star completes a three-star result, shows the continue
							// button and ends the stage.
							go_End_Star3.SetActive(true);
							btn_Continue.SetActive(true);
							AudioSource audio_ = gameObject.GetComponent<AudioSource>();
							audio_.PlayOneShot(audioclip_Star3);
							b_End_ShowStarsAndContinueButton = false;
						}
					}

					// Any star value other than 1, 2 or 3 skips the stars, plays the first-star
					// sound once and shows the continue button, so the screen can always be left.
					if (n_StarValues != 1 && n_StarValues != 2 && n_StarValues != 3)
					{
						btn_Continue.SetActive(true);
						AudioSource audio_ = gameObject.GetComponent<AudioSource>();
						audio_.PlayOneShot(audioclip_Star1);
						b_End_ShowStarsAndContinueButton = false;
					}
				}
			}




		}

		// While a boost is active, two counters advance each frame: n_ProgressCounter drives the
		// bar and n_BoostFrameCounter drives the whole-second count. Neither n_ProgressCounter nor
		// n_BoostCounter is reset in this method.
		if (b_DoingBoost == true)
		{
			n_BoostFrameCounter++;
			n_ProgressCounter++;
			// Boost length in frames is the frame rate times the boost time in seconds. The bar
			// shows the fraction left, clamped at zero so it never goes negative.
			float n_TotalFrameCountForBoost = (n_FrameRate * n_TotalBoostTime);
			// Example: a 3 s boost at 60 fps gives 180 frames. After 45 frames the remainder is
			// 135, and the bar value is 135 / 180 = 0.75.
			int n_RemainingCount = (int)(n_TotalFrameCountForBoost - n_ProgressCounter);
			if (n_RemainingCount <= 0)
			{
				n_RemainingCount = 0;
			}
			// Dividing the remaining frames by the total maps a fresh boost to 1 and a spent one
			// to 0.
			float n_Value = n_RemainingCount / n_TotalFrameCountForBoost;
			prg_Booster.SetValueF(n_Value);
			// A separate per-second counter ends the boost once whole seconds reach the boost
			// time, independent of the bar value.
			if (n_BoostFrameCounter >= (n_FrameRate * 1f))
			{
				// The per-second counter restarts so that n_BoostCounter counts whole seconds.
				// With a 3 s boost, EndBoost is called on the third rollover, after about 180
				// frames.
				n_BoostFrameCounter = 0;
				n_BoostCounter++;
				if (n_BoostCounter >= n_TotalBoostTime)
				{
					EndBoost();
				}
			}
		}

		// Unity reports the Android back button as Escape. This test sits outside the scene
		// checks, so it quits from any scene. Application.Quit has no effect in the Unity editor.
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();




		// Everything below looks up objects named player1 and RaceManager by name, so it runs only
		// in race scenes, which must contain both.
		if (scene.name != "2_MainMenu" && scene.name != "0_LoadingScreen" && scene.name != "1_SplashScreen")
		{
			/* Store the object reference of play character 1 */
			if (go_Player1_Obj == null)
			{
				// The body is found by the "character_body" tag whose parent is named "player1".
				// It is cached so the flashing can deactivate the body and still reach it later.
				GameObject[] playerObjs = GameObject.FindGameObjectsWithTag("character_body");
				// The search repeats every frame until a match is found. If several bodies match,
				// the last one in the returned array is kept.
				foreach (GameObject go in playerObjs)
				{
					if (go.transform.parent.name == "player1")
					{
						go_Player1_Obj = go;
					}
				}
			}

			/* Get the player object */
			BaseController playerBaseContoller = GameObject.Find("player1").GetComponent<BaseController>();

			/* Check if the play character slow speed
				Also check to see if objects are still playing
					*/
			RaceManager raceManager = GameObject.Find("RaceManager").GetComponent<RaceManager>();
			// A racer at speed 5 or less while the race is running for about 2.5 seconds is moved
			// back to its current waypoint's checkpoint.
			if (playerBaseContoller.Speed <= 5f && raceManager._isPlaying == true)
			{
				// The slow counter is a field and grows by one each frame while the racer stays
				// slow during a running race.
				n_CounterForSlowSpeed++;
				// At 60 fps the threshold is 150 frames.
				if (n_CounterForSlowSpeed >= (n_FrameRate * 2.5))
				{
					//Ressurect player
					GameObject go_Player1 = GameObject.Find("player1");
					// Example: waypoint 3 sends the racer to the object named Checkpoint3, and
					// waypoint 0 on a track with 8 checkpoints sends it to Checkpoint8.
					int n_LastWayPoint = playerBaseContoller._currentWaypoint;

					// Waypoint 0 means the checkpoint before it is the last one on the track, so
					// the index wraps to the checkpoint count. Checkpoint objects must be named
					// "Checkpoint" followed by that number.
					if (n_LastWayPoint == 0)
					{
						n_LastWayPoint = raceManager.Checkpoints.Length;
					}

					// Position and rotation are both copied from the same checkpoint before the
					// extra turn is applied.
					go_Player1.transform.position = GameObject.Find("Checkpoint" + n_LastWayPoint).transform.position;
					go_Player1.transform.rotation = GameObject.Find("Checkpoint" + n_LastWayPoint).transform.rotation;
					// The checkpoint's rotation is turned by -90 degrees about Y so the racer
					// faces along the track.
					go_Player1.transform.Rotate(new Vector3(0, -90f, 0));



					/* Flash the character */
					b_FlashCharacter_RessurectionAfterKilled = true;

					// Resetting here means another 2.5 s of slow running is needed before the next
					// respawn.
					n_CounterForSlowSpeed = 0;
				}

			}




			if (b_FlashCharacter_RessurectionAfterKilled)
			{
				GameObject go_Player1 = go_Player1_Obj;
				n_FlashCounter++;


				// For about one second after the respawn, the body toggles on and off every third
				// frame. It is always left active when the flash ends.
				if (n_FlashCounter % 3 == 0 && n_FlashCounter < (n_FrameRate * 1f))
				{
					// b_ObjectVisibility starts false, so the first toggle shows the body. At 60
					// fps the toggles fall on frames 3, 6 and so on up to 57, 19 in all.
					if (b_ObjectVisibility == false)
					{
						b_ObjectVisibility = true;
						go_Player1.SetActive(true);
					}
					else if (b_ObjectVisibility == true)
					{
						b_ObjectVisibility = false;
						go_Player1.SetActive(false);
					}
				}
				else if (n_FlashCounter >= (n_FrameRate * 1f))
				{
					// Clearing the slow counter when the flash ends stops slow frames counted
					// during the flash from triggering an immediate second respawn.
					n_CounterForSlowSpeed = 0;
					// Visibility is reset to false so that the next flash starts by showing the
					// body.
					b_ObjectVisibility = false;
					go_Player1.SetActive(true);
					b_FlashCharacter_RessurectionAfterKilled = false;
					n_FlashCounter = 0;
				}



			}


			// The press and the release of Fire1 are forwarded as separate calls, so the
			// controller receives both ends of each press.
			if (ETCInput.GetButtonDown("Fire1"))
			{
				playerBaseContoller.AltActionPressed();
			}

			if (ETCInput.GetButtonUp("Fire1"))
			{
				playerBaseContoller.AltActionReleased();
			}
			

		}


	}




	/// <summary>
	/// Destroys the persistent lobby manager first and then loads the main menu through
	/// LoadingSceneManager. The method is virtual, so a subclass can replace either step.
	/// </summary>
	public virtual void OnBackToMainMenuClick()
	{
		RemoveBackgroundGame();
		// The scene name must match the main menu name tested in Update and FixedUpdate.
		LoadingSceneManager.LoadScene("2_MainMenu");
	}

	protected virtual void RemoveBackgroundGame()
	{
		// The lobby manager is a persistent singleton that survives scene loads, so it is
		// destroyed before returning to the menu.
		Destroy(PersistentSingleton<LocalLobbyManager>.Instance.gameObject);
	}





	/* ----- This section contains code for UI dialog Confirm and Cancel ----- */
	public void TestConfirm()
	{
	}

	public void TestCancel()
	{
	}




	/// <summary>
	/// Grants gold or lives for the product whose ID is in s_VirtualItemIDToPurchase, which has to
	/// be set before this is called; when the catalogue returns no data for the ID, nothing
	/// happens. Only gold_1 to gold_6 and lives_1 to lives_6 match a branch. Every other ID grants
	/// nothing here, including paints, characters, levels, gems and the free entries. No cost is
	/// charged in this method.
	/// </summary>
	public void DoMainGameShopVirtualItemPurchase()
	{
		// Product data is a string array read by position. Index 12 holds the amount to grant and
		// must parse as an integer, or int.Parse throws.
		string[] arr_Data = Monetizer.instance.GetProductData(s_VirtualItemIDToPurchase);
		if (arr_Data != null)
		{
			// The amount is kept as text and parsed inside each branch, so an ID with no branch
			// never parses it.
			string s_AddToAmount = arr_Data[12];



			/* Execute Special Coins */
			if (s_VirtualItemIDToPurchase == "com.brilavel.gold_1")
			{
				// Example: gold_1 has "500" at index 12, so 500 gold is added through
				// AddGoldShowMessage.
				Monetizer.instance.AddGoldShowMessage(int.Parse(s_AddToAmount));

			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_2")
			{
				Monetizer.instance.AddGoldShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_3")
			{
				// gold_3 grants 3500 gold. The gold branches differ only in the ID they match,
				// because the amount always comes from the catalogue.
				Monetizer.instance.AddGoldShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_4")
			{
				Monetizer.instance.AddGoldShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_5")
			{
				Monetizer.instance.AddGoldShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_6")
			{
				Monetizer.instance.AddGoldShowMessage(int.Parse(s_AddToAmount));
			}





			else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_1")
			{
				// Example: lives_1 has "3" at index 12, so 3 lives are added through
				// AddLivesShowMessage.
				Monetizer.instance.AddLivesShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_2")
			{
				Monetizer.instance.AddLivesShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_3")
			{
				Monetizer.instance.AddLivesShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_4")
			{
				Monetizer.instance.AddLivesShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_5")
			{
				Monetizer.instance.AddLivesShowMessage(int.Parse(s_AddToAmount));
			}
			else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_6")
			{
				// lives_6 grants 130 lives, taken from its catalogue entry.
				Monetizer.instance.AddLivesShowMessage(int.Parse(s_AddToAmount));
			}



		}
	}
}
