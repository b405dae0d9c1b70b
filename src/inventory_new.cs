using UnityEngine;
using System;
using System.Collections.Generic;

public class inventory_new : MonoBehaviour {
	
	public List<Food> inv_list = new List<Food>();
	public int inventory_size = 9;
	public int inventory_amount;
	public Texture2D label;
	public GUIStyle style,style2;
	public AudioClip eat_sound;
	public GUIStyle myGStyle;
	public GUISkin gSkin;
	public Texture2D frame, apple;
	public int item_selected;
	public Vector2 scrollPosition, scrollPosition_horiz;
	public bool disp_inv;

	public float delay = 1;

	private Rect windowRect = new Rect(); //the real window
	private Vector2 listSize = new Vector2(); //a virtual window for inventory - content
	private string notify_text = string.Empty;
	public int numRows, numColumns;
	public Vector2 rowSize, windowMargin, listMargin;
	private Digestion eat;
	private List<string> picked_up = new List<string>();
	private float currentTime;
	private float executedTime;
	private bool notify;
	private int numpicked_up;

	// Use this for initialization
	void Start () {
		
		executedTime = Time.time;
		eat = GetComponent<Digestion>();
	}

	void Update(){

		currentTime = Time.time;

		numRows = inv_list.Count;
		
		
		// Opening is refused while pause_menu reports pause, and the pickup notices are cleared
		// when the window opens.
		if(Input.GetKeyDown(KeyCode.I) && !disp_inv && !GetComponent<pause_menu>().pause){
			inventoryToggle();
			picked_up.Clear();
		}
		else if((Input.GetKeyDown(KeyCode.I) && disp_inv) || (Input.GetKeyDown(KeyCode.Escape) && disp_inv))
            inventoryToggle();
		
		// Notices expire one at a time from the end of the list, one per delay seconds; each
		// pickup restarts this timer through executedTime.
		if(currentTime - executedTime > delay && picked_up.Count > 0){
			executedTime = Time.time;
			currentTime = 0;
			picked_up.Remove(picked_up[picked_up.Count-1]);
		}

		inventory_amount = 0;
		// A stack emptied by Eat or Drop is removed here on the next frame; i-- keeps the index on
		// the element that shifted into the removed slot.
		for(int i = 0; i < inv_list.Count; i++){
			if(inv_list[i].amount_of == 0)
				inv_list.RemoveAt(i--);
			else
				inventory_amount = inventory_amount + inv_list[i].amount_of;
		}
	}

	public void OnGUI(){

		for(int i = 0; i < picked_up.Count; i++){
			GUI.TextArea (new Rect(50, 50 + i * (25),150f,25f), picked_up[i]);
		}
		// Rebuilt on every GUI call from the margins, so the window follows the current screen
		// size; for example, a width of 1280 with margin x 100 gives 1080.
		windowRect = new Rect(windowMargin.x, windowMargin.y, Screen.width - (2 * windowMargin.x), Screen.height - (2 * windowMargin.y) );
		listSize = new Vector2(windowRect.width - (2 * listMargin.x), windowRect.height - (2 * listMargin.y));
		if(disp_inv)
			GUI.Window(0, windowRect, Inventory, "Inventory");
	}
	
	void Inventory(int windowID){

		Rect listRect = new Rect(listMargin.x,listMargin.y, listSize.x, listSize.y);
		// Content height is numRows * rowSize.y, where numRows is the list count taken in Update.
		Rect scrollRect = new Rect(0,0, numColumns * rowSize.x, numRows * rowSize.y);

		if(inv_list.Count > 0 && item_selected >= 0)
		if(GUI.Button(new Rect((rowSize.x/2) + rowSize.x + listMargin.x , 0.78f*(listSize.y), rowSize.x, rowSize.y),"Eat Item")){
			// The Food is fetched before eatItem lowers its amount, so Digestion receives the same
			// stack object after the decrement.
			Food my_food = inv_list[item_selected];
			eatItem();
			eat.eatFood(my_food);
		}

		if(inv_list.Count > 0 && item_selected >= 0)
		if(GUI.Button(new Rect((rowSize.x/2) + 2*rowSize.x + listMargin.x , 0.78f*(listSize.y), rowSize.x, rowSize.y),"Drop Item"))
			dropItem();

		if(GUI.Button(new Rect((rowSize.x/2) + rowSize.x + listMargin.x , 0.9f*listSize.y, rowSize.x,rowSize.y), "Close Inventory"))
			inventoryToggle();

                 
		scrollPosition = GUI.BeginScrollView(listRect, scrollPosition, scrollRect);
		Rect temp_list = new Rect(0,0, rowSize.x, rowSize.y);
		if(inv_list.Count > 0){
			for(int i=0; i < inv_list.Count; i++)
			{
				string food_name = inv_list[i].foodname;
				
				//Item desc				
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x, 1 * (rowSize.y/2),rowSize.x, rowSize.y/2),inv_list[item_selected].foodname+":" ,style);
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x,2 * (rowSize.y/2),rowSize.x, rowSize.y),"Description: " + inv_list[item_selected].description.ToString() ,style);

				//nutritional facts label
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x , 4 * (rowSize.y/2),195,235), label); 	
				//Calories value
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x + 62, 4 * (rowSize.y/2) + 82,rowSize.x, rowSize.y/2), inv_list[item_selected].calories_.ToString(),style2); //item calories
				//Fat value
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x + 64, 4 * (rowSize.y/2) + 116,rowSize.x, rowSize.y/2), inv_list[item_selected].fat.ToString() + "g",style2); //item: fat
				//Carb value
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x + 120, 4 * (rowSize.y/2) + 156,rowSize.x, rowSize.y/2), inv_list[item_selected].carbs_.ToString() + "g",style2); //item: carb
				//Fiber value
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x + 98, 4 * (rowSize.y/2) + 177,rowSize.x, rowSize.y/2), inv_list[item_selected].fiber.ToString() + "g",style2); //item: fiber
				//Sugar value
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x + 66, 4 * (rowSize.y/2) + 196,rowSize.x, rowSize.y/2), inv_list[item_selected].sugar.ToString() + "g",style2); //item: sugar
				//Protein value
				GUI.Label(new Rect((rowSize.x/2) + rowSize.x + 57, 4 * (rowSize.y/2) + 215,rowSize.x, rowSize.y/2), inv_list[item_selected].protein.ToString() + "g",style2); //item: protein
				
				// Clicking a row stores its index as item_selected; the icon and the amount are
				// then drawn over the same row.
				if(GUI.Button(temp_list, food_name))
					item_selected = i;
				GUI.Label(new Rect(0, temp_list.y, rowSize.x/4.0f, rowSize.y), inv_list[i].texture);
				GUI.Label(new Rect(0, temp_list.y,  rowSize.x - (rowSize.x/8.0f), rowSize.y),inv_list[i].amount_of.ToString() , myGStyle);
				
				// The highlight is drawn only during Repaint events, using myGStyle's on state for
				// the selected row.
				if(i == item_selected && Event.current.type == EventType.Repaint)
					myGStyle.Draw (temp_list, string.Empty, true, false, false, false);
				
				temp_list.y = temp_list.y + rowSize.y;
			}
		}
		GUI.EndScrollView();
	}

	/// <summary>
	/// Notice text adds "s" for amounts above 1, as in "Picked up 3 Apples". The list is capped at
	/// 15, and at the cap the newest entry is replaced. An amount of zero or less still produces a
	/// notice but changes no stack.
	/// </summary>
	public void item_pickup(Food item){	//adds item to inventory 

		notify = true;
		notify_text = "Picked up " + item.amount_of + " " + item.foodname;
		if(item.amount_of > 1){
			notify_text = notify_text + "s";
		}
		if(picked_up.Count < 15){
			picked_up.Add(notify_text);
		}
		else {
			picked_up.Remove(picked_up[picked_up.Count - 1]);
			picked_up.Add(notify_text);
		}
		executedTime = Time.time;
		currentTime = 0; 

		if(item.amount_of > 0){

		// A matching name adds to the existing stack and returns. Otherwise the Food object itself
		// is stored as a new stack.
		for(int i = 0; i < inv_list.Count; i++){
			if(item.foodname == inv_list[i].foodname){
				inv_list[i].amount_of += item.amount_of;
				return;
			}
		}

		inv_list.Add(item);
		}
	}
	public void resetTimer(){
		executedTime = Time.time;
		currentTime = 0;
	}
	/// <summary>
	/// Every call flips mouse_lock, mouse look and movement, so those components must start in
	/// states that match disp_inv; only canfire is set to a fixed value.
	/// </summary>
	public void inventoryToggle(){

		if(disp_inv){
			GetComponent<mouse_lock>().lockToggle();
			GetComponent<mouse_look_lock>().toggleMouseLook();
			GetComponent<mouse_look_lock>().toggleMovement();
			gameObject.transform.GetComponentInChildren<fire_object>().canfire = true;
			disp_inv = false;
		}
		else {
			GetComponent<mouse_lock>().lockToggle();
			GetComponent<mouse_look_lock>().toggleMouseLook();
			GetComponent<mouse_look_lock>().toggleMovement();
			gameObject.transform.GetComponentInChildren<fire_object>().canfire = false;
			disp_inv = true;
		}
	}

	private void eatItem(){
		AudioSource.PlayClipAtPoint(eat_sound, transform.position);
		dropItem();
	}

	/// <summary>
	/// The bookkeeping of eatItem, without the sound.
	/// </summary>
	private void dropItem(){
		// When the last stack in the list reaches zero, item_selected steps back one so it still
		// points at a stack after Update removes the empty one; this does not happen when that
		// stack is the only one.
		inv_list[item_selected].setAmount(inv_list[item_selected].amount_of - 1);
		
		if (item_selected == inv_list.Count -1 && inv_list[inv_list.Count-1].amount_of == 0)
			if(inv_list.Count-1 != 0)
				item_selected--;
	}

}
