/*
 * Routes the item ID held in the field s_VirtualItemIDToPurchase to the action for that item, and
 * makes no decision of its own beyond matching the string. Car unlock IDs go to a
 * CustomScript_MoveCharacterInMainMenu component found by object name. Gold and lives packs go to
 * mgs_MainGameShop, and gem packs and the two free rewards go to the Monetizer singleton. Paint
 * and rim IDs are handled here in full: the ID names a texture under Materials that is set on that
 * car's mesh renderers, and the same ID is then stored through DataIO under one key per car and
 * slot. The method takes no parameter and returns nothing, so the field must be set before the
 * call, and a caller learns nothing from it about whether a branch matched.
 */
using UnityEngine;

public partial class CustomMainGameManager : MonoBehaviour {
	
	//
	// Use this function to handle responses when buying something with real money or via gems or via gold/coins.
	//

	
	public void DoVirtualItemPurchase () {

		//1. Character 2 Car Purchase
		if (s_VirtualItemIDToPurchase == "com.brilavel.character_2") {
			// Acts on s_VirtualItemIDToPurchase through several separate if/else chains: car
			// unlocks; then gold, gems, lives and free rewards; then one chain per car for paint
			// and rims. Every branch tests a different exact string, so at most one branch runs
			// per call. An ID that matches no branch, including null or empty, does nothing,
			// because string == in C# compares null without throwing. No branch handles a
			// character_1 ID.
			GameObject.Find ("MoveCharacterScriptObject").GetComponent<CustomScript_MoveCharacterInMainMenu>().Button_Click_Purchase_Character_Action(s_VirtualItemIDToPurchase);
		}
		//2. Character 3 Car Purchase
		else if (s_VirtualItemIDToPurchase == "com.brilavel.character_3") {
			// All four car branches call the same handler with the ID unchanged. The ID is the
			// only thing that tells the handler which car is meant.
			GameObject.Find ("MoveCharacterScriptObject").GetComponent<CustomScript_MoveCharacterInMainMenu>().Button_Click_Purchase_Character_Action(s_VirtualItemIDToPurchase);
		}
		//3. Character 4 Car Purchase
		else if (s_VirtualItemIDToPurchase == "com.brilavel.character_4") {
			// GameObject.Find searches the loaded scene by name on every call and returns only
			// active objects. MoveCharacterScriptObject must therefore be present and active
			// whenever any car branch runs.
			GameObject.Find ("MoveCharacterScriptObject").GetComponent<CustomScript_MoveCharacterInMainMenu>().Button_Click_Purchase_Character_Action(s_VirtualItemIDToPurchase);
		}
		//4. Character 5 Car Purchase
		else if (s_VirtualItemIDToPurchase == "com.brilavel.character_5") {
			// After this branch the method carries on into the next chain. That chain cannot
			// match, because none of its IDs equal a character ID.
			GameObject.Find ("MoveCharacterScriptObject").GetComponent<CustomScript_MoveCharacterInMainMenu>().Button_Click_Purchase_Character_Action(s_VirtualItemIDToPurchase);
		}

		//
		// Gold
		//
		
		//1. Gold Package 1
		if (s_VirtualItemIDToPurchase == "com.brilavel.gold_1") {
			// This branch starts a new chain covering gold, gems, lives and free rewards. It is
			// independent of the car chain above. Gold packs go to the in-game shop with the full
			// ID, and the shop must tell the six packs apart by that string alone.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}		
		//2. Gold Package 2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_2") {
			// Same call as pack 1; only the ID passed differs.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//3. Gold Package 3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_3") {
			// The shop receives the ID string and nothing else. Whatever gold_3 is worth is
			// decided inside the shop; no amount or price is set in this method.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//4. Gold Package 4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_4") {
			// Gold, gems, lives and the two free rewards share one else-if chain. When a gold ID
			// matches, the rest of that chain is skipped and control moves straight on to the car
			// 1 paint chain.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//5. Gold Package 5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_5") {
			// mgs_MainGameShop is read when the branch runs, so the object it refers to at that
			// moment is the one that receives the ID.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//6. Gold Package 6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gold_6") {
			// This is the last gold test. An ID numbered past it, such as gold_7, passes every
			// test in this chain and in the later car chains without matching.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//
		// Gems
		//
		
		//1. Gem Package 1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gems_1") {
			// Gem packs bypass mgs_MainGameShop and go to Monetizer for a real-money purchase. The
			// ID string is passed unchanged as the product ID, so it must be the exact product ID
			// Monetizer knows; a mismatch in any character means a different or unknown product.
			Monetizer.instance.BuyProductID(s_VirtualItemIDToPurchase);
		}		
		//2. Gem Package 2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gems_2") {
			// Same call as gem pack 1; only the ID passed differs.
			Monetizer.instance.BuyProductID(s_VirtualItemIDToPurchase);
		}	
		//3. Gem Package 3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gems_3") {
			// Monetizer.instance is read on each call, so the purchase goes to whatever object
			// that static member holds when the branch runs.
			Monetizer.instance.BuyProductID(s_VirtualItemIDToPurchase);
		}	
		//4. Gem Package 4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gems_4") {
			// This branch changes no totals and saves nothing itself. Its only effect is the
			// BuyProductID call with the gems_4 ID.
			Monetizer.instance.BuyProductID(s_VirtualItemIDToPurchase);
		}	
		//5. Gem Package 5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gems_5") {
			// Gem, gold and lives IDs differ only in the middle word, for example gems_5 against
			// gold_5. Changing that word sends an ID to a different handler: Monetizer for gems,
			// and the shop for gold and lives.
			Monetizer.instance.BuyProductID(s_VirtualItemIDToPurchase);
		}	
		//6.Gem Package 6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.gems_6") {
			// This is the last gem branch. After it, the same chain goes on to test the lives IDs.
			Monetizer.instance.BuyProductID(s_VirtualItemIDToPurchase);
		}	
		
		//
		// Lives
		//
		
		//1. Lives Package 1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_1") {
			// Lives packs use the same shop call as gold. The shop separates lives from gold only
			// by the ID string.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//2. Lives Package 2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_2") {
			// As with gold, no amount appears here. The number in lives_2 is all that separates
			// this pack from the other lives packs when the shop reads the ID.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//3. Lives Package 3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_3") {
			// The match is exact and case-sensitive string equality. An ID that differs from
			// lives_3 only in letter case never reaches the shop.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//4. Lives Package 4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_4") {
			// Lives sit after gold and gems in the same chain, so this call runs only once every
			// gold and gem test has failed for this ID.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//5. Lives Package 5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_5") {
			// All six lives bodies are identical but written separately. Changing how lives reach
			// the shop means editing each of the six branches.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	
		//6. Lives Package 6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.lives_6") {
			// This is the last lives branch. The chain ends with the two free-reward tests that
			// follow.
			mgs_MainGameShop.Button_Click_Purchase_Item_Action(s_VirtualItemIDToPurchase);
		}	

		//
		// Rewarded Videos
		//
		
		//1. Rewarded Video - Gold
		else if (s_VirtualItemIDToPurchase == "com.brilavel.free_gold_1") {
			// Exactly one of the three rewarded-video flags is set true here, and the other two
			// are cleared. This marks the ad request as coming from this manager rather than the
			// shop zone or level select. The flags are set before ShowRewardedVideo is called, so
			// they already hold their values while it runs.
			b_RewardedVideo_CustomMainGameManager = true;
			// Writing all three flags here, not only the one set true, makes the result
			// independent of any values left over from an earlier video request.
			b_RewardedVideo_CustomShopZone = false;
			// This flag is cleared in the same step, so after the branch exactly one of the three
			// flags reads true.
			b_RewardedVideo_GameAndLevelSelect = false;
			// ShowRewardedVideo takes no argument, so nothing here tells it which reward was
			// picked.
			Monetizer.instance.ShowRewardedVideo();
		}		
		//2. Rewarded Video - Lives
		else if (s_VirtualItemIDToPurchase == "com.brilavel.free_lives_1") {
			// Free lives set the same three flags as free gold, so the flags alone cannot tell the
			// two rewards apart. Only s_VirtualItemIDToPurchase still records which one was
			// chosen, as long as it is not overwritten before the reward is handled.
			b_RewardedVideo_CustomMainGameManager = true;
			// This clears the same flag as the free-gold branch; the shop-zone flag ends false
			// whatever it held before.
			b_RewardedVideo_CustomShopZone = false;
			// After this line the three flags are in the same state that the free-gold branch
			// leaves them in.
			b_RewardedVideo_GameAndLevelSelect = false;
			// The video is requested last, after all three flags are written, in the same order as
			// the free-gold branch.
			Monetizer.instance.ShowRewardedVideo();
		}	
		
		

		//
		// Player1 Colour Purchases
		//
		
		//1. Player1 Blue
		if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_blue") {
			// This branch starts the car 1 chain, which holds both paint and rims. The texture
			// path is "Materials/" plus the full ID; for example, "com.brilavel.car_1_blue" loads
			// "Materials/com.brilavel.car_1_blue". The asset must lie under a Resources/Materials
			// folder with exactly that name. Resources.Load returns null when nothing is found,
			// and "as Texture" yields null for a non-texture asset. Either way, mainTexture is set
			// to null without an error. Renderer.material gives this renderer its own material
			// instance, so other objects that share the original material keep their look.
			GameObject.Find ("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// All six paint choices for car 1 write the same key, which ends in _1_1, so a new
			// choice replaces the old one. Rims use a different key, ending in _1_2, so paint and
			// rims are kept apart. The value stored is the full item ID, the same string that
			// built the texture path above. The save runs after the texture line, so if
			// GameObject.Find throws, nothing is saved.
			DataIO.instance.SaveData("6xS07VzQuo_1_1", s_VirtualItemIDToPurchase, false);
		}		
		//2. Player1 Grey
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_grey") {
			// Same as the blue branch; only the ID, and so the texture name, differs.
			GameObject.Find ("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Grey writes the same key as blue. Picking grey after blue replaces the stored blue
			// ID with the grey one rather than adding a second entry.
			DataIO.instance.SaveData("6xS07VzQuo_1_1", s_VirtualItemIDToPurchase, false);
		}
		//3. Player1 Raed
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_red") {
			// For red, the loaded path is "Materials/" followed by the full car_1_red ID, so the
			// texture asset must carry the whole ID as its name.
			GameObject.Find ("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The stored value is the ID itself. Putting "Materials/" in front of a value read
			// back from this key therefore rebuilds the exact path loaded on the line above.
			DataIO.instance.SaveData("6xS07VzQuo_1_1", s_VirtualItemIDToPurchase, false);
		}
		//4. Player1 White
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_white") {
			// Material.mainTexture writes the shader's main texture property. The new texture
			// shows only if the renderer's shader uses such a property.
			GameObject.Find ("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Every SaveData call in this method passes false as its third argument, for paint and
			// rims alike.
			DataIO.instance.SaveData("6xS07VzQuo_1_1", s_VirtualItemIDToPurchase, false);
		}
		//5. Player1 Gold
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_gold") {
			// Only character_color_change_1 is changed. The paint objects of cars 2 to 5 keep
			// their current textures.
			GameObject.Find ("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the same key as the other five car 1 paints, so the key holds at most one
			// car 1 paint ID at a time.
			DataIO.instance.SaveData("6xS07VzQuo_1_1", s_VirtualItemIDToPurchase, false);
		}
		//6. Player1 Orange
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_orange") {
			// Orange is the last car 1 paint. The same chain continues straight into the car 1 rim
			// tests.
			GameObject.Find ("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Once this save runs, the rest of the chain is skipped for this ID, because the rim
			// tests that follow are else-if branches of the same chain.
			DataIO.instance.SaveData("6xS07VzQuo_1_1", s_VirtualItemIDToPurchase, false);
		}

		//
		// Player1 Rim Purchases
		//
		
		//1. Rim1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim1") {
			// The texture path is built from the ID, e.g. "Materials/com.brilavel.car_1_rim1". The
			// same texture is applied to all four wheel objects, A to D.
			// The four wheels are changed one after another. If a later Find returns null, the
			// earlier wheels keep the new rim, the exception skips the save below, and the car is
			// left partly changed on screen.
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Each wheel line makes its own Resources.Load call with the same path, so one rim
			// choice loads the same texture name four times.
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The wheel object names differ only in the letter before _1. A, B, C and D must each
			// name a distinct object that carries a MeshRenderer.
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// GameObject.Find returns one object per name. If the scene holds two objects with
			// this name, the name alone does not determine which one is changed.
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// All ten rims for car 1 share this key, ending in _1_2, so only the latest rim is
			// kept.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}		
		//2. Rim2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim2") {
			// Rim2 follows the rim1 pattern exactly; its path is "Materials/" plus the car_1_rim2
			// ID.
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Saving rim2 under the _1_2 key leaves the car 1 paint key untouched, so the paint
			// choice and the rim choice are both kept.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//3. Rim3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim3") {
			// The wheel renderers are separate from character_color_change_1, so a rim change
			// never alters the body texture set by a paint branch.
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim3 replaces whatever rim ID the _1_2 key held before, for example rim2 from an
			// earlier call.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//4. Rim4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim4") {
			// The four wheels are set in the fixed order A, B, C, D, and this ordering also runs
			// before the save in every rim branch.
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// For rim4, the value written is the full car_1_rim4 ID, which is the same string used
			// to build the texture path above.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//5. Rim5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim5") {
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The rim number in the saved ID is the only record of which of the ten rims car 1
			// wears.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//6. Rim6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim6") {
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim6 is stored the same way as the other nine rims. Reading the key back gives back
			// the whole ID, with nothing split off.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//7. Rim7
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim7") {
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// A rim7 save replaces the previous car 1 rim, so the key never holds more than one
			// car 1 rim at a time.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//8. Rim8
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim8") {
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim8 writes the same key as rim1 to rim10; the key itself does not change with the
			// rim number.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}	
		//9. Rim9
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim9") {
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the last single-digit rim. The rim10 test that follows is checked only when
			// no car 1 test above has matched.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}
		//10. Rim10
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_1_rim10") {
			// String == is an exact match, so "com.brilavel.car_1_rim10" never falls into the rim1
			// branch even though it starts with the same characters.
			// Same four wheel updates as the other rims, with the rim10 texture.
			GameObject.Find ("character_rim_change_A_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The B wheel gets the texture from the rim10 path, "Materials/" plus the car_1_rim10
			// ID.
			GameObject.Find ("character_rim_change_B_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_1").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This ends the car 1 chain. There are 16 car 1 branches in all, six paints and ten
			// rims, and each one writes one of the two keys _1_1 and _1_2.
			DataIO.instance.SaveData("6xS07VzQuo_1_2", s_VirtualItemIDToPurchase, false);
		}
		
		//1. Player2 Blue
		if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_blue") {
			// This branch starts the car 2 chain. The object names end in _2, the keys use _2_1
			// and _2_2, and the number in the ID is car_2. All three must agree, or one car's
			// saved value would describe another car's paint.
			GameObject.Find ("character_color_change_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This key is shared by all car 2 paints; the latest choice overwrites the earlier
			// one.
			DataIO.instance.SaveData("6xS07VzQuo_2_1", s_VirtualItemIDToPurchase, false);
		}		
		//2. Player2 Grey
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_grey") {
			// The car 2 chain starts with a plain if, so it is tested even after a car 1 branch
			// has matched. The differing car number in the IDs keeps both chains from matching the
			// same ID.
			GameObject.Find ("character_color_change_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Grey on car 2 writes _2_1, not _1_1, so car 1's saved paint is unaffected.
			DataIO.instance.SaveData("6xS07VzQuo_2_1", s_VirtualItemIDToPurchase, false);
		}
		//3. Player2 Raed
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_red") {
			// Red on car 2 loads "Materials/" plus the car_2_red ID. Car 1's red and car 2's red
			// are therefore separate assets.
			GameObject.Find ("character_color_change_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Each car's colours are stored independently, so cars 1 and 2 can hold different
			// saved paints at once.
			DataIO.instance.SaveData("6xS07VzQuo_2_1", s_VirtualItemIDToPurchase, false);
		}
		//4. Player2 White
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_white") {
			// Only character_color_change_2 is updated here; the other cars' bodies keep their
			// textures.
			GameObject.Find ("character_color_change_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			DataIO.instance.SaveData("6xS07VzQuo_2_1", s_VirtualItemIDToPurchase, false);
		}
		//5. Player2 Gold
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_gold") {
			// Building a car branch by copying takes three matching edits: the object name suffix,
			// the key suffix and the ID literal.
			GameObject.Find ("character_color_change_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Gold paint for car 2 ends in the _2_1 key, the same key the other five car 2 paints
			// use.
			DataIO.instance.SaveData("6xS07VzQuo_2_1", s_VirtualItemIDToPurchase, false);
		}
		//6. Player2 Orange
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_orange") {
			GameObject.Find ("character_color_change_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Orange is the last car 2 paint; the rim tests below are else-if branches of the same
			// chain.
			DataIO.instance.SaveData("6xS07VzQuo_2_1", s_VirtualItemIDToPurchase, false);
		}
		
		//
		// Player2 Rim Purchases
		//
		
		//1. Rim1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim1") {
			// Car 2 rims go to the wheel objects ending in _2, e.g.
			// "Materials/com.brilavel.car_2_rim1".
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The B wheel of car 2 is a separate object from car 1's B wheel, so their names must
			// stay distinct.
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The D wheel is the last one set before the save below.
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This key is shared by all ten car 2 rims and is kept apart from the car 2 paint key.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}		
		//2. Rim2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim2") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim2 on car 2 replaces any car 2 rim saved earlier, and leaves car 1's _1_2 value
			// untouched.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//3. Rim3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim3") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The rim3 ID is written as-is; nothing is removed from it or added to it before
			// saving.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//4. Rim4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim4") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The _2_2 key holds the most recent car 2 rim only. For example, after rim1 then
			// rim4, it holds the rim4 ID.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//5. Rim5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim5") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim5 is saved only after all four wheels have been set.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//6. Rim6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim6") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Car 2's rim keys and paint keys differ only in their final digit: 2 for rims, 1 for
			// paint.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//7. Rim7
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim7") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim7 is saved under the same car 2 rim key as the other nine rims.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//8. Rim8
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim8") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The key suffix comes from the literal, not from the ID, so the ID and the key must
			// both name car 2.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}	
		//9. Rim9
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim9") {
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The rim9 value saved here is exactly the string that built the path in the four
			// lines above.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}
		//10. Rim10
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_2_rim10") {
			// An exact match again: rim10 does not clash with the rim1 branch.
			GameObject.Find ("character_rim_change_A_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The B wheel loads the rim10 texture by the same path as A.
			GameObject.Find ("character_rim_change_B_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_2").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This closes the car 2 chain: 16 branches, two keys, and one paint object plus four
			// wheels.
			DataIO.instance.SaveData("6xS07VzQuo_2_2", s_VirtualItemIDToPurchase, false);
		}
		
		//1. Player3 Blue
		if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_blue") {
			// This branch starts the car 3 chain. Object names end in _3 and keys use _3_1 for
			// paint and _3_2 for rims.
			GameObject.Find ("character_color_change_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The latest car 3 paint replaces any earlier one under this key.
			DataIO.instance.SaveData("6xS07VzQuo_3_1", s_VirtualItemIDToPurchase, false);
		}		
		//2. Player3 Grey
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_grey") {
			// Grey for car 3 loads "Materials/" plus the car_3_grey ID onto
			// character_color_change_3.
			GameObject.Find ("character_color_change_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The _3_1 key is shared by all six car 3 paints.
			DataIO.instance.SaveData("6xS07VzQuo_3_1", s_VirtualItemIDToPurchase, false);
		}
		//3. Player3 Raed
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_red") {
			// A car 3 red texture must exist under its own full ID; the red assets of other cars
			// are not reused.
			GameObject.Find ("character_color_change_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Each car 3 paint overwrites the previous car 3 paint; cars 1 and 2 keep their saved
			// values.
			DataIO.instance.SaveData("6xS07VzQuo_3_1", s_VirtualItemIDToPurchase, false);
		}
		//4. Player3 White
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_white") {
			GameObject.Find ("character_color_change_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The white ID is stored whole, so the key records the colour only as part of the ID.
			DataIO.instance.SaveData("6xS07VzQuo_3_1", s_VirtualItemIDToPurchase, false);
		}
		//5. Player3 Gold
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_gold") {
			GameObject.Find ("character_color_change_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Gold paint is saved only after the texture line has run.
			DataIO.instance.SaveData("6xS07VzQuo_3_1", s_VirtualItemIDToPurchase, false);
		}
		//6. Player3 Orange
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_orange") {
			GameObject.Find ("character_color_change_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the last car 3 paint; control moves on to the car 3 rim tests in the same
			// chain.
			DataIO.instance.SaveData("6xS07VzQuo_3_1", s_VirtualItemIDToPurchase, false);
		}
		
		//
		// Player3 Rim Purchases
		//
		
		//1. Rim1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim1") {
			// Car 3 rims update the four wheel objects ending in _3. If any Find fails, the save
			// below is skipped.
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Each car 3 wheel is named with the _3 suffix; the letters A to D repeat across all
			// five cars.
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Setting the D wheel completes the four-wheel change before the save.
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// All ten car 3 rims share this key.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}		
		//2. Rim2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim2") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The saved value is the rim2 ID of car 3, so reading it back identifies both the car
			// and the rim.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//3. Rim3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim3") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim3 on car 3 replaces any earlier car 3 rim under _3_2.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//4. Rim4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim4") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Four wheels, four texture loads, and one save for each rim branch.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//5. Rim5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim5") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The key suffix _3_2 matches the car number in the ID, which keeps car 3's rim apart
			// from every other car's.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//6. Rim6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim6") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim6 is saved only once the four wheel assignments are done.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//7. Rim7
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim7") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The rim7 save overwrites, it does not append; only the latest rim ID remains.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//8. Rim8
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim8") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This rim8 save follows the same pattern as every other rim save in the method.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}	
		//9. Rim9
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim9") {
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the last single-digit car 3 rim; rim10 is next.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}
		//10. Rim10
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_3_rim10") {
			// The rim10 texture path is "Materials/" plus the car_3_rim10 ID.
			GameObject.Find ("character_rim_change_A_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_3").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This ends the car 3 chain; the car 4 chain below starts with its own if.
			DataIO.instance.SaveData("6xS07VzQuo_3_2", s_VirtualItemIDToPurchase, false);
		}
		
		//1. Player4 Blue
		if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_blue") {
			// This branch starts the car 4 chain. Object names end in _4 and keys use _4_1 for
			// paint and _4_2 for rims.
			GameObject.Find ("character_color_change_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The latest car 4 paint replaces any earlier one under this key.
			DataIO.instance.SaveData("6xS07VzQuo_4_1", s_VirtualItemIDToPurchase, false);
		}		
		//2. Player4 Grey
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_grey") {
			// Car 4 grey uses character_color_change_4 and the car_4_grey texture name.
			GameObject.Find ("character_color_change_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// All six car 4 paints write _4_1.
			DataIO.instance.SaveData("6xS07VzQuo_4_1", s_VirtualItemIDToPurchase, false);
		}
		//3. Player4 Raed
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_red") {
			GameObject.Find ("character_color_change_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Red on car 4 replaces any earlier car 4 paint under this key.
			DataIO.instance.SaveData("6xS07VzQuo_4_1", s_VirtualItemIDToPurchase, false);
		}
		//4. Player4 White
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_white") {
			GameObject.Find ("character_color_change_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Car 4 white is saved only after its texture has been applied.
			DataIO.instance.SaveData("6xS07VzQuo_4_1", s_VirtualItemIDToPurchase, false);
		}
		//5. Player4 Gold
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_gold") {
			GameObject.Find ("character_color_change_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The stored value includes car_4, so a value read back from _4_1 names car 4 as well
			// as the colour.
			DataIO.instance.SaveData("6xS07VzQuo_4_1", s_VirtualItemIDToPurchase, false);
		}
		//6. Player4 Orange
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_orange") {
			GameObject.Find ("character_color_change_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the last car 4 paint; the rim tests below belong to the same chain.
			DataIO.instance.SaveData("6xS07VzQuo_4_1", s_VirtualItemIDToPurchase, false);
		}
		
		//
		// Player4 Rim Purchases
		//
		
		//1. Rim1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim1") {
			// Car 4 rims update the four wheel objects ending in _4. If any Find fails, the save
			// below is skipped.
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The car 4 B wheel is found by name on each call, just like the A wheel above it.
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The D wheel is the last change made before the rim is recorded.
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// All ten car 4 rims share this key.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}		
		//2. Rim2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim2") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim2 for car 4 goes under _4_2 and does not affect the _4_1 paint value.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//3. Rim3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim3") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Each car 4 rim branch loads the same path four times, once per wheel.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//4. Rim4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim4") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// After rim4 the key holds the car_4_rim4 ID in full.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//5. Rim5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim5") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// A later call with a different car 4 rim will overwrite this value.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//6. Rim6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim6") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This rim6 save follows the A, B, C, D wheel updates.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//7. Rim7
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim7") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim7 shares this key with the other nine car 4 rims.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//8. Rim8
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim8") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The key suffix and the car number in the ID agree, both 4.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}	
		//9. Rim9
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim9") {
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the last single-digit car 4 rim.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}
		//10. Rim10
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_4_rim10") {
			// The rim10 texture for car 4 goes onto wheel A first.
			GameObject.Find ("character_rim_change_A_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_4").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This ends the car 4 chain; car 5 is the last chain in the method.
			DataIO.instance.SaveData("6xS07VzQuo_4_2", s_VirtualItemIDToPurchase, false);
		}
		
		//1. Player5 Blue
		if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_blue") {
			// This branch starts the car 5 chain, the last in the method. Object names end in _5
			// and keys use _5_1 for paint and _5_2 for rims.
			GameObject.Find ("character_color_change_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The latest car 5 paint replaces any earlier one under this key.
			DataIO.instance.SaveData("6xS07VzQuo_5_1", s_VirtualItemIDToPurchase, false);
		}		
		//2. Player5 Grey
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_grey") {
			// Grey for car 5 sets character_color_change_5 from the car_5_grey texture.
			GameObject.Find ("character_color_change_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The _5_1 key holds the latest car 5 paint.
			DataIO.instance.SaveData("6xS07VzQuo_5_1", s_VirtualItemIDToPurchase, false);
		}
		//3. Player5 Raed
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_red") {
			GameObject.Find ("character_color_change_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Car 5 red overwrites the earlier car 5 paint only; the other cars keep their saved
			// values.
			DataIO.instance.SaveData("6xS07VzQuo_5_1", s_VirtualItemIDToPurchase, false);
		}
		//4. Player5 White
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_white") {
			GameObject.Find ("character_color_change_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The white ID is saved unchanged.
			DataIO.instance.SaveData("6xS07VzQuo_5_1", s_VirtualItemIDToPurchase, false);
		}
		//5. Player5 Gold
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_gold") {
			GameObject.Find ("character_color_change_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Gold paint is saved after its texture line.
			DataIO.instance.SaveData("6xS07VzQuo_5_1", s_VirtualItemIDToPurchase, false);
		}
		//6. Player5 Orange
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_orange") {
			GameObject.Find ("character_color_change_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Orange is the last paint branch for any car; the car 5 rim tests follow in the same
			// chain.
			DataIO.instance.SaveData("6xS07VzQuo_5_1", s_VirtualItemIDToPurchase, false);
		}
		
		//
		// Player5 Rim Purchases
		//
		
		//1. Rim1
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim1") {
			// Car 5 rims update the four wheel objects ending in _5. If any Find fails, the save
			// below is skipped.
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The car 5 wheels carry the _5 suffix and are looked up by name one at a time.
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The D wheel completes the four-wheel change.
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// All ten car 5 rims share this key.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}		
		//2. Rim2
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim2") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim2 for car 5 is written under _5_2, which is kept apart from the car 5 paint key.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//3. Rim3
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim3") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Each save stores the exact ID string that was used for the texture path.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//4. Rim4
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim4") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim4 replaces any earlier car 5 rim.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//5. Rim5
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim5") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim5 is saved after its four wheel lines, like every other rim.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//6. Rim6
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim6") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The rim6 ID is stored whole under the car 5 rim key.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//7. Rim7
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim7") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Rim7 writes the same key as the other car 5 rims.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//8. Rim8
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim8") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// Only the latest car 5 rim is kept.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}	
		//9. Rim9
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim9") {
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the last single-digit rim of the last car.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}
		//10.Rim10
		else if (s_VirtualItemIDToPurchase == "com.brilavel.car_5_rim10") {
			// This is the last branch. An ID that reaches the end of every chain without a match
			// leaves the scene and saved data unchanged.
			GameObject.Find ("character_rim_change_A_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// The B wheel of car 5 gets the rim10 texture by the same path as wheel A.
			GameObject.Find ("character_rim_change_B_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_C_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			GameObject.Find ("character_rim_change_D_5").GetComponent<MeshRenderer>().material.mainTexture = Resources.Load ("Materials/" + s_VirtualItemIDToPurchase) as Texture;
			// This is the final save. Across the method there are 104 branches (24 in the first
			// two chains and 16 for each of five cars), and these write ten DataIO keys: _N_1 for
			// paint and _N_2 for rims, for N from 1 to 5.
			DataIO.instance.SaveData("6xS07VzQuo_5_2", s_VirtualItemIDToPurchase, false);
		}
		
	}
	
}
