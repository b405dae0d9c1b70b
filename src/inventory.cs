/*
 * Keeps separate Food lists for apples, twinkies and supplements. While select is true, it draws
 * three buttons; a click removes the first food of that type and passes it to Digestion.eatFood.
 * Start seeds one apple and one twinkie. Update copies the list sizes into the num_ fields, and
 * both OnGUI and getItemAmount read those fields, so the counts can lag the lists by a frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class inventory : MonoBehaviour {

	public List<Food> apples = new List<Food>();
	public List<Food> twinkies = new List<Food>();
	public List<Food> supplements = new List<Food>();
	public Texture2D[] textures;
	public Texture2D item_frame;
	public int num_apples, num_twinkies, num_supps;
	public GUIStyle style;
	public Rect group, item;
	public int inventorySize = 4;

	private int inventory_amount;
	public bool select;
	private Digestion eat;
	private Rect normalized;

	// Use this for initialization
	void Start () {
		Food apple = new Food();
		apple.foodname = "Apple";
		apple.sugar = 10f;
		apple.protein = 5f;
		apple.fiber = 2f;
		addItem(apple);

		Food twinkie = new Food();
		twinkie.foodname = "Twinkie";
		twinkie.sugar = 10f;
		twinkie.protein = 5f;
		twinkie.fiber = 2f;
		addItem(twinkie);
	
		eat = GetComponent<Digestion>();
		// group.x and group.y are fractions of the screen, and the panel is centred on that point;
		// for example, group.x 0.5 on a 1000-wide screen with width 200 gives x = 400.
		normalized = new Rect(group.x * Screen.width - group.width*0.5f, group.y * Screen.height - group.height*0.5f, group.width, group.height);
	
	}
	
	// Update is called once per frame
	void Update () {
		num_apples = apples.Count;
		num_twinkies = twinkies.Count;
		num_supps = supplements.Count;
	}

	void OnGUI(){	

		if(select){
		GUI.BeginGroup(normalized);
		GUI.DrawTexture(new Rect(50,0,50,50), item_frame);
			if(num_apples>0){
				// A button appears only while the counted stock is above zero; the count label
				// shares the button's rectangle and is drawn over it.
				if(GUI.Button(new Rect(50,0,50,50),textures[0])){
					Food my_food = apples[0];
					apples.Remove(my_food);
					eat.eatFood(my_food);
				}
			}
		GUI.Label(new Rect(50,0,50,50),num_apples.ToString(), style);

		GUI.DrawTexture(new Rect(100,0,50,50), item_frame);
			if(num_twinkies>0){
				if(GUI.Button(new Rect(100,0,50,50),textures[1])){
					Food my_food = twinkies[0];
					twinkies.Remove(my_food);
					eat.eatFood(my_food);
					}
			}
		GUI.Label(new Rect(100,0,50,50),num_twinkies.ToString(), style);

		GUI.DrawTexture(new Rect(150,0,50,50), item_frame);
			if(num_supps>0){
				if(GUI.Button(new Rect(150,0,50,50),textures[2])){
					Food my_food = supplements[0];
					supplements.Remove(my_food);
					eat.eatFood(my_food);
					}
			}
		GUI.Label(new Rect(150,0,50,50),num_supps.ToString(), style);

		GUI.EndGroup();
		}

	}

	/// <summary>
	/// Items are sorted by exact foodname, and any other name is discarded without being stored.
	/// </summary>
	public void addItem(Food item){

		switch(item.foodname){
		case "Apple":
			apples.Add(item);
			break;
		case "Twinkie":
			twinkies.Add(item);
			break;
		case "Supplement":
			supplements.Add(item);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Returns the count copied in the last Update, not the live list size; an unknown name gives
	/// 0.
	/// </summary>
	public int getItemAmount(Food food_item){

		switch(food_item.foodname){
		case "Apple":
			return num_apples;
		case "Twinkie":
			return num_twinkies;
		case "Supplement":
			return num_supps;
		default:
			return 0;
		}

	}



}
